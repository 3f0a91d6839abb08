/*
 * Defines a ViewCell whose layout comes from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CourierApp.Views.LiveChat
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdminTemplate : ViewCell
    {
        public AdminTemplate()
        {
            // Loads the XAML-declared view into this cell.
            InitializeComponent();
        }
    }
}
