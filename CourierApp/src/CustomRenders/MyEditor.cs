using Xamarin.Forms;

namespace CourierApp.CustomRenders
{
    /// <summary>
    /// The live-chat message box: an Editor of its own type for a platform renderer to style.
    /// </summary>
    public class MyEditor : Editor
    {
    }
}
