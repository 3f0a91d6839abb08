/*
 * Builds a sign-in screen in code and handles every tap on it. The constructor reads a stored
 * device width, then LogInPageUiDesign assembles a scrolling grid of header, title and credential
 * fields and wires the buttons and taps to handlers. Each handler plays a short shrink-and-restore
 * animation and then replaces Application.Current.MainPage, so the login page is dropped rather
 * than kept on a back stack. The sign-in handler checks the two entries and calls a UserClient
 * service asynchronously. On the main thread it then stores the returned user id, token and
 * validity in AppConfig before showing the menu. The static IsGest flag is shared beyond this page
 * and is set to true by the guest and Facebook paths.
 */
namespace CourierApp.Views.User
{
    using System;
    using System.Linq;

    using SlideOverKit;

    using CourierApp.AppData;
    using CourierApp.CustomRenders;
    using CourierApp.Views.Facebook;
    using CourierApp.Views.Menu;
    using CourierApp.UserService;
    using Xamarin.Forms;
    using FFImageLoading.Forms;

    using Startapp = MelteRia.Security.App;

    using Acr.UserDialogs;

    /// <summary>
    /// Content page whose whole visual tree is created in LogInPageUiDesign; the fields keep the
    /// controls that the handlers later read, animate or clear.
    /// </summary>
    public class Login1 : ContentPage
    {
        private Button logInButton;

        private Button signupButton;
        private Button LogInWithFBButton;
        private Button LogInWithGuestuser;

        /// <summary>
        /// Read by LogInButtonOnClicked for the checks and the service call, and emptied after a
        /// successful sign-in.
        /// </summary>
        private Entry UserName, UserPassword;
        private StackLayout forgotPasswordStackLayout;
        private Label forgotPasswordLabel;

        /// <summary>
        /// Static, so it outlives this page and any new Login1; this class only ever sets it to
        /// true and never back to false.
        /// </summary>
        public static bool IsGest = false;

        /// <summary>
        /// Settings store used to read the device width at construction and, after sign-in, to
        /// persist the credentials, user id, token and validity.
        /// </summary>
        private AppConfig appConfig = new AppConfig();

        /// <summary>
        /// Device width taken from the DeviceWidth setting; it sizes the logo, e.g. a width of 330
        /// gives a logo height request of 330 / 3.3 = 100.
        /// </summary>
        double widths;

        double height;

        /// <summary>
        /// Carousel holding a Login and a SignUp page, created at the end of LogInPageUiDesign and
        /// switched only through Changechild; it is never assigned to Content here.
        /// </summary>
        CarouselPage cp1;

        public Login1()
        {
            // widths must be set before LogInPageUiDesign runs because the logo height is computed
            // from it. If reading or converting the setting throws, the catch swallows it and the
            // builder is skipped, leaving the page without content and cp1 null.
            try
            {
                widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());
                LogInPageUiDesign();

            }
            catch (Exception ex)
            {
            }
        }

