/*
 * Shows daily-deal products in a two-column list that loads more as it scrolls, and lets the user
 * add them to a wish list or a cart. The constructor builds the page, subscribes to attribute
 * choices sent back from the slide-up menu, and requests the first page. Scrolling past the middle
 * row requests the next page, and each result is merged into ListOfDailyDeal. A cart tap fetches
 * product details into the shared productDetails field. Products without attributes go straight to
 * ValidateAttributes, which fills orderProduct; products with attributes open the PopupOfAttribute
 * menu, whose reply re-enters the same path. An order is created once to obtain OrderId, and
 * addToCart then posts orderProduct to that order.
 */
using FFImageLoading.Forms;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Acr.UserDialogs;
using CarouselView.FormsPlugin.Abstractions;
using CourierApp.AppData;
using CourierApp.CustomRenders;
using CourierApp.Converters;
using CourierApp.OrderService;
using CourierApp.ProductService;
using CourierApp.Views.PopUp;
using CourierApp.Views.SingleProduct;
using CourierApp.Views.User;
using MelteRia.Security;
using SlideOverKit;
using Syncfusion.GridCommon.ScrollAxis;
using Syncfusion.ListView.XForms;
using Syncfusion.SfRating.XForms;
using Xamarin.Forms;

namespace CourierApp.Views.Offers
{
	/// <summary>
	/// Inherits MenuContainerPage, which supplies the SlideMenu property and the ShowMenu and
	/// HideMenu calls used here for the attribute chooser that slides over the list.
	/// </summary>
	public class Offers : MenuContainerPage
    {
	    /// <summary>
	    /// Settings source for every service call; each call reads UserID, LocationID and TokenID
	    /// fresh by key, and wish-list calls also read SecretKey, rather than caching them in
	    /// fields.
	    /// </summary>
	    private AppConfig appConfig = new AppConfig();
        private CarouselViewControl productCarousel;
        private StackLayout dailyDealStackLayout;
        private Label CategoryName = new Label();
        private Label seeAllLabel;
        private CustomScrollView dailDealScollView;
        private StackLayout dailDealScollviewStackLayout;
        /// <summary>
        /// Screen width compared against 350 to choose between the smaller and larger card and
        /// image heights.
        /// </summary>
        private double widths;
        public ObservableCollection<AppBanner> headerImageList = new ObservableCollection<AppBanner>();
        private ObservableCollection<ProductCategory> Categories = new ObservableCollection<ProductCategory>();
        public ObservableCollection<ProductData> categoryofProductList = new ObservableCollection<ProductData>();
        /// <summary>
        /// Backing collection of the list view; it is replaced wholesale by the first page of
        /// results and appended to for every later page.
        /// </summary>
        public ObservableCollection<ProductData> ListOfDailyDeal = new ObservableCollection<ProductData>();
        private int SlidePosition;
        /// <summary>
        /// Page index sent to the product service, starting at zero; it grows by one after each
        /// request that returns a non-null result.
        /// </summary>
        private int page;
        /// <summary>
        /// Internal scroll axis of the list view, obtained by reflection in the constructor; its
        /// Changed event drives loading of further pages.
        /// </summary>
        private ScrollAxisBase scrollRows;
        private VisualContainer visualContainer;
        private SfListView ListViewOfStore;
        /// <summary>
        /// Holds the cart image of the template being built so its tap handler can be attached
        /// after the layout tree is assembled.
        /// </summary>
        private CachedImage mycartImage;
        /// <summary>
        /// Overwritten each time a card template is built and again by the heart's tap handler, so
        /// the wish-list completion handlers animate the heart that was tapped most recently.
        /// </summary>
        private CachedImage myWishListImage;
        /// <summary>
        /// Stops a second product page from being pushed when the image is tapped again before
        /// navigation has finished.
        /// </summary>
        private bool productImageTapped;
        public ActivityIndicator Indicator = new ActivityIndicator();
        /// <summary>
        /// True while a page request is in flight; the scroll handler will not start another
        /// request while it is set.
        /// </summary>
        private bool isBusy;
        /// <summary>
        /// Details of the product whose cart icon was tapped last; the cart tap, the attribute
        /// reply from the slide menu and ValidateAttributes all read or replace this one field.
        /// </summary>
        ProductDetails productDetails = new ProductDetails();
        /// <summary>
        /// Order identifier returned by AddOrder; empty until the first successful order creation,
        /// after which later additions reuse it instead of creating a new order.
        /// </summary>
        string OrderId = "";
        /// <summary>
        /// Line item rebuilt by ValidateAttributes and then sent by addToCart, so the two must run
        /// in that order for the right product and price to be posted.
        /// </summary>
        OrderProduct orderProduct = new OrderProduct();

