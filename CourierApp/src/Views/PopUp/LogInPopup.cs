/*
 * Builds a sign-in popup entirely in code, with a logo, a "Sign In" title, email/phone and
 * password entries, a forgot-password link, and login, sign-up and Facebook buttons. The
 * constructor first reads the device width from AppConfig, because the logo size depends on it,
 * and then LogInPageUiDesign builds the layout and attaches each handler. The login handler checks
 * the fields and the network connection, starts an asynchronous call on UserClient, and handles
 * the reply on the main thread. A successful reply stores the credentials, user id, token and
 * validity in AppConfig and then pops the popup. The other handlers either replace
 * Application.Current.MainPage or push a modal page, and some of them set a static IsGest flag.
 */
using System;
using System.Linq;

using Xamarin.Forms;
using FFImageLoading.Forms;
using System.Net.Http;
using System.Xml.Serialization;
using CourierApp.AppData;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using CourierApp.UserService;
using Acr.UserDialogs;
using Com.OneSignal;
using MelteRia.Security;
using CourierApp.CustomRenders;

namespace CourierApp.Views.PopUp
{
    /// <summary>
    /// A popup page from Rg.Plugins.Popup, so it closes through PopupNavigation rather than the
    /// normal navigation stack.
    /// </summary>
    public class LogInPopup : PopupPage
    {
        /// <summary>
        /// These controls are kept as fields so the event handlers can animate them and read their
        /// text after the layout has been built.
        /// </summary>
        Button logInButton, signupButton,LogInWithFBButton,LogInWithGuestuser;
        CachedImage logingmailImage, loginfacebookImage;
        Entry UserName,UserPassword;
        StackLayout forgotPasswordStackLayout;
        Label forgotPasswordLabel;
        /// <summary>
        /// A static flag, so it outlives any single popup instance and is shared through the class.
        /// Only the Facebook handler sets it to true here.
        /// </summary>
        public static bool IsGest = false;
        /// <summary>
        /// widths is set in the constructor from the "DeviceWidth" setting and is used to size the
        /// logo.
        /// </summary>
        double widths, height;
        /// <summary>
        /// One settings store serves two purposes: reading the device width at construction and
        /// saving the login result after a successful sign-in.
        /// </summary>
        private AppConfig appConfig = new AppConfig();
        /// <summary>
        /// A carousel holding a Login page and a SignUp page, created at the end of the layout
        /// build. Changechild switches its current page.
        /// </summary>
        CarouselPage cp1;
        public LogInPopup()
        {
            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());


            // This must run after widths is set, because the logo's HeightRequest is computed from
            // it during the build.
            LogInPageUiDesign();

        }
        /// <summary>
        /// Builds the visual tree, assigns the control fields inline inside the object
        /// initializers, and then subscribes the click and tap handlers. It is called once, from
        /// the constructor.
        /// </summary>
        public void LogInPageUiDesign()
        {
            // Rows 0 and 1 size to their content (logo and title). Row 2 is the only star row, so
            // it takes all remaining height for the fields and buttons, whatever the factor 7 is.
            var grid = new Grid
            {
                Margin = new Thickness(0, 0, 0, 0),
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                RowSpacing = 0,
                RowDefinitions =
                                   {
                                        new RowDefinition { Height = GridLength.Auto },
                                        new RowDefinition { Height = GridLength.Auto },
                                        new RowDefinition{Height=new GridLength(7,GridUnitType.Star) },
                                   }
            };
            // A full-screen background that is added to the grid only on iOS, further down.
            // Device.OnPlatform takes the iOS, Android and WinPhone values in that order, so
            // Android gets the bare resource name "BackgroundLogin".
            CachedImage backgroundImage = new CachedImage
            {
                Aspect = Aspect.AspectFill,
                DownsampleToViewSize = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RetryCount = 3,
                RetryDelay = 250,
                TransparencyEnabled = false,
                VerticalOptions = LayoutOptions.FillAndExpand,
                LoadingPlaceholder = Device.OnPlatform("Icons/BackgroundLogin.png", "BackgroundLogin", "Icons/BackgroundLogin.png"),
                ErrorPlaceholder = Device.OnPlatform("Icons/BackgroundLogin.png", "BackgroundLogin", "Icons/BackgroundLogin.png"),
                Source = Device.OnPlatform("Icons/BackgroundLogin.png", "BackgroundLogin", "Icons/BackgroundLogin.png"),
            };


            var imageLayout = new StackLayout
            {
                Padding = new Thickness(0, 20, 0, 10),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,

                Children =
                            {


                       new CachedImage
                        {
                            // The logo height scales with device width. For example, a width of
                            // 360 gives 360 / 3.3 ≈ 109.1 units, and AspectFit keeps the image
                            // proportions inside that height.
                            Aspect = Aspect.AspectFit,
                            DownsampleToViewSize = true,
                            HeightRequest=widths/3.3,
                            HorizontalOptions = LayoutOptions.Center,
                            RetryCount = 3,
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            VerticalOptions = LayoutOptions.Start,
                            Source = Device.OnPlatform("Icons/logomenu.png", "logomenu", "Icons/logomenu.png"),
                            LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                            ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),

                        },


                            }
            };
            var titleLayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(0, 15, 0, 15),
                BackgroundColor = Color.Transparent,

