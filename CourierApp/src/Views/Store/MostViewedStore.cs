/*
 * Shows a paged product list sorted by most viewed, with a horizontal category strip above it and
 * toolbar buttons for layout, sort and cart. The constructor subscribes to messages and wires the
 * toolbar handlers, builds the UI, and then starts the category request and the first product
 * request. Each service call runs asynchronously, closes its client in the completion handler and
 * posts the UI work to the main thread. The paging state (page, isBusy, productfilterOption,
 * selectedCategory) is shared by the scroll watcher, the category tap, the filter and sort
 * messages, and the product completion handler that fills ListOfMostViewed. Adding to cart takes
 * one of two paths: plain products first request a new order ID and then post the product, while
 * products with attributes are first turned into orderProduct by ValidateAttributes.
 */
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.ServiceModel;
using CarouselView.FormsPlugin.Abstractions;
using CourierApp.AppData;
using CourierApp.CustomRenders;
using CourierApp.Converters;
using CourierApp.Model;
using CourierApp.OrderService;
using CourierApp.ProductService;
using FFImageLoading.Forms;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using Acr.UserDialogs;
using CourierApp.Views.PopUp;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Syncfusion.GridCommon.ScrollAxis;
using System.Linq;
using SlideOverKit;
using CourierApp.Views.Order;
using System.Threading.Tasks;

namespace CourierApp.Views.Store
{
    /// <summary>
    /// A page built entirely in code. It relies on MenuContainerPage for SlideMenu and HideMenu,
    /// which the attribute-selection message handler uses to check the sender and to close the
    /// menu.
    /// </summary>
    public class MostViewedStore : MenuContainerPage
    {

        /// <summary>
        /// Supplies the UserID, LocationID, TokenID and DeviceWidth settings. An empty UserID
        /// string is treated throughout as not logged in.
        /// </summary>
        AppConfig appConfig = new AppConfig();
        public ObservableCollection<ModelCart> ListOfStoreItems { get; set; }
        CarouselViewControl productCarousel;
        public ActivityIndicator Indicator = new ActivityIndicator();
        /// <summary>
        /// Id of the last tapped category. MostViewedProduct reads it only when productfilterOption
        /// is null.
        /// </summary>
        string selectedCategory = "";
        /// <summary>
        /// The list's data. The first page of each query replaces this instance and ItemsSource is
        /// reassigned to follow it. Later pages are appended to the same instance.
        /// </summary>
        public ObservableCollection<ProductData> ListOfMostViewed = new ObservableCollection<ProductData>();
        /// <summary>
        /// Filled by ValidateAttributes with the product, summed price and chosen attribute keys,
        /// then posted as-is by addToCart(string).
        /// </summary>
        CourierApp.OrderService.OrderProduct orderProduct = new CourierApp.OrderService.OrderProduct();
        private ObservableCollection<ProductCategory> Categories = new ObservableCollection<ProductCategory>();
        CustomScrollView CategoryScollView;
        SfListView ListViewOfStore;
        /// <summary>
        /// Details of the product whose cart icon was last tapped. The SendAttributes handler,
        /// ValidateAttributes and addToCart() all read it.
        /// </summary>
        ProductDetails productDetails = new ProductDetails();
        /// <summary>
        /// Zero-based index of the next product page to request. Every new query resets it to 0,
        /// and the completion handler increments it only after a non-null result.
        /// </summary>
        int page;
        /// <summary>
        /// Empty until an AddOrder call returns an ID. The SendAttributes path reuses it once set
        /// instead of creating another order.
        /// </summary>
        string OrderId = "";
        /// <summary>
        /// Current filter and sort choices. The category tap sets it to null to switch
        /// MostViewedProduct to its category branch. The sort handler replaces it, and the filter
        /// handler copies fields into it.
        /// </summary>
        ProductFilterOptions productfilterOption = new ProductFilterOptions();
        /// <summary>
        /// Reassigned for every templated cell, so it points at the most recently created heart
        /// image until a wishlist tap points it at the tapped one. The wishlist completion handlers
        /// animate whatever it refers to at that moment.
        /// </summary>
        CachedImage myWishListImage;
        CachedImage mycartImage;
        /// <summary>
        /// The currently highlighted category label. It starts as a label that is not on screen, so
        /// resetting its color on the first tap has no visible effect.
        /// </summary>
        Label CategoryName = new Label();
        StackLayout fashionProductStackLayout, mainScrollviewStackLayout, CategoryStackLayout, CategoryScollviewStackLayout;
        /// <summary>
        /// The list's internal row scroll axis, obtained by reflection in MostViewedStoreUIDesign.
        /// Its Changed event drives the loading of further pages.
        /// </summary>
        ScrollAxisBase scrollRows;
        VisualContainer visualContainer;
        /// <summary>
        /// Device width from settings. A width of 350 or less selects the smaller image and item
        /// heights, and anything larger selects the taller ones.
        /// </summary>
        private double widths;

