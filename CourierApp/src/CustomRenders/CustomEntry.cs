/*
 * Declares three bindable properties whose values a platform renderer reads to draw the entry's
 * border. Each CLR property only wraps GetValue and SetValue on its BindableProperty, so XAML
 * setters, styles and bindings all share one store.
 */
using Xamarin.Forms;

namespace CourierApp.CustomRenders
{
    /// <summary>
    /// An Entry with a border of the given colour, width and corner radius, drawn by a platform
    /// renderer.
    /// </summary>
    public class CustomEntry : Entry
    {
        /// <summary>
        /// Each property is registered under nameof its wrapper, so the two names stay the same
        /// through a rename. The defaults are Color.Default, width 0 and radius 0.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(CustomEntry), Color.Default);

        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(CustomEntry), 0d);

        public static readonly BindableProperty BorderRadiusProperty =
            BindableProperty.Create(nameof(BorderRadius), typeof(int), typeof(CustomEntry), 0);

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        public double BorderWidth
        {
            get { return (double)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }

        public int BorderRadius
        {
            get { return (int)GetValue(BorderRadiusProperty); }
            set { SetValue(BorderRadiusProperty, value); }
        }
    }
}
