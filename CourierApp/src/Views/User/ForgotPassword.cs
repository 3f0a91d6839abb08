/*
 * Builds a page where the user enters a mobile number or an email address to request a code. The
 * constructor reads DeviceWidth from AppConfig to size the logo. It then lays out a tappable back
 * row and a centred column of logo, caption, entry and button inside a ScrollView. The button
 * handler accepts the input only if it is numeric with exactly 10 characters or passes the email
 * validator. It then calls SendOTPAsync when online, and on a true result replaces the app's main
 * page with an Otp page. Tapping the back row replaces the main page with Login1.
 */
using System;
using CourierApp.AppData;
using CourierApp.CustomRenders;
using Acr.UserDialogs;
using Newtonsoft.Json;
using Xamarin.Forms;
using FFImageLoading.Forms;
using MelteRia;
using CourierApp.UserService;


namespace CourierApp.Views.User
{
    public class ForgotPassword : ContentPage
    {

        /// <summary>
        /// Kept as fields because the click handler reads the entry's text and animates the button
        /// after construction.
        /// </summary>
        CustomEntry MobileOrEmail;
        Button SendOtpButton;
        /// <summary>
        /// Device width read once in the constructor; the logo height is derived from it.
        /// </summary>
        readonly double widths;
        readonly double height;
        readonly AppConfig appConfig = new AppConfig();

        public ForgotPassword()
        {
            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());
            // Must run after widths is assigned, because the logo height is computed from it
            // during layout.
            ForgotPasswordPageUiDesign();
        }


