/*
 * Builds a side menu page entirely in code, replacing the content declared in its XAML, with a
 * circular profile header above a scrolling column of icon-and-label menu rows. Every row shares
 * one tap recognizer, and its handler picks a destination by reading the tapped row's label text,
 * then pushes the matching page or shows and hides the category list. In the same constructor, a
 * WCF client asks the product service for categories. Its completion handler moves back to the
 * main thread and adds one row per category to a container that starts hidden under the CATEGORY
 * row. The toggle in the tap handler and the completion handler share that container field and the
 * visibility flag.
 */
using System;
using Xamarin.Forms;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;

namespace CourierApp.Views.MenuPage
{
	public partial class MasterPage1 : ContentPage
	{
		/// <summary>
		/// Exposes the list view named in the XAML companion file, created by InitializeComponent.
		/// </summary>
		public ListView ListView { get { return listView; } }
		private int page;
		/// <summary>
		/// Container for the category rows. It stays null until the first category arrives in the
		/// completion handler, which creates it hidden and adds it below the CATEGORY header row.
		/// </summary>
		private StackLayout mainSubSTackLayout;
		/// <summary>
		/// Supplies the "Validity" setting, which is converted to a string and sent with the
		/// category request.
		/// </summary>
		AppData.AppConfig appConfig = new AppData.AppConfig();
		 /// <summary>
		 /// True means the category list is hidden, so the next CATEGORY tap will show it. It
		 /// starts true to match the container being created with IsVisible false, and the tap
		 /// handler flips it on every toggle.
		 /// </summary>
		 private bool categoryIsvisibile = true;
		//Page Size For Category ::
		int pages;
		/// <summary>
		/// Sent with pages as the two paging arguments of the category request. Nothing here
		/// assigns pages, so it keeps its default of 0, and the request carries 0 and 10.
		/// </summary>
		int pagesizes = 10;
		/// <summary>
		/// Builds the header, the menu rows and the shared tap handler, starts the category
		/// request, and finally sets Content to the grid. Any exception during this setup is caught
		/// and ignored, so a failure part way through leaves the page without the grid.
		/// </summary>
		public MasterPage1()
		{
			
			// Must run first so the named XAML elements exist; the Content assignment at the end
			// of the constructor then replaces the XAML layout with the grid built below.
			InitializeComponent();
			//Custom Function

				try 
				{
					// Row 0 holds the profile header and row 1 the scrolling menu. Both rows use
					// Auto height, so each takes the height its content asks for.
					Grid MainGrid = new Grid
					{
						Padding = new Thickness(5,10),
						ColumnSpacing = 5,
						HorizontalOptions = LayoutOptions.FillAndExpand,
						RowSpacing = 0,
						BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),

						RowDefinitions =
						{
							new RowDefinition { Height = GridLength.Auto },
							new RowDefinition { Height = GridLength.Auto }
						}
					};


					// Header with a round profile image and a bold label. No text is set on the
					// label here.
					StackLayout Userprofile = new StackLayout
					{
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.Fill,
						Padding = new Thickness(0,15),
						BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
						Children = 
						{
							new CachedImage()
							{
								// The circle transformation crops the image to a circle with a
								// 3-unit dark border. DownsampleToViewSize decodes the image at
								// the view's size, and a failed load is retried 3 times with 250
								// ms between tries. Device.OnPlatform takes its iOS, Android and
								// Windows Phone values in that order, which is why Android gets a
								// bare resource name without folder or extension.
								HeightRequest = 110,
								HorizontalOptions = LayoutOptions.Center,
								Transformations = { 
									new CircleTransformation () {BorderSize = 3,BorderHexColor="#2b2b2b"} 
								},
								Aspect = Aspect.AspectFit,
								DownsampleToViewSize = true,
								RetryCount = 3,
								RetryDelay = 250,
								TransparencyEnabled = false,
								VerticalOptions = LayoutOptions.Center,
								Source = Device.OnPlatform ("Icons/profile.png" , "profile" , "Icons/profile.png"),
								LoadingPlaceholder = Device.OnPlatform ("Icons/loading.png" , "loading" , "Icons/loading.png"),
								ErrorPlaceholder = Device.OnPlatform ("Icons/error.png" , "error" , "Icons/error.png")
							},
							new Label()
							{
								TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
								FontSize= Device.GetNamedSize(NamedSize.Small, typeof(Label)),
								HorizontalOptions = LayoutOptions.CenterAndExpand,
								LineBreakMode = LineBreakMode.TailTruncation,
								FontAttributes = FontAttributes.Bold
							}
						}
					};

						// One recognizer serves every menu row. Its handler tells the rows apart
						// only by the text of the sender's second child, so each row must keep its
						// icon at index 0 and its label at index 1.
						var profiletapgesturerecognizer = new TapGestureRecognizer();

						//CATEGORY
							StackLayout mainCategoryStackLayout = new StackLayout 
							{
								HorizontalOptions = LayoutOptions.FillAndExpand,
							Children = 
						{
								new StackLayout  {
									// This row is Children[0] of the category block, and the
									// shared recognizer is attached to it by the cast right after
									// the block is built. The category container is later appended
									// as the block's second child, so it appears directly below
									// this header.
									HorizontalOptions = LayoutOptions.FillAndExpand,
									Orientation = StackOrientation.Horizontal,
									Spacing = 10,
									Padding = 10,
									Children = 
									{
										new CachedImage()
										{
											// Menu icons use the same home image as their loading
											// placeholder, so the icon looks the same while it
											// loads.
											HeightRequest = 35,
											HorizontalOptions = LayoutOptions.Start,
											Aspect = Aspect.AspectFit,
											DownsampleToViewSize = true,
											RetryCount = 3,
											RetryDelay = 250,
											TransparencyEnabled = false,
											VerticalOptions = LayoutOptions.Center,
											Source = Device.OnPlatform ("Icons/home.png" , "home" , "Icons/home.png"),
											LoadingPlaceholder = Device.OnPlatform ("Icons/home.png" , "home" , "Icons/home.png"),
											ErrorPlaceholder = Device.OnPlatform ("Icons/error.png" , "error" , "Icons/error.png")
										},
										 new Label
										{
											TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
											FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
											HorizontalOptions = LayoutOptions.StartAndExpand,
											LineBreakMode = LineBreakMode.TailTruncation,
											VerticalOptions = LayoutOptions.Center,
											Text = "CATEGORY",FontAttributes = FontAttributes.Bold
										}
									},
								}
						}
							};
								((StackLayout)mainCategoryStackLayout.Children[0]).GestureRecognizers.Add( profiletapgesturerecognizer );

					// Scrolling menu column. Rows alternate with 0.5-high BoxView lines whose
					// horizontal margin of -10 pushes them 10 units into the 15-unit side padding,
					// so each line stops 5 units from the page edges.
					StackLayout MainListStackLayout = new StackLayout
					{
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.FillAndExpand,
						Padding = new Thickness(15,0),
						Children = 
						{
							new StackLayout{
								// Each row is a horizontal stack with the icon first and the label
								// second. A tap anywhere in the row raises the shared recognizer
								// with this stack as the sender.
								HorizontalOptions = LayoutOptions.FillAndExpand,
								Orientation = StackOrientation.Horizontal,
								Spacing = 10,
								Padding = 10,
								Children = 
								{
									
									new CachedImage()
									{
										HeightRequest = 35,
										HorizontalOptions = LayoutOptions.Start,
										Aspect = Aspect.AspectFit,
										DownsampleToViewSize = true,
										RetryCount = 3,
										RetryDelay = 250,
										TransparencyEnabled = false,
										VerticalOptions = LayoutOptions.Center,
										Source = Device.OnPlatform ("Icons/home.png" , "home" , "Icons/home.png"),
										LoadingPlaceholder = Device.OnPlatform ("Icons/home.png" , "home" , "Icons/home.png"),
										ErrorPlaceholder = Device.OnPlatform ("Icons/error.png" , "error" , "Icons/error.png")
									},
									 new Label
									{
										TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
										FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
										HorizontalOptions = LayoutOptions.StartAndExpand,
										LineBreakMode = LineBreakMode.TailTruncation,
										VerticalOptions = LayoutOptions.Center,
										Text = "HOME",FontAttributes = FontAttributes.Bold
									}
								},
								GestureRecognizers = { profiletapgesturerecognizer }
							},
							new BoxView{
								HeightRequest = 0.5,
								Margin = new Thickness(-10,0),
								HorizontalOptions = LayoutOptions.FillAndExpand,
								Color = Color.FromHex(AppSettings.AppPrimaryTextColor)
							},

							new StackLayout{
								HorizontalOptions = LayoutOptions.FillAndExpand,
								Orientation = StackOrientation.Horizontal,
								Spacing = 10,
								Padding = 10,
								Children = 
								{
									new CachedImage()
									{
										// PROFILE row; its label text selects the profile tabbed
										// page in the tap handler.
										HeightRequest = 35,
										HorizontalOptions = LayoutOptions.Start,
										Aspect = Aspect.AspectFit,
										DownsampleToViewSize = true,
										RetryCount = 3,
										RetryDelay = 250,
										TransparencyEnabled = false,
										VerticalOptions = LayoutOptions.Center,
										Source = Device.OnPlatform ("Icons/home.png" , "home" , "Icons/home.png"),
										LoadingPlaceholder = Device.OnPlatform ("Icons/home.png" , "home" , "Icons/home.png"),
										ErrorPlaceholder = Device.OnPlatform ("Icons/error.png" , "error" , "Icons/error.png")
									},
									 new Label
									{
										TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
										FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
										HorizontalOptions = LayoutOptions.StartAndExpand,
										LineBreakMode = LineBreakMode.TailTruncation,
										VerticalOptions = LayoutOptions.Center,
										Text = "PROFILE",FontAttributes = FontAttributes.Bold
									}
								},
								GestureRecognizers = { profiletapgesturerecognizer }
							},
							new BoxView{
								HeightRequest = 0.5,
								Margin = new Thickness(-10,0),
								HorizontalOptions = LayoutOptions.FillAndExpand,
								Color = Color.FromHex(AppSettings.AppPrimaryTextColor)
							},
											new StackLayout  {
								HorizontalOptions = LayoutOptions.FillAndExpand,
								Orientation = StackOrientation.Horizontal,
								Spacing = 10,
								Padding = 10,
								Children = 
								{
									new CachedImage()
									{
										// MY ORDER row; its label text selects Order.MyOrder in
										// the tap handler.
										HeightRequest = 35,
										HorizontalOptions = LayoutOptions.Start,
										Aspect = Aspect.AspectFit,
										DownsampleToViewSize = true,
										RetryCount = 3,
										RetryDelay = 250,
										TransparencyEnabled = false,
										VerticalOptions = LayoutOptions.Center,
										Source = Device.OnPlatform ("Icons/home.png" , "home" , "Icons/home.png"),
										LoadingPlaceholder = Device.OnPlatform ("Icons/home.png" , "home" , "Icons/home.png"),
										ErrorPlaceholder = Device.OnPlatform ("Icons/error.png" , "error" , "Icons/error.png")
									},
									 new Label
									{
										TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
										FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
										HorizontalOptions = LayoutOptions.StartAndExpand,

										LineBreakMode = LineBreakMode.TailTruncation,
										VerticalOptions = LayoutOptions.Center,
										Text = "MY ORDER",FontAttributes = FontAttributes.Bold
									}
								},
								GestureRecognizers = { profiletapgesturerecognizer }
							},
							new BoxView{
								HeightRequest = 0.5,
								Margin = new Thickness(-10,0),
								HorizontalOptions = LayoutOptions.FillAndExpand,
								Color = Color.FromHex(AppSettings.AppPrimaryTextColor)
							},
							mainCategoryStackLayout,
							new BoxView{
								HeightRequest = 0.5,
								Margin = new Thickness(-10,0),
								HorizontalOptions = LayoutOptions.FillAndExpand,
								Color = Color.FromHex(AppSettings.AppPrimaryTextColor)
							},
							new StackLayout  {
								HorizontalOptions = LayoutOptions.FillAndExpand,
								Orientation = StackOrientation.Horizontal,
								Spacing = 10,
								Padding = 10,
								Children = 
								{
									new CachedImage()
									{
										HeightRequest = 35,
										HorizontalOptions = LayoutOptions.Start,
										Aspect = Aspect.AspectFit,
										DownsampleToViewSize = true,
										RetryCount = 3,
										RetryDelay = 250,
										TransparencyEnabled = false,
										VerticalOptions = LayoutOptions.Center,
										Source = Device.OnPlatform ("Icons/home.png" , "home" , "Icons/home.png"),
										LoadingPlaceholder = Device.OnPlatform ("Icons/home.png" , "home" , "Icons/home.png"),
										ErrorPlaceholder = Device.OnPlatform ("Icons/error.png" , "error" , "Icons/error.png")
									},
									 new Label
									{
										TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
										FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
										HorizontalOptions = LayoutOptions.StartAndExpand,
										LineBreakMode = LineBreakMode.TailTruncation,
										VerticalOptions = LayoutOptions.Center,
										Text = "MY WISHLIST",FontAttributes = FontAttributes.Bold
									}
								},
								GestureRecognizers = { profiletapgesturerecognizer }
							},
							new BoxView{
								HeightRequest = 0.5,
								Margin = new Thickness(-10,0),
								HorizontalOptions = LayoutOptions.FillAndExpand,
								Color = Color.FromHex(AppSettings.AppPrimaryTextColor)
							},
							new StackLayout  {
								HorizontalOptions = LayoutOptions.FillAndExpand,
								Orientation = StackOrientation.Horizontal,
								Spacing = 10,
								Padding = 10,
								Children = 
								{
									new CachedImage()
									{
										HeightRequest = 35,
										HorizontalOptions = LayoutOptions.Start,
										Aspect = Aspect.AspectFit,
										DownsampleToViewSize = true,
										RetryCount = 3,
										RetryDelay = 250,
										TransparencyEnabled = false,
										VerticalOptions = LayoutOptions.Center,
										Source = Device.OnPlatform ("Icons/home.png" , "home" , "Icons/home.png"),
										LoadingPlaceholder = Device.OnPlatform ("Icons/home.png" , "home" , "Icons/home.png"),
										ErrorPlaceholder = Device.OnPlatform ("Icons/error.png" , "error" , "Icons/error.png")
									},
									 new Label
									{
										TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
										FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
										HorizontalOptions = LayoutOptions.StartAndExpand,
										LineBreakMode = LineBreakMode.TailTruncation,
										VerticalOptions = LayoutOptions.Center,
										Text = "MY WALLET",FontAttributes = FontAttributes.Bold
									}
								},
								GestureRecognizers = { profiletapgesturerecognizer }
							},
							new BoxView{
								HeightRequest = 0.5,
								Margin = new Thickness(-10,0),
								HorizontalOptions = LayoutOptions.FillAndExpand,
								Color = Color.FromHex(AppSettings.AppPrimaryTextColor)
							},
							new StackLayout  {
								HorizontalOptions = LayoutOptions.FillAndExpand,
								Orientation = StackOrientation.Horizontal,
								Spacing = 10,
								Padding = 10,
								Children = 
								{
									new CachedImage()
									{
										// RATE US! row; its label text selects
										// Order.RatingAndReview in the tap handler.
										HeightRequest = 35,
										HorizontalOptions = LayoutOptions.Start,
										Aspect = Aspect.AspectFit,
										DownsampleToViewSize = true,
										RetryCount = 3,
										RetryDelay = 250,
										TransparencyEnabled = false,
										VerticalOptions = LayoutOptions.Center,
										Source = Device.OnPlatform ("Icons/home.png" , "home" , "Icons/home.png"),
										LoadingPlaceholder = Device.OnPlatform ("Icons/home.png" , "home" , "Icons/home.png"),
										ErrorPlaceholder = Device.OnPlatform ("Icons/error.png" , "error" , "Icons/error.png")
									},
									 new Label
									{
										TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
										FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
										HorizontalOptions = LayoutOptions.StartAndExpand,
										LineBreakMode = LineBreakMode.TailTruncation,
										VerticalOptions = LayoutOptions.Center,
										Text = "RATE US!",FontAttributes = FontAttributes.Bold
									}
								},
								GestureRecognizers = { profiletapgesturerecognizer }
							},
							new BoxView{
								HeightRequest = 0.5,
								Margin = new Thickness(-10,0),
								HorizontalOptions = LayoutOptions.FillAndExpand,
								Color = Color.FromHex(AppSettings.AppPrimaryTextColor)
							},
							new StackLayout  {
								HorizontalOptions = LayoutOptions.FillAndExpand,
								Orientation = StackOrientation.Horizontal,
								Spacing = 10,
								Padding = 10,
								Children = 
								{
									new CachedImage()
									{
										HeightRequest = 35,
										HorizontalOptions = LayoutOptions.Start,
										Aspect = Aspect.AspectFit,
										DownsampleToViewSize = true,
										RetryCount = 3,
										RetryDelay = 250,
										TransparencyEnabled = false,
										VerticalOptions = LayoutOptions.Center,
										Source = Device.OnPlatform ("Icons/home.png" , "home" , "Icons/home.png"),
										LoadingPlaceholder = Device.OnPlatform ("Icons/home.png" , "home" , "Icons/home.png"),
										ErrorPlaceholder = Device.OnPlatform ("Icons/error.png" , "error" , "Icons/error.png")
									},
									 new Label
									{
										TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
										FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
										HorizontalOptions = LayoutOptions.StartAndExpand,
										LineBreakMode = LineBreakMode.TailTruncation,
										VerticalOptions = LayoutOptions.Center,
										Text = "RATE US!",FontAttributes = FontAttributes.Bold
									}
								},
								GestureRecognizers = { profiletapgesturerecognizer }
							},
							new BoxView{
								HeightRequest = 0.5,
								Margin = new Thickness(-10,0),
								HorizontalOptions = LayoutOptions.FillAndExpand,
								Color = Color.FromHex(AppSettings.AppPrimaryTextColor)
							},
							new StackLayout  {
								HorizontalOptions = LayoutOptions.FillAndExpand,
								Orientation = StackOrientation.Horizontal,
								Spacing = 10,
								Padding = 10,
								Children = 
								{
									new CachedImage()
									{
										HeightRequest = 35,
										HorizontalOptions = LayoutOptions.Start,
										Aspect = Aspect.AspectFit,
										DownsampleToViewSize = true,
										RetryCount = 3,
										RetryDelay = 250,
										TransparencyEnabled = false,
										VerticalOptions = LayoutOptions.Center,
										Source = Device.OnPlatform ("Icons/home.png" , "home" , "Icons/home.png"),
										LoadingPlaceholder = Device.OnPlatform ("Icons/home.png" , "home" , "Icons/home.png"),
										ErrorPlaceholder = Device.OnPlatform ("Icons/error.png" , "error" , "Icons/error.png")
									},
									 new Label
									{
										TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
										FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
										HorizontalOptions = LayoutOptions.StartAndExpand,
										LineBreakMode = LineBreakMode.TailTruncation,
										VerticalOptions = LayoutOptions.Center,
										Text = "INVITE & EARN",FontAttributes = FontAttributes.Bold
									}
								},
								GestureRecognizers = { profiletapgesturerecognizer }
							},
							new BoxView{
								HeightRequest = 0.5,
								Margin = new Thickness(-10,0),
								HorizontalOptions = LayoutOptions.FillAndExpand,
								Color = Color.FromHex(AppSettings.AppPrimaryTextColor)
							}
						}
					};
						// Async handler shared by all menu rows. Any exception, including a failed
						// cast or a navigation error, is caught and shown in an alert, so a bad tap leaves
						// the page unchanged.
						profiletapgesturerecognizer.Tapped += async (sender, e) => {
						try
						{
						// The sender is the tapped row, because the recognizer is attached to the
						// row stacks and not to their children. Index 1 is that row's label.
						Label selectlabel = (Label)((StackLayout)sender).Children [1];
						if (selectlabel != null && !string.IsNullOrEmpty (selectlabel.Text)) {

						// Matching is on the exact, case-sensitive label text. A row whose text
						// matches no case passes through with no effect.
						switch (selectlabel.Text) {

						case "PROFILE" :
							{
								// Each push adds a new page instance to this page's navigation
								// stack, so tapping the same row twice pushes two pages.
								await Navigation.PushAsync (new TabbedPage.ProfileTabbedPage ());

								break;
							}

							case "HOME" :
							{
								await Navigation.PushAsync (new TabbedPage.HomeTabbedPage1 ());
								break;
							}
							case "CATEGORY" :
							{
								// Toggles the category list. While it is shown, the flag is false,
								// so the next tap hides it and sets the flag back to true.
								if (categoryIsvisibile) {

									mainSubSTackLayout.IsVisible = true;
									categoryIsvisibile = false;
								} else {
									mainSubSTackLayout.IsVisible = false;
									categoryIsvisibile = true;
								}

								break;
							}
							case "RATE US!" :
							{
								await Navigation.PushAsync (new Order.RatingAndReview ());
								break;
							}
							case "MY ORDER" :
							{
								await Navigation.PushAsync (new Order.MyOrder ());
								break;
							}
							case "MY WALLET" :
							{
								await Navigation.PushAsync (new Order.Wallet ());
								break;
							}
							case "MY WISHLIST" :
							{
								
						await Navigation.PushAsync (new Order.MyWishList ());
								break;
							}
							}
							}
						}
						catch (Exception ex)
						{
							System.Diagnostics.Debug.WriteLine(ex);
							Acr.UserDialogs.UserDialogs.Instance.Alert(ex.Message, "Info", "Ok");
						}

						};

                            //Getting Category Data

						CourierApp.ProductService.ProductClient productclient1 = new ProductService.ProductClient (ProductService.ProductClient.EndpointConfiguration.wsHttpEndpoint);
								// Starts the category request using the event-based async pattern.
								// It sends the app ID, page index 0, page size 10, the app token
								// and the Validity setting. The result arrives through the
								// GetCategoriesCompleted event subscribed below.
								productclient1.GetCategoriesAsync(MelteRia.Security.App.GetAppID(), pages, pagesizes, MelteRia.Security.App.GetAppToken(),appConfig.GetSetting("Validity").ToString());
								// The completion handler may run off the UI thread, so all alerts
								// and layout changes are marshalled through
								// Device.BeginInvokeOnMainThread.
								productclient1.GetCategoriesCompleted += (sender, e) => {

								try
								{

							Device.BeginInvokeOnMainThread (async () =>
							{

									// A transport or service error wins over cancellation; either
									// one produces a message for the alert, and no rows are added.
									string errmsg = null;
									if (e.Error != null)
									{
										errmsg = e.Error.Message;

									}
									else if (e.Cancelled)
									{
										errmsg = "Cancelled";

									}

									if (!string.IsNullOrEmpty(errmsg))
									{
										// Shows the error text to the user with the title "Info".
										// The method ends without touching the menu.
										await DisplayAlert("Info", errmsg, "OK");

									}
									else
									{

										// A null result adds nothing. An empty result also leaves
										// the container null, because the container is only
										// created inside the loop.
										if (e.Result != null)
											{

													foreach (ProductService.ProductCategory ProductCat in e.Result)
													{

														// The container is created once, on the first
														// category, already hidden, and added to the
														// category block. Later categories reuse it, so it
														// holds the rows in the order the service returned
														// them.
														if (mainSubSTackLayout == null)
														{
														mainSubSTackLayout =  new StackLayout  {
															HorizontalOptions = LayoutOptions.FillAndExpand,
															IsVisible = false,
														};
														mainCategoryStackLayout.Children.Add(mainSubSTackLayout);
														}
															// Each category row copies the menu row layout of
															// icon then label. No gesture recognizer is
															// attached, so tapping a category row raises no
															// handler.
															StackLayout mainSTack =  new StackLayout  {
																HorizontalOptions = LayoutOptions.FillAndExpand,
																Orientation = StackOrientation.Horizontal,
																Spacing = 10,
																Padding = 10,
																Children = 
																{
																	new CachedImage()
																	{
																		// The category's Image value becomes the icon
																		// source. The home icon shows while it loads, and
																		// the error icon shows if it fails after three
																		// retries.
																		HeightRequest = 35,
																		HorizontalOptions = LayoutOptions.Start,
																		Aspect = Aspect.AspectFit,
																		DownsampleToViewSize = true,
																		RetryCount = 3,
																		RetryDelay = 250,
																		TransparencyEnabled = false,
																		VerticalOptions = LayoutOptions.Center,
																		Source = ProductCat.Image,
																		LoadingPlaceholder = Device.OnPlatform ("Icons/home.png" , "home" , "Icons/home.png"),
																		ErrorPlaceholder = Device.OnPlatform ("Icons/error.png" , "error" , "Icons/error.png")
																	},
																	 new Label
																	{
																		TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
																		FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
																		HorizontalOptions = LayoutOptions.StartAndExpand,
																		LineBreakMode = LineBreakMode.TailTruncation,
																		VerticalOptions = LayoutOptions.Center,
																		Text = ProductCat.Name,FontAttributes = FontAttributes.Bold
																	}
																}
															};

														// The row is added to the hidden container, so it
														// only becomes visible after the user taps CATEGORY.
														mainSubSTackLayout.Children.Add(mainSTack);

											}

											}

										}

								});
								productclient1.CloseAsync();
								}

								catch (Exception ) {
								}
								};
			
								// Wraps the menu column so rows beyond the screen height can be
								// scrolled into view.
								ScrollView scrollview1 = new ScrollView();
								scrollview1.Content = MainListStackLayout;
							// Column 0 of both rows. The header goes in row 0 and the scrolling
							// menu in row 1, matching the two Auto row definitions.
							MainGrid.Children.Add(Userprofile, 0, 0);
							MainGrid.Children.Add(scrollview1, 0, 1);
							// Replaces the XAML-defined content with the grid built in code.
							Content = MainGrid;

					//End Custom Fucntion
				}
				catch (Exception) 
				{
				}
		}
	
		

		#region Resize
		/// <summary>
		/// On Size Allocated
		/// </summary>
		/// <param name="width">Width</param>
		/// <param name="height">Height</param>
		protected override void OnSizeAllocated(double width, double height)
		{
			// Only passes the new size to the base page, which performs the usual layout for the
			// new width and height.
			base.OnSizeAllocated(width, height);
		}
		#endregion

	}
}
