using Xamarin.Forms;

namespace CourierApp.CustomRenders
{
    /// <summary>
    /// A Button of its own type for a platform renderer to round; the corners come from the
    /// Button's own border properties.
    /// </summary>
    public class RoundedButton : Button
    {
    }
}