        public void ForgotPasswordPageUiDesign()
        {

            // Any exception during layout is caught and ignored, and Content is then left
            // unassigned.
            try
            {

                StackLayout MainContainer = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                    Padding = new Thickness(15, 15, 15, 15),
                    Spacing = 15
                };
                StackLayout TopContainer = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };
                // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order;
                // Android uses a bare resource name rather than a folder path. A failed load is
                // retried 3 times, 250 ms apart.
                CachedImage BackImage = new CachedImage
                {
                    HeightRequest=40,
                    HorizontalOptions=LayoutOptions.StartAndExpand,
                    VerticalOptions=LayoutOptions.Center,
             
                    Aspect = Aspect.AspectFit,
                    DownsampleToViewSize = true,
                    RetryCount = 3,
                    RetryDelay = 250,
                    Source = Device.OnPlatform("Icons/back.png", "back", "Icons/back.png"),
                    LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                    ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),
                    TransparencyEnabled = false
                };

                TopContainer.Children.Add(BackImage);

                // The tap recogniser is attached to the whole full-width TopContainer, so a tap
                // anywhere in that row goes back, not just a tap on the icon.
                var BackTapGestureRecognizer = new TapGestureRecognizer();
                BackTapGestureRecognizer.Tapped += BackTapGestureRecognizer_Tapped;
                TopContainer.GestureRecognizers.Add(BackTapGestureRecognizer);
                StackLayout ForgetPasswordContainer = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Spacing = 30,
                    BackgroundColor = Color.Transparent
                };

                // Logo height scales with the device width; for a width of 380, the height request
                // is 380 / 3.8 = 100.
                CachedImage Logo = new CachedImage
                {
                    HeightRequest = widths / 3.8,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Aspect = Aspect.AspectFit,
                    DownsampleToViewSize = true,
                    RetryCount = 3,
                    RetryDelay = 250,
                    Source = Device.OnPlatform("Icons/phonenumber.png", "phonenumber", "Icons/phonenumber.png"),
                    LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                    ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),
                    TransparencyEnabled = false

                };

                // The vertical margin of -18 against the column Spacing of 30 narrows the gap
                // around the caption to 30 - 18 = 12.
                var LabelForgotPassword = new Label()
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Margin = new Thickness(0, -18),
                    FontAttributes = FontAttributes.Bold,
                    Text = "FORGOT PASSWORD ?",
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor)
                };


                // The margin is left 10, top 30, right 0 and bottom 10, so the entry is inset only
                // on the left, while the button below is inset 10 on both sides.
                MobileOrEmail = new CustomEntry()
                {
                    Margin = new Thickness(10, 30, 0, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Placeholder = "Mobile or Email*",
                    HeightRequest = 40,
                    PlaceholderColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    HorizontalTextAlignment = TextAlignment.Center,
                    BorderRadius = 5,
                    BorderWidth = 1,
                    BorderColor = Color.FromHex(AppSettings.AppPrimaryTextColor)
                };



                SendOtpButton = new Button
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(10, 0),
                    Text = "SEND OTP",
                    TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                    BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor)

                };


                SendOtpButton.Clicked += SendOtpButtonOnClicked;


                ForgetPasswordContainer.Children.Add(Logo);
                ForgetPasswordContainer.Children.Add(LabelForgotPassword);
                ForgetPasswordContainer.Children.Add(MobileOrEmail);
                ForgetPasswordContainer.Children.Add(SendOtpButton);



                MainContainer.Children.Add(TopContainer);

                MainContainer.Children.Add(ForgetPasswordContainer);
                // The column is wrapped in a ScrollView so it can scroll when it is taller than
                // the page.
                ScrollView scrollView = new ScrollView();
                scrollView.Content = MainContainer;
                Content = scrollView;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Replaces the application's main page outright rather than popping a navigation stack, so
        /// this page is discarded.
        /// </summary>
        void BackTapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Application.Current.MainPage = new Login1();
        }





        async void SendOtpButtonOnClicked(object sender, EventArgs eventArgs)
        {
            await
                SendOtpButton.ScaleTo(0.95, 50, Easing.BounceOut);
            await
                SendOtpButton.ScaleTo(1, 50, Easing.BounceIn);
            try
            {
                // Whitespace-only input counts as empty.
                if (string.IsNullOrWhiteSpace(MobileOrEmail.Text))
                {
                    UserDialogs.Instance.Alert("Field can't be left empty", "Info", "Ok");
                }
                else
                {
                    Validator Validate = new Validator();
                    // The empty branches only mark the input as accepted. The numeric test runs
                    // first, so "1234567890" is accepted as a mobile number, while a 9-digit
                    // number falls through to the email validator and is rejected unless that
                    // validator accepts it.
                    if ((Validate.NumericValidator(MobileOrEmail.Text) && MobileOrEmail.Text.Length == 10))
                    { }
                    else if (Validate.EmailValidator(MobileOrEmail.Text))
                    { }
                    else
                    {
                        UserDialogs.Instance.Alert("Enter Valid Email or Mobile No.");
                        // Returning here skips the network check and the service call entirely.
                        return;
                    }
             
                        if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                        {
                        // A fresh client is created for each accepted tap, and the completion
                        // handler below is attached to it alone.
                        UserClient userClient = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);
                                UserDialogs.Instance.ShowLoading("Loading..");
                        // Starts the request and returns immediately; the app ID, the trimmed
                        // input and the app token are sent, and the boolean result arrives through
                        // SendOTPCompleted.
                        userClient.SendOTPAsync(MelteRia.Security.App.GetAppID(), MobileOrEmail.Text.Trim(), MelteRia.Security.App.GetAppToken());
                        userClient.SendOTPCompleted += (o, args) =>
                                  {
                                      // Closes the client once the call completes; CloseAsync is
                                      // not awaited.
                                      userClient.CloseAsync();
                                      // UI work from the completion event is marshalled to the
                                      // main thread.
                                      Device.BeginInvokeOnMainThread(async () =>
                                            {
                                                String errormessage = null;
                                                // An error takes precedence over cancellation, and
                                                // Result is read only when neither is set.
                                                if (args.Error != null)
                                                {
                                                    errormessage = args.Error.Message;
                                                }
                                                else if (args.Cancelled)
                                                {
                                                    errormessage = "Cancelled";
                                                }
                                                if (!string.IsNullOrEmpty(errormessage))
                                                {
                                                    // Each branch hides the loading indicator itself
                                                    // before showing its message.
                                                    UserDialogs.Instance.HideLoading();
                                                    await DisplayAlert("Info", errormessage, "OK");
                                                    return;
                                                }
                                                else
                                                {
                                                    bool ret = args.Result;

                                                    UserDialogs.Instance.HideLoading();


                                                    if (ret == true)
                                                    {
                                                        // Navigates by replacing the main page. The Otp page
                                                        // receives the untrimmed entry text and the literal
                                                        // "ForgotPassword".
                                                        Application.Current.MainPage = new Otp(MobileOrEmail.Text, "ForgotPassword");
                                                    }
                                                    else
                                                    {
                                                        // A false result keeps the user on this page with a
                                                        // toast, so the input can be corrected and sent
                                                        // again.
                                                        UserDialogs.Instance.Toast("Plz Enter Valid Email or Mobile No.");
                                                    }



                                                }


                                            });
                                  };

                        }
                        else
                        {
                            UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                        }
                    



                }

            }
            catch (Exception ex)
            {
                // Reports synchronous failures, preferring the inner exception's message when
                // there is one.
                UserDialogs.Instance.Alert(ex.InnerException != null ? ex.InnerException.Message : ex.Message, "Info", "Ok");
            }
        }

    }
}