                Children =
                {
                    new Label
                    {
                        // The title and other colours come from hex strings in AppSettings and are
                        // parsed by Color.FromHex when the layout is built.
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Start,
                        Text = "Sign In",
                        TextColor =Color.FromHex(AppSettings.LogInTextColor),
                        FontSize = Device.GetNamedSize (NamedSize.Medium, typeof(Label)),
                       FontAttributes=FontAttributes.Bold,

                    },

                    new StackLayout
                    {
                        Orientation=StackOrientation.Horizontal,
                        HorizontalOptions=LayoutOptions.Center,
                        Children=
                        {
                            new BoxView
                            {
                                // Two 25×2 bars sit side by side in the secondary background
                                // colour and the primary text colour, forming a short two-tone
                                // underline below the title.
                                WidthRequest=25,
                                HeightRequest=2,
                                HorizontalOptions=LayoutOptions.Center,
                                Color=Color.FromHex(AppSettings.AppSecondaryBackgroundColor)

                            },
                            new BoxView
                            {
                                WidthRequest=25,
                                HeightRequest=2,
                                HorizontalOptions=LayoutOptions.Center,
                                Color=Color.FromHex(AppSettings.AppPrimaryTextColor)

                            }
                        }
                    }
                }
            };
            // The tap recognizer is attached to the whole forgot-password row, not just the label,
            // so tapping anywhere in the padded row triggers it.
            var forgotPasswordTapGestureRecognizer = new TapGestureRecognizer();
            forgotPasswordTapGestureRecognizer.Tapped += ForgotPasswordTapGestureRecognizerOnTapped;
            var fieldLayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(20, 0, 20, 0),
                BackgroundColor = Color.Transparent,
                Spacing = 10,

                Children =
                {
                    new CustomFrame
                                {
                                    // Frame opacity also applies to its content, so the icon and
                                    // the entry inside render at half opacity along with the white
                                    // background.
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    CornerRadius = 10,
                                    BackgroundColor = Color.White,
                                    Padding=new Thickness(0,0),
                                    BoaderWidth=1,
                                    Opacity=0.5,
                                    HasShadow=false,
                                    OutlineColor= Color.FromHex(AppSettings.AppPrimaryTextColor),
                                    Content = new StackLayout
                                    {

                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        Orientation = StackOrientation.Horizontal,
                                        Padding = new Thickness(5,0,2,0),

                                        Children =
                                        {

                                            new CachedImage
                                            {

                                                // An email icon sits beside the UserName entry. The
                                                // entry is assigned to its field inside the
                                                // initializer, so the field refers to the exact
                                                // instance shown on screen, and the login handler
                                                // reads it later.
                                                Aspect = Aspect.AspectFit,
                                                DownsampleToViewSize = true,
                                                HeightRequest=25,
                                                HorizontalOptions = LayoutOptions.Center,
                                                RetryCount = 3,
                                                RetryDelay = 250,
                                                TransparencyEnabled = false,
                                                VerticalOptions = LayoutOptions.Center,
                                                Source = Device.OnPlatform("Icons/email.png", "email", "Icons/email.png"),
                                                LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                                                ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),

                                            },
                                            (UserName=new Entry
                                            {
                                                HeightRequest=40,
                                                HorizontalTextAlignment=TextAlignment.Start,
                                                HorizontalOptions=LayoutOptions.FillAndExpand,
                                                Placeholder="Email Address / Phone No*",
                                                PlaceholderColor=Color.FromHex(AppSettings.AppPrimaryTextColor),
                                                TextColor=Color.FromHex(AppSettings.AppPrimaryTextColor),
                                            }),

                                        }
                                    }
                                },

                    new CustomFrame
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    CornerRadius = 10,
                                    BackgroundColor = Color.White,                                    
                                    Padding=new Thickness(0,0),
                                    BoaderWidth=1,
                                    HasShadow=false,
                                    Opacity=0.5,
                                    OutlineColor=Color.FromHex(AppSettings.AppPrimaryTextColor),  
                                    Content = new StackLayout
                                      {
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        Orientation = StackOrientation.Horizontal,
                                        Padding=new Thickness(5,0,2,0),

                                        Children =
                                        {


                                            new CachedImage
                                            {

                                                // A password icon sits beside the UserPassword
                                                // entry. IsPassword masks the typed text, but the
                                                // value can still be read from Text during login.
                                                Aspect = Aspect.AspectFit,
                                                DownsampleToViewSize = true,
                                                HeightRequest=25,
                                                HorizontalOptions = LayoutOptions.Center,
                                                RetryCount = 3,
                                                RetryDelay = 250,
                                                TransparencyEnabled = false,
                                                VerticalOptions = LayoutOptions.Center,
                                                Source = Device.OnPlatform("Icons/password.png", "password", "Icons/password.png"),
                                                LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                                                ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),

                                            },
                                            (UserPassword=new Entry
                                            {
                                                HeightRequest=40,
                                                HorizontalTextAlignment=TextAlignment.Start,
                                                HorizontalOptions=LayoutOptions.FillAndExpand,
                                                Placeholder="Password*",
                                                IsPassword=true,
                                                 PlaceholderColor=Color.FromHex(AppSettings.AppPrimaryTextColor),
                                                TextColor=Color.FromHex(AppSettings.AppPrimaryTextColor),
                                            }),

                                        }
                                    }
                                },

                    (forgotPasswordStackLayout=new StackLayout
                    {
                        HorizontalOptions=LayoutOptions.FillAndExpand,
                        Orientation=StackOrientation.Horizontal,
                        Spacing=5,
                        Margin=new Thickness(10,0,10,0),
                        Padding=new Thickness(0,10),

                        GestureRecognizers =
                        {
                            forgotPasswordTapGestureRecognizer
                        },

                        Children =
                        {
                            (forgotPasswordLabel=new Label
                            {
                                Text="Forgot Password ?",
                                HorizontalOptions=LayoutOptions.EndAndExpand,
                                FontSize=Device.GetNamedSize(NamedSize.Small,typeof(Label)),
                                TextColor=Color.FromHex(AppSettings.LogInTextColor),
                            }),

                        }
                    }),

                    (logInButton= new Button
                    {
                        Text= "LOGIN",
                        TextColor=Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                        BackgroundColor= Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),

                    }),
                    (signupButton = new Button
                    {
                        Text="SIGN UP",
                        TextColor=Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                        BackgroundColor= Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),

                    }),
                    (LogInWithFBButton = new Button
                    {
                        Text="LOGIN WITH FACEBOOK",
                        TextColor=Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                        BackgroundColor= Color.FromHex("#415F9F"),

                    }),
                }
            };
            // On iOS only, the three stacked buttons get a fixed height of 35. On other platforms
            // they keep their default height.
            if (Device.OS == TargetPlatform.iOS)
            {
                logInButton.HeightRequest = 35;
                signupButton.HeightRequest = 35;
                LogInWithFBButton.HeightRequest =35;

            }
            // The "View store" button is created outside the field layout. Its click takes the
            // user to the menu as a guest.
            LogInWithGuestuser = new Button
            {
                Text = "View store",
                TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),
            };
            // Subscriptions are made here, after the initializers have run, because the button
            // fields are only assigned inside the layout's Children block.
            logInButton.Clicked += LogInButtonOnClicked;
            signupButton.Clicked += SignupButtonOnClicked;
            LogInWithFBButton.Clicked += LogInWithFBButton_ClickedAsync;
            LogInWithGuestuser.Clicked += LogInWithGuestuser_Clicked;

            // On iOS the background is added first and spans all three rows, so the logo, title
            // and fields, added later to the same cells, draw on top of it.
            if (Device.OS == TargetPlatform.iOS)
            {
                grid.Children.Add(backgroundImage, 0, 0);
                Grid.SetRowSpan(backgroundImage, 3);
            }
            // Arguments are column 0 and then the row index, matching the three row definitions
            // above.
            grid.Children.Add(imageLayout, 0, 0);
            grid.Children.Add(titleLayout, 0, 1);
            grid.Children.Add(fieldLayout, 0, 2);

            // The grid is wrapped in a ScrollView so the form can scroll when its content is
            // taller than the available space.
            var scrollView = new ScrollView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Content = grid

            };
            var stackLayout = new StackLayout()
            {
                VerticalOptions = LayoutOptions.Fill,
                Children = { scrollView }
            };

            // Android shows the background through the page's BackgroundImage property instead of
            // a grid child. OnPlatform returns the Android resource name "BackgroundLogin" here.
            if (Device.OS == TargetPlatform.Android)
            {
                BackgroundImage = Device.OnPlatform("Icons/BackgroundLogin.png", "BackgroundLogin", "Icons/BackgroundLogin.png");
            }
            this.Content = stackLayout;
            // Both carousel pages are constructed immediately, each time this method runs, even
            // though neither is shown until the carousel is used.
            cp1 = new CarouselPage { Children = { new Views.User.Login(), new Views.User.SignUp() } };

        }
        /// <summary>
        /// Plays a short press animation, scaling to 0.95 and back over 50 ms each, then replaces
        /// the whole application root with a MenuPage given null and marks Login1 as a guest.
        /// </summary>
        private async void LogInWithGuestuser_Clicked(object sender,EventArgs e)
        {
            await LogInWithGuestuser.ScaleTo(0.95, 50, Easing.BounceOut);
            await LogInWithGuestuser.ScaleTo(1, 50, Easing.BounceIn);
                                   
                        // Assigning MainPage swaps out the navigation root. The popup is not
                        // popped first, and the guest flag on Login1 is set only after the swap.
                        Application.Current.MainPage = new CourierApp.Views.Menu.MenuPage(null);
                        Views.User.Login1.IsGest = true;
                    
        }
        /// <summary>
        /// After the same press animation on the label, this replaces the application's main page
        /// with the forgot-password page.
        /// </summary>
        private async void ForgotPasswordTapGestureRecognizerOnTapped(object sender, EventArgs eventArgs)
        {
            await forgotPasswordLabel.ScaleTo(0.95, 50, Easing.BounceOut);
            await forgotPasswordLabel.ScaleTo(1, 50, Easing.BounceIn);
            Application.Current.MainPage =new Views.User.ForgotPassword();
        }
        /// <summary>
        /// Sets this class's static IsGest to true before switching the main page to the Facebook
        /// profile page, so the flag is already set when that page is created.
        /// </summary>
        private async void LogInWithFBButton_ClickedAsync(object sender, EventArgs e)
        {
            await LogInWithFBButton.ScaleTo(0.95, 50, Easing.BounceOut);
            await LogInWithFBButton.ScaleTo(1, 50, Easing.BounceIn);
            IsGest = true;
            Application.Current.MainPage = new Views.Facebook.FacebookProfilePage();


        }
        /// <summary>
        /// Plays the press animation on logingmailImage. No navigation or sign-in follows the
        /// animation.
        /// </summary>
        private async void GoogleTapGestureRecognizerOnTapped(object sender,EventArgs eventArgs)
        {
            await logingmailImage.ScaleTo (0.95, 50, Easing.BounceOut);
            await logingmailImage.ScaleTo (1, 50, Easing.BounceIn);
        }
        /// <summary>
        /// Pushes the sign-up page modally through this popup's Navigation, after the press
        /// animation finishes.
        /// </summary>
        private async void SignupButtonOnClicked(object sender , EventArgs eventArgs)
        {
            await signupButton.ScaleTo(0.95, 50, Easing.BounceOut);
            await signupButton.ScaleTo(1, 50, Easing.BounceIn);
            await Navigation.PushModalAsync(new CourierApp.Views.User.SignUp1());
        }

        /// <summary>
        /// The login flow runs in order: press animation, required-field check, connectivity check,
        /// then an event-based service call whose completion is handled on the main thread.
        /// </summary>
        private async void LogInButtonOnClicked(object sender , EventArgs eventArgs)
        {


            await logInButton.ScaleTo(0.95, 50, Easing.BounceOut);
            await logInButton.ScaleTo(1, 50, Easing.BounceIn);
            // Both fields are required, and whitespace counts as empty. For example, a username of
            // "   " shows the alert and returns before any network work.
            if (string.IsNullOrWhiteSpace(UserName.Text) || string.IsNullOrWhiteSpace(UserPassword.Text))
            {
                UserDialogs.Instance.Alert("All fields are mandatory", "Info", "Ok");
                return;
            }
            try
            {
                // INetworkManager is resolved through DependencyService, so each platform must
                // register an implementation. A failure here falls into the outer catch.
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                    // The loading overlay stays visible until a branch in the completion handler
                    // or the inner catch hides it.
                    UserDialogs.Instance.ShowLoading("Loading..");
                    try
                    {
                        // The client is created with the wsHttpEndpoint configuration of the
                        // generated service proxy.
                        var client = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);

                        // LoginAsync follows the event-based async pattern: it returns at once and
                        // delivers its outcome through LoginCompleted. It sends the app id, the
                        // trimmed username and password, App.PlayerId, the device identifier and
                        // the app token.
                        client.LoginAsync(MelteRia.Security.App.GetAppID(), UserName.Text.Trim(), UserPassword.Text.Trim(), App.PlayerId, DependencyService.Get<IDevice>().GetIdentifier(), MelteRia.Security.App.GetAppToken());
                        client.LoginCompleted += (o, args) =>
                        {
                            // The client is aborted as soon as completion fires, because args
                            // already carries the error, cancellation state or result needed
                            // below.
                            client.Abort();
                            // Completion can be raised off the UI thread, so all alerts, entry
                            // changes and navigation are marshalled to the main thread.
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                string errorString = null;
                                // A transport or service error takes priority over cancellation.
                                // Either one hides the loader, shows the message, and stops before
                                // the result is touched.
                                if (args.Error != null)
                                {
                                    errorString = args.Error.Message;
                                }
                                else if (args.Cancelled)
                                {
                                    errorString = "Cancelled";
                                }
                                if (!string.IsNullOrEmpty(errorString))
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await DisplayAlert("Info", errorString, "OK");
                                    return;
                                }
                                var result = args.Result;
                                // A null result with no error is treated as rejected credentials
                                // and shown as a toast rather than a blocking alert.
                                if (args.Result == null)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    UserDialogs.Instance.Toast("Please check login id & password");
                                    return;
                                }

                                // Trimmed credentials are saved before the entries are cleared
                                // just below. Clearing first would store empty strings.
                                appConfig.SetSetting("UserName", UserName.Text.Trim());
                                appConfig.SetSetting("UserPassword", UserPassword.Text.Trim());
                                UserName.Text = "";
                                UserPassword.Text = "";
                                // The user id, token and validity from the service result are
                                // persisted in AppConfig.
                                appConfig.SetSetting("UserID", result.UserId);
                                appConfig.SetSetting("TokenID", result.Token);
                                appConfig.SetSetting("Validity", result.Validity);
                                // Pops the topmost popup from PopupNavigation's stack, and hides
                                // the loader only after that pop completes.
                                await PopupNavigation.PopAsync();
                                UserDialogs.Instance.HideLoading();
                            });
                        };

                    }
                    catch(Exception ex)
                    {
                        // This catch covers only exceptions thrown synchronously while creating
                        // the client or starting the call. Service failures arrive later in
                        // args.Error instead.
                        UserDialogs.Instance.HideLoading();
                        // The inner exception's message is shown when one exists, otherwise the
                        // outer exception's message.
                        UserDialogs.Instance.Alert((ex.InnerException ?? ex).Message, "Info", "Ok");
                    }
                }
                else
                {
                    // When there is no connection, only an alert is shown and no loader or client
                    // is created.
                    UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                }
            }
            catch (Exception e)
            {
                // The outer catch covers failures before the service call, such as resolving the
                // network manager. Without it, those exceptions would escape this async void
                // handler.
                UserDialogs.Instance.Alert((e.InnerException ?? e).Message, "Info", "Ok");
            }



        }
        /// <summary>
        /// Selects the carousel page by position: index 0 is Login and index 1 is SignUp. Any other
        /// index makes ElementAt throw ArgumentOutOfRangeException. It relies on cp1 already being
        /// built by LogInPageUiDesign, which the constructor ensures.
        /// </summary>
        public void Changechild(int index)
        {
            cp1.CurrentPage = cp1.Children.ElementAt(index);
        }
    }
}