        public void LogInPageUiDesign()
        {
            // Three-row grid: the first two rows size to their content (back link plus logo, then
            // title), and the star row takes all remaining height for fields and buttons; the
            // factor 7 matters only relative to other star rows, and there are none.
            Grid g1 = new Grid
            {
                Margin = new Thickness(0, 0, 0, 0),
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                RowDefinitions = {
                new RowDefinition {Height = GridLength.Auto },
                new RowDefinition {Height = GridLength.Auto},
                new RowDefinition {Height =new GridLength(7, GridUnitType.Star) }


                 }
            };

            // Full-screen background, placed only on iOS; Device.OnPlatform picks the iOS, Android
            // or Windows Phone value in that order, and the same image doubles as loading and
            // error placeholder so nothing else flashes while it loads.
            CachedImage ImgBackground = new CachedImage
            {
                Aspect = Aspect.AspectFill,
                          
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                LoadingPlaceholder = (Device.OnPlatform<string>("Icons/BackgroundLogin.png", "BackgroundLogin", "Icons/BackgroundLogin.png")),
                ErrorPlaceholder = (Device.OnPlatform<string>("Icons/BackgroundLogin.png", "BackgroundLogin", "Icons/BackgroundLogin.png")),
                Source = (Device.OnPlatform<string>("Icons/BackgroundLogin.png", "BackgroundLogin", "Icons/BackgroundLogin.png")),
                DownsampleToViewSize = true,

                RetryCount = 3,
                RetryDelay = 250,
                TransparencyEnabled = false,
            };
            StackLayout Stackback = new StackLayout
            {
                Padding = new Thickness(0, 0, 0, 10),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,

            };
            Label BACKLabel = new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Text="BACK",
                TextColor = Color.FromHex(AppSettings.LogInTextColor),
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(5, 10, 5,0),
            };
            // Tapping BACK animates the label, then makes MenuPage the app root, so this page is
            // discarded rather than left behind on a stack.
            BACKLabel.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(async () => {


                    await BACKLabel.ScaleTo(0.95, 50, Easing.BounceOut);
                    await BACKLabel.ScaleTo(1, 50, Easing.BounceIn);
                    Application.Current.MainPage = new MenuPage();

                }
                    )
            });
            // Height follows widths so the logo scales with the device; AspectFit keeps the image
            // ratio inside that height.
            CachedImage Logo = new CachedImage
            {
                HeightRequest = widths / 3.3,
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.Center,
                Source = (Device.OnPlatform<string>("Icons/logomenu.png", "logomenu", "Icons/logomenu.png")),                
                LoadingPlaceholder = (Device.OnPlatform<string>("Icons/loading.png", "loading", "Icons/loading.png")),
                ErrorPlaceholder = (Device.OnPlatform<string>("Icons/error.png", "error", "Icons/error.png")),
                DownsampleToViewSize = true,
                VerticalOptions = LayoutOptions.Start,
                RetryCount = 3,
                RetryDelay = 250,
                TransparencyEnabled = false
            };
            // The back link is added before the logo so it sits above it, pushed to the right edge
            // by EndAndExpand.
            Stackback.Children.Add(BACKLabel);
            Stackback.Children.Add(Logo);
            // Title block: a bold Sign In label over two 25-unit bars, one in the login text
            // colour and one in the primary text colour, forming a short two-tone underline.
            StackLayout StackLoginTitle = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(0, 15),
                BackgroundColor = Color.Transparent,
                Children =
                        {
                              new Label { HorizontalOptions = LayoutOptions.Center ,VerticalOptions=LayoutOptions.Start, Text = "Sign In",TextColor=Color.FromHex(AppSettings.LogInTextColor), FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),  FontAttributes = FontAttributes.Bold },

                              new StackLayout
                              {
                                  Orientation=StackOrientation.Horizontal,
                                  HorizontalOptions=LayoutOptions.Center,
                                    Children=
                                              {
                                                  new BoxView {WidthRequest=25, HeightRequest=2, HorizontalOptions=LayoutOptions.Center,Color=Color.FromHex(AppSettings.LogInTextColor)},
                                                  new BoxView {WidthRequest=25, HeightRequest=2, HorizontalOptions=LayoutOptions.Center,Color=Color.FromHex(AppSettings.AppPrimaryTextColor)},
                                              }

                              }
                        },
            };


            // Column of the two credential frames, later extended with the forgot link and the
            // LOGIN and SIGN UP buttons, all 10 units apart.
            StackLayout StackForLogInFields = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(20, 0),
                BackgroundColor=Color.Transparent,
                Spacing = 10,
                Children =
                        {


                                new CustomFrame
                                {
                                    // Opacity 0.5 on the frame applies to everything inside it, so
                                    // the icon and the typed text are drawn half-transparent too.
                                    HorizontalOptions=LayoutOptions.FillAndExpand,
                                    CornerRadius=10,
                                    BackgroundColor=Color.White, 
                                    Padding=new Thickness(0), 
                                    BoaderWidth = 1, 
                                    Opacity = 0.5,
                                    HasShadow = false,
                                    OutlineColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                    Content = new StackLayout
                                                                {
                                                                    
                                                                    HorizontalOptions=LayoutOptions.FillAndExpand,
                                                                    Orientation=StackOrientation.Horizontal,
                                                                    Padding=new Thickness(5,0,2,0),
                                                                    Children=
                                                                    {

                                                                        
                                                                                 new CachedImage
                                                                                 {
                                                                                                // Email icon at a fixed 25-unit height, left of the
                                                                                                // username entry inside the horizontal row.
                                                                                                Aspect = Aspect.AspectFit,
                                                                                                HeightRequest=25,                                                                      
                                                                                                HorizontalOptions = LayoutOptions.Center,
                                                                                                Source = (Device.OnPlatform<string>("Icons/email.png", "email", "Icons/email.png")),                                                                                                
                                                                                                LoadingPlaceholder = (Device.OnPlatform<string>("Icons/loading.png", "loading", "Icons/loading.png")),
                                                                                                ErrorPlaceholder = (Device.OnPlatform<string>("Icons/error.png", "error", "Icons/error.png")),
                                                                                                DownsampleToViewSize = true,
                                                                                                VerticalOptions = LayoutOptions.Center,
                                                                                                RetryCount = 3,
                                                                                                RetryDelay = 250,
                                                                                                TransparencyEnabled = false,
                                                                                 },
                                                          (UserName=new Entry { HeightRequest=40,HorizontalTextAlignment=TextAlignment.Start,HorizontalOptions=LayoutOptions.FillAndExpand,Placeholder = "Email Address / Phone No*",PlaceholderColor=Color.FromHex(AppSettings.AppPrimaryTextColor),TextColor=Color.FromHex(AppSettings.AppPrimaryTextColor)}),
                                                                }
                                                            }
                                },

                                new CustomFrame
                                {
                                    HorizontalOptions=LayoutOptions.FillAndExpand,
                                    CornerRadius=10,
                                    BackgroundColor=Color.White,
                                    Padding = new Thickness(0), 
                                    BoaderWidth = 1, 
                                    HasShadow = false, 
                                    Opacity = 0.5,
                                    OutlineColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                    Content = new StackLayout
                                                                {
                                                                    
                                                                    HorizontalOptions=LayoutOptions.FillAndExpand,     
                                                                    Orientation=StackOrientation.Horizontal,
                                                                    Padding=new Thickness(5,0,2,0),
                                                                    Children=
                                                                    {

                                                                       new CachedImage
                                                                         {
                                                                                        // Password icon laid out exactly like the email icon
                                                                                        // so both rows line up.
                                                                                        Aspect = Aspect.AspectFit,
                                                                                        HeightRequest=25,                                                                      
                                                                                        HorizontalOptions = LayoutOptions.Center,
                                                                                        Source = (Device.OnPlatform<string>("Icons/password.png", "password", "Icons/password.png")),
                                                                                        LoadingPlaceholder = (Device.OnPlatform<string>("Icons/loading.png", "loading", "Icons/loading.png")),
                                                                                        ErrorPlaceholder = (Device.OnPlatform<string>("Icons/error.png", "error", "Icons/error.png")),
                                                                                        DownsampleToViewSize = true,

                                                                                        VerticalOptions = LayoutOptions.Center,
                                                                                        RetryCount = 3,
                                                                                        RetryDelay = 250,
                                                                                        TransparencyEnabled = false
                                                                         },
                                                          (UserPassword=new Entry { HeightRequest=40,HorizontalTextAlignment=TextAlignment.Start,HorizontalOptions=LayoutOptions.FillAndExpand,Placeholder = "Password*",IsPassword=true,PlaceholderColor=Color.FromHex(AppSettings.AppPrimaryTextColor),TextColor=Color.FromHex(AppSettings.AppPrimaryTextColor)}),
                                                                }
                                                            }
                             },



                        },
            };



            // The tap recognizer goes on the whole row, not the label, so a tap anywhere across
            // the full width, including the empty space left of the right-aligned label, opens
            // ForgotPassword.
            forgotPasswordStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 5,
                Margin = new Thickness(10, 0),
                Padding = new Thickness(0, 10),
            };
            var forgotPasswordTap = new TapGestureRecognizer();
            forgotPasswordTap.Tapped += ForgotPasswordTapGestureRecognizerOnTapped;
            forgotPasswordStackLayout.GestureRecognizers.Add(forgotPasswordTap);
            forgotPasswordLabel = new Label
            {
                Text = "Forgot Password ?",
                HorizontalOptions = LayoutOptions.EndAndExpand,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.FromHex(AppSettings.LogInTextColor)
            };
            forgotPasswordStackLayout.Children.Add(forgotPasswordLabel);

            logInButton = new Button
            {
                Text = "LOGIN",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor)
            };
            // Every button handler is attached once, here, while the page is built.
            logInButton.Clicked += LogInButtonOnClicked;
            signupButton = new Button
            {
                Text = "SIGN UP",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor)
            };
            signupButton.Clicked += SignupButtonOnClicked;


            // Background is a fixed hex colour, while the other buttons take theirs from
            // AppSettings.
            LogInWithFBButton = new Button
            {
                Text = "LOGIN WITH FACEBOOK",
                TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                BackgroundColor = Color.FromHex("#415F9F"),
            };
            // Only on iOS do these three buttons get an explicit height of 35; elsewhere they keep
            // the platform default.
            if (Device.OS == TargetPlatform.iOS)
            {
                logInButton.HeightRequest = 35;
                signupButton.HeightRequest = 35;
                LogInWithFBButton.HeightRequest = 35;
            }

            LogInWithFBButton.Clicked += LogInWithFBButton_ClickedAsync;

            // Guest entry labelled View store; its handler opens the menu and marks the session as
            // guest.
            LogInWithGuestuser = new Button
            {
                Text = "View store",
                TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),
            };
            LogInWithGuestuser.Clicked += LogInWithGuestuser_Clicked;

            // These are appended after the two credential frames, so they follow them in the same
            // spaced column.
            StackForLogInFields.Children.Add(forgotPasswordStackLayout);
            StackForLogInFields.Children.Add(logInButton);
            StackForLogInFields.Children.Add(signupButton);

            // On iOS the background image is added first and spans all three rows, so the children
            // added after it to row 0 and below draw on top of it.
            if (Device.OS == TargetPlatform.iOS)
            {
                g1.Children.Add(ImgBackground, 0, 0);
                Grid.SetRowSpan(ImgBackground, 3);
            }
            g1.Children.Add(Stackback, 0, 0);
            g1.Children.Add(StackLoginTitle, 0, 1);
            g1.Children.Add(StackForLogInFields, 0, 2);


            // The grid is wrapped in a ScrollView so content taller than the available height can
            // still be scrolled into view.
            ScrollView scrollView = new ScrollView()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
            };

            scrollView.Content = g1;
            StackLayout stack = new StackLayout
            {
                VerticalOptions = LayoutOptions.Fill,
                Children =
                {
                    scrollView
                }

            };

            // On Android the background is set on the page itself instead, using the Android value
            // of OnPlatform, the bare resource name; other platforms get no background at all.
            if (Device.OS == TargetPlatform.Android)
            {
                BackgroundImage = Device.OnPlatform<string>("Icons/BackgroundLogin.png", "BackgroundLogin", "Icons/BackgroundLogin.png");
            }


            Content = stack;

            // Built last and kept only in cp1; Changechild selects which of its two pages is
            // current.
            cp1 = new CarouselPage
            {

                Children =
                {
                    new Login(),
                    new SignUp()
                }
            };
        }

        /// <summary>
        /// Navigation happens after both 50 ms animation steps, about 100 ms after the tap. IsGest
        /// is set only after MenuPage has been constructed, so anything read from it during that
        /// construction still sees the earlier value.
        /// </summary>
        private async void LogInWithGuestuser_Clicked(object sender, EventArgs e)
        {
            await LogInWithGuestuser.ScaleTo(0.95, 50, Easing.BounceOut);
            await LogInWithGuestuser.ScaleTo(1, 50, Easing.BounceIn);
            Application.Current.MainPage = new MenuPage();
            IsGest = true;
        }

        /// <summary>
        /// Replaces the root with ForgotPassword after the press animation; the login page is
        /// dropped, not pushed.
        /// </summary>
        private async void ForgotPasswordTapGestureRecognizerOnTapped(object sender, EventArgs eventArgs)
        {
            await forgotPasswordLabel.ScaleTo(0.95, 50, Easing.BounceOut);
            await forgotPasswordLabel.ScaleTo(1, 50, Easing.BounceIn);
            Application.Current.MainPage = new ForgotPassword();
        }

        /// <summary>
        /// Here IsGest is set before navigation. The Facebook profile page is wrapped in a
        /// NavigationPage so it gets its own navigation stack.
        /// </summary>
        private async void LogInWithFBButton_ClickedAsync(object sender, EventArgs e)
        {
            await LogInWithFBButton.ScaleTo(0.95, 50, Easing.BounceOut);
            await LogInWithFBButton.ScaleTo(1, 50, Easing.BounceIn);


            IsGest = true;
            Application.Current.MainPage = new NavigationPage(new FacebookProfilePage());
        }
        /// <summary>
        /// Replaces the root with SignUp1 after the press animation.
        /// </summary>
        private async void SignupButtonOnClicked(object sender, EventArgs eventArgs)
        {
            await signupButton.ScaleTo(0.95, 50, Easing.BounceOut);
            await signupButton.ScaleTo(1, 50, Easing.BounceIn);
            Application.Current.MainPage = new SignUp1();
        }

        /// <summary>
        /// Checks the entries, then starts an asynchronous service login; the outcome is handled
        /// later in the LoginCompleted callback, not when this method returns.
        /// </summary>
        private async void LogInButtonOnClicked(object sender, EventArgs eventArgs)
        {
            await logInButton.ScaleTo(0.95, 50, Easing.BounceOut);
            await logInButton.ScaleTo(1, 50, Easing.BounceIn);


            // Null, empty or whitespace-only text in either entry stops here, before any network
            // work.
            if (string.IsNullOrWhiteSpace(UserName.Text) || string.IsNullOrWhiteSpace(UserPassword.Text))
            {
                UserDialogs.Instance.Alert("All fields are mandatory", "Info", "Ok");
                return;
            }


          

            // Length is measured on the untrimmed text while the trimmed text is sent: two spaces,
            // four letters and two spaces give length 8 and pass, yet only the 4 letters are sent.
            // No loading dialog is open yet, so HideLoading has nothing to close.
            if (UserPassword.Text.Length < 8)
            {
                UserDialogs.Instance.HideLoading();
                UserDialogs.Instance.Alert("Please check login id & password");
                IsBusy = false;
                return;
            }

            try
            {
                // Connectivity is asked of a platform service; without a connection only an alert
                // is shown and the loading dialog never opens.
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                    UserDialogs.Instance.ShowLoading("Loading..");

                    try
                    {
                        // A new client per tap; its channel is aborted as soon as the completion
                        // event fires.
                        var client = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);
                        // Sends the app id, trimmed credentials, App.PlayerId, the device
                        // identifier and the app token; the call returns at once and the result
                        // arrives through LoginCompleted.
                        client.LoginAsync(Startapp.GetAppID(), UserName.Text.Trim(), UserPassword.Text.Trim(), App.PlayerId, DependencyService.Get<IDevice>().GetIdentifier(), Startapp.GetAppToken());

                        client.LoginCompleted += (o, args) =>
                        {
                            // The client is aborted first, since it is no longer needed once a
                            // result or an error has come back.
                            client.Abort();
                            // Completion may arrive off the UI thread, so all entry, dialog and
                            // page changes are marshalled to the main thread.
                            Device.BeginInvokeOnMainThread(async() =>
                            {
                                string errorMessage = null;
                                // An error takes precedence over cancellation; either one ends the
                                // attempt with an alert and leaves the entries filled so the user
                                // can retry.
                                if (args.Error != null)
                                {
                                    errorMessage = args.Error.Message;
                                }
                                else if (args.Cancelled)
                                {
                                    errorMessage = "Cancelled";
                                }

                                if (!string.IsNullOrEmpty(errorMessage))
                                {
                                    UserDialogs.Instance.HideLoading();

                                    await DisplayAlert("Info", errorMessage, "OK");
                                    return;
                                }

                                var dataObject = args.Result;
                                // A completed call with no error but a null result is treated as
                                // rejected credentials and reported by toast rather than alert.
                                if (args.Result == null)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    UserDialogs.Instance.Toast("Please check login id & password");
                                    return;
                                }

                                // Values are read from the entries at completion time, not as they
                                // were sent, and must be saved before the entries are cleared just
                                // below, or empty strings would be stored.
                                appConfig.SetSetting("UserName", UserName.Text.Trim());
                                appConfig.SetSetting("UserPassword", UserPassword.Text.Trim());

                                UserName.Text = "";
                                UserPassword.Text = "";
                                // The service result's user id, token and validity are persisted
                                // in AppConfig under these keys.
                                appConfig.SetSetting("UserID", dataObject.UserId);
                                appConfig.SetSetting("TokenID", dataObject.Token);
                                appConfig.SetSetting("Validity", dataObject.Validity);
                                // The menu becomes the root before the loading dialog is hidden.
                                Application.Current.MainPage = new MenuPage();
                                UserDialogs.Instance.HideLoading();
                            });
                        };
                    }
                    catch (Exception ex)
                    {
                        // Reached only by exceptions thrown while creating the client or starting
                        // the call; anything thrown later inside the completion callback is not
                        // caught here.
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.Alert(ex.Message, "Info", "Ok");
                    }
                }
                else
                {
                    // Without a connection nothing is sent, and the entries keep their text.
                    UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                }
            }
            catch (Exception exception)
            {
                // Shows the inner exception's message when there is one, otherwise the exception's
                // own message.
                UserDialogs.Instance.Alert((exception.InnerException ?? exception).Message, "Info", "Ok");
            }
        }

        /// <summary>
        /// Index 0 shows the Login page and 1 the SignUp page; any other index makes ElementAt
        /// throw ArgumentOutOfRangeException, and cp1 is null if LogInPageUiDesign never ran.
        /// </summary>
        public void Changechild(int index)
        {
            cp1.CurrentPage = cp1.Children.ElementAt(index);
        }
    }
}