        /// <summary>
        /// Page size sent with filtered product requests and with the category request.
        /// </summary>
        int pagesizes = 10;
        /// <summary>
        /// Set while a product detail page is being pushed, so a second tap during navigation is
        /// ignored.
        /// </summary>
        bool productImageTapped;
        /// <summary>
        /// Re-entry guard for category taps while the label animation and reload start.
        /// </summary>
        bool isSeeAll;
        /// <summary>
        /// True while the list shows one column (SpanCount 1), false for the default two columns.
        /// </summary>
        bool IsGrid;
        /// <summary>
        /// True while a product page request is pending or was just triggered. ScrollRows_Changed
        /// will not start another request while it is set.
        /// </summary>
        bool isBusy = false;
        /// <summary>
        /// Page index passed to GetCategoriesAsync together with pagesizes.
        /// </summary>
        int pages;
        public MostViewedStore()
        {
            Title = "Most Viewed";
            // Receives attribute selections as an ObservableCollection<ProductAttribute> and acts
            // only when the sender is this page's SlideMenu. It merges the selection into
            // productDetails and validates it into orderProduct. It then posts the item, first
            // creating an order if OrderId is still empty.
            MessagingCenter.Subscribe<object, ObservableCollection<ProductAttribute>>(this, "SendAttributes", async (sender, selectedAttribute) =>
            {
                if (sender != SlideMenu) return;
                try
                {
                    // Closes the slide-over menu before any validation or network work starts.
                    HideMenu();
                    // Walks both lists by index and replaces the first attribute whose Id equals
                    // the incoming attribute at the same position, then stops. For example, if
                    // only index 2 matches, attribute 2 is replaced and the others keep their
                    // current values. An incoming list shorter than productDetails.Attributes
                    // throws, and the empty catch below swallows it.
                    for (int i = 0; i < productDetails.Attributes.Count; i++)
                    {
                        if (productDetails.Attributes[i].Id == selectedAttribute[i].Id)
                        {
                            productDetails.Attributes[i] = selectedAttribute[i];
                            break;
                        }
                    }
                    // The loading dialog is hidden later by ValidateAttributes on a failed check,
                    // by the error and empty-result branches below, or by addToCart(string).
                    UserDialogs.Instance.ShowLoading("Loading..");

                    // Besides checking required attributes, this builds orderProduct, which both
                    // branches below post.
                    if (await ValidateAttributes())
                    {
                        // No order exists yet, so one is created and its ID is stored before the
                        // item is posted.
                        if (string.IsNullOrWhiteSpace(OrderId))
                        {
                            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                            {
                                CourierApp.OrderService.OrderClient orderService = new CourierApp.OrderService.OrderClient(CourierApp.OrderService.OrderClient.EndpointConfiguration.wsHttpEndpoint);
                                // The call starts before the completion handler is attached on the
                                // next statement. The returned order ID arrives as args.Result and
                                // is cast to string.
                                orderService.AddOrderAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                                orderService.AddOrderCompleted += (ob, args) =>
                                {
                                    (ob as OrderClient)?.CloseAsync();
                                    // Dialogs and page changes from the completion are posted to
                                    // the main thread.
                                    Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        string error1 = null;
                                        // Error takes priority over Cancelled. Either one becomes
                                        // the text of the Info alert, and the item is not posted.
                                        if (args.Error != null)
                                        {
                                            error1 = args.Error.Message;
                                        }
                                        else if (args.Cancelled)
                                        {
                                            error1 = "Cancelled";
                                        }
                                        if (!string.IsNullOrEmpty(error1))
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            await DisplayAlert("Info", error1, "OK");
                                        }
                                        else
                                        {
                                            // A null order ID with an empty UserID is treated as a
                                            // guest: confirming replaces the main page with
                                            // StartPage and clears the guest flag. A logged-in
                                            // user only sees a toast.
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
                                                        OnAction = (bool b) =>
                                                        {
                                                            if (b)
                                                            {
                                                                App.Current.MainPage = new CourierApp.Views.User.StartPage();
                                                                CourierApp.Views.User.Login1.IsGest = false;
                                                            }
                                                        }
                                                    });
                                                }
                                                else
                                                {
                                                    UserDialogs.Instance.Toast("Unable to get cart");
                                                }
                                            }
                                            else
                                            {
                                                // Caching the ID means later attribute selections on
                                                // this page go straight to the else branch below.
                                                OrderId = (string)args.Result;
                                                addToCart("addToCart");
                                            }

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
                            // An order already exists, so the validated orderProduct is posted to
                            // it directly.
                            addToCart("addToCart");
                        }
                    }
                }
                catch (Exception e)
                {

                }
            });
            // Handles the filter popup result, and a null filter is ignored. It copies only the
            // filter-related fields and the two popularity sorts into the current options, keeping
            // other sort fields. It then restarts paging from page 0 and reloads.
            MessagingCenter.Subscribe<object, ProductFilterOptions>(this, "FilterPopUp", (sender, filter) =>
            {
                if (filter == null)
                {
                    return;
                }

                // Page 0 makes the completion handler replace the list rather than append to it.
                // isBusy blocks scroll-triggered loads while the reload runs.
                page = 0;
                isBusy = true;
                productfilterOption.DailyDeals = filter.DailyDeals;
                productfilterOption.Eggmark = filter.Eggmark;
                productfilterOption.SortMostViewedProducts = filter.SortMostViewedProducts;
                productfilterOption.SortMostPurchasedProducts = filter.SortMostPurchasedProducts;
                productfilterOption.Categories = filter.Categories;
                productfilterOption.ProductPriceTo = filter.ProductPriceTo;
                productfilterOption.ProductTitle = filter.ProductTitle;

                // The items source is detached before the collection is cleared. The completion
                // handler reattaches it when the first page arrives.
                ListViewOfStore.ClearValue(ItemsView<Cell>.ItemsSourceProperty);
                ListOfMostViewed.Clear();

                MostViewedProduct();
                // Removing the subscription here means this page handles only the first
                // FilterPopUp message it receives after construction.
                MessagingCenter.Unsubscribe<object, ProductFilterOptions>(this, "FilterPopUp");
            });

            // Toggles between two columns and one column. Each mode shows the icon for the other
            // mode's image set, as set below.
            ToolbarItem ButtonGrid = new ToolbarItem
            {
                Icon = (FileImageSource)Device.OnPlatform<string>("Icons/GridSingle.png", "GridSingle", "Icons/GridSingle.png")
            };
            ButtonGrid.Clicked += (s, e) =>
            {
                // Currently one column: go back to the default two-column grid with the GridSingle
                // icon.
                if (IsGrid)
                {
                    IsGrid = false;
                    ButtonGrid.Icon = (FileImageSource)Device.OnPlatform<string>("Icons/GridSingle.png", "GridSingle", "Icons/GridSingle.png");
                    this.ListViewOfStore.LayoutManager = new GridLayout() { SpanCount = 2 };
                }
                else
                {
                    // Currently two columns: switch to a single column and show the GridUI icon.
                    IsGrid = true;
                    ButtonGrid.Icon = (FileImageSource)Device.OnPlatform<string>("Icons/GridUI.png", "GridUI", "Icons/GridUI.png");
                    this.ListViewOfStore.LayoutManager = new GridLayout() { SpanCount = 1 };

                }
            };

            ToolbarItem ButtonSort = new ToolbarItem
            {
                Icon = (FileImageSource)Device.OnPlatform<string>("Icons/sort.png", "sort.png", "Icons/sort.png")
            };

            // Each click subscribes to the Sort message before opening the popup. The handler
            // removes the subscription after processing one message.
            ButtonSort.Clicked += async (s, e) =>
            {
                MessagingCenter.Subscribe<object, ProductFilterOptions>(this, "Sort", (ss, Sortkey) =>
                {
                    // The options object is replaced before the null check, so even a null key
                    // discards the previous filter and sort choices. On a real key only the sort
                    // fields are copied, which leaves categories, price and title filters empty.
                    productfilterOption = new ProductFilterOptions();
                    if (Sortkey == null)
                    {
                        return;
                    }

                    // Same reload sequence as the filter handler: reset to page 0, block scroll
                    // loading, detach the source, clear the list and request the first page.
                    page = 0;
                    isBusy = true;
                    productfilterOption.SortProductTitleAscending = Sortkey.SortProductTitleAscending;
                    productfilterOption.SortProductTitleDescending = Sortkey.SortProductTitleDescending;
                    productfilterOption.SortPriceLow = Sortkey.SortPriceLow;
                    productfilterOption.SortPriceHigh = Sortkey.SortPriceHigh;
                    productfilterOption.SortMostViewedProducts = Sortkey.SortMostViewedProducts;
                    productfilterOption.SortMostPurchasedProducts = Sortkey.SortMostPurchasedProducts;
                    productfilterOption.SortNewProducts = Sortkey.SortNewProducts;
                    productfilterOption.SortDealStartedSoon = Sortkey.SortDealStartedSoon;
                    productfilterOption.SortDealEndingSoon = Sortkey.SortDealEndingSoon;
                    productfilterOption.SortByRating = Sortkey.SortByRating;

                    ListViewOfStore.ClearValue(ItemsView<Cell>.ItemsSourceProperty);

                    ListViewOfStore.ClearValue(ItemsView<Cell>.ItemsSourceProperty);
                    ListOfMostViewed.Clear();

                    MostViewedProduct();
                    MessagingCenter.Unsubscribe<object, ProductFilterOptions>(this, "Sort");

                });
                await Navigation.PushPopupAsync(new PopupSort());
            };

