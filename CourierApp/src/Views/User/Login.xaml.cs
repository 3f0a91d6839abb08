/*
 * Builds the sign-in page from its XAML and, when login is pressed, pulses the button and then
 * swaps the app's root page.
 */
#region

using System;
using CourierApp.Views.MenuPage;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#endregion

namespace CourierApp.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Login : ContentPage
    {
        public Login()
        {
           
            InitializeComponent();
        }

        async void LogInButtonOnClicked(object sender, EventArgs eventArgs)
        {
            await logInButton.ScaleTo(.95, 50, Easing.BounceOut);
            await logInButton.ScaleTo(1, 50, Easing.BounceIn);

            // Runs only after both 50 ms scale steps finish, so the whole press animation shows
            // before the page changes.
            Application.Current.MainPage = new MyMasterPage();
        }
    }
}
