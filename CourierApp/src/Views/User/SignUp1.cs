/*
 * Builds a sign-up page for new users and sends the entered details to a remote user service. The
 * constructor reads the stored device width, then lays out a logo, a "Sign Up" title and six input
 * fields with SIGN UP and LOGIN buttons. Pressing SIGN UP checks the inputs locally, calls the
 * service's Signup operation, and on success stores the returned id and the entered details in the
 * shared AppConfig settings. It then calls LogIn, which reads the stored phone and password back
 * from those settings, requests a token and opens the menu page. Each network call starts a
 * request, handles its completion event on the UI thread, and reports errors through
 * Acr.UserDialogs alerts or toasts.
 */
using System;
using System.Net.Http;
using System.Windows.Input;
using Xamarin.Forms;
using CarouselView.FormsPlugin.Abstractions;
using CourierApp.AppData;
using CourierApp.CustomRenders;
using FFImageLoading.Forms;
using MelteRia.Security;

namespace CourierApp.Views.User
{
	/// <summary>
	/// Each navigation away from this page replaces Application.Current.MainPage rather than
	/// pushing onto a navigation stack, so no back navigation returns here.
	/// </summary>
	public class SignUp1 : ContentPage
	{
		/// <summary>
		/// Screen width read from the "DeviceWidth" setting at construction; it only sizes the
		/// logo, at a third of the width divided by 3.2.
		/// </summary>
		double widths;
        /// <summary>
        /// These Entries are created inside SignUpPageUiDesign through assignments nested in the
        /// collection initialisers, so they stay null until that method has run. The validation and
        /// request code reads their Text directly.
        /// </summary>
        Entry FirstName, LastName, Mobile, EmailAddress, Password, ConfirmPassword;
		Button signinButton,signupButton;
		/// <summary>
		/// Declared without `new`, this field hides the inherited Page.IsBusy property, so the
		/// assignments in this class change only this field.
		/// </summary>
		bool IsBusy = false;
        /// <summary>
        /// Settings store shared by every flow here: it supplies DeviceWidth and receives UserID,
        /// Email, Name, Phone, Password, TokenID and Validity, and LogIn later reads Phone and
        /// Password back from it.
        /// </summary>
        AppConfig appConfig = new AppConfig();
		public SignUp1 ()
		{
			
			widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());
			SignUpPageUiDesign ();
		}
		public void SignUpPageUiDesign(){
			// The two Auto rows take the height of the logo and the title. The single star row
			// gets whatever space is left, so its weight of 7 has no effect while it is the only
			// star row.
			Grid ParentGrid = new Grid
			{
                
                Margin=new Thickness(0,0,0,0),
				ColumnSpacing=0,
				HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
				VerticalOptions = LayoutOptions.FillAndExpand,
				RowDefinitions = 
						{
							 new RowDefinition { Height = GridLength.Auto },
							 new RowDefinition { Height = GridLength.Auto },
							 new RowDefinition { Height = new GridLength(7, GridUnitType.Star) },

						}
			};
			// This image is placed in the grid only on iOS. Android gets the same picture through
			// the page's BackgroundImage instead.
			var backgroundImage=new CachedImage{
				HorizontalOptions=LayoutOptions.FillAndExpand,
				DownsampleToViewSize = true,
				RetryCount = 3,
				RetryDelay = 250,
				TransparencyEnabled = false,
				Aspect=Aspect.AspectFill,
				Source=Device.OnPlatform("Icons/BackgroundLogin.png", "BackgroundLogin", "Icons/BackgroundLogin.png"),
				VerticalOptions=LayoutOptions.FillAndExpand,
			};
            
            var absLogo = new StackLayout()
            {
                Padding=new Thickness(0,10,0,0),
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                
            };
            // Example: with a stored DeviceWidth of 320, HeightRequest is 320 / 3.2 = 100, and
            // AspectFit scales the logo to fit inside that height.
            var imglogo = new CachedImage()
            {

                Aspect = Aspect.AspectFit,
                DownsampleToViewSize = true,
                HeightRequest = widths/3.2,
                HorizontalOptions = LayoutOptions.Center,
                RetryCount = 3,
                RetryDelay = 250,
                TransparencyEnabled = false,
                VerticalOptions = LayoutOptions.Start,
                Source = Device.OnPlatform("Icons/logomenu.png", "logomenu", "Icons/logomenu.png"),
                LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png")
            };
            absLogo.Children.Add(imglogo);

			// Title block: a bold "Sign Up" label over two 25×2 bars in the primary and log-in
			// text colours, set side by side to form an underline.
			var loginIcon=new StackLayout{
				HorizontalOptions=LayoutOptions.FillAndExpand,
				VerticalOptions=LayoutOptions.Start,
				Padding=new Thickness(0,10),
				Children={
					new Label{
						HorizontalOptions = LayoutOptions.Center,
					    VerticalOptions=LayoutOptions.Start,
						Text="Sign Up",
						FontSize=Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
						FontAttributes=FontAttributes.Bold,
						TextColor = Color.FromHex(AppSettings.LogInTextColor),
					},
					new StackLayout{
						Orientation=StackOrientation.Horizontal,
						HorizontalOptions=LayoutOptions.Center,
                        Children={
                            new BoxView{WidthRequest=25,HeightRequest=2, HorizontalOptions=LayoutOptions.Center,Color=Color.FromHex(AppSettings.AppPrimaryTextColor)},
			                          new BoxView{WidthRequest=25,HeightRequest=2, HorizontalOptions=LayoutOptions.Center,Color=Color.FromHex(AppSettings.LogInTextColor)},
			                        }
						
					}
				},
			};
			// Each field is a rounded frame holding an icon and an Entry. The frame's Opacity of
			// 0.5 also applies to everything inside it, including the typed text. The LOGIN
			// button's margin of -7 above and 7 below shifts it 7 units up toward SIGN UP without
			// changing the total space it takes.
			var loginSection=new StackLayout{
				HorizontalOptions=LayoutOptions.FillAndExpand,
				VerticalOptions=LayoutOptions.FillAndExpand,
				Padding=new Thickness(20, 0,20,20),
				Spacing=10,
				Children={
                    new CourierApp.CustomRenders.CustomFrame
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        CornerRadius = 10,
                        BackgroundColor = Color.White,
                        Padding = new Thickness(0),
                        Content = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Orientation = StackOrientation.Horizontal,
                            Padding = new Thickness(5, 0),
                            Children = {
                                new CachedImage{Aspect = Aspect.AspectFit,
                                DownsampleToViewSize = true,
                                  HeightRequest= 25,HorizontalOptions=LayoutOptions.Center,
                                    RetryCount = 3,
                                    RetryDelay = 250,
                                    TransparencyEnabled = false,
                                    VerticalOptions=LayoutOptions.Center,
                                    Source=Device.OnPlatform("Icons/name.png", "name", "Icons/name.png"),
                                        LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                                        ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),
                                                        },
                                (FirstName =new Entry{HorizontalOptions=LayoutOptions.FillAndExpand,Placeholder="Name*",HeightRequest=40,PlaceholderColor=Color.FromHex(AppSettings.AppPrimaryTextColor),TextColor=Color.FromHex(AppSettings.AppPrimaryTextColor)}) ,
                            }},
                        OutlineColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                        BoaderWidth = 1,
                        Opacity=0.5,
                    },
                   new CustomFrame
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        CornerRadius = 10,
                        BackgroundColor = Color.White,
                        Opacity=0.5,
                        Padding = new Thickness(0),
                        Content = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Orientation = StackOrientation.Horizontal,
                            Padding = new Thickness(5,0),
                            Children = {
                        new CachedImage{Aspect = Aspect.AspectFit,
                                DownsampleToViewSize = true,
                                    HeightRequest= 25,HorizontalOptions=LayoutOptions.Center,
                                RetryCount = 3,
                                RetryDelay = 250,
                                TransparencyEnabled = false,
                                VerticalOptions=LayoutOptions.Center,
                                    Source=Device.OnPlatform("Icons/userIcon.png", "userIcon", "Icons/userIcon.png"),
                                    LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                                        ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),},
                        (LastName =new Entry{HorizontalOptions=LayoutOptions.FillAndExpand,Placeholder="Last Name*",HeightRequest=40,PlaceholderColor=Color.FromHex(AppSettings.AppPrimaryTextColor),TextColor=Color.FromHex(AppSettings.AppPrimaryTextColor)}),
                            }},
                        OutlineColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                        BoaderWidth = 1,
                    },
                    new CustomFrame
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        CornerRadius = 10,
                        BackgroundColor = Color.White,
                        Opacity=0.5,
                        Padding = new Thickness(0),
                        Content = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Orientation = StackOrientation.Horizontal,
                            Padding = new Thickness(5,0),
                            Children = {
                        new CachedImage{Aspect = Aspect.AspectFit,
                                DownsampleToViewSize = true,
                                    HeightRequest= 25,HorizontalOptions=LayoutOptions.Center,
                                RetryCount = 3,
                                RetryDelay = 250,
                                TransparencyEnabled = false,
                                VerticalOptions=LayoutOptions.Center,
                                    Source=Device.OnPlatform("Icons/phonenumber.png", "phonenumber", "Icons/phonenumber.png"),
                                    LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                                        ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),},
                        (Mobile =new Entry{HorizontalOptions=LayoutOptions.FillAndExpand,Placeholder="Mobile*",Keyboard=Keyboard.Numeric,HeightRequest=40,PlaceholderColor=Color.FromHex(AppSettings.AppPrimaryTextColor),TextColor=Color.FromHex(AppSettings.AppPrimaryTextColor)}),
                            }},
                        OutlineColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                        BoaderWidth = 1,
                    },
                    new CustomFrame
                    {
                        HorizontalOptions=LayoutOptions.FillAndExpand,
                        CornerRadius = 10,
                        BackgroundColor =Color.White,
                        Opacity=0.5,
                        Padding = new Thickness(0),
                        Content = new StackLayout
                        {
                            HorizontalOptions=LayoutOptions.FillAndExpand,
                            Orientation=StackOrientation.Horizontal,
                            Padding = new Thickness(5,0),
                            Children={
                        new CachedImage{Aspect = Aspect.AspectFit,
                                DownsampleToViewSize = true,
                                HeightRequest= 25,HorizontalOptions=LayoutOptions.Center,
                                RetryCount = 3,
                                RetryDelay = 250,
                                TransparencyEnabled = false,
                                VerticalOptions=LayoutOptions.Center,
                                    Source=Device.OnPlatform("Icons/email.png", "email", "Icons/email.png"),
                                    LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                                        ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),},
                        (EmailAddress =new Entry{HorizontalOptions=LayoutOptions.FillAndExpand,Placeholder="Email Address*",HeightRequest=40,PlaceholderColor=Color.FromHex(AppSettings.AppPrimaryTextColor),TextColor=Color.FromHex(AppSettings.AppPrimaryTextColor)}),
                            }},
                        OutlineColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                        BoaderWidth = 1,
                    },
                    new CourierApp.CustomRenders.CustomFrame
                    {
                        HorizontalOptions =LayoutOptions.FillAndExpand,
                        CornerRadius = 10,
                        BackgroundColor = Color.White,
                        Opacity=0.5,
                        Padding = new Thickness(0),
                        Content = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Orientation=StackOrientation.Horizontal,
                            Padding = new Thickness(5,0),
                            Children = {
                        new CachedImage{Aspect = Aspect.AspectFit,
                                DownsampleToViewSize = true,
                                HeightRequest= 25,HorizontalOptions=LayoutOptions.Center,
                                RetryCount = 3,
                                RetryDelay = 250,
                                TransparencyEnabled = false,
                                VerticalOptions=LayoutOptions.Center,
                                    Source=Device.OnPlatform("Icons/password.png", "password", "Icons/password.png"),
                                    LoadingPlaceholder = Device.OnPlatform("Icons/password.png", "password", "Icons/password.png"),
                                        ErrorPlaceholder = Device.OnPlatform("Icons/password.png", "password", "Icons/password.png"),},
                        (Password =new Entry{HorizontalOptions=LayoutOptions.FillAndExpand,Placeholder="Password*",HeightRequest=40,IsPassword=true,PlaceholderColor=Color.FromHex(AppSettings.AppPrimaryTextColor),TextColor=Color.FromHex(AppSettings.AppPrimaryTextColor)}),
                            }},
                        OutlineColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                        BoaderWidth = 1,
                    },
                    new CourierApp.CustomRenders.CustomFrame
                    {
                        HorizontalOptions =LayoutOptions.FillAndExpand,
                        CornerRadius = 10,
                        BackgroundColor = Color.White,
                        Padding = new Thickness(0),
                        Opacity=0.5,
                        BoaderWidth = 1,
                        OutlineColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                        Content = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Orientation=StackOrientation.Horizontal,
                            Padding = new Thickness(5,0),
                            Children = {
                        new CachedImage{Aspect = Aspect.AspectFit,
                                DownsampleToViewSize = true,
                                HeightRequest= 25,HorizontalOptions=LayoutOptions.Center,
                                RetryCount = 3,
                                RetryDelay = 250,
                                TransparencyEnabled = false,
                                VerticalOptions=LayoutOptions.Center,
                                    Source=Device.OnPlatform("Icons/password.png", "password", "Icons/password.png"),
                                    LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                                        ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),},
                        (ConfirmPassword =new Entry{HorizontalOptions=LayoutOptions.FillAndExpand,Placeholder="Confirm Password*",IsPassword=true,HeightRequest=40,PlaceholderColor=Color.FromHex(AppSettings.AppPrimaryTextColor),TextColor=Color.FromHex(AppSettings.AppPrimaryTextColor)}),
                            }},
                    },
                    (signupButton= new Button { Text = "SIGN UP", TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),FontSize=Device.GetNamedSize(NamedSize.Medium, typeof(Button)),BackgroundColor=Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor)}),
				(signinButton=new Button { Text = "LOGIN", TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),FontSize=Device.GetNamedSize(NamedSize.Medium, typeof(Button)),BackgroundColor=Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),Margin=new Thickness(0,-7,0,7)}),
				}
			};
			// Handlers are attached here, after the initialiser has assigned the Entry and Button
			// fields; attaching them any earlier would dereference null.
			Mobile.TextChanged += MobileOnTextChanged;
			signupButton.Clicked += SignupButtonOnClicked;
			// On iOS both buttons are fixed at 35 units high. On other platforms they keep their
			// default height.
			if (Device.OS == TargetPlatform.iOS) {
				signinButton.HeightRequest = 35;
				signupButton.HeightRequest = 35;
			}
			signinButton.Clicked += SigninButtonOnClicked;
			if (Device.OS==TargetPlatform.iOS) {
				// It is added first and spans all three rows, so the logo, title and form that are
				// added later draw on top of it.
				ParentGrid.Children.Add (backgroundImage, 0, 0);
				Grid.SetRowSpan (backgroundImage, 3);
			}
			ParentGrid.Children.Add (absLogo, 0, 0);
			ParentGrid.Children.Add (loginIcon, 0, 1);
			ParentGrid.Children.Add (loginSection, 0, 2);
			// Wrapping the grid in a ScrollView keeps the lower fields and buttons reachable when
			// the on-screen keyboard or a short screen cuts off the page.
			var scrollView = new ScrollView {
				Content=ParentGrid,
			};
			var mainLayout = new StackLayout();
			mainLayout.Children.Add(scrollView);
            if (Device.OS == TargetPlatform.Android)
            {
                // Because this runs only on Android, Device.OnPlatform here always yields the
                // Android value, the bare resource name.
                this.BackgroundImage = Device.OnPlatform("Icons/BackgroundLogin.png", "BackgroundLogin", "Icons/BackgroundLogin.png");
            }
            Content = mainLayout;

		}
		/// <summary>
		/// Caps the mobile number at 10 characters by restoring the previous text. Example: if the
		/// field holds "0123456789" and an 11th digit is typed, the text is set back to the
		/// 10-character value. That assignment raises TextChanged again with length 10, which is
		/// allowed through. Pasting 12 characters into an empty field reverts it to empty.
		/// </summary>
		void MobileOnTextChanged(object sender, TextChangedEventArgs e)
		{
			if (e.NewTextValue.Length > 10)
			{
				this.Mobile.Text = e.OldTextValue;
			}
		}
		/// <summary>
		/// The button shrinks to 95% and returns to full size over about 100 ms in total. Because
		/// both animations are awaited, the loading overlay and validation start only after they
		/// finish.
		/// </summary>
		async void SignupButtonOnClicked(object sender, EventArgs eventArgs)
		{
			await signupButton.ScaleTo(0.95, 50U, Easing.BounceOut);
			await signupButton.ScaleTo(1, 50U, Easing.BounceIn);
            Acr.UserDialogs.UserDialogs.Instance.ShowLoading("Loading..");
            // The catch below covers only exceptions thrown while this block runs: validation,
            // client creation and starting the request. The completion handler runs later and
            // reports its failures through args.Error.
            try
            {
                
                // Every early exit must hide the loading overlay shown above, or it stays on
                // screen. Last name is not among the required fields, and its value is not
                // included in the request below.
                if (String.IsNullOrWhiteSpace(FirstName.Text) || String.IsNullOrWhiteSpace(Mobile.Text) ||  String.IsNullOrWhiteSpace(EmailAddress.Text) || String.IsNullOrWhiteSpace(Password.Text) || String.IsNullOrWhiteSpace(ConfirmPassword.Text))
                {
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                    Acr.UserDialogs.UserDialogs.Instance.Alert("All fields are mandatory", "Info", "Ok");
                    IsBusy = false;
                    return;
                }

                Validator validator = new Validator();
                bool isValidNumber = validator.NumericValidator(Mobile.Text);
                // Both tests must pass: a 9-digit entry fails the length check whatever the
                // validator returns. Length 10 is the same limit that MobileOnTextChanged enforces
                // while typing.
                if (!isValidNumber || Mobile.Text.Length!=10)
                {
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                    Acr.UserDialogs.UserDialogs.Instance.Alert("Invalid mobile number", null, null);
                    IsBusy = false;
                    return;
                }
                if (!validator.EmailValidator(EmailAddress.Text))
                {
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                    Acr.UserDialogs.UserDialogs.Instance.Alert("Invalid email", null, null);
                    IsBusy = false;
                    return;

                }
                // Example: a 7-character password is rejected, and one of exactly 8 characters
                // passes.
                if (Password.Text.Length < 8)
                {
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                    Acr.UserDialogs.UserDialogs.Instance.Alert("Password minimum 8 characters", null, null);
                    IsBusy = false;
                    return;
                }
                // string.Equals here compares ordinally and is case-sensitive, so "Secret123" and
                // "secret123" count as a mismatch.
                if (!Password.Text.Equals(ConfirmPassword.Text))
                {
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                    Acr.UserDialogs.UserDialogs.Instance.Alert("Confirm password dosen't match", "Info", "Ok");
                    IsBusy = false;
                    return;
                }
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                    // The Ip field is filled with the device identifier from the IDevice
                    // dependency service, not a network address. The entered name goes into Name,
                    // and the email and phone are sent as typed.
                    var userDetails = new UserService.UserDetails
                    {
                        Name = FirstName.Text,
                        Password = Password.Text,
                        Email= EmailAddress.Text,
                        Ip = DependencyService.Get<IDevice>().GetIdentifier(),
                        Phone = Mobile.Text,
                    };
                    var cs = new UserService.UserClient(UserService.UserClient.EndpointConfiguration.wsHttpEndpoint);
                    // This call only starts the request and returns straight away. The outcome
                    // arrives through the SignupCompleted event subscribed just below.
                    cs.SignupAsync(MelteRia.Security.App.GetAppID(), userDetails, MelteRia.Security.App.GetAppToken());
                    cs.SignupCompleted += (o, args) =>
                    {
                        // The client is closed first, and args still holds the outcome that the
                        // steps below read.
                        cs.CloseAsync();

                        // The rest touches Entries, dialogs and Application.Current.MainPage, so
                        // it is queued onto the UI thread instead of running in the event's
                        // context.
                        Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                        {
                            string error = null;

                            // A transport or service error takes priority over cancellation.
                            // Either one hides the loading overlay, shows a dialog and ends the
                            // handler before args.Result is read.
                            if (args.Error != null)
                            {
                                error = args.Error.Message;
                            }
                            else if (args.Cancelled)
                            {
                                error = "Cancelled";
                            }

                            if (!string.IsNullOrEmpty(error))
                            {
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                await DisplayAlert("Info", error, "OK");
                                return;
                            }


                            var result = args.Result;

                            // A null result and the literal "EXISTS" are the two failure replies;
                            // each ends in a toast. Any other string is taken as the new user's
                            // id.
                            if (result == null)
                            {
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                Acr.UserDialogs.UserDialogs.Instance.Toast("Something wrongs..");
                                return;
                            }
                            else if (result == "EXISTS")
                            {
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                Acr.UserDialogs.UserDialogs.Instance.Toast("User Already Exists..");
                                return;
                            }

                            // Phone and Password must be stored before LogIn is called, because
                            // LogIn takes its credentials from these settings rather than from the
                            // Entries.
                            appConfig.SetSetting("UserID",result);
                            appConfig.SetSetting("Email", EmailAddress.Text);
                            appConfig.SetSetting("Name", FirstName.Text);
                            appConfig.SetSetting("Phone", Mobile.Text);
                            appConfig.SetSetting("Password", Password.Text);
                            // The loading overlay is still showing here; LogIn shows it again and
                            // hides it when its own request completes or fails.
                            LogIn();
                            // Clearing happens after LogIn has read the stored values, so it does
                            // not affect the login request. Setting Mobile to "" fires
                            // MobileOnTextChanged with length 0, which passes the length check
                            // unchanged.
                            FirstName.Text = "";
                            Password.Text = "";
                            Mobile.Text = "";
                            EmailAddress.Text = "";
                            ConfirmPassword.Text = ""; 
                        });
                    };
                }
                else
                {
                    // When offline, no request is made and the form keeps its contents, so the
                    // user can try again.
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                    Acr.UserDialogs.UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                }
            }
            catch (Exception e)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                // The inner exception's message is shown when there is one, otherwise the
                // exception's own message.
                Acr.UserDialogs.UserDialogs.Instance.Alert((e.InnerException ?? e).Message, "Info", "Ok");
            }
        }
        /// <summary>
        /// Requests a one-time code for the number currently in the Mobile field. On a true reply
        /// it replaces the main page with an Otp page built from the stored "Phone" setting and an
        /// empty string. Calling Trim on a null Text throws, and the outer catch turns that into an
        /// alert.
        /// </summary>
        public void SendOTP()
        {
            try
            {
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                    var cs = new UserService.UserClient(UserService.UserClient.EndpointConfiguration.wsHttpEndpoint);
                    
                    
                    cs.SendOTPAsync(MelteRia.Security.App.GetAppID(), Mobile.Text.Trim(), MelteRia.Security.App.GetAppToken());
                    // The subscription is added after the request has been started, in the same
                    // pattern as the Signup and Login calls.
                    cs.SendOTPCompleted += (o, args) =>
                    {
                        cs.CloseAsync();
                        // This try only wraps the queuing call. The lambda runs later on the UI
                        // thread, outside this try.
                        try
                        {
                            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                            {
                                string error = null;

                                if (args.Error != null)
                                {
                                    error = args.Error.Message;
                                }
                                else if (args.Cancelled)
                                {
                                    error = "Cancelled";
                                }

                                if (!string.IsNullOrEmpty(error))
                                {
                                    await DisplayAlert("Info", error, "OK");
                                    return;
                                }


                                // Only a reply of true moves on to the Otp page; a false reply
                                // leaves the page as it is with no message.
                                if (args.Result == true)
                                {
                                    Application.Current.MainPage = new Otp(appConfig.GetSetting("Phone").ToString(),"");
                                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                    Acr.UserDialogs.UserDialogs.Instance.Toast("OTP Send successfully");
                                }

                            });

                        }
                        catch (Exception e)
                        {

                        }
                    };

                }
                else
                {
                    Acr.UserDialogs.UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                }
            }
            catch (Exception e)
            {
                Acr.UserDialogs.UserDialogs.Instance.Alert((e.InnerException ?? e).Message, "Info", "Ok");
            }
        }

        /// <summary>
        /// The same press animation as SIGN UP, followed by replacing the whole main page with
        /// Login1 and discarding this page and its entered values.
        /// </summary>
        async void SigninButtonOnClicked(object sender, EventArgs eventArgs)
        {
            await signinButton.ScaleTo(0.95, 50U, Easing.BounceOut);
            await signinButton.ScaleTo(1, 50U, Easing.BounceIn);
            Application.Current.MainPage = new Login1();
        }
        /// <summary>
        /// Logs in with the Phone and Password held in appConfig, so those settings must be set
        /// first, as the sign-up success path does. On success it stores the returned user id,
        /// token and validity and makes a MenuPage the main page.
        /// </summary>
        public void LogIn()
        {
            try
            {
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                    Acr.UserDialogs.UserDialogs.Instance.ShowLoading("Loading..");
                    var cs = new UserService.UserClient(UserService.UserClient.EndpointConfiguration.wsHttpEndpoint);
                    // Arguments are evaluated before the call, so the stored password is read into
                    // the request before the next line clears it. App.PlayerId and the device
                    // identifier are sent along with the credentials.
                    cs.LoginAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("Phone").ToString(), appConfig.GetSetting("Password").ToString(), App.PlayerId, DependencyService.Get<IDevice>().GetIdentifier(), MelteRia.Security.App.GetAppToken());
                    // The stored password is blanked as soon as the request has been started,
                    // whatever the outcome, so a later LogIn call would send an empty password
                    // unless the setting is written again.
                    appConfig.SetSetting("Password", "");
                    cs.LoginCompleted += (o, args) =>
                    {
                        cs.CloseAsync();
                        Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                        {
                            string error = null;

                            if (args.Error != null)
                            {
                                error = args.Error.Message;
                            }
                            else if (args.Cancelled)
                            {
                                error = "Cancelled";
                            }

                            // An error or cancellation hides the overlay and shows the message in
                            // a page alert, then ends the handler.
                            if (!string.IsNullOrEmpty(error))
                            {
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                await DisplayAlert("Info", error, "OK");
                                return;
                            }


                            var token = args.Result;

                            // A null result means the credentials were not accepted, so nothing is
                            // stored and the page stays as it is.
                            if (args.Result == null)
                            {
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                Acr.UserDialogs.UserDialogs.Instance.Toast("Please check login id & password");
                                return;
                            }


                            // These three settings are written before the menu page is created, so
                            // that page can read them.
                            appConfig.SetSetting("UserID", token.UserId);
                            appConfig.SetSetting("TokenID", token.Token);
                            appConfig.SetSetting("Validity", token.Validity);
                            // MenuPage becomes the new root with a null argument, replacing this
                            // sign-up page.
                            Application.Current.MainPage = new Menu.MenuPage(null);
                            Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                        });

                    };
                }
                else
                {
                    Acr.UserDialogs.UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                }
            }
            catch (Exception e)
            {
                // This catch only handles failures up to the point where the request has started.
                // Failures reported later come through the completion handler.
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                Acr.UserDialogs.UserDialogs.Instance.Alert((e.InnerException ?? e).Message, "Info", "Ok");
            }


        }
    }
}