            ToolbarItem ButtonFilter = new ToolbarItem
            {
                Icon = (FileImageSource)Device.OnPlatform<string>("Icons/filter.png", "filter", "Icons/filter.png")
            };
            // Opens the filter popup with the current options, so it can show the active choices.
            ButtonFilter.Clicked += async (s, e) =>
            {
                await Navigation.PushPopupAsync(new FilterProductPopup(productfilterOption));
            };

            ToolbarItem ButtonSearch = new ToolbarItem
            {
                Icon = (FileImageSource)Device.OnPlatform<string>("Icons/search.png", "search", "Icons/search.png")
            };
            ButtonSearch.Clicked += async (s, e) =>
            {
                await Navigation.PushAsync(new SearchProduct("MostViewed", ""));
            };

            ToolbarItem cartIcon = new ToolbarItem
            {

                Icon = (FileImageSource)Device.OnPlatform<string>("Icons/carttab.png", "carttab", "Icons/carttab.png")
            };
            ToolbarItem ButtonMyCart = cartIcon;
            // Opens the cart page.
            ButtonMyCart.Clicked += async (s, e) =>
            {
                await Navigation.PushAsync(new MyCart());
            };

            // Only these three items appear in the toolbar, in this order.
            ToolbarItems.Add(ButtonGrid);
            ToolbarItems.Add(ButtonSort);
            ToolbarItems.Add(ButtonMyCart);
            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());
            // Builds the category strip: an outer layout holding a horizontal scroll view.
            // CategoryScollviewStackLayout, 40 units high, collects one child per category and
            // becomes the scroll content once categories load.
            CategoryStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.Transparent
            };
            CategoryScollView = new CustomScrollView
            {
                Orientation = ScrollOrientation.Horizontal,
            };
            CategoryStackLayout.Children.Add(CategoryScollView);
            CategoryScollviewStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Orientation = StackOrientation.Horizontal,
                HeightRequest = 40
            };
            // Order matters: the list view must exist before any product result arrives, since the
            // completion handler assigns its ItemsSource. The category scroll view is created
            // above before Category() can fill it.
            MostViewedStoreUIDesign();
            Category();
            MostViewedProduct();
        }

        /// <summary>
        /// Builds the product list with its card template, loading footer, scroll hook, layout and
        /// sizes, then sets the page content and SlideMenu. The whole body sits in one try, so an
        /// exception at any step silently skips the remaining setup, including Content.
        /// </summary>
        public void MostViewedStoreUIDesign()
        {
            try
            {
                #region ListView
                // The item template runs once per realized cell and creates fresh views bound to
                // that cell's ProductData.
                this.ListViewOfStore = new SfListView()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                    ItemSpacing = new Thickness(2),
                    ItemTemplate = new DataTemplate(() =>
                    {
                        var mainStackLayout = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(0, 2),
                            Spacing = 1
                        };

                        var titleStackLayout = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(5, 2)
                        };



                        var productLabel = new Label()
                        {
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            Margin = new Thickness(10, 0),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            LineBreakMode = LineBreakMode.TailTruncation
                        };
                        // The title truncates at the tail so long names stay on one line beside
                        // the heart icon.
                        productLabel.SetBinding(Label.TextProperty, new Binding("ProductTitle"));

                        myWishListImage = new CachedImage
                        {
                            Aspect = Aspect.AspectFit,
                            DownsampleToViewSize = true,
                            HeightRequest = 32,
                            HorizontalOptions = LayoutOptions.End,
                            RetryCount = 3,
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            VerticalOptions = LayoutOptions.Center
                        };
                        #region trigger

                        // The two triggers pick the filled or the empty heart from the bound
                        // InWishList value, so changing the flag on the item swaps the icon
                        // without touching the view.
                        var showBigDataTrigger = new DataTrigger(typeof(CachedImage))
                        {
                            Value = true,
                            Setters =
                            {
                                new Setter {Property = CachedImage.SourceProperty,Value = Device.OnPlatform<string>("Icons/filledheart.png", "filledheart.png", "Icons/filledheart.png")}
                            },
                            Binding = new Binding("InWishList")
                        };
                        var showprefixsTrigger = new DataTrigger(typeof(CachedImage))
                        {
                            Value = false,
                            Setters =
                            {
                                new Setter {Property = CachedImage.SourceProperty, Value = Device.OnPlatform<string>("Icons/unfilledheart.png", "unfilledheart", "Icons/unfilledheart.png")}
                            },
                            Binding = new Binding("InWishList")
                        };

                        myWishListImage.Triggers.Add(showBigDataTrigger);
                        myWishListImage.Triggers.Add(showprefixsTrigger);
                        #endregion
                        var tapGestureRecognizer = new TapGestureRecognizer();
                        // Flips InWishList first, so the heart changes at once, and then calls
                        // Remove or Add according to the previous value. myWishListImage is
                        // pointed at the tapped image so the completion handler animates this
                        // cell.
                        tapGestureRecognizer.Tapped += (object sender, EventArgs e) =>
                        {
                            try
                            {
                                var selectedItemData = ((BindableObject)sender).BindingContext as ProductData;
                                if (selectedItemData != null)
                                {
                                    // The sender is the heart image itself, because the recognizer
                                    // is attached to it.
                                    myWishListImage = (CachedImage)sender;
                                    if (selectedItemData.InWishList == true)
                                    {
                                        selectedItemData.InWishList = !selectedItemData.InWishList;
                                        CourierApp.ProductService.ProductClient productClient = new CourierApp.ProductService.ProductClient(CourierApp.ProductService.ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                        productClient.RemoveFromWishlistAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), selectedItemData.ProductId, appConfig.GetSetting("TokenID").ToString());
                                        productClient.RemoveFromWishlistCompleted += ProductClientOnRemoveFromWishlistCompleted;
                                    }
                                    else
                                    {
                                        selectedItemData.InWishList = !selectedItemData.InWishList;
                                        CourierApp.ProductService.ProductClient productClient = new CourierApp.ProductService.ProductClient(CourierApp.ProductService.ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                        productClient.AddToWishlistAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), selectedItemData.ProductId, appConfig.GetSetting("TokenID").ToString());
                                        productClient.AddToWishlistCompleted += ProductClientOnAddToWishlistCompleted;
                                    }

                                }
                            }
                            catch (Exception ex)
                            {

                            }

                        };
                        myWishListImage.GestureRecognizers.Add(tapGestureRecognizer);


                        titleStackLayout.Children.Add(productLabel);
                        // The heart is added only when the wishlist feature is enabled in
                        // AppSettings.
                        if (AppSettings.AppMyWhishList)
                        {
                            titleStackLayout.Children.Add(myWishListImage);
                        }

                        var productImage = new CachedImage { Aspect = Aspect.AspectFill, DownsampleToViewSize = true, HorizontalOptions = LayoutOptions.Center, RetryCount = 3, RetryDelay = 250, TransparencyEnabled = false, VerticalOptions = LayoutOptions.Center, LoadingPlaceholder = (FileImageSource)Device.OnPlatform<string>("Icons/loading.png", "loading", "Icons/loading.png"), ErrorPlaceholder = (FileImageSource)Device.OnPlatform<string>("Icons/error.png", "error", "Icons/error.png") };
                        // For example, a width of 360 selects 153, and a width of 320 selects 123.
                        if (widths <= 350)
                        {
                            productImage.HeightRequest = 123;
                        }
                        else if (widths > 350)
                        {
                            productImage.HeightRequest = 153;

                        }
                        // Empty thumbnails are replaced with the no-image icon by the completion
                        // handler before binding.
                        productImage.SetBinding(CachedImage.SourceProperty, new Binding("ThumbnailImage"));
                        var productImageTapped = new TapGestureRecognizer();
                        // Opens the product page for the tapped item. The flag is set before the
                        // push and cleared after it completes, so taps during navigation are
                        // dropped.
                        productImageTapped.Tapped += async (object sender, EventArgs e) =>
                        {
                            try
                            {
                                if (this.productImageTapped == true)
                                {
                                    return;
                                }
                                this.productImageTapped = true;
                                var selectedItemData = ((CachedImage)sender).BindingContext as ProductData;
                                if (selectedItemData != null)
                                {
                                    await Navigation.PushAsync(new SingleProduct.Product(selectedItemData.ProductId, ""));
                                    this.productImageTapped = false;
                                }
                            }
                            catch (Exception ae)
                            {
                            }
                        };
                        productImage.GestureRecognizers.Add(productImageTapped);

                        var priceStackLayout = new StackLayout()
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(10)
                        };
                        var noDailyDeal = new StackLayout()
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = Xamarin.Forms.LayoutOptions.Fill,
                            IsVisible = true
                        };
                        // NoDailDealConverter turns DealActive into this block's visibility. The
                        // block shows the single normal price.
                        noDailyDeal.SetBinding(IsVisibleProperty, new Binding("DealActive", BindingMode.Default, new NoDailDealConverter(), null));
                        var price = new Label()
                        {
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            FontAttributes = FontAttributes.Bold,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center

                        };
                        // Prices are shown with the rupee sign prefix.
                        price.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "₹ {0}"));

                        noDailyDeal.Children.Add(price);

                        var dailyDeal = new StackLayout()
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = Xamarin.Forms.LayoutOptions.Fill,
                            IsVisible = false
                        };
                        // DailDealConverter turns DealActive into this block's visibility. The
                        // block shows the normal price struck through, followed by DealPrice.
                        dailyDeal.SetBinding(IsVisibleProperty, new Binding("DealActive", BindingMode.Default, new DailDealConverter(), null));
                        var oldPrice = new ExtendedLabel()
                        {
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            FontAttributes = FontAttributes.Bold,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            IsStrikeThrough = true
                        };
                        oldPrice.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "₹ {0}"));
                        var dealPrice = new Label()
                        {
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            FontAttributes = FontAttributes.Bold,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center
                        };
                        dealPrice.SetBinding(Label.TextProperty, new Binding("DealPrice", stringFormat: "₹ {0}"));

                        dailyDeal.Children.Add(oldPrice);
                        dailyDeal.Children.Add(dealPrice);

                        mycartImage = new CachedImage
                        {
                            Aspect = Aspect.AspectFit,
                            DownsampleToViewSize = true,
                            HeightRequest = 32,
                            HorizontalOptions = LayoutOptions.End,
                            RetryCount = 3,
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            VerticalOptions = LayoutOptions.Center,
                            Source = (FileImageSource)Device.OnPlatform<string>("Icons/filledcart.png", "filledcart", "Icons/filledcart.png")
                        };
                        var tapGestureRecognizerCart = new TapGestureRecognizer();
                        // The cart icon gives a short press animation, requires login, loads full
                        // product details, and then either adds the product directly or opens the
                        // attribute popup.
                        tapGestureRecognizerCart.Tapped += async (object sender, EventArgs e) =>
                        {
                            await ((CachedImage)sender).ScaleTo(0.95, 50, Easing.BounceOut);
                            await ((CachedImage)sender).ScaleTo(1, 50, Easing.BounceIn);

                            // An empty UserID means not logged in. Confirming replaces the main
                            // page with Login1 and clears the guest flag, and PopAsync runs
                            // whichever button is pressed.
                            if (appConfig.GetSetting("UserID").ToString() == "")
                            {
                                UserDialogs.Instance.HideLoading();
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
                                            App.Current.MainPage = new CourierApp.Views.User.Login1();
                                            CourierApp.Views.User.Login1.IsGest = false;
                                        }

                                        Navigation.PopAsync();
                                    }
                                });
                                return;
                            }

                            // From here every outcome hides this dialog: the error alert, the
                            // empty-ID branch, the attribute popup, addToCart() completion or the
                            // catch.
                            UserDialogs.Instance.ShowLoading("Loading..");

                            try
                            {


                                var selectedItemData = ((BindableObject)sender).BindingContext as ProductData;
                                if (selectedItemData != null)
                                {

                                    ProductService.ProductClient productClient = new ProductService.ProductClient(ProductService.ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                    // Full details are fetched so the attributes, prices, SKU and
                                    // title used for the order come from ProductDetails rather
                                    // than from the list item.
                                    productClient.GetProductDetailsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), selectedItemData.ProductId, appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());
                                    productClient.GetProductDetailsCompleted += (o, es) =>
                                    {
                                        try
                                        {
                                            (o as ProductClient)?.CloseAsync();
                                            Device.BeginInvokeOnMainThread(async () =>
                                            {
                                                string error1 = null;
                                                if (es.Error != null)
                                                {
                                                    error1 = es.Error.Message;
                                                }
                                                else if (es.Cancelled)
                                                {
                                                    error1 = "Cancelled";
                                                }
                                                if (!string.IsNullOrEmpty(error1))
                                                {
                                                    UserDialogs.Instance.HideLoading();
                                                    await DisplayAlert("Info", error1, "OK");
                                                }
                                                else if (es.Result != null)
                                                {
                                                    // Stored in the shared field because addToCart() and
                                                    // ValidateAttributes read it instead of taking a
                                                    // parameter.
                                                    productDetails = es.Result;
                                                    // A product without attributes can go straight to
                                                    // the cart. This path always requests a new order
                                                    // ID, whatever OrderId already holds.
                                                    if (productDetails.Attributes == null || productDetails.Attributes.Count == 0)
                                                    {
                                                        if (productDetails.Attributes == null || productDetails.Attributes.Count <= 0)
                                                        {
                                                            OrderService.OrderClient orderService = new OrderService.OrderClient(OrderService.OrderClient.EndpointConfiguration.wsHttpEndpoint);
                                                            orderService.AddOrderAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                                                            orderService.AddOrderCompleted += (s, args) =>
                                                            {
                                                                (s as OrderClient)?.CloseAsync();
                                                                Device.BeginInvokeOnMainThread(async () =>
                                                                {
                                                                    // An AddOrder error shows a generic message instead
                                                                    // of the service's error text.
                                                                    if (args.Error != null)
                                                                    {
                                                                        UserDialogs.Instance.HideLoading();
                                                                        await DisplayAlert("Oops!", "Unable to add product in cart", "Ok");
                                                                        return;
                                                                    }
                                                                    else if (!string.IsNullOrWhiteSpace((string)args.Result))
                                                                    {
                                                                        OrderId = (string)args.Result;
                                                                        addToCart();
                                                                    }
                                                                    else
                                                                    {
                                                                        // An empty ID ends the flow silently apart from
                                                                        // hiding the loading dialog.
                                                                        UserDialogs.Instance.HideLoading();
                                                                    }

                                                                });
                                                            };

                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Products with attributes need choices first, so
                                                        // the attribute popup is shown with the loaded
                                                        // details instead of adding directly.
                                                        await PopupNavigation.PushAsync(new PopupOfProductAttributeList(productDetails));
                                                        UserDialogs.Instance.HideLoading();
                                                    }
                                                }

                                            });
                                        }
                                        catch (Exception eee)
                                        {

                                        }
                                    };
                                }
                                else
                                {
                                    // Not a ProductData binding, so nothing is requested.
                                    UserDialogs.Instance.HideLoading();
                                }
                            }
                            catch (Exception ex)
                            {
                                UserDialogs.Instance.HideLoading();
                            }
                        };

                        mycartImage.GestureRecognizers.Add(tapGestureRecognizerCart);
                        priceStackLayout.Children.Add(noDailyDeal);
                        priceStackLayout.Children.Add(dailyDeal);
                        priceStackLayout.Children.Add(mycartImage);

                        // Read-only five-star display bound to Rating. Device.OnPlatform gives 15
                        // on iOS and Android and 20 on the third platform.
                        var reviewRating = new Syncfusion.SfRating.XForms.SfRating
                        {
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            ItemCount = 5,
                            Margin = new Thickness(10, 0),
                            ReadOnly=true,
                            
                            VerticalOptions = LayoutOptions.Center,
                            ItemSize = Convert.ToInt32(Device.OnPlatform<string>("15", "15", "20"))
                        };
                        // Setting the Binding 
                        reviewRating.SetBinding(Syncfusion.SfRating.XForms.SfRating.ValueProperty, "Rating");

                        mainStackLayout.Children.Add(titleStackLayout);
                        mainStackLayout.Children.Add(productImage);
                        mainStackLayout.Children.Add(priceStackLayout);
                        // The rating row appears only when enabled in AppSettings.
                        if (AppSettings.AppRatingList)
                        {
                            mainStackLayout.Children.Add(reviewRating);
                        }

                        // Each item is wrapped in a rounded, shadowed frame inside a ViewCell.
                        var cardFrame = new Xamarin.Forms.Frame()
                        {
                            Padding = new Thickness(2),
                            HasShadow = true,
                            CornerRadius = 10,
                            Margin = new Thickness(4),
                            BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                            Content = mainStackLayout
                        };
                        var dataTemplate = new ViewCell()
                        {
                            View = cardFrame
                        };
                        return dataTemplate;
                    })

                };
                #endregion

                // The footer always returns the same Indicator instance, which MostViewedProduct
                // and the completion handler start and stop.
                ListViewOfStore.FooterTemplate = new DataTemplate(() =>
                {
                    return Indicator;

                });

                // GetRuntimeProperties includes non-public properties, which is how the list's
                // internal VisualContainer and its ScrollRows axis are reached. First throws if
                // either property is missing, and the outer catch then leaves the page without
                // content.
                visualContainer = ListViewOfStore.GetType().GetRuntimeProperties().First(p => p.Name == "VisualContainer").GetValue(ListViewOfStore) as VisualContainer;
                scrollRows = (visualContainer.GetType().GetRuntimeProperties()).First(p => p.Name == "ScrollRows").GetValue(visualContainer) as ScrollAxisBase;
                // Every scroll change runs ScrollRows_Changed, which decides whether to fetch the
                // next page.
                scrollRows.Changed += new ScrollChangedEventHandler(ScrollRows_Changed);
                ListViewOfStore.LayoutManager = new GridLayout() { SpanCount = 2 };
                // Item height follows the same width threshold as the image: 250 for widths up to
                // 350, otherwise 290.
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
                // Multiple selection with a transparent selection color, so selecting items leaves
                // no visible mark.
                ListViewOfStore.SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple;
                // Starts bound to the empty collection. The first result replaces it.
                ListViewOfStore.ItemsSource = ListOfMostViewed;

                mainScrollviewStackLayout = new StackLayout
                {
                    BackgroundColor = Color.White,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0
                };
                mainScrollviewStackLayout.Children.Add(CategoryStackLayout);
                mainScrollviewStackLayout.Children.Add(ListViewOfStore);

                Content = mainScrollviewStackLayout;

                // The SendAttributes handler compares its sender against this instance.
                SlideMenu = new PopupOfAttribute();
            }
            catch (Exception ae)
            {

            }
        }
        /// <summary>
        /// Posts one unit of productDetails, without attributes, to OrderId. The price is
        /// SpecialPrice when DealActive is set, otherwise Price. For example, Price 500 with
        /// SpecialPrice 450 and an active deal sends 450.
        /// </summary>
        public void addToCart()
        {
            try
            {
                CourierApp.OrderService.OrderClient orderService = new CourierApp.OrderService.OrderClient(CourierApp.OrderService.OrderClient.EndpointConfiguration.wsHttpEndpoint);
                CourierApp.OrderService.OrderProduct OrderProduct = new OrderService.OrderProduct()
                {
                    ProductId = productDetails.ProductId,
                    Price = productDetails.DealActive ? productDetails.SpecialPrice : productDetails.Price,
                    ProductSku = productDetails.ProductSku,
                    Quantity = 1,
                    Title = productDetails.Title,
                    OrderProductAttributes = new ObservableCollection<OrderProductAttribute>()

                };
                // OrderId must already hold an ID; the cart-tap path sets it just before calling
                // here.
                orderService.AddOrderItemAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, OrderProduct, appConfig.GetSetting("TokenID").ToString());
                orderService.AddOrderItemCompleted += (o, args) =>
                {
                    (o as OrderClient)?.CloseAsync();
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // The loading dialog is hidden first, so every outcome below ends with it
                        // closed.
                        UserDialogs.Instance.HideLoading();
                        string error1 = null;
                        if (args.Error != null)
                        {
                            error1 = args.Error.Message;
                        }
                        else if (args.Cancelled)
                        {
                            error1 = "Cancelled";
                        }
                        if (!string.IsNullOrEmpty(error1))
                        {
                            await DisplayAlert("Info", error1, "OK");
                        }
                        else
                        {
                            // A null returned item means the service did not add it, and only a
                            // toast is shown.
                            OrderService.OrderProduct orderItem = args.Result;
                            if (orderItem == null)
                            {
                                UserDialogs.Instance.Toast("Problem adding product in cart!!");
                                UserDialogs.Instance.HideLoading();
                                return;
                            }

                            UserDialogs.Instance.HideLoading();
                            UserDialogs.Instance.Toast("Item add in cart successfully..");
                        }

                    });

                };
            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
            }


        }
        /// <summary>
        /// Requests the next page of products, with a request shaped by the current state. Non-null
        /// options send every filter and sort field with page and pagesizes. Null options with a
        /// category send that category and a page size of 10. Otherwise only the most-viewed sort
        /// and the page index are sent. Each call uses a new client, with the completion handler
        /// attached after the call starts.
        /// </summary>
        private void MostViewedProduct()
        {
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                // Marks a request as in flight so scrolling does not start another, and starts the
                // footer spinner.
                isBusy = true;
                Indicator.Color = Color.FromHex(AppSettings.DailyDealBackgroundColor);

                Indicator.IsRunning = true;
                CourierApp.ProductService.ProductClient productClient = new CourierApp.ProductService.ProductClient(CourierApp.ProductService.ProductClient.EndpointConfiguration.wsHttpEndpoint);

                ObservableCollection<string> categories = new ObservableCollection<string>();
                if (productfilterOption != null)
                {
                    productClient.GetProductsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), new ProductService.ProductFilterOptions()
                    {
                        Categories = productfilterOption.Categories,
                        DailyDeals = productfilterOption.DailyDeals,
                        Eggmark = productfilterOption.Eggmark,
                        Page = page,
                        PageSize = pagesizes,
                        ProductPriceTo = productfilterOption.ProductPriceTo,
                        ProductTitle = productfilterOption.ProductTitle,
                        SortByRating = productfilterOption.SortByRating,
                        SortDealStartedSoon = productfilterOption.SortDealStartedSoon,
                        SortDealEndingSoon = productfilterOption.SortDealEndingSoon,
                        SortNewProducts = productfilterOption.SortNewProducts,
                        SortMostPurchasedProducts = productfilterOption.SortMostPurchasedProducts,
                        SortMostViewedProducts = productfilterOption.SortMostViewedProducts,
                        SortPriceLow = productfilterOption.SortPriceLow,
                        SortPriceHigh = productfilterOption.SortPriceHigh,
                        SortProductTitleAscending = productfilterOption.SortProductTitleAscending,
                        SortProductTitleDescending = productfilterOption.SortProductTitleDescending
                    }, appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());
                }
                else if (!string.IsNullOrWhiteSpace(selectedCategory))
                {
                    categories.Add(selectedCategory);
                    productClient.GetProductsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), new ProductFilterOptions() { Page = page, PageSize = 10, Categories = categories }, appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());
                }
                else
                {
                    productClient.GetProductsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), new ProductFilterOptions() { SortMostViewedProducts = true, Page = page, Categories = categories }, appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());

                }
                productClient.GetProductsCompleted += ProductClient_GetProductsCompleted;
            }
            else
            {
                // Offline: only an alert is shown, and isBusy stays as the caller set it.
                UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
            }
        }

        /// <summary>
        /// Merges a page of products into the list on the main thread, or reports an error or the
        /// end of the results.
        /// </summary>
        private void ProductClient_GetProductsCompleted(object sender, GetProductsCompletedEventArgs e)
        {
            try
            {
                (sender as ProductClient)?.CloseAsync();
                Device.BeginInvokeOnMainThread(async () =>
                {
                    string error1 = null;
                    if (e.Error != null)
                    {
                        error1 = e.Error.Message;
                    }
                    else if (e.Cancelled)
                    {
                        error1 = "Cancelled";
                    }
                    if (!string.IsNullOrEmpty(error1))
                    {
                        // On an error, busy is cleared and page is not advanced, so the next
                        // scroll to the trigger point asks for the same page again.
                        isBusy = false;
                        Indicator.IsRunning = false;
                        await DisplayAlert("Info", error1, "OK");
                    }

                    else if (e.Result == null)
                    {
                        // A null result stops the spinner but leaves isBusy set, so
                        // ScrollRows_Changed requests nothing further until a later successful
                        // load clears it. The toast wording depends on whether anything was
                        // already shown.
                        Indicator.IsRunning = false;

                        if (ListOfMostViewed.Count == 0)
                        {
                            UserDialogs.Instance.Toast("No item Found..");
                        }
                        else
                        {
                            UserDialogs.Instance.Toast("No more item Found..");
                        }
                    }
                    else if (e.Result != null)
                    {
                        var ResultClone = e.Result;
                        // An empty list means this is the first page of a query. Missing
                        // thumbnails get the no-image icon, the result becomes the new collection,
                        // and the list is rebound to it.
                        if (ListOfMostViewed.Count == 0)
                        {
                            foreach (var item in ResultClone)
                            {
                                if (string.IsNullOrEmpty(item.ThumbnailImage))
                                {
                                    item.ThumbnailImage = Device.OnPlatform<string>("Icons/noimage.png", "noimage.png", "Icons/noimage.png");
                                }
                            }
                            ListOfMostViewed = ResultClone;
                            ListViewOfStore.ItemsSource = ListOfMostViewed;
                        }
                        else
                        {
                            // For later pages, each item gets the same thumbnail fallback and is
                            // appended, so the list grows in place.
                            foreach (var item in ResultClone)
                            {
                                if (string.IsNullOrEmpty(item.ThumbnailImage))
                                {
                                    item.ThumbnailImage = Device.OnPlatform<string>("Icons/noimage.png", "noimage.png", "Icons/noimage.png");
                                }
                                ListOfMostViewed.Add(item);
                            }
                        }

                        // For example, after the first page page becomes 1, and the next scroll
                        // trigger requests page 1.
                        page++;
                        isBusy = false;
                        Indicator.IsRunning = false;

                    }
                });
            }
            catch (Exception exception)
            {

            }

        }

        /// <summary>
        /// Loads the next page when the last visible row reaches the end of the list. The line
        /// count is the display items plus one each for a non-sticky header and footer, and the
        /// trigger row is half that count minus one, since the default grid places two items per
        /// row. For example, 10 items plus the footer give 11, integer division gives 5, and the
        /// load starts when row index 4 becomes the last visible one.
        /// </summary>
        private void ScrollRows_Changed(object sender, ScrollChangedEventArgs e)
        {
            var last = scrollRows.LastBodyVisibleLineIndex;
            int headerT = ListViewOfStore.HeaderTemplate != null && !ListViewOfStore.IsStickyHeader ? 1 : 0;
            int footerT = ListViewOfStore.FooterTemplate != null && !ListViewOfStore.IsStickyFooter ? 1 : 0;
            int count = ListViewOfStore.DataSource.DisplayItems.Count + headerT + footerT;
            if (last == count / 2 - 1 && !isBusy)
            {
                isBusy = true;
                // Fewer than 10 items in total means a full first page never arrived, so there is
                // nothing more to fetch and the busy flag is released.
                if (ListOfMostViewed.Count < 10)
                {
                    isBusy = false;
                    return;
                }
                MostViewedProduct();
            }
        }

        /// <summary>
        /// Animates the heart referenced by myWishListImage, then reports any error. The icon was
        /// already flipped when the user tapped, so success needs no further UI change.
        /// </summary>
        private async void ProductClientOnRemoveFromWishlistCompleted(object sender, RemoveFromWishlistCompletedEventArgs e)
        {
            (sender as ProductClient)?.CloseAsync();
            await myWishListImage.ScaleTo(0.9, 50, Easing.BounceOut);
            await myWishListImage.ScaleTo(1, 50, Easing.BounceIn);

            Device.BeginInvokeOnMainThread(async () =>
            {
                string error1 = null;
                if (e.Error != null)
                {
                    error1 = e.Error.Message;
                }
                else if (e.Cancelled)
                {
                    error1 = "Cancelled";
                }
                if (!string.IsNullOrEmpty(error1))
                {
                    await DisplayAlert("Info", error1, "OK");
                }
                else
                {
                    var result = e.Result;
                }
            });
        }

        /// <summary>
        /// Mirrors the remove handler: close the client, animate the referenced heart, and alert
        /// only on an error or cancellation.
        /// </summary>
        private async void ProductClientOnAddToWishlistCompleted(object sender, AddToWishlistCompletedEventArgs e)
        {
            (sender as ProductClient)?.CloseAsync();
            await myWishListImage.ScaleTo(0.9, 50, Easing.BounceOut);
            await myWishListImage.ScaleTo(1, 50, Easing.BounceIn);

            Device.BeginInvokeOnMainThread(async () =>
            {
                string error1 = null;
                if (e.Error != null)
                {
                    error1 = e.Error.Message;
                }
                else if (e.Cancelled)
                {
                    error1 = "Cancelled";
                }
                if (!string.IsNullOrEmpty(error1))
                {
                    await DisplayAlert("Info", error1, "OK");
                }
                else
                {
                    var result = e.Result;
                }
            });
        }

        /// <summary>
        /// Requests categories using the pages index and pagesizes. The completion handler fills
        /// the category strip.
        /// </summary>
        public void Category()
        {
            CourierApp.ProductService.ProductClient productClient = new CourierApp.ProductService.ProductClient(CourierApp.ProductService.ProductClient.EndpointConfiguration.wsHttpEndpoint);
            productClient.GetCategoriesAsync(MelteRia.Security.App.GetAppID(), pages, pagesizes, MelteRia.Security.App.GetAppToken());
            productClient.GetCategoriesCompleted += ProductClient_GetAllCategoriesCompleted;
        }
        private void ProductClient_GetAllCategoriesCompleted(object sender, GetCategoriesCompletedEventArgs e)
        {
            try
            {
                (sender as ProductClient)?.CloseAsync();
                Device.BeginInvokeOnMainThread(async () =>
                {
                    string error1 = null;
                    if (e.Error != null)
                    {
                        error1 = e.Error.Message;
                    }
                    else if (e.Cancelled)
                    {
                        error1 = "Cancelled";
                    }
                    if (!string.IsNullOrEmpty(error1))
                    {
                        await DisplayAlert("Info", error1, "OK");
                    }
                    else if (e.Result != null)
                    {
                        // Each category gets a tappable layout added to
                        // CategoryScollviewStackLayout, which is then set as the scroll view's
                        // content.
                        Categories = e.Result;

                        foreach (var item in Categories)
                        {
                            StackLayout CategoryScollviewStackLayout1 = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                Padding = new Thickness(0, 5),
                                Spacing = 0,
                                BackgroundColor = Color.Transparent
                            };
                            // The tap handler reads this binding context back as a ProductCategory
                            // to get its Id.
                            CategoryScollviewStackLayout1.BindingContext = item;
                            Label ss = new Label
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor = Color.Black,
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions = LayoutOptions.Center,
                                Margin = new Thickness(10, 5)
                            };
                            // The label shows the category's Name, truncated at the tail.
                            ss.SetBinding(Label.TextProperty, "Name");
                            var TapGestureRecognizer = new TapGestureRecognizer();
                            TapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;

                            CategoryScollviewStackLayout1.Children.Add(ss);
                            CategoryScollviewStackLayout1.GestureRecognizers.Add(TapGestureRecognizer);
                            CategoryScollviewStackLayout.Children.Add(CategoryScollviewStackLayout1);
                        }
                        CategoryScollView.Content = CategoryScollviewStackLayout;
                    }
                });


            }
            catch (Exception ae)
            {

            }
        }

        /// <summary>
        /// Switches the list to the tapped category. It moves the highlight to the tapped label and
        /// restarts paging from page 0.
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (this.isSeeAll)
            {
                return;
            }

            this.isSeeAll = true;
            // Null options make MostViewedProduct take the category branch, which ignores any
            // earlier filter or sort.
            productfilterOption = null;

            if (sender is StackLayout item)
            {
                // Restores the previous label's normal color before the new one becomes the
                // highlighted label.
                CategoryName.TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor);

                // The first child is the Name label added when the strip was built.
                CategoryName = (item.Children[0] as Label);

                await CategoryName.ScaleTo(0.95, 50, Easing.BounceOut);
                await CategoryName.ScaleTo(1, 50, Easing.BounceIn);
                CategoryName.TextColor = Color.FromHex(AppSettings.DailyDealBackgroundColor);



                // The page is reset and the list cleared, so the completion handler treats the
                // result as a first page and rebinds the list.
                var selectedItemData = ((BindableObject)sender).BindingContext as ProductCategory;
                page = 0;
                selectedCategory = selectedItemData.Id;
                ListViewOfStore.ClearValue(ItemsView<Cell>.ItemsSourceProperty);
                ListOfMostViewed.Clear();
                MostViewedProduct();
                // The guard is released once the request has started, not when it completes.
                this.isSeeAll = false;
            }

        }

        /// <summary>
        /// Uses the same first-page-replace or append merge as ProductClient_GetProductsCompleted.
        /// This version does not close the client or touch the spinner, and its finally hides the
        /// loading dialog.
        /// </summary>
        private void ProductClient_GetProductsCompleted1(object sender, GetProductsCompletedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    string error1 = null;
                    if (e.Error != null)
                    {
                        error1 = e.Error.Message;
                    }
                    else if (e.Cancelled)
                    {
                        error1 = "Cancelled";
                    }
                    if (!string.IsNullOrEmpty(error1))
                    {
                        await DisplayAlert("Info", error1, "OK");
                    }
                    else if (e.Result != null)
                    {
                        var ResultClone = e.Result;
                        if (ListOfMostViewed.Count == 0)
                        {
                            foreach (var item in ResultClone)
                            {
                                if (string.IsNullOrEmpty(item.ThumbnailImage))
                                {
                                    item.ThumbnailImage = Device.OnPlatform<string>("Icons/noimage.png", "noimage", "Icons/noimage.png");
                                }
                            }
                            ListOfMostViewed = ResultClone;
                            ListViewOfStore.ItemsSource = ListOfMostViewed;
                        }
                        else
                        {
                            foreach (var item in ResultClone)
                            {
                                if (string.IsNullOrEmpty(item.ThumbnailImage))
                                {
                                    item.ThumbnailImage = Device.OnPlatform<string>("Icons/noimage.png", "noimage", "Icons/noimage.png");
                                }
                                ListOfMostViewed.Add(item);
                            }
                        }

                        page++;
                        isBusy = false;
                    }
                });

            }
            catch (Exception exce)
            {

            }
            finally
            {
                UserDialogs.Instance.HideLoading();
            }
        }

        /// <summary>
        /// Builds orderProduct from productDetails and the selected attribute keys. Each selected
        /// key's price is added to its attribute and the attribute total to the product price. For
        /// example, a base price of 100 with selected keys of 10 and 5, on an attribute whose price
        /// starts at zero, gives 115, and the quantity of 1 keeps it at 115. It returns false after
        /// an alert when a required attribute has no selection.
        /// </summary>
        private async Task<bool> ValidateAttributes()
        {
            orderProduct.ProductId = productDetails.ProductId;
            if (productDetails.DealActive)
            {
                orderProduct.Price = productDetails.SpecialPrice;
            }
            else
            {
                orderProduct.Price = productDetails.Price;
            }
            orderProduct.Quantity = 1;
            // A fresh collection each time, so attributes from an earlier validation are not
            // carried over.
            orderProduct.OrderProductAttributes = new ObservableCollection<OrderProductAttribute>();

            foreach (var item in productDetails.Attributes)
            {
                CourierApp.OrderService.OrderProductAttribute selectedAttribute = new CourierApp.OrderService.OrderProductAttribute();
                selectedAttribute.AttributeId = item.Id;
                selectedAttribute.AttributeKey = new ObservableCollection<OrderProductAttributeKey>();
                foreach (var ITItemAttributeKeys in item.AttributeData)
                {
                    if (ITItemAttributeKeys.Selected)
                    {
                        OrderProductAttributeKey orderProductAtt = new OrderProductAttributeKey();
                        orderProductAtt.AttributeKeyId = ITItemAttributeKeys.KeyId;
                        orderProductAtt.Price = ITItemAttributeKeys.Price;
                        selectedAttribute.Price = selectedAttribute.Price + orderProductAtt.Price;
                        selectedAttribute.AttributeKey.Add(orderProductAtt);
                    }
                }
                // Only attributes with at least one selected key are sent. An unselected optional
                // attribute is skipped and adds nothing to the price.
                if (selectedAttribute.AttributeKey.Count > 0)
                {
                    orderProduct.Price = orderProduct.Price + selectedAttribute.Price;
                    orderProduct.OrderProductAttributes.Add(selectedAttribute);
                }
                else if (item.ValidationRequired == true)
                {
                    // Returns on the first required attribute without a selection. orderProduct is
                    // left partly filled, and the next validation rebuilds it.
                    await DisplayAlert("Oops!!", "Please select " + item.DisplayName + " before proceeding", "Ok");
                    UserDialogs.Instance.HideLoading();
                    return false;
                }
            }
            // The price is scaled by quantity last, after every attribute surcharge is included.
            orderProduct.Price = orderProduct.Price * orderProduct.Quantity;
            return true;
        }
        /// <summary>
        /// Posts the orderProduct prepared by ValidateAttributes to the existing OrderId and shows
        /// a toast with the outcome.
        /// </summary>
        public void addToCart(string caller)
        {
            try
            {
                CourierApp.OrderService.OrderClient orderService = new CourierApp.OrderService.OrderClient(CourierApp.OrderService.OrderClient.EndpointConfiguration.wsHttpEndpoint);
                
                orderService.AddOrderItemAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, orderProduct, appConfig.GetSetting("TokenID").ToString());
                orderService.AddOrderItemCompleted += (o, args) =>
                {
                    (o as OrderClient)?.CloseAsync();
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        string error1 = null;
                        if (args.Error != null)
                        {
                            error1 = args.Error.Message;
                        }
                        else if (args.Cancelled)
                        {
                            error1 = "Cancelled";
                        }
                        if (!string.IsNullOrEmpty(error1))
                        {
                            await DisplayAlert("Info", error1, "OK");
                        }
                        else
                        {
                            // A null returned item means the service did not add it to the order.
                            OrderService.OrderProduct orderItem = args.Result;
                            if (orderItem == null)
                            {
                                UserDialogs.Instance.Toast("Problem adding product in cart!!");
                                return;
                            }

                            UserDialogs.Instance.Toast("Item add in cart successfully..");
                        }
                    });

                };
            }
            catch (Exception e)
            {

            }
            finally
            {
                // Runs as soon as the request has been started or has thrown, closing the loading
                // dialog shown by the SendAttributes handler.
                UserDialogs.Instance.HideLoading();

            }


        }
    }
}
