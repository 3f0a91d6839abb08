/*
 * List cell whose main frame's background is set at construction from a hex color in AppSettings.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CourierApp.Views.LiveChat
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MeTemplate : ViewCell
    {
        public MeTemplate()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because that call assigns the MainFrame field from
            // the XAML.
            MainFrame.BackgroundColor = Color.FromHex(AppSettings.ChatAdminBackgroundColor);
        }
    }
}
