// Stand-in for the StartApp ad display (MelteRia.StartAppDisplay): keeps the ad unit id a page
// sets in XAML with the attached property AdUnitId.
using Xamarin.Forms;

namespace MelteRia
{
    public static class StartAppDisplay
    {
        public static readonly BindableProperty AdUnitIdProperty =
            BindableProperty.CreateAttached("AdUnitId", typeof(string), typeof(StartAppDisplay), null);

        public static string GetAdUnitId(BindableObject view) => (string)view.GetValue(AdUnitIdProperty);

        public static void SetAdUnitId(BindableObject view, string value) => view.SetValue(AdUnitIdProperty, value);
    }
}
