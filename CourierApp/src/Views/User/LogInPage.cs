/*
 * Two pages drive sign-in against the user web service. LogInPage logs in with the stored UserName
 * and UserPassword settings as soon as it is created, then opens the location start page. Otp lets
 * the user enter a 4-digit code, ask for it to be sent again, and submit it. Submitting either
 * verifies a password-reset code and opens ResetPassword, or verifies the account and then logs in
 * with the stored Phone and Password. Every service call follows the same order: create a
 * UserClient, start the async operation, attach the Completed handler, close the client, then move
 * to the UI thread to check Error, then Cancelled, then Result. State is shared only through
 * AppConfig settings, and successful logins write UserID, TokenID and Validity there.
 */
using System;

using Xamarin.Forms;
using System.ServiceModel;
using Com.OneSignal;
using Acr.UserDialogs;
using CourierApp.Views.Location;
using CourierApp.CustomRenders;
using MelteRia.Security;
using FFImageLoading.Forms;
using CourierApp.AppData;

using CourierApp.UserService;
namespace CourierApp.Views.User
{
    public class LogInPage : ContentPage
    {
        /// <summary>
        /// Settings store: the credentials are read from it, and the token returned by a successful
        /// login is written back to it.
        /// </summary>
        AppConfig appConfig = new AppConfig();
        /// <summary>
        /// The login starts as soon as the page is built. This page never sets Content, so until
        /// the callback replaces MainPage the user sees only the loading dialog.
        /// </summary>
        public LogInPage()
        {
            Login();
        }
        /// <summary>
        /// Runs the automatic login. Failures before the request is sent are handled by the catch
        /// below. Failures of the request itself arrive later in the Completed handler, through
        /// args.Error or a null Result.
        /// </summary>
        public void Login()
        {

            try
            {
                // The connection check runs first. Offline, no loading dialog has been shown yet,
                // so the else branch does not need to hide one.
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                    UserDialogs.Instance.ShowLoading("Loading..");

                    // The platform device identifier is sent with the push player id, so the
                    // server gets the app id, credentials, App.PlayerId, the device id and the app
                    // token, in that order.
                    var deviceIdentifier = DependencyService.Get<IDevice>().GetIdentifier();
                    var client = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);
                    // Calling ToString on a missing setting throws here, synchronously, before any
                    // request exists, and the outer catch reports it.
                    client.LoginAsync(MelteRia.Security.App.GetAppID(),(appConfig.GetSetting("UserName").ToString()), appConfig.GetSetting("UserPassword").ToString(), App.PlayerId, deviceIdentifier, MelteRia.Security.App.GetAppToken());

                    // Attached after LoginAsync is called. The result is consumed only through
                    // this handler, since LoginAsync returns nothing to await.
                    client.LoginCompleted += (object o, CourierApp.UserService.LoginCompletedEventArgs args) =>
                    {
                        // The client is closed before any UI work, because everything still needed
                        // is already in args.
                        client.CloseAsync();
                        // Dialogs and the MainPage swap run inside BeginInvokeOnMainThread, so
                        // they happen on the UI thread whichever thread raised the event.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            // Error takes priority over Cancelled. A call that both failed and was
                            // cancelled shows the error message, and "Cancelled" appears only when
                            // there is no error.
                            string exceptionError = null;
                            if (args.Error != null)
                                exceptionError = args.Error.Message;
                            else if (args.Cancelled)
                                exceptionError = "Cancelled";
                            if (!string.IsNullOrEmpty(exceptionError))
                            {
                                UserDialogs.Instance.HideLoading();
                                await UserDialogs.Instance.AlertAsync(exceptionError, "Info", "Ok");
                                return;

                            }
                            // A null UserToken means the service rejected the credentials rather
                            // than failed. That case falls to the toast below, and the user stays
                            // on this page.
                            UserToken loginResult = args.Result;
                            if (args.Result != null)
                            {
                                // The user id, token and validity are saved before navigating, so
                                // the next page can read them from settings.
                                appConfig.SetSetting("UserID", loginResult.UserId);
                                appConfig.SetSetting("TokenID", loginResult.Token);
                                appConfig.SetSetting("Validity", loginResult.Validity);
                                // The string "LogIn" tells LocationStartPage which flow opened it.
                                Application.Current.MainPage = new LocationStartPage("LogIn");
                                UserDialogs.Instance.HideLoading();
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                UserDialogs.Instance.Toast("Please check login id & password");
                            }
                        });
                    };
                }
                else
                {
                    // The alert is not awaited, so the app moves to StartPage while the alert is
                    // still open.
                    UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                    Application.Current.MainPage = new StartPage();
                }
            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
                UserDialogs.Instance.Alert((e.InnerException ?? e).Message, "Info", "Ok");
                Application.Current.MainPage = new StartPage();
            }
        }
    }

    #region OTPPage
    /// <summary>
    /// Page for entering a one-time code. It serves both the forgot-password flow and account
    /// verification, depending on Caller.
    /// </summary>
    public class Otp : ContentPage
    {
        #region Variable
        double widths;
        Button submitButton;
        CustomEntry OTP;
        /// <summary>
        /// Chooses the submit path. Only the exact, case-sensitive value "ForgotPassword" selects
        /// VerifyOTP; any other value, including the default empty string, selects VerifyAccount
        /// followed by LogIn.
        /// </summary>
        string Caller;
        Label resendLabel;
        /// <summary>
        /// Identifier sent to SendOTP, VerifyOTP and VerifyAccount. It is also passed on to
        /// ResetPassword.
        /// </summary>
        string UserName;

        AppConfig appConfig = new AppConfig();
        #endregion
        #region Constructor

        /// <summary>
        /// Caller and UserName are stored before the UI is built. The handlers attached in
        /// OTPPageUiDesign read them later, when the user acts.
        /// </summary>
        public Otp(string userName, string caller = "")
        {
            Caller = caller;
            UserName = userName;
            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());
            OTPPageUiDesign();
        }
        #endregion
        #region UI
        /// <summary>
        /// Builds a header row with a back image, then a centred column with the picture, two
        /// labels, the code entry, the resend label, a thin line and the submit button. It assigns
        /// the OTP, resendLabel and submitButton fields that the event handlers use.
        /// </summary>
        public void OTPPageUiDesign()
        {
            try
            {
                StackLayout appViewStack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                    Padding = new Thickness(15, 15),
                    Spacing = 10
                };
                var headerstack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };

                // Device.OnPlatform takes iOS, Android and Windows Phone values in that order.
                // Android gets bare resource names, while the other two get paths under Icons/.
                CachedImage image = new CachedImage()
                {
                    Aspect =  Aspect.AspectFit,
                    DownsampleToViewSize = true,

                    HeightRequest = 40,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    RetryCount = 3,
                    RetryDelay = 250,
                    TransparencyEnabled = false,
                    VerticalOptions = LayoutOptions.Center,
                    Source= Device.OnPlatform("Icons/back.png", "back", "Icons/back.png"),
                    LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                    ErrorPlaceholder = Device.OnPlatform("Icons/back.png", "back", "Icons/back.png")
                };
                headerstack.Children.Add(image);
                // The recognizer is on the whole header stack, not just the image, so a tap
                // anywhere in that row goes back.
                var tapRecognizerBack = new TapGestureRecognizer();
                tapRecognizerBack.Tapped += BackTapGestureRecognizer_Tapped;
                headerstack.GestureRecognizers.Add(tapRecognizerBack);
                StackLayout imageStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Spacing = 20,
                    BackgroundColor = Color.Transparent,
                };
                CachedImage OtpImage = new CachedImage()
                {
                    Margin = new Thickness(0, 20),
                    Aspect =  Aspect.AspectFit,
                    DownsampleToViewSize = true,

                    HeightRequest = 80,
                    HorizontalOptions = LayoutOptions.Center,
                    RetryCount = 3,
                    RetryDelay = 250,
                    TransparencyEnabled = false,
                    VerticalOptions = LayoutOptions.Start,
                    Source =  Device.OnPlatform("Icons/OtpImage.png", "OtpImage", "Icons/OtpImage.png"),
                    LoadingPlaceholder =  Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                    ErrorPlaceholder =  Device.OnPlatform("Icons/error.png", "error", "Icons/error.png")
                };
                Label VerifyLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Start,
                    Text = "CONFIRM YOUR PHONE NUMBER",
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    FontAttributes = FontAttributes.Bold,
                    LineBreakMode = LineBreakMode.WordWrap
                };
                Label OTPTakenLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Start,
                    Text = "You can also enter the code that was sent to your number.",
                    TextColor =Color.FromHex(AppSettings.AppPrimaryTextColor),
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    LineBreakMode = LineBreakMode.WordWrap
                };
                // Numeric keyboard entry for the code. OtpOnTextChanged caps its length at four
                // characters, so the submit check for exactly four only has to catch shorter
                // input.
                OTP = new CustomEntry()
                {
                    Placeholder = "Enter OTP",
                    PlaceholderColor =Color.FromHex(AppSettings.AppPrimaryTextColor),
                    TextColor =Color.FromHex(AppSettings.AppPrimaryTextColor),
                    BorderColor =Color.FromHex(AppSettings.AppPrimaryTextColor),
                    BorderWidth = 1,
                    Keyboard = Keyboard.Numeric,
                    HorizontalTextAlignment = TextAlignment.Center,
                    HeightRequest = 40,
                    WidthRequest = 200,
                    BorderRadius = 5,
                    Margin = new Thickness(0, 10),
                    BackgroundColor = Color.Transparent,
                    HorizontalOptions = LayoutOptions.CenterAndExpand

                };
                // Attached here so the length cap applies from the first keystroke.
                OTP.TextChanged += OtpOnTextChanged;
                // Kept in a field so ResendTapGestureRecognizerOnTapped can animate it.
                resendLabel = new Label()
                {
                    Text = "RESEND OTP",
                    TextColor =Color.FromHex(AppSettings.AppPrimaryTextColor),
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Margin = new Thickness(0, 10)
                };
                var tapResendRecognizer = new TapGestureRecognizer();
                tapResendRecognizer.Tapped += ResendTapGestureRecognizerOnTapped;
                resendLabel.GestureRecognizers.Add(tapResendRecognizer);
                // A 0.5-high, 110-wide line. Its vertical margin of -25 pulls it up toward the
                // RESEND OTP label above, so it sits close under that text.
                var lineitem = new BoxView()
                {
                    HeightRequest = 0.5,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = 110,
                    Color =Color.FromHex(AppSettings.AppPrimaryTextColor),
                    Margin = new Thickness(0, -25)
                };
                // Kept in a field so SubmitButton_Clicked can animate it.
                submitButton = new Button()
                {
                    TextColor =Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),
                    Text = "SUBMIT",
                    Margin = new Thickness(5, 30)
                };
                submitButton.Clicked += SubmitButton_Clicked;
                // The order of these Add calls sets the top-to-bottom order on screen.
                imageStackLayout.Children.Add(OtpImage);
                imageStackLayout.Children.Add(VerifyLabel);
                imageStackLayout.Children.Add(OTPTakenLabel);
                imageStackLayout.Children.Add(OTP);
                imageStackLayout.Children.Add(resendLabel);
                imageStackLayout.Children.Add(lineitem);
                imageStackLayout.Children.Add(submitButton);
                appViewStack.Children.Add(headerstack);
                appViewStack.Children.Add(imageStackLayout);
                // Nothing is visible until Content is set, after the whole tree is assembled.
                Content = appViewStack;

            }
            catch (Exception)
            {

            }

        }
        /// <summary>
        /// Replaces the whole MainPage instead of popping a navigation stack, so no state from this
        /// page carries over.
        /// </summary>
        private void BackTapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // App.cp1 is made only by StartPage's carousel; from the menu's LOG IN the way back is Login1.
            Application.Current.MainPage = (Page)App.cp1 ?? new Login1();
        }
        /// <summary>
        /// Asks the service to send a new code to UserName. The press animation shrinks the label
        /// to 95% over 50 ms and back over 50 ms, and finishes, about 100 ms in all, before the
        /// connection check runs.
        /// </summary>
        private async void ResendTapGestureRecognizerOnTapped(object sender, EventArgs eventArgs)
        {
            await resendLabel.ScaleTo(0.95, 50, Easing.BounceOut);
            await resendLabel.ScaleTo(1, 50, Easing.BounceIn);
            try
            {
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                    var client = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);                    
                    // Only the app id, UserName and the app token are sent. The entered text is
                    // not used here.
                    client.SendOTPAsync(MelteRia.Security.App.GetAppID(), UserName, MelteRia.Security.App.GetAppToken());

                    // The same Completed pattern as login: close the client, then handle the
                    // result on the UI thread.
                    client.SendOTPCompleted += (object o, CourierApp.UserService.SendOTPCompletedEventArgs args) =>
                    {
                        client.CloseAsync();

                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            string exceptionError = null;
                            if (args.Error != null)
                                exceptionError = args.Error.Message;
                            else if (args.Cancelled)
                                exceptionError = "Cancelled";
                            if (!string.IsNullOrEmpty(exceptionError))
                            {
                                // No loading dialog was shown for resend, so errors only need the
                                // alert.
                                await DisplayAlert("Info", exceptionError, "OK");
                                return;

                            }
                            // Result is a bool. False means the service did not accept UserName as
                            // a target for the code, which the toast reports.
                            var sendOtpResult = args.Result;
                            if (sendOtpResult)
                            {
                                UserDialogs.Instance.Toast("OTP resend successfully");
                            }
                            else
                            {
                                UserDialogs.Instance.Toast("Plz Enter Valid Email or Mobile No.");
                            }
                        });
                    };

                }
                else
                {
                    UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                }
            }
            catch (Exception e)
            {
                // Reports synchronous failures from setup, preferring the inner exception's
                // message.
                UserDialogs.Instance.Alert((e.InnerException ?? e).Message, "Info", "Ok");
            }
        }
        /// <summary>
        /// Keeps at most four characters. Typing a fifth digit into "1234" gives NewTextValue
        /// "12345", which is longer than 4, so the text goes back to "1234". Setting Text raises
        /// TextChanged again with a 4-character value, which passes the check, so it does not loop.
        /// </summary>
        private void OtpOnTextChanged(object sender, TextChangedEventArgs e)
        {

            if (e.NewTextValue.Length > 4)
            {
                OTP.Text = e.OldTextValue;
            }
        }

        /// <summary>
        /// Both branches run the same checks, empty and then length, before any network call. They
        /// differ in the service operation and in what follows success.
        /// </summary>
        private async void SubmitButton_Clicked(object sender, EventArgs eventArgs)
        {
            // The animation is awaited first, so validation starts only after the roughly 100 ms
            // press effect.
            await submitButton.ScaleTo(0.95, 50, Easing.BounceOut);
            await submitButton.ScaleTo(1, 50, Easing.BounceIn);
            if (Caller == "ForgotPassword")
            {
                try
                {
                    // The loading dialog is shown before validation, which is why every early
                    // return below hides it first.
                    UserDialogs.Instance.ShowLoading("Loading..");
                    if (string.IsNullOrWhiteSpace(OTP.Text))
                    {
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.Alert("Field can't be left empty", "Info", "Ok");
                        return;
                    }
                    var validate = new Validator();
                    // The length check is on the untrimmed text, while the request sends the
                    // trimmed text. " 123" passes as four characters and is sent as "123".
                    if (OTP.Text.Length != 4)
                    {
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.Alert("Enter valid 4 digit OTP.");
                        return;
                    }
                    if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                    {
                        var client = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);
                        
                        // Verifies the code for the password-reset flow.
                        client.VerifyOTPAsync(MelteRia.Security.App.GetAppID(), UserName, OTP.Text.Trim(), MelteRia.Security.App.GetAppToken());

                        client.VerifyOTPCompleted += (object o, CourierApp.UserService.VerifyOTPCompletedEventArgs args) =>
                        {
                            client.CloseAsync();
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                string exceptionError = null;
                                if (args.Error != null)
                                    exceptionError = args.Error.Message;
                                else if (args.Cancelled)
                                    exceptionError = "Cancelled";
                                if (!string.IsNullOrEmpty(exceptionError))
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await DisplayAlert("Info", exceptionError, "OK");
                                    return;

                                }
                                // On true, ResetPassword receives UserName and the same trimmed
                                // code, so the reset can quote the code that was just accepted.
                                var verifyOtpResult = args.Result;
                                if (verifyOtpResult)
                                {
                                    Application.Current.MainPage = new ResetPassword(UserName, OTP.Text.Trim());
                                    UserDialogs.Instance.HideLoading();
                                }
                                else
                                {
                                    // On false the user stays on this page with the entered text
                                    // kept, so they can correct it and submit again.
                                    UserDialogs.Instance.Toast("Invalid OTP..");
                                    UserDialogs.Instance.HideLoading();
                                }

                            });
                        };

                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                    }
                }
                catch (Exception e)
                {
                    UserDialogs.Instance.HideLoading();
                    UserDialogs.Instance.Alert((e.InnerException ?? e).Message, "Info", "Ok");
                }
            }
            else
            {
                // Path for any Caller other than "ForgotPassword". It verifies the account and, on
                // success, logs in.
                try
                {
                    UserDialogs.Instance.ShowLoading("Loading..");

                    if (string.IsNullOrWhiteSpace(OTP.Text))
                    {
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.Alert("Field can't be left empty", "Info", "Ok");
                        return;
                    }
                    var validate = new Validator();
                    if (OTP.Text.Length != 4)
                    {
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.Alert("Enter valid 4 digit OTP.");
                        return;
                    }

                    if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                    {
                        // This inner catch handles client creation and the call start. Validation
                        // and the connection check are covered by the outer catch.
                        try
                        {
                            var client = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);
                            // Sends UserName and the trimmed code to VerifyAccount.
                            client.VerifyAccountAsync(MelteRia.Security.App.GetAppID(), UserName, OTP.Text.Trim(), MelteRia.Security.App.GetAppToken());

                            client.VerifyAccountCompleted += (object o, VerifyAccountCompletedEventArgs args) =>
                            {
                                client.CloseAsync();

                                Device.BeginInvokeOnMainThread(async () =>
                                {
                                    string exceptionError = null;
                                    if (args.Error != null)
                                        exceptionError = args.Error.Message;
                                    else if (args.Cancelled)
                                        exceptionError = "Cancelled";
                                    if (!string.IsNullOrEmpty(exceptionError))
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        await DisplayAlert("Info", exceptionError, "OK");
                                        return;
                                    }
                                    // The loading dialog is hidden before LogIn runs, because
                                    // LogIn shows its own.
                                    if (args.Result)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        LogIn();
                                    }
                                    else {
                                        UserDialogs.Instance.HideLoading();
                                        UserDialogs.Instance.Toast("Invalid OTP..");
                                    }
                                });

                            };                           
                        }
                        catch (Exception e)
                        {
                            UserDialogs.Instance.HideLoading();
                            UserDialogs.Instance.Alert((e.InnerException ?? e).Message, "Info", "Ok");
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                    }
                }
                catch (Exception e)
                {
                    UserDialogs.Instance.HideLoading();
                    UserDialogs.Instance.Alert((e.InnerException ?? e).Message, "Info", "Ok");
                }
            }
        }
        /// <summary>
        /// Logs in with the Phone and Password settings, unlike LogInPage, which uses UserName and
        /// UserPassword. On success it saves the token and opens MenuPage with a null argument.
        /// </summary>
        public void LogIn()
        {
            try
            {
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                    UserDialogs.Instance.ShowLoading("Loading..");

                    var client = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);
                    // All arguments, including the stored password, are read here, before the
                    // setting is cleared on the next line.
                    client.LoginAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("Phone").ToString(), appConfig.GetSetting("Password").ToString(), App.PlayerId, DependencyService.Get<IDevice>().GetIdentifier(), MelteRia.Security.App.GetAppToken());
                    // Clearing happens right after the request is issued, so this request still
                    // carries the password. Any later LogIn call would read an empty password.
                    appConfig.SetSetting("Password", "");

                    client.LoginCompleted += (object o, CourierApp.UserService.LoginCompletedEventArgs args) =>
                    {
                        client.CloseAsync();
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            string exceptionError = null;
                            if (args.Error != null)
                                exceptionError = args.Error.Message;
                            else if (args.Cancelled)
                                exceptionError = "Cancelled";
                            if (!string.IsNullOrEmpty(exceptionError))
                            {
                                UserDialogs.Instance.HideLoading();
                                await DisplayAlert("Info", exceptionError, "OK");
                                return;

                            }
                            // A null token means rejected credentials. The toast keeps the user on
                            // the OTP page.
                            UserToken loginResult = args.Result;
                            if (args.Result != null)
                            {
                                // These are the same three settings LogInPage writes, so both
                                // login paths leave the same state for later pages.
                                appConfig.SetSetting("UserID", loginResult.UserId);
                                appConfig.SetSetting("TokenID", loginResult.Token);
                                appConfig.SetSetting("Validity", loginResult.Validity);
                                Application.Current.MainPage = new Views.Menu.MenuPage(null);
                                UserDialogs.Instance.HideLoading();
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                UserDialogs.Instance.Toast("Please check login id & password");
                            }
                        });
                    };
                }
                else
                {
                    // Offline, this page stays on screen, unlike LogInPage, which falls back to
                    // StartPage.
                    UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                }
            }
            catch (Exception e)
            {
                // Reports synchronous failures and hides any loading dialog shown before the
                // failure.
                UserDialogs.Instance.HideLoading();
                UserDialogs.Instance.Alert((e.InnerException ?? e).Message, "Info", "Ok");
            }
        }
        #endregion
    }
    #endregion
}