        public Offers()
        {
            Title = "Offers";
            // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order;
            // Android refers to a drawable resource name without folder or extension.
            Icon = (FileImageSource)Device.OnPlatform("Icons/offers.png", "offers", "Icons/offers.png");

            // Receives the attributes chosen in the slide-up menu. The sender check drops messages
            // from any other object, so only this page's own popup can trigger an add from here.
            MessagingCenter.Subscribe<object, ObservableCollection<ProductAttribute>>(this, "SendAttributes", async (sender, selectedAttribute) =>
            {
                if (sender != SlideMenu) return;
                try
                {
                    HideMenu();
                    // Walks both lists by position and replaces the entry at the first index whose
                    // ids match, then stops; selectedAttribute is indexed with the same i, so it
                    // needs at least as many entries as the loop visits.
                    for (int i = 0; i < productDetails.Attributes.Count; i++)
                    {
                        if (productDetails.Attributes[i].Id == selectedAttribute[i].Id)
                        {
                            productDetails.Attributes[i] = selectedAttribute[i];
                            break;
                        }
                    }

                    // The loading dialog stays up until validation fails, the order call reports
                    // back, or addToCart has run.
                    UserDialogs.Instance.ShowLoading("Loading..");
                    // ValidateAttributes fills orderProduct from productDetails and returns false,
                    // after alerting the user, when a required attribute has no selected key.
                    if (await ValidateAttributes())
                    {
                        // With no order yet, one is created first and its id stored before the
                        // item is added; once OrderId is set, the item goes straight to addToCart.
                        if (string.IsNullOrWhiteSpace(OrderId))
                        {
                            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                            {
                                OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                                // AddOrder answers with the new order id as a string, delivered
                                // through AddOrderCompleted; the handler closes the client and
                                // moves the UI work onto the main thread.
                                orderClient.AddOrderAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                                orderClient.AddOrderCompleted += (ob, args) =>
                                {
                                    (ob as OrderClient)?.CloseAsync();
                                    // Dialogs and page state are touched only inside this
                                    // main-thread callback.
                                    Device.BeginInvokeOnMainThread(async () =>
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

                                        // Any error message, including a cancelled call, ends the
                                        // flow with an alert and no item added.
                                        if (!string.IsNullOrEmpty(error))
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            await DisplayAlert("Info", error, "OK");
                                        }
                                        else
                                        {
                                            // A null id with no stored UserID is treated as a
                                            // guest session: the user is offered a login, and
                                            // accepting replaces the main page with StartPage and
                                            // sets Login1.IsGest to false.
                                            if (args.Result == null)
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                if (appConfig.GetSetting("UserID").ToString() == "")
                                                {
                                                    UserDialogs.Instance.Confirm(new ConfirmConfig()
                                                    {
                                                        CancelText = "Cancel",
                                                        Title ="Alert",
                                                        Message = "Please LogIn",
                                                        OkText = "Ok",
                                                        OnAction = b =>
                                                        {
                                                            if (b)
                                                            {
                                                                Application.Current.MainPage = new StartPage();
                                                                Login1.IsGest = false;
                                                            }
                                                        }
                                                    });
                                                    return;
                                                }
                                                // A signed-in user who still gets no order id sees a
                                                // toast and nothing is added.
                                                UserDialogs.Instance.Toast("Unable to get cart");
                                                return;
                                            }

                                            // Storing the id here lets later adds on this page
                                            // skip order creation.
                                            OrderId = args.Result;
                                            addToCart("addToCart");

                                        }
                                    });
                                };
                            }
                            else
                            {
                                // No callback will follow without a connection, so the loading
                                // dialog is hidden here.
                                UserDialogs.Instance.HideLoading();
                                UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info","Ok");
                            }
                        }
                        else
                        {
                            addToCart("addToCart");
                        }
                    }
                }
                catch (Exception)
                {
                }
            });

            seeAllLabel = new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                Text = "See All",
                Margin = new Thickness(10,3,10,3),
                TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
                VerticalOptions = LayoutOptions.Center
            };

            // Header band above the grid with the title bar; the horizontal scroll view is
            // appended to it below.
            dailyDealStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Padding = new Thickness(0),
                Children =
                {
					new StackLayout
					{
						Orientation = StackOrientation.Horizontal,
						HorizontalOptions = LayoutOptions.FillAndExpand,
						HeightRequest = 40,
						Margin = new Thickness(-5,-5,-5,-5),
						BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
						Children =
						{										
							new Label
							{
								HorizontalOptions = LayoutOptions.CenterAndExpand,
								FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
								Text = " Deals Of The Day",
								TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
								VerticalOptions = LayoutOptions.Center
							},
                        },
                        GestureRecognizers =
                        {
                            new TapGestureRecognizer(),
                        }
					}						
				}
            };

            dailDealScollView = new CustomScrollView()
            {
                Orientation = ScrollOrientation.Horizontal,
            };

            dailDealScollviewStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                HeightRequest = widths / 2.2,
            };

            dailyDealStackLayout.Children.Add(dailDealScollView);
            // Starts loading the first page while the page is still being built; the completion
            // handler touches ListViewOfStore only inside a main-thread callback.
            SearchingProduct();

            // Two-column grid of deal cards; each card holds the title row with an optional heart,
            // the image, the price block with the cart icon, and an optional rating.
            ListViewOfStore = new SfListView()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                ItemSpacing = 2,
                ItemTemplate = new DataTemplate(() =>
                {
                    StackLayout titleStackLayout;
                    StackLayout dailyPriceStackLayout;
                    StackLayout notDailyPriceStackLayout;

                    // Heart icon whose source follows InWishList through two DataTriggers, so
                    // flipping that property on the bound ProductData swaps the image without
                    // touching the view directly.
                    myWishListImage = new CachedImage
                    {
                        Aspect = Aspect.AspectFit,
                        HorizontalOptions = LayoutOptions.End,
                        VerticalOptions = LayoutOptions.Center,
                        DownsampleToViewSize = true,
                        RetryCount =3,
                        RetryDelay =250,
                        HeightRequest = 32,
                        Triggers = {
                            new DataTrigger(typeof(CachedImage))
                            {
                                Value=true ,
                                Setters=
                                {
                                    new Setter
                                    {
                                        Property = CachedImage.SourceProperty,
                                        Value = Device.OnPlatform("Icons/filledheart.png","filledheart.png","Icons/filledheart.png")
                                    }
                                },
                                Binding = new Binding("InWishList")
                            },
                            new DataTrigger(typeof(CachedImage))
                            {
                                Value=false ,
                                Setters =
                                {
                                    new Setter
                                    {
                                        Property = CachedImage.SourceProperty,
                                        Value = Device.OnPlatform("Icons/unfilledheart.png","unfilledheart","Icons/unfilledheart.png"),
                                    }
                                },
                                Binding = new Binding("InWishList")
                            }
                        }
                    };

                    var wishListTap = new TapGestureRecognizer();
                    // InWishList is flipped before the service call, so the heart changes at once;
                    // the completion handlers only animate and report errors and do not flip it
                    // back.
                    wishListTap.Tapped += (sender, e) =>
                    {
                        try
                        {
                            // The tapped view's BindingContext is the ProductData of its cell; a
                            // tap with no such context does nothing.
                            var wishDetails = ((CachedImage) sender).BindingContext as ProductData;

                            if (wishDetails == null)
                                return;
                            // Remembers this heart so the completion handler animates the image
                            // that was actually tapped.
                            myWishListImage = (CachedImage) sender;
                            if (wishDetails.InWishList)
                            {
                                wishDetails.InWishList = !wishDetails.InWishList;
                                var productClient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                // Wish-list calls pass SecretKey as well as TokenID, unlike the
                                // order calls.
                                productClient.RemoveFromWishlistAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), wishDetails.ProductId, appConfig.GetSetting("TokenID").ToString(),
                                    appConfig.GetSetting("SecretKey").ToString());
                                productClient.RemoveFromWishlistCompleted += ProductClientOnRemoveFromWishlistCompleted;
                            }
                            else
                            {
                                wishDetails.InWishList = !wishDetails.InWishList;
                                var productClient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                productClient.AddToWishlistAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), wishDetails.ProductId,
                                    appConfig.GetSetting("TokenID").ToString(), appConfig.GetSetting("SecretKey").ToString());
                                productClient.AddToWishlistCompleted += ProductClientOnAddToWishlistCompleted;
                            }
                        }
                        catch (Exception)
                        {
                            // ignored
                        }
                    };
                    // The recognizer is attached even when the heart is left out of the layout
                    // because the wish-list feature is off.
                    myWishListImage.GestureRecognizers.Add(wishListTap);

                    StackLayout horizontalStackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(0, 2, 0, 2),
                        Spacing = 1,
                        Children =
                        {
                            (titleStackLayout = new StackLayout
                            {
                                Orientation = StackOrientation.Horizontal,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                Padding =new Thickness(5,2,5,2),
                                Children =
                                {
                                    new Label
                                    {
                                        TextColor =  Color.FromHex(AppSettings.AppPrimaryTextColor),
                                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                        LineBreakMode = LineBreakMode.TailTruncation,
                                        Margin = new Thickness(10,0,10,0),
                                        HorizontalOptions = LayoutOptions.StartAndExpand,
                                    }.Bind(Label.TextProperty,"ProductTitle"),
                                }
                            }),
                            new CachedImage
                            {
                                Aspect = Aspect.AspectFill,
                                HorizontalOptions = LayoutOptions.Center,
                                VerticalOptions = LayoutOptions.Center,
                                DownsampleToViewSize = true,
                                RetryCount =3,
                                RetryDelay =250,
                                LoadingPlaceholder = (FileImageSource) Device.OnPlatform("Icons/loading.png","loading","Icons/loading.png"),
                                ErrorPlaceholder = (FileImageSource) Device.OnPlatform("Icons/error.png","error","Icons/error.png"),
                            }.Invoke(e =>
                            {
                                // Image height follows screen width: 123 for widths up to 350, 153
                                // above, the same threshold used for the row height below.
                                if (widths <= 350)
                                {
                                    e.HeightRequest = 123;
                                }
                                else if (widths > 350)
                                {
                                    e.HeightRequest = 153;
                                }
                            }).Bind(CachedImage.SourceProperty,"ThumbnailImage").Invoke(x =>
                            {
                                var imageTap = new TapGestureRecognizer();
                                // Opens the product page for the tapped item; the guard flag is
                                // cleared only after PushAsync completes.
                                imageTap.Tapped += async (sender, e) =>
                                {
	                                 try
	                                 {
		                                 if (productImageTapped)
			                                 return;
		                                 productImageTapped = true;

		                                 var productData = ((CachedImage) sender).BindingContext as ProductData;

		                                 if (productData == null)
			                                 return;
		                                 await Navigation.PushAsync(new Product(productData.ProductId,""));
		                                 productImageTapped = false;
	                                 }
	                                 catch (Exception)
	                                 {
		                                 // ignored
	                                 }
                                };
                                x.GestureRecognizers.Add(imageTap);
                            }),
                            new StackLayout
                            {
	                            Orientation = StackOrientation.Horizontal,
	                            HorizontalOptions = LayoutOptions.FillAndExpand,
	                            Padding =new Thickness(10,10,10,10),
	                            Children =
	                            {
		                            (dailyPriceStackLayout = new StackLayout
								    {
									    HorizontalOptions = LayoutOptions.FillAndExpand,
									    VerticalOptions = LayoutOptions.Fill,
									    IsVisible = true,
									    Children =
									    {
										    new Label
										    {
											    // Plain price block; its visibility comes from
											    // DealActive through NoDailDealConverter, while the
											    // deal block below binds the same property through
											    // DailDealConverter, so which block shows depends on
											    // those two converters.
											    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
											    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
											    FontAttributes = FontAttributes.Bold,
											    HorizontalOptions = LayoutOptions.StartAndExpand,
											    VerticalOptions = LayoutOptions.Center,
										    }.Bind(Label.TextProperty,"Price",stringFormat:"₹ {0}"),
										},
									}.Bind(IsVisibleProperty,"DealActive",converter:new NoDailDealConverter())),
								    
									(notDailyPriceStackLayout = new StackLayout
									{
										HorizontalOptions = LayoutOptions.FillAndExpand,
										VerticalOptions = LayoutOptions.Fill,
										IsVisible =false,
										Children =
										{
										    new ExtendedLabel
										    {
										        // Original Price drawn struck through, followed by
										        // DealPrice, in the block used for active deals.
										        TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
										        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
										        FontAttributes = FontAttributes.Bold,
										        HorizontalOptions = LayoutOptions.StartAndExpand,
										        VerticalOptions = LayoutOptions.Center,
                                                IsStrikeThrough = true
										    }.Bind(Label.TextProperty,"Price",stringFormat:"₹ {0}"),

											new Label
											{
												TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
												FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
												FontAttributes = FontAttributes.Bold,												
												HorizontalOptions = LayoutOptions.StartAndExpand,
												VerticalOptions = LayoutOptions.Center,
											}.Bind(Label.TextProperty,"DealPrice",stringFormat:"₹ {0}"),
                                        }
									}.Bind(IsVisibleProperty,"DealActive",converter:new DailDealConverter())),
								    (mycartImage = new CachedImage
								    {
									    Aspect = Aspect.AspectFit,
									    HorizontalOptions = LayoutOptions.End,
									    VerticalOptions = LayoutOptions.Center,
									    DownsampleToViewSize = true,
									    RetryCount =3,
									    RetryDelay =250,
									    HeightRequest = 32,
                                        Source = Device.OnPlatform("Icons/filledcart.png","filledcart","Icons/filledcart.png"),
								    })
								}
							}
						}
					};

                    // The heart joins the title row only when the wish-list setting is on.
                    if(AppSettings.AppMyWhishList)
                       titleStackLayout.Children.Add(myWishListImage);

                    var cartTap = new TapGestureRecognizer();
                    // Cart tap: a short press animation, then ProductDetails is fetched, because
                    // its Attributes decide whether the item can be added at once or the slide
                    // menu must ask first.
                    cartTap.Tapped += async (sender, e) =>
                    {
					    await ((CachedImage) sender).ScaleTo(0.95, 50, Easing.BounceOut);
					    await ((CachedImage) sender).ScaleTo(1, 50, Easing.BounceIn);
					    // The loading dialog is hidden on every failure path below, or by the add
					    // flow that follows.
					    UserDialogs.Instance.ShowLoading("Loading..");
					    try
					    {
						    var productData = ((CachedImage) sender).BindingContext as ProductData;
						    if (productData == null)
						    {
							    UserDialogs.Instance.HideLoading();
							    return;
						    }
							
						    var productClient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
						    // Product reads use App.GetAppToken, whereas order calls send the
						    // stored TokenID.
						    productClient.GetProductDetailsAsync(App.GetAppID(),appConfig.GetSetting("UserID").ToString(),productData.ProductId, appConfig.GetSetting("LocationID").ToString(), App.GetAppToken());
						    productClient.GetProductDetailsCompleted += (o, es) =>
						    {
							    try
							    {
								    (o as ProductClient)?.CloseAsync();
								    // Result handling runs on the main thread because it shows
								    // alerts, replaces shared fields and may open the menu.
								    Device.BeginInvokeOnMainThread(async () =>
								    {
									    string error = null;
									    if (es.Error != null)
									    {
										    error = es.Error.Message;
									    }
									    else if (es.Cancelled)
									    {
										    error = "Cancelled";
									    }

									    if (!string.IsNullOrEmpty(error))
									    {
											UserDialogs.Instance.HideLoading();
											await DisplayAlert("Info", error, "OK");
									    }
									    else
									    {
										    if (es.Result != null)
										    {
													// Replaces the shared productDetails; the
													// SendAttributes handler and ValidateAttributes both
													// read this field later.
													productDetails = es.Result;
													// Products without attributes go straight through
													// the same validate, create-order-if-needed,
													// addToCart path as the SendAttributes handler.
													if (productDetails.Attributes == null || productDetails.Attributes.Count == 0)
													{
														try
														{
															if (await ValidateAttributes())
															{
																if (string.IsNullOrWhiteSpace(OrderId))
																{
																	// The connection is checked only before creating an
																	// order; an existing OrderId is used without this
																	// check.
																	if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
																	{
																		OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
																		orderClient.AddOrderAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
																		orderClient.AddOrderCompleted += (ob, args) =>
																		{
																			(ob as OrderClient)?.CloseAsync();
																			Device.BeginInvokeOnMainThread(async () =>
																			{
																				string orderError = null;
																				if (args.Error != null)
																				{
																					orderError = args.Error.Message;
																				}
																				else if (args.Cancelled)
																				{
																					orderError = "Cancelled";
																				}

																				if (!string.IsNullOrEmpty(orderError))
																				{
																					UserDialogs.Instance.HideLoading();
																					await DisplayAlert("Info", orderError, "OK");
																				}
																				else
																				{
																					// Same outcomes as the attribute path: guests are
																					// offered a login, signed-in users get a toast, and
																					// nothing is added.
																					if (args.Result == null)
																					{
																						UserDialogs.Instance.HideLoading();
																						if (appConfig.GetSetting("UserID").ToString() == "")
																						{
																							UserDialogs.Instance.Confirm(new ConfirmConfig()
																							{
																								CancelText = "Cancel",
																								Title = "Alert",
																								Message = "Please LogIn",
																								OkText = "Ok",
																								OnAction = b =>
																								{
																									if (b)
																									{
																										Application.Current.MainPage = new StartPage();
																										Login1.IsGest = false;
																									}

																								}
																							});
																							return;
																						}

																						UserDialogs.Instance.HideLoading();
																						UserDialogs.Instance.Toast("Unable to get cart");
																						return;
																					}

																					// Saving the id lets later cart taps skip order
																					// creation and go straight to addToCart.
																					OrderId = args.Result;
																					addToCart("addToCart");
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
																else
																{
																	addToCart("addToCart");
																}
															}
														}
														catch (Exception exception)
														{
															// Shows the inner exception's message when there is
															// one, otherwise the exception's own message.
															UserDialogs.Instance.Alert((exception.InnerException ?? exception).Message, "Info", "Ok");
														}	
													}
													else
													{
														// Products with attributes hand the details to the
														// slide menu and open it; the constructor's
														// SendAttributes subscription resumes the add when
														// the choice comes back from SlideMenu.
														MessagingCenter.Send<object, ProductDetails>(this, "SlideUpMenu", productDetails);
														ShowMenu();
														UserDialogs.Instance.HideLoading();
													}
										    }
										}
									});
							    }
							    catch (Exception)
							    {
								    // ignored
							    }
							};
					    }
					    catch (Exception)
					    {
						    // Hides the dialog if creating the client or starting the request
						    // throws.
						    UserDialogs.Instance.HideLoading();
					    }
                    };
                    mycartImage.GestureRecognizers.Add(cartTap);

				// Read-only five-star display bound to Rating; OnPlatform yields a string that is
				// converted to a star size of 15 on iOS and Android and 20 on Windows Phone.
				var tableView = new SfRating
				{
					HorizontalOptions = LayoutOptions.StartAndExpand,
					VerticalOptions = LayoutOptions.Center,
					ItemCount = 5,
					ItemSize = Convert.ToInt32(Device.OnPlatform("15", "15", "20")),
					Margin = new Thickness(10, 0, 10, 0),
					ReadOnly = true
				}.Bind(SfRating.ValueProperty, "Rating");

                // The rating row is appended below the price row only when the rating setting is
                // on.
                if(AppSettings.AppRatingList)
                   horizontalStackLayout.Children.Add(tableView);

                // Rounded, shadowed card that frames the whole item; the ViewCell returned below
                // wraps it for the list view.
                var frame = new Frame
				{
					Padding = new Thickness(2,2,2,2),
					HasShadow = true,
					CornerRadius = 10,
					Margin = new Thickness(4),
					BackgroundColor =  Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
					Content = horizontalStackLayout,
				};

                return new ViewCell
				{
					View = frame
				};
			})
            };
            // The footer is the single shared Indicator, so the spinner appears after the last
            // card while a page loads.
            ListViewOfStore.FooterTemplate = new DataTemplate(() =>
            {
                return Indicator;
            });

            // VisualContainer and its ScrollRows are read by reflection because the scroll handler
            // needs the last visible row index; First throws if either property name is not found.
            visualContainer = ((object)ListViewOfStore).GetType().GetRuntimeProperties().First(p => p.Name == "VisualContainer").GetValue(ListViewOfStore) as VisualContainer;
            scrollRows = visualContainer.GetType().GetRuntimeProperties().First(p => p.Name == "ScrollRows").GetValue(visualContainer) as ScrollAxisBase;
            scrollRows.Changed += ScrollRows_Changed;

            // Two cards per row, which is why ScrollRows_Changed halves the item count to find the
            // middle row.
            ListViewOfStore.LayoutManager = new GridLayout
            {
                SpanCount = 2
            };

            // Row height 250 for widths up to 350 and 290 above, matching the image heights chosen
            // in the template.
            if (widths <= 350)
            {
                ListViewOfStore.ItemSize = 250;
            }
            else if (widths > 350)
            {
                ListViewOfStore.ItemSize = 290;
            }

            ListViewOfStore.IsScrollBarVisible = false;
            ListViewOfStore.SelectionBackgroundColor = Color.Transparent;
            ListViewOfStore.SelectionMode = Syncfusion.ListView.XForms.SelectionMode.SingleDeselect;
            // Binds the still-empty collection; when the first page arrives, both the collection
            // and this binding are replaced.
            ListViewOfStore.ItemsSource = ListOfDailyDeal;

            var stackContainer = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                Spacing = 0,
                Children =
                    {
                        dailyDealStackLayout,
                        ListViewOfStore
                    }
            };

            Content = stackContainer;

            // Assigned last, but before any message can arrive, so the SendAttributes sender check
            // and ShowMenu refer to this popup.
            SlideMenu = new PopupOfAttribute();
        }
	    /// <summary>
	    /// Replaces the whole page content with an image and a message; it is called when the first
	    /// request returns no products, after which the list is no longer on screen.
	    /// </summary>
	    public void OffersPageEmptyDesign()
	    {
		    var mainStackLayout = new StackLayout
		    {
			    HorizontalOptions = LayoutOptions.FillAndExpand,
			    VerticalOptions = LayoutOptions.FillAndExpand,
			    BackgroundColor = Color.White,
		    };


		    var noEventsStack = new StackLayout
		    {
			    HorizontalOptions = LayoutOptions.FillAndExpand,
			    VerticalOptions = LayoutOptions.CenterAndExpand,
			    BackgroundColor = Color.White,
			    Children =
				    {
					    new Image
					    {
						    HorizontalOptions = LayoutOptions.CenterAndExpand,
						    VerticalOptions = LayoutOptions.Center,
						    Aspect = Aspect.AspectFill,
						    Source = Device.OnPlatform("Icons/NoOffers.png", "NoOffers","Icons/NoOffers.png"),
						    Scale = 0.9
					    },	
					    new Label
						{
							HorizontalOptions = LayoutOptions.CenterAndExpand,
						    VerticalOptions = LayoutOptions.Center,
						    Text = "No Offers are Currently available yet.....",
							TextColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
							FontSize =  15,
					    },	    
						
				    },
		    };
		    mainStackLayout.Children.Add(noEventsStack);
		    Content = mainStackLayout;
	    }
		#region SearchingProduct

	   /// <summary>
	   /// Requests one page of ten daily-deal products at the current page index; the answer
	   /// arrives in ProductClient_GetProductsCompleted, which advances page and clears isBusy.
	   /// Without a connection only an alert is shown.
	   /// </summary>
	   public void SearchingProduct()
	   {
			if(DependencyService.Get<INetworkManager>().IsConnectedToInternet())
			{
				isBusy = true;
				Indicator.Color = Color.FromHex(AppSettings.DailyDealBackgroundColor);
				Indicator.IsRunning = true;
				var wsHttpEndpoint = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
				wsHttpEndpoint.GetProductsAsync(App.GetAppID(),appConfig.GetSetting("UserID").ToString(), new ProductFilterOptions
				{
					DailyDeals = true,
					Page = page,
					PageSize = 10
				},appConfig.GetSetting("LocationID").ToString(),App.GetAppToken());
				// The completion handler is shared by the first load and every later page, so it
				// decides between replacing and appending by the current item count.
				wsHttpEndpoint.GetProductsCompleted += ProductClient_GetProductsCompleted;
			
			}
		   else
		   {
				 UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
		   }
	   }
	   /// <summary>
	   /// Loads the next page once the last visible row reaches the middle row of the two-column
	   /// grid. Example: 10 items, no header and a non-sticky footer give totalItems 11, and 11/2-1
	   /// = 4, so the request fires when row 4 is the last one visible.
	   /// </summary>
	   private void ScrollRows_Changed(object sender, ScrollChangedEventArgs e)
	   {
		   var actual = scrollRows.LastBodyVisibleLineIndex;
		   // A header or footer adds one to the total only when it exists and is not sticky.
		   var headerItemCount = ListViewOfStore.HeaderTemplate == null || ListViewOfStore.IsStickyHeader ? 0 : 1;
		   var footerItemCount = ListViewOfStore.FooterTemplate == null || ListViewOfStore.IsStickyFooter ? 0 : 1;
		   var totalItems = ListViewOfStore.DataSource.DisplayItems.Count + headerItemCount + footerItemCount;
		   // The exact match plus the isBusy check keeps repeated scroll events on the same row
		   // from sending duplicate requests.
		   if (actual == totalItems/2-1 && !isBusy)
		   {
			    isBusy = true;
			   // Fewer than ten loaded items means the first page of ten was not full, so paging
			   // stops and the busy flag is cleared again.
			   if (ListOfDailyDeal.Count < 10)
			   {
				   isBusy = false;
				   return;
			   }

			   SearchingProduct();

		   }
	   }
	   /// <summary>
	   /// Handles each page: an error shows an alert, a null result either switches to the empty
	   /// design when nothing has loaded yet or toasts that nothing more was found, and a list of
	   /// products is merged into ListOfDailyDeal.
	   /// </summary>
	   private void ProductClient_GetProductsCompleted(object sender, GetProductsCompletedEventArgs e)
	   {
		   (sender as ProductClient)?.CloseAsync();
		   Device.BeginInvokeOnMainThread(async () =>
		   {
			   string error = null;
			   if (e.Error != null)
			   {
				   error = e.Error.Message;
			   }
			   else if (e.Cancelled)
			   {
				   error = "Cancelled";
			   }

			   if (!string.IsNullOrEmpty(error))
			   {
				   Indicator.IsRunning = false;
				   isBusy = false;
				   await DisplayAlert("Info", error, "OK");
			   }
			   else if (e.Result == null)
			   {
				   // An empty first load replaces the page with the empty design; an empty later
				   // page keeps the current list.
				   if (ListOfDailyDeal.Count == 0)
				   {
					   OffersPageEmptyDesign();
					   Indicator.IsRunning = false;
				   }
				   else
				   {
					   UserDialogs.Instance.Toast("No More Item Found.");
					   Indicator.IsRunning = false;
				   }

			   }
			   else if (e.Result != null)
			   {
				   var itemResult = e.Result;

				   // The first page replaces the collection and rebinds ItemsSource; later pages
				   // are added item by item so the list view grows in place.
				   if (ListOfDailyDeal.Count == 0)
				   {
					   foreach (var data in itemResult)
					   {
						   // Items without a thumbnail get a platform-specific placeholder so the
						   // image binding has a source to load.
						   if (string.IsNullOrEmpty(data.ThumbnailImage))
						   {
							   data.ThumbnailImage = (string)Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
						   }
					   }
					   ListOfDailyDeal = itemResult;
					   ListViewOfStore.ItemsSource = ListOfDailyDeal;
				   }
				   else
				   {
					   foreach (var data in itemResult)
					   {
						   if (string.IsNullOrEmpty(data.ThumbnailImage))
						   {
							   data.ThumbnailImage = (string)Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
						   }
						   ListOfDailyDeal.Add(data);
					   }
				   }

				   // Only a non-null result advances the page index, so a failed request is
				   // repeated for the same page next time.
				   page++;
				   Indicator.IsRunning = false;
				   isBusy = false;
			   }
		   });
	   }

	   /// <summary>
	   /// Animates the most recently tapped heart, then reports any service error; the result value
	   /// is not used, and InWishList was already flipped before the call.
	   /// </summary>
	   private async void ProductClientOnRemoveFromWishlistCompleted(object sender, RemoveFromWishlistCompletedEventArgs e)
	   {
		   (sender as ProductClient)?.CloseAsync();
		   await myWishListImage.ScaleTo(0.9, 50, Easing.BounceOut);
		   await myWishListImage.ScaleTo(1, 50, Easing.BounceIn);
		   Device.BeginInvokeOnMainThread(async () =>
		   {
			   string error = null;

			   if (e.Error != null)
			   {
				   error = e.Error.Message;
			   }
			   else if (e.Cancelled)
			   {
				   error = "Cancelled";
			   }

			   if (!string.IsNullOrEmpty(error))
			   {
				   await DisplayAlert("Info", error, "OK");
			   }
			   else
			   {
				   var result = e.Result;
			   }
		   });
	   }

	   /// <summary>
	   /// Same handling as removal: animate the last tapped heart, then alert on error or
	   /// cancellation, leaving InWishList as set by the tap.
	   /// </summary>
	   private async void ProductClientOnAddToWishlistCompleted(object sender, AddToWishlistCompletedEventArgs e)
	   {
		   (sender as ProductClient)?.CloseAsync();
		   await myWishListImage.ScaleTo(0.9, 50, Easing.BounceOut);
		   await myWishListImage.ScaleTo(1, 50, Easing.BounceIn);
		   Device.BeginInvokeOnMainThread(async () =>
		   {
			   string error = null;

			   if (e.Error != null)
			   {
				   error = e.Error.Message;
			   }
			   else if (e.Cancelled)
			   {
				   error = "Cancelled";
			   }

			   if (!string.IsNullOrEmpty(error))
			   {
				   await DisplayAlert("Info", error, "OK");
			   }
			   else
			   {
				   var result = e.Result;
			   }
		   });
	   }
		#endregion

		#region For AddToCart@ HomePage
	    /// <summary>
	    /// Builds orderProduct from productDetails: base price SpecialPrice when DealActive,
	    /// otherwise Price; quantity 1; and one OrderProductAttribute for each attribute with at
	    /// least one selected key. Example: Price 100 with keys of 20 and 10 selected under one
	    /// attribute gives attribute.Price 30 and an order price of 130.
	    /// </summary>
	    private async Task<bool> ValidateAttributes()
	    {
		    orderProduct.ProductId = productDetails.ProductId;
			if (productDetails.DealActive)
			    orderProduct.Price = productDetails.SpecialPrice;
		    else
			    orderProduct.Price = productDetails.Price;
		    orderProduct.Quantity = 1;
		    // A fresh attribute list each time, so selections from an earlier product are not
		    // carried over into this line item.
		    orderProduct.OrderProductAttributes = new ObservableCollection<OrderProductAttribute>();
		    foreach (var orderAttribute in productDetails.Attributes)
		    {
			    var attribute = new OrderProductAttribute();
			    attribute.AttributeId = orderAttribute.Id;
			    attribute.AttributeKey = new ObservableCollection<OrderProductAttributeKey>();
			    foreach (var key in orderAttribute.AttributeData)
			    {
				    if (key.Selected)
				    {
					    var data = new OrderProductAttributeKey();
					    data.AttributeKeyId = key.KeyId;
					    data.Price = key.Price;
					    // An attribute's price is the sum of its selected keys' prices, and that
					    // sum is added to the order price only when at least one key is selected.
					    attribute.Price += data.Price;
					    attribute.AttributeKey.Add(data);
				    }
			    }
			    // An attribute with no selected key is skipped unless ValidationRequired is set;
			    // then the user is told which one to pick and false is returned with the loading
			    // dialog hidden.
			    if (attribute.AttributeKey.Count > 0)
			    {
				    orderProduct.Price += attribute.Price;
				    orderProduct.OrderProductAttributes.Add(attribute);
			    }
			    else if (orderAttribute.ValidationRequired)
			    {
				    await DisplayAlert("Oops!!", "Please select " + orderAttribute.DisplayName + " before proceeding", "Ok");
				    UserDialogs.Instance.HideLoading();
				    return false;
			    }
		    }
		    // Quantity is fixed at 1 above, so this leaves the price unchanged.
		    orderProduct.Price *= orderProduct.Quantity;
		    return true;
	    }		
			
		/// <summary>
		/// Posts orderProduct as an item of OrderId; ValidateAttributes must have run and OrderId
		/// must be set before this is called.
		/// </summary>
		public void addToCart(string caller)
		  {
			  try
			  {
				  var remoteServiceOrder = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
				  remoteServiceOrder.AddOrderItemAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(),OrderId, orderProduct,appConfig.GetSetting("TokenID").ToString());
				  remoteServiceOrder.AddOrderItemCompleted += (o, args) =>
				  {
					  (o as OrderClient)?.CloseAsync();
					  // The reply is handled on the main thread, where toasts and alerts are
					  // shown.
					  Device.BeginInvokeOnMainThread(async () =>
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
							  UserDialogs.Instance.HideLoading();
							  await DisplayAlert("Info", error, "OK");
						  }
						  else
						  {
							  var result = args.Result;
							  // A null result means the item was not added; a toast reports either
							  // outcome.
							  if (args.Result == null)
							  {
								  UserDialogs.Instance.HideLoading();
								  UserDialogs.Instance.Toast("Problem adding product in cart!!");
								  return;
							  }
							  UserDialogs.Instance.Toast("Item add in cart successfully..");
						  }
						  UserDialogs.Instance.HideLoading();
					  });
				  };
			  }
			  catch (Exception)
			  {
				
			  }
			  finally
			  {
				  UserDialogs.Instance.HideLoading();
			  }
		  }
		#endregion
	}

}
