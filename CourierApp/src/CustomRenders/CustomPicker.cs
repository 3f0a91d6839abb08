using Xamarin.Forms;

namespace CourierApp.CustomRenders
{
    /// <summary>
    /// A Picker of its own type for a platform renderer to style.
    /// </summary>
    public class CustomPicker : Picker
    {
    }
}
