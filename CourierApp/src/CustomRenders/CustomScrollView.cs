using Xamarin.Forms;

namespace CourierApp.CustomRenders
{
    /// <summary>
    /// A ScrollView of its own type, so a platform renderer can hide its scroll bars.
    /// </summary>
    public class CustomScrollView : ScrollView
    {
    }
}
