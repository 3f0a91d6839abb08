/*
 * Shows the app's start screen: a full-screen background image overlaid with three
 * half-transparent buttons for login, sign-up and browsing as a guest. Each button's handler plays
 * a short press animation and waits for it to finish before replacing the application's main page.
 * Login and sign-up go through App.setMainPage with different keys. The guest path sets the menu
 * page directly and marks the session as a guest.
 */
using System;
using Xamarin.Forms;
using FFImageLoading.Forms;
using CourierApp.AppData;
using CourierApp.Views.Menu;
namespace CourierApp.Views.User
{
    class StartPage : ContentPage
    {
        /// <summary>
        /// Kept as fields so the click handlers can animate the same button instances.
        /// </summary>
        Button GuestUserButton, SignUpButton, logInButton;
        AppConfig appConfig = new AppConfig();
        public StartPage()
        {
            // A single star row and column make one cell filling the page, which the background
            // and the buttons share.
            var mainGrid = new Grid
            {
                ColumnSpacing = 5,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                BackgroundColor = Color.White,
                ColumnDefinitions = {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },

            },
                RowDefinitions = {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }

            }
            };

            CachedImage BackgroundImage = new CachedImage
            {
                Aspect = Aspect.Fill,
                DownsampleToViewSize = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RetryCount = 3,
                RetryDelay = 250,
                TransparencyEnabled = false,
                VerticalOptions = LayoutOptions.FillAndExpand,
                LoadingPlaceholder = Device.OnPlatform<string>("Icons/BackgroundStartPage.png", "BackgroundStartPage", "Icons/BackgroundStartPage.png"),
                ErrorPlaceholder = Device.OnPlatform<string>("Icons/BackgroundStartPage.png", "BackgroundStartPage", "Icons/BackgroundStartPage.png"),
                Source = Device.OnPlatform<string>("Icons/BackgroundStartPage.png", "BackgroundStartPage", "Icons/BackgroundStartPage.png")
            };

            // End alignment and the 15-unit bottom padding place the buttons at the bottom of the
            // screen, over the image.
            StackLayout ButtonsStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End,
                Padding = new Thickness(0, 0, 0, 15),
                Spacing = 5,
            };
            logInButton = new Button
            {
                Text = "LOGIN",
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Opacity = 0.5,
                Margin = new Thickness(30, 0, 30, 0),
            };
            logInButton.Clicked += LogInButton_Clicked;


            SignUpButton = new Button
            {
                Text = "SIGNUP",
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Opacity = 0.5,
                Margin = new Thickness(30, 0, 30, 0),
            };
            SignUpButton.Clicked += SignUpButton_Clicked;

            GuestUserButton = new Button
            {
                Text = "View store",
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Opacity = 0.5,
                Margin = new Thickness(30, 0, 30, 0),
            };
            // Only iOS gets a fixed 35-unit height; other platforms keep the default button
            // height.
            if (Device.OS == TargetPlatform.iOS)
            {
                logInButton.HeightRequest = 35;
                SignUpButton.HeightRequest = 35;
                GuestUserButton.HeightRequest = 35;
            }
            GuestUserButton.Clicked += GuestUserButton_Clicked;
            ButtonsStack.Children.Add(logInButton);
            ButtonsStack.Children.Add(SignUpButton);
            ButtonsStack.Children.Add(GuestUserButton);

            // Both children go in cell (0,0), and the later one is drawn on top, so the buttons
            // sit over the background.
            mainGrid.Children.Add(BackgroundImage, 0, 0);
            mainGrid.Children.Add(ButtonsStack, 0, 0);

            Content = mainGrid;
        }

        /// <summary>
        /// The two 50 ms scale steps, from 1 to 0.95 and back, are awaited, so the page switch
        /// happens about 100 ms after the tap.
        /// </summary>
        async void GuestUserButton_Clicked(object sender, EventArgs e)
        {
            await GuestUserButton.ScaleTo(0.95, 50, Easing.BounceOut);
            await GuestUserButton.ScaleTo(1, 50, Easing.BounceIn);
            Application.Current.MainPage = new Menu.MenuPage(null);
            // The guest flag is set only after the MenuPage instance has been constructed and
            // assigned as the main page.
            Login1.IsGest = true;
        }
        async void SignUpButton_Clicked(object sender, EventArgs e)
        {
            await SignUpButton.ScaleTo(0.95, 50, Easing.BounceOut);
            await SignUpButton.ScaleTo(1, 50, Easing.BounceIn);
            App.setMainPage("SignUp");

        }

        async void LogInButton_Clicked(object sender, EventArgs e)
        {
            await logInButton.ScaleTo(0.95, 50, Easing.BounceOut);
            await logInButton.ScaleTo(1, 50, Easing.BounceIn);
            // Uses the same press animation as the other buttons; here an empty key is passed to
            // App.setMainPage.
            App.setMainPage("");
        }
    }
}
