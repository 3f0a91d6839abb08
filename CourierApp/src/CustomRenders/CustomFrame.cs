using Xamarin.Forms;

namespace CourierApp.CustomRenders
{
    /// <summary>
    /// A Frame whose outline width a platform renderer draws (the outline colour is the Frame's
    /// own).
    /// </summary>
    public class CustomFrame : Frame
    {
        public static readonly BindableProperty BoaderWidthProperty =
            BindableProperty.Create(nameof(BoaderWidth), typeof(int), typeof(CustomFrame), 0);

        public int BoaderWidth
        {
            get { return (int)GetValue(BoaderWidthProperty); }
            set { SetValue(BoaderWidthProperty, value); }
        }
    }
}
