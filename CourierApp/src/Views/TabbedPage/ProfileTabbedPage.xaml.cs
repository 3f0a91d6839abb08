/*
 * Builds the profile tab's layout in code and fills its value labels from the user web service.
 * The constructor builds the view tree once and keeps references to the name, email, mobile and
 * two address labels. OnAppearing then starts two independent loads, one for user details and one
 * for addresses. Each load is guarded by a flag, so it runs only until one attempt is made while
 * connected. Both loads read the UserID and TokenID settings, call the WCF client asynchronously
 * and apply the results on the main thread from completion handlers. With no stored UserID, the
 * details load asks the user to log in instead.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using static CourierApp.UserService.UserClient;
using CourierApp.AppData;
using Acr.UserDialogs;
using CourierApp.Views.User;
using CourierApp.UserService;


namespace CourierApp.Views.TabbedPage
{
    public partial class ProfileTabbedPage : ContentPage
	{
		/// <summary>
		/// The primary address takes two labels: this one shows street and pincode, and the next
		/// one shows city and country.
		/// </summary>
		private Label primaryAddressEntry;
		private Label primaryAddressEntry1;
		private Label usernameLabel;
		private Label emailEntry;
		private Label mobileEntry;
		int Addresspage;
		/// <summary>
		/// These flags turn true when a connected attempt starts, not when data arrives.
		/// OnAppearing therefore retries a load only after an offline attempt, and a failed or
		/// empty response is never requested again for this page instance.
		/// </summary>
		bool getuserDetails = false;
		bool getAddressDetails = false;
		AppConfig appConfig = new AppConfig();
		public ProfileTabbedPage()
		{
			Title = "Profile";
			// OnPlatform takes its iOS, Android and Windows values in that order; the Android
			// value names a drawable resource without folder or extension.
			Icon = (FileImageSource)Device.OnPlatform("Icons/profiletab.png", "profiletab", "Icons/profiletab.png");
			InitializeComponent();
			// This runs after InitializeComponent, so the code-built ScrollView replaces the empty
			// XAML content.
			ProfileTabbedPageUiDesign();
		}
		/// <summary>
		/// Builds a name header, a coloured section band and a details block of icon rows. Each
		/// icon row is followed by a bold value label. Only the value labels are stored in fields,
		/// because the loaders fill them later.
		/// </summary>
		public void ProfileTabbedPageUiDesign()
		{
			StackLayout profileStackLayout1 = new StackLayout
			{
				Padding = 10,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.White,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			StackLayout profileStackLayout = new StackLayout();
			profileStackLayout.BackgroundColor = Color.White;
			profileStackLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
			profileStackLayout.VerticalOptions = LayoutOptions.Start;
			profileStackLayout.Padding = new Thickness(10, 10, 10, 15);
			{
				Label profileEnytrylabel = new Label
				{
					HorizontalOptions = LayoutOptions.Start,
					Text = "Name",
					FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
					TextColor = Color.Gray,
					VerticalOptions = LayoutOptions.Center,
				};
				// The label is left empty here; GetUserProfile sets its text once the service
				// replies.
				usernameLabel = new Label
				{
					HorizontalOptions = LayoutOptions.StartAndExpand,
					FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
					TextColor = Color.FromHex(AppSettings.AppSecondaryTextColor),
					VerticalOptions = LayoutOptions.Center,
					FontAttributes = FontAttributes.Bold
				};
				profileStackLayout.Children.Add(profileEnytrylabel);
				profileStackLayout.Children.Add(usernameLabel);
			}

			StackLayout personalInfoStackLayout = new StackLayout();
			// The margin of -10 cancels the 10-unit padding of the outer layout, so the band spans
			// the full width of the page.
			personalInfoStackLayout.Margin = new Thickness(-10);
			personalInfoStackLayout.Padding = new Thickness(0, 5);
			personalInfoStackLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
			personalInfoStackLayout.VerticalOptions = LayoutOptions.Fill;
			personalInfoStackLayout.Spacing = 15;
			// A fixed height of 35 keeps the band a thin strip around its single label.
			personalInfoStackLayout.HeightRequest = 35;
			personalInfoStackLayout.BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor);
			{
				Label personalInfoLabel = new Label
				{
					HorizontalOptions = LayoutOptions.StartAndExpand,
					FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
					TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
					Margin = new Thickness(10, 5),
					VerticalOptions = LayoutOptions.Center,
					Text = "PERSONAL INFORMATION"
				};
				personalInfoStackLayout.Children.Add(personalInfoLabel);
			}

			StackLayout detailsStackLayout = new StackLayout();
			detailsStackLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
			detailsStackLayout.VerticalOptions = LayoutOptions.FillAndExpand;
			detailsStackLayout.Padding = new Thickness(10);

			StackLayout profileEmail = new StackLayout() { Orientation = StackOrientation.Horizontal, Spacing = 10 };
			profileEmail.HorizontalOptions = LayoutOptions.FillAndExpand;
			{
				// Source and both placeholders use the same icon, so the row shows it whether
				// loading succeeds or fails. A failed load is retried three times, 250 ms apart.
				var emailImage = new FFImageLoading.Forms.CachedImage() {
			   
					Aspect = Aspect.AspectFit,
					HeightRequest = 25,
					DownsampleToViewSize = true,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					RetryCount = 3,
					RetryDelay = 250,

					LoadingPlaceholder =
						(FileImageSource)Device.OnPlatform("Icons/emailProfile.png", "emailProfile", "Icons/emailProfile.png"),

					ErrorPlaceholder =
						(FileImageSource)Device.OnPlatform("Icons/emailProfile.png", "emailProfile", "Icons/emailProfile.png"),

					Source =
						(FileImageSource)Device.OnPlatform("Icons/emailProfile.png", "emailProfile", "Icons/emailProfile.png")

				};

				Label lblEmail = new Label
				{
					HorizontalOptions = LayoutOptions.StartAndExpand,
					Text = "Email",
					FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
					TextColor = Color.Gray,
					VerticalOptions = LayoutOptions.Center
				};
				profileEmail.Children.Add(emailImage);
				profileEmail.Children.Add(lblEmail);
			}
			// A left margin of 30 indents each value label, setting it off from its icon row; the
			// mobile and address values use the same margin.
			emailEntry = new Label
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(30, 0, 0, 0),
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
				VerticalOptions = LayoutOptions.Center,
				FontAttributes = FontAttributes.Bold
			};

			StackLayout profileMobile = new StackLayout() { Orientation = StackOrientation.Horizontal, Spacing = 10 };
			profileMobile.HorizontalOptions = LayoutOptions.FillAndExpand;
			{
				var mobileImage = new FFImageLoading.Forms.CachedImage() {
		
					Aspect = Aspect.AspectFit,
					HeightRequest = 25,
					DownsampleToViewSize = true,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
					RetryCount = 3,
					RetryDelay = 250,

					LoadingPlaceholder =
						(FileImageSource)Device.OnPlatform("Icons/mobile.png", "mobile", "Icons/mobile.png"),

					ErrorPlaceholder =
						(FileImageSource)Device.OnPlatform("Icons/mobile.png", "mobile", "Icons/mobile.png"),

					Source =
						(FileImageSource)Device.OnPlatform("Icons/mobile.png", "mobile", "Icons/mobile.png")

				};
				Label lblMobile = new Label
				{
					HorizontalOptions = LayoutOptions.StartAndExpand,
					Text = "Mobile",
					FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
					TextColor = Color.Gray,
					VerticalOptions = LayoutOptions.Center
				};
				profileMobile.Children.Add(mobileImage);
				profileMobile.Children.Add(lblMobile);
			}
			mobileEntry = new Label
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(30, 0, 0, 0),
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
				VerticalOptions = LayoutOptions.Center,
				FontAttributes = FontAttributes.Bold
			};

			StackLayout primaryAddress = new StackLayout() { Orientation = StackOrientation.Horizontal, Spacing = 10 };
			primaryAddress.HorizontalOptions = LayoutOptions.FillAndExpand;
			{
				// Unlike the other rows, the loading and error placeholders use a different image
				// from the source here.
				var priImage = new FFImageLoading.Forms.CachedImage() {
		
					Aspect = Aspect.AspectFit,
					HeightRequest = 25,
					DownsampleToViewSize = true,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
					RetryCount = 3,
					RetryDelay = 250,
					
					LoadingPlaceholder =
						(FileImageSource)Device.OnPlatform("Icons/address.png", "address", "Icons/address.png"),

					ErrorPlaceholder =
						(FileImageSource)Device.OnPlatform("Icons/address.png", "address", "Icons/address.png"),

					Source =
						(FileImageSource)Device.OnPlatform("Icons/addressProfile.png", "addressProfile", "Icons/addressProfile.png")

				};

				Label lblPrimaryAdd = new Label
				{
					HorizontalOptions = LayoutOptions.StartAndExpand,
					Text = "Address(Primary)",
					FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
					TextColor = Color.Gray,
					VerticalOptions = LayoutOptions.Center
				};
				primaryAddress.Children.Add(priImage);
				primaryAddress.Children.Add(lblPrimaryAdd);
			}
			primaryAddressEntry = new Label
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(30, 0, 0, 0),
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
				VerticalOptions = LayoutOptions.Center,
				FontAttributes = FontAttributes.Bold
			};
			// This second address label has the same style as the first, so the two address lines
			// appear as one block.
			primaryAddressEntry1 = new Label
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(30, 0, 0, 0),
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
				VerticalOptions = LayoutOptions.Center,
				FontAttributes = FontAttributes.Bold
			};

			StackLayout secAddress = new StackLayout() { Orientation = StackOrientation.Horizontal, Spacing = 10 };
			secAddress.HorizontalOptions = LayoutOptions.FillAndExpand;
			{



				var secImage = new FFImageLoading.Forms.CachedImage() {
		
					Aspect = Aspect.AspectFit,
					HeightRequest = 25,
					DownsampleToViewSize = true,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
					RetryCount = 3,
					RetryDelay = 250,
					
					LoadingPlaceholder =
						(FileImageSource)Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),

					ErrorPlaceholder =
						(FileImageSource)Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),

					Source =
						(FileImageSource)Device.OnPlatform("Icons/address.png", "address", "Icons/address.png")

				};

				Label lblPrimaryAdd = new Label
				{
					HorizontalOptions = LayoutOptions.StartAndExpand,
					Text = "Address",
					FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
					TextColor = Color.Gray,
					VerticalOptions = LayoutOptions.Center
				};
				secAddress.Children.Add(secImage);
				secAddress.Children.Add(lblPrimaryAdd);
			}
			Xamarin.Forms.Entry primaryEntry = new Xamarin.Forms.Entry
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Placeholder = "9dhsjhds sdhsjhd sjdss sjsd",
				PlaceholderColor = Color.Black,
				Keyboard = Keyboard.Numeric,
				Margin = new Thickness(30, -12, 0, 0),
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
				TextColor = Color.FromHex(AppSettings.AppSecondaryTextColor),
				VerticalOptions = LayoutOptions.Center,
				FontAttributes = FontAttributes.Bold
			};

			StackLayout addAddressStacklayout = new StackLayout();
			addAddressStacklayout.HorizontalOptions = LayoutOptions.FillAndExpand;
			addAddressStacklayout.Padding = new Thickness(10);
			{
				var label = new Label() { Text = "Add Another Address + ", TextColor = Color.FromHex(AppSettings.AppSecondaryTextColor) };
				label.HorizontalOptions = LayoutOptions.CenterAndExpand;
				label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
				addAddressStacklayout.Children.Add(label);
			}
			TapGestureRecognizer addAddressStacklayoutTapped = new TapGestureRecognizer();
			addAddressStacklayoutTapped.Tapped += async (object sender, EventArgs args) =>
			{
				await addAddressStacklayout.ScaleTo(0.95, 50, Easing.BounceOut);
				await addAddressStacklayout.ScaleTo(1, 50, Easing.BounceIn);
			};
			addAddressStacklayout.GestureRecognizers.Add(addAddressStacklayoutTapped);

			// The order of these calls sets the on-screen order: email, mobile, then the primary
			// address over two lines.
			detailsStackLayout.Children.Add(profileEmail);
			detailsStackLayout.Children.Add(emailEntry);
			detailsStackLayout.Children.Add(profileMobile);
			detailsStackLayout.Children.Add(mobileEntry);
			detailsStackLayout.Children.Add(primaryAddress);
			detailsStackLayout.Children.Add(primaryAddressEntry);
			detailsStackLayout.Children.Add(primaryAddressEntry1);

			profileStackLayout1.Children.Add(profileStackLayout);
			profileStackLayout1.Children.Add(personalInfoStackLayout);
			profileStackLayout1.Children.Add(detailsStackLayout);

			// The scroll view wraps the whole layout so it can scroll when it is taller than the
			// screen.
			Xamarin.Forms.ScrollView mycoderScrollView = new Xamarin.Forms.ScrollView();
			mycoderScrollView.BackgroundColor = Color.White;
			mycoderScrollView.Content = profileStackLayout1;
			Content = mycoderScrollView;

		}
		/// <summary>
		/// This runs every time the tab appears. Both loads are started without being awaited, so
		/// they run at the same time and OnAppearing returns at once.
		/// </summary>
		protected override void OnAppearing()
		{
			if (!getuserDetails)
			{
				GetUserProfile();
			}
			if (!getAddressDetails)
			{
				GetAddressDetails();
			}
			base.OnAppearing();
		}

		/// <summary>
		/// The returned task always yields true, even after an exception is caught. The profile
		/// data itself arrives later through the completion handler.
		/// </summary>
		private async Task<bool> GetUserProfile()
		{
			try
			{
				// When offline, nothing happens and the flag stays false, so the next appearance
				// tries again.
				if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
				{
					getuserDetails = true;

					// An empty stored UserID is treated as nobody being signed in.
					if (appConfig.GetSetting("UserID").ToString() == "")
					{
						// Confirm does not block; OnAction runs once the user chooses. Ok makes
						// Login1 the app's main page and sets Login1.IsGest to false. Either
						// choice then pops this page from the navigation stack.
						UserDialogs.Instance.Confirm(new ConfirmConfig()
						{
							CancelText = "Cancel",
							Title = "Alert",
							Message = "Please LogIn",
							OkText = "Ok",
							OnAction = (bool b) => {
								if (b)
								{
									Xamarin.Forms.Application.Current.MainPage = new Views.User.Login1();
									Login1.IsGest = false;
								}
								Navigation.PopAsync();

							}
						});
					}
					else
					{
						// Each call creates a new client on the wsHttp endpoint. The app id, user
						// id and token are sent with the request.
						UserClient userClient = new UserClient(EndpointConfiguration.wsHttpEndpoint);
						userClient.GetUserDetailsAsync(
								MelteRia.Security.App.GetAppID(),
								appConfig.GetSetting("UserID").ToString(),
								appConfig.GetSetting("TokenID").ToString()
							);
						userClient.GetUserDetailsCompleted +=
							 (object o, GetUserDetailsCompletedEventArgs args) =>
							 {
								 userClient.CloseAsync();
								 // The handler's work is posted to the main thread because view
								 // properties must be changed there.
								 Device.BeginInvokeOnMainThread(() =>
								 {
									 string error = null;
									 // Error is checked before Cancelled. Either case leaves the
									 // labels unchanged, and the message is not shown to the user.
									 if (args.Error != null)
									 {
										 error = args.Error.Message;
									 }
									 else if (args.Cancelled)
									 {
										 error = "Cancelled";
									 }
									 if (string.IsNullOrEmpty(error))
									 {
										 if (args.Result != null)
										 {
											 var result = args.Result;
											 // Name, Email and Phone from the reply go straight
											 // into the three labels. A null field leaves its
											 // label blank.
											 this.usernameLabel.Text = result.Name;
											 this.emailEntry.Text = result.Email;
											 this.mobileEntry.Text = result.Phone;
										 }
										 else
										 {
											 // A successful call that returns no result sends the
											 // user to Login1 as the new main page.
											 App.Current.MainPage = new Login1();
										 }
									 }
								 });
							 };
					}
				}

			}
			catch (Exception ex)
			{
			}
			return true;
		}

		/// <summary>
		/// Follows the same network check, flag and main-thread pattern as GetUserProfile, but
		/// fills only the two address labels.
		/// </summary>
		private async Task<bool> GetAddressDetails()
		{
			try
			{
				if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
				{
					getAddressDetails = true;

					// With no UserID, nothing is requested. The flag is already true, so no later
					// appearance retries.
					if (appConfig.GetSetting("UserID").ToString() == "")
					{
					}
					else
					{
						// pageCount is always 0 here, and only this one request is made.
						int pageCount = 0;
						UserClient userClient = new UserClient(EndpointConfiguration.wsHttpEndpoint);
						userClient.GetAddressesAsync
						(
								MelteRia.Security.App.GetAppID(),
								appConfig.GetSetting("UserID").ToString(),
								pageCount,
								appConfig.GetSetting("TokenID").ToString()
						);
						userClient.GetAddressesCompleted += (object o, GetAddressesCompletedEventArgs args) =>
						{
							userClient.CloseAsync();
							Device.BeginInvokeOnMainThread(() =>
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
								if (string.IsNullOrEmpty(error))
								{
									var result = args.Result;

									if (result != null)
									{
										// Each item overwrites both labels, so the last item wins.
										// For example, with two addresses, "A St 100 / X City IN"
										// followed by "B St 200 / Y City IN", the labels end as "B
										// St  200" and "Y City  IN".
										foreach (var item in result)
										{
											primaryAddressEntry.Text = item.Street + "  " + item.Pincode;
											primaryAddressEntry1.Text = item.City + "  " + item.Country;
										}
									}

									// A null result shows the prompt in the first label and leaves
									// the second untouched. An empty list matches neither branch,
									// so both labels keep their current text.
									if (result == null)
									{
										primaryAddressEntry.Text = "Please Add Address";
									}
								}
							});
						};
					}
				}

			}
			catch (Exception ex)
			{
			}
			// Like GetUserProfile, this always yields true; exceptions thrown before the request
			// is sent are caught and ignored.
			return true;
		}
	}
}
