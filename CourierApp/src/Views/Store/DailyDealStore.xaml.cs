/*
 * Shows a paged grid of daily-deal products with a search bar, a horizontal strip of category
 * chips and toolbar buttons for grid size, sorting and the cart. Each load goes through
 * DailyDealProduct, which builds a filter from the shared fields productfilterOption,
 * selectedCategory, productTitle and page, and starts a service request.
 * ProductClient_GetProductsCompleted1 then either replaces ListOfDailyDeal (first page) or appends
 * to it, and advances page. Search, category, filter and sort events reset page to 0 and clear the
 * list before reloading, while ScrollRows_Changed requests the next page when the last row comes
 * into view, with isBusy blocking overlapping loads. Adding to cart fetches product details into
 * productDetails, creates an order to get OrderId, and either posts the bare product or waits for
 * an attribute selection message that ValidateAttributes turns into orderProduct.
 */
using Acr.UserDialogs;
using CarouselView.FormsPlugin.Abstractions;
using CourierApp.AppData;
using CourierApp.CustomRenders;
using CourierApp.Model;
using CourierApp.OrderService;
using CourierApp.ProductService;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using MelteRia.Security;
using SlideOverKit;
using Syncfusion.GridCommon.ScrollAxis;
using Syncfusion.ListView.XForms;
using Syncfusion.SfRating.XForms;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;
using CourierApp.Converters;
using CourierApp.Views.Order;
using CourierApp.Views.PopUp;
using CourierApp.Views.SingleProduct;


namespace CourierApp.Views.Store
{
    /// <summary>
    /// The whole page is built in code rather than from markup; the constructor creates the toolbar
    /// and search bar, DailyDealStoreUIDesign creates the list, and the category strip is filled
    /// when the category request completes.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public class DailyDealStore : MenuContainerPage
    {
        public ObservableCollection<ModelCart> ListOfStoreItems { get; set; }
        AppConfig appConfig = new AppConfig();
        CarouselViewControl productCarousel;
        SfListView ListViewOfStore;
        CachedImage myCartImage;
        CachedImage myWishListImage;
        StackLayout fashionProductStackLayout;
        /// <summary>
        /// Scroll axis of the list's internal visual container, read by reflection in
        /// DailyDealStoreUIDesign so that ScrollRows_Changed can see which row is the last one
        /// visible.
        /// </summary>
        ScrollAxisBase scrollRows;
        VisualContainer visualContainer;
        /// <summary>
        /// Zero-based page index sent with every product request; it goes back to 0 whenever the
        /// list is rebuilt and is incremented only after a non-null result arrives.
        /// </summary>
        int page;
        StackLayout mainScrollviewStackLayout;
        /// <summary>
        /// Set while a product page is being pushed, so a second tap on an image before navigation
        /// finishes is ignored.
        /// </summary>
        bool productImageTapped;
        /// <summary>
        /// True while a product request is running; ScrollRows_Changed loads a further page only
        /// while it is false.
        /// </summary>
        bool isBusy;
        /// <summary>
        /// Order line built by ValidateAttributes from productDetails plus the selected attribute
        /// keys, and sent by addToCart(string).
        /// </summary>
        OrderProduct orderProduct = new OrderProduct();
        /// <summary>
        /// Details of the product whose cart icon was last tapped; the attribute message handler,
        /// ValidateAttributes and addToCart() all read from this one shared instance.
        /// </summary>
        ProductDetails productDetails = new ProductDetails();
        bool IsSearch;
        /// <summary>
        /// Empty until an AddOrder call returns an id; the attribute message path creates an order
        /// only while this is blank, whereas the cart-icon path calls AddOrder every time and
        /// overwrites it.
        /// </summary>
        String OrderId = "";
        /// <summary>
        /// Re-entry guard for category taps, held for the length of the label animation and the
        /// start of the reload.
        /// </summary>
        bool isSeeAll;
        /// <summary>
        /// False means two columns and true means one; the grid button flips it together with the
        /// list's SpanCount.
        /// </summary>
        bool IsGrid;
        /// <summary>
        /// Item source of the list. A first page replaces this reference with the service result
        /// and rebinds ItemsSource; later pages are appended to it.
        /// </summary>
        public ObservableCollection<ProductData> ListOfDailyDeal = new ObservableCollection<ProductData>();
        /// <summary>
        /// Device width read from settings; widths of 350 or less get a smaller image height and
        /// item size.
        /// </summary>
        double widths;
        /// <summary>
        /// Shown as the list footer and run only while a product request is in flight.
        /// </summary>
        public ActivityIndicator Indicator = new ActivityIndicator();
        /// <summary>
        /// Null means no filter or sort is active, so DailyDealProduct sends a plain request; the
        /// filter and sort message handlers set it, and a category tap sets it back to null.
        /// </summary>
        ProductFilterOptions productfilterOption;
        ObservableCollection<ProductCategory> Categories = new ObservableCollection<ProductCategory>();
        /// <summary>
        /// Category page index for Category(); nothing in this class changes it, so the first
        /// category page is requested.
        /// </summary>
        int pages;
        /// <summary>
        /// Page size for both product and category requests; ScrollRows_Changed also compares the
        /// item count to 10 to decide whether more pages can exist.
        /// </summary>
        int pagesize = 10;
        StackLayout CategoryStackLayout;
        CustomScrollView CategoryScollView;
        /// <summary>
        /// Id of the tapped category chip, or empty for none; DailyDealProduct adds it to the
        /// request's category list.
        /// </summary>
        private string selectedCategory = "";
        /// <summary>
        /// Label of the currently highlighted category chip. It starts as a detached label, so
        /// resetting its color on the first tap has no visible effect.
        /// </summary>
        private Label CategoryName = new Label();
        StackLayout CategoryScollviewStackLayout;
        private StackLayout searchStackLayout;
        /// <summary>
        /// Trimmed search text; when it is not blank it takes precedence over the filter's own
        /// ProductTitle in DailyDealProduct.
        /// </summary>
        private string productTitle;
        private SearchBar productSearchBar;
        /// <summary>
        /// Wires the messages and toolbar, builds the search bar and category strip, then builds
        /// the list and requests the first page, in that order.
        /// </summary>
        public DailyDealStore()
        { 
            #region Toolbar Click

            {
                Title = "Daily Deals";
                // Receives the attribute choices made in the slide menu, merges them into
                // productDetails, validates them and adds the product to the cart, creating an
                // order first when none exists yet.
                MessagingCenter.Subscribe<object, ObservableCollection<ProductAttribute>>(this, "SendAttributes", async (sender, selectedAttribute) =>
                {
                    // Only messages sent by this page's own SlideMenu are handled, so other
                    // senders of the same message name do not trigger a cart add here.
                    if (sender != SlideMenu) return;
                    try
                    {
                        HideMenu();
                        // Walks both collections by index and replaces only the first attribute
                        // whose Id matches the entry at the same position, then stops; for
                        // example, if index 0 already differs but index 1 matches, only index 1 is
                        // copied.
                        for (int i1 = 0; i1 < productDetails.Attributes.Count; i1++)
                        {
                            if (productDetails.Attributes[i1].Id == selectedAttribute[i1].Id)
                            {
                                productDetails.Attributes[i1] = selectedAttribute[i1];
                                break;
                            }
                        }
                        // The loading dialog opened here is closed by the error branches below, by
                        // ValidateAttributes on failure, or by the finally block in
                        // addToCart(string).
                        UserDialogs.Instance.ShowLoading("Loading..");
                        if (await ValidateAttributes())
                        {
                            // No order exists yet, so one is created and the item is added in its
                            // completion callback.
                            if (string.IsNullOrWhiteSpace(OrderId))
                            {
                                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                                {
                                    OrderClient client = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                                    client.AddOrderAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                                    // The completion callback is marshalled to the main thread
                                    // because it shows dialogs and calls addToCart, which touch UI
                                    // state.
                                    client.AddOrderCompleted += (ob, args) => Device.BeginInvokeOnMainThread(
                            async () =>
                            {
                                string er = null;
                                if (args.Error != null)
                                {
                                    er = args.Error.Message;
                                }

                                else if (args.Cancelled)
                                {
                                    er = "Cancelled";
                                }
                                if (!string.IsNullOrEmpty(er))
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await DisplayAlert("Info", er, "OK");
                                }
                                else
                                {
                                    // A null order id with no stored user id is treated as a guest
                                    // session and offers to log in; with a user id it only shows a
                                    // toast.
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
                                                OnAction = (b) =>
                                                {
                                                    if (b)
                                                    {
                                                        // Confirming replaces the whole main page with the
                                                        // start page and sets the static guest flag on
                                                        // Login1 to false.
                                                        Application.Current.MainPage = new CourierApp.Views.User.StartPage();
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
                                        // Storing the order id lets later adds through this
                                        // handler skip AddOrder and reach the else branch below
                                        // directly.
                                        OrderId = args.Result;
                                        addToCart("addToCart");
                                    }
                                }
                            }
                            );
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                                }
                            }
                            else
                            {
                                // An order already exists, so the validated orderProduct is posted
                                // to it directly.
                                addToCart("addToCart");
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        UserDialogs.Instance.HideLoading();
                    }
                });
                // Applies the filter chosen in the filter popup and reloads from the first page.
                // The options object is replaced before the null check, so a null message still
                // leaves a fresh, empty options object in place instead of null.
                MessagingCenter.Subscribe<object, ProductFilterOptions>(this, "FilterPopUp", (sender, filter) =>
                {
                    productfilterOption = new ProductFilterOptions();
                    if (filter == null)
                    {
                        return;
                    }
                    // Page is reset for the new query, and isBusy is set so scrolling cannot start
                    // a second load while the list is being rebuilt.
                    page = 0;
                    isBusy = true;


                    productfilterOption.DailyDeals = filter.DailyDeals;
                    productfilterOption.Eggmark = filter.Eggmark;
                    productfilterOption.SortMostViewedProducts = filter.SortMostViewedProducts;
                    productfilterOption.SortMostPurchasedProducts = filter.SortMostPurchasedProducts;
                    productfilterOption.Categories = filter.Categories;
                    productfilterOption.ProductPriceTo = filter.ProductPriceTo;
                    productfilterOption.ProductTitle = filter.ProductTitle;
                    // The list's item source is cleared before the collection so the view is not
                    // bound to a list being emptied; the completion handler rebinds it.
                    ListViewOfStore.ClearValue(ItemsView<Cell>.ItemsSourceProperty);
                    ListOfDailyDeal.Clear();
                    DailyDealProduct();
                    // The subscription is dropped after the first message; it is made once, in
                    // this constructor.
                    MessagingCenter.Unsubscribe<object, ProductFilterOptions>(this, "FilterPopUp");
                });
                var ButtonGrid = new ToolbarItem();
                // Device.OnPlatform picks the iOS, Android and Windows variants of each icon from
                // its three arguments, in that order.
                ButtonGrid.Icon = Device.OnPlatform("Icons/GridSingle.png", "GridSingle", "Icons/GridSingle.png");
                // Toggles between two columns (IsGrid false, GridSingle icon) and one column
                // (IsGrid true, GridUI icon), replacing the layout manager each time.
                ButtonGrid.Clicked += delegate (object s, EventArgs e)
                {
                    if (IsGrid)
                    {
                        IsGrid = false;
                        ButtonGrid.Icon = Device.OnPlatform("Icons/GridSingle.png", "GridSingle", "Icons/GridSingle.png");
                        ListViewOfStore.LayoutManager = (new GridLayout() { SpanCount = 2 });
                    }
                    else
                    {
                        IsGrid = true;
                        ButtonGrid.Icon = Device.OnPlatform("Icons/GridUI.png", "GridUI", "Icons/GridUI.png");
                        ListViewOfStore.LayoutManager = (new GridLayout() { SpanCount = 1 });

                    }
                };
                var ButtonSort = new ToolbarItem();
                ButtonSort.Icon = Device.OnPlatform("Icons/sort.png", "sort.png", "Icons/sort.png");
                // Each tap subscribes for one Sort message from the popup and unsubscribes after
                // handling it, so a result is received only for a sort opened from this button.
                ButtonSort.Clicked += async delegate (object s, EventArgs e)
                {
                    // Sort options replace any earlier filter: only the sort flags are copied into
                    // a new options object, so categories, price limit and title from a previous
                    // filter are dropped.
                    MessagingCenter.Subscribe<object, ProductFilterOptions>(this, "Sort", (ss, Sortkey) =>
                    {

                        productfilterOption = new ProductFilterOptions();
                        if (Sortkey == null)
                        {
                            return;
                        }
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
                        // Forced to true so that sorting keeps the request limited to daily deals.
                        productfilterOption.DailyDeals = true;
                        ListViewOfStore.ClearValue(ItemsView<Cell>.ItemsSourceProperty);
                        ListOfDailyDeal.Clear();
                        DailyDealProduct();
                        MessagingCenter.Unsubscribe<object, ProductFilterOptions>(this, "Sort");

                    });
                    // The footer indicator is stopped before the popup opens; DailyDealProduct
                    // starts it again when the chosen sort reloads.
                    Indicator.IsRunning = false;
                    await Navigation.PushPopupAsync(new PopupSort());
                };
                var ButtonFilter = new ToolbarItem();
                ButtonFilter.Icon = Device.OnPlatform("Icons/filter.png", "filter", "Icons/filter.png");
                ButtonFilter.Clicked += async delegate (object s, EventArgs e)
                {
                    // Passes the current options, which are null when no filter or sort has been
                    // applied yet or after a category tap.
                    await Navigation.PushPopupAsync(new FilterProductPopup(productfilterOption));
                };
                var ButtonSearch = new ToolbarItem();
                ButtonSearch.Icon = Device.OnPlatform("Icons/search.png", "search", "Icons/search.png");
                ButtonSearch.Clicked += async delegate (object s, EventArgs e)
                {
                    await Navigation.PushAsync(new SearchProduct("DailyDeal", ""));
                };
                var myCart = new ToolbarItem();
                myCart.Icon = Device.OnPlatform("Icons/carttab.png", "carttab", "Icons/carttab.png");
                myCart.Clicked += async delegate (object s, EventArgs e)
                {
                    await Navigation.PushAsync(new MyCart());
                };
                // Only the grid, sort and cart items are placed on the toolbar.
                ToolbarItems.Add(ButtonGrid);
                ToolbarItems.Add(ButtonSort);
                ToolbarItems.Add(myCart);

            }
            #endregion
            // The device width setting is parsed once here; the image and item sizes chosen later
            // depend on it.
            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());
            productSearchBar = new SearchBar()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Placeholder = "Search",
                PlaceholderColor = Color.Black,
                HeightRequest = 40,
                TextColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(SearchBar)),
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.End,
                BackgroundColor = Color.White
            };
            // Clearing the text reloads the unsearched list, while pressing search runs the query;
            // typing other text by itself does not reload.
            productSearchBar.TextChanged += ProductSearchBar_TextChanged;
            productSearchBar.SearchButtonPressed += ProductSearchBar_SearchButtonPressed;
            searchStackLayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                Padding = 3
            };
            searchStackLayout.Children.Add(productSearchBar);
            // Only starts the category request; the chips are added to
            // CategoryScollviewStackLayout in ProductClient_GetAllCategoriesCompleted, which also
            // assigns it as the scroll view's content.
            Category();
            CategoryStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.Transparent
            };
            CategoryScollView = new CustomScrollView() { Orientation = ScrollOrientation.Horizontal };
            CategoryStackLayout.Children.Add(CategoryScollView);
            CategoryScollviewStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Orientation = StackOrientation.Horizontal,
                HeightRequest = 50
            };
            // The list must exist before the first load, because the completion handler sets
            // ListViewOfStore.ItemsSource.
            DailyDealStoreUIDesign();
            DailyDealProduct();
        }

        /// <summary>
        /// Builds the page layout of search bar, category strip and product list, defines the item
        /// template with its wishlist, image, price and cart views, and hooks the scroll tracking
        /// used for paging.
        /// </summary>
        public void DailyDealStoreUIDesign()
        {
            try
            {
                StackLayout mainStack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                    Spacing = 0
                };


                // The item template below is run once for each cell the list creates; every
                // handler in it reads its product from the tapped view's BindingContext rather
                // than from a captured item.
                ListViewOfStore = new SfListView()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex("FAFAFA"),
                    ItemSpacing = 2,
                    ItemTemplate = new DataTemplate(() =>
                    {

                        StackLayout mainFrame = new StackLayout()
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(0, 2),
                            Spacing = 1
                        };

                        StackLayout Innerstack = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(5, 2)
                        };
                        var productName = new Label
                        {
                            Margin = new Thickness(10, 0),
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            LineBreakMode = LineBreakMode.TailTruncation
                        };
                        productName.SetBinding(Label.TextProperty, "ProductTitle");


                        // This field is overwritten by every cell the template creates, so it
                        // holds only the last one; the tap handler points it at the tapped image
                        // so the wishlist completion handlers animate the right heart.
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

                        // Two triggers on InWishList choose the filled heart when it is true and
                        // the empty heart when it is false.
                        var dataTrigger = new DataTrigger(typeof(CachedImage))
                        {
                            Value = true,
                        };
                        var datatrigger2 = new DataTrigger(typeof(CachedImage))
                        {
                            Value = false,
                        };
                        var setter = new Setter { Property = CachedImage.SourceProperty, Value = Device.OnPlatform("Icons/filledheart.png", "filledheart.png", "Icons/filledheart.png") };
                        var setter2 = new Setter { Property = CachedImage.SourceProperty, Value = Device.OnPlatform("Icons/unfilledheart.png", "unfilledheart", "Icons/unfilledheart.png") };
                        dataTrigger.Setters.Add(setter);
                        dataTrigger.Binding = new Binding("InWishList");

                        datatrigger2.Setters.Add(setter2);
                        datatrigger2.Binding = new Binding("InWishList");
                        myWishListImage.Triggers.Add(dataTrigger);
                        myWishListImage.Triggers.Add(datatrigger2);
                        var wishListTapped = new TapGestureRecognizer();
                        // Flips InWishList locally before the service call, then asks the service
                        // to remove or add the product according to the value it had before the
                        // flip.
                        wishListTapped.Tapped += (sender, e) =>
                        {
                            try
                            {
                                var tappedImage = sender as CachedImage;
                                if (tappedImage == null)
                                {
                                    return;
                                }

                                var productDetails = tappedImage.BindingContext as ProductData;
                                if (productDetails == null)
                                {
                                    return;
                                }

                                // Remembered so ProductClientOnRemoveFromWishlistCompleted or
                                // ProductClientOnAddToWishlistCompleted can run the bounce
                                // animation on the image that was tapped.
                                myWishListImage = tappedImage;
                                if (productDetails.InWishList)
                                {
                                    productDetails.InWishList = !productDetails.InWishList;
                                    ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                    client.RemoveFromWishlistAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), productDetails.ProductId, appConfig.GetSetting("TokenID").ToString());
                                    client.RemoveFromWishlistCompleted += ProductClientOnRemoveFromWishlistCompleted;
                                }
                                else
                                {
                                    productDetails.InWishList = !productDetails.InWishList;
                                    ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                    client.AddToWishlistAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), productDetails.ProductId, appConfig.GetSetting("TokenID").ToString());
                                    client.AddToWishlistCompleted += ProductClientOnAddToWishlistCompleted;
                                }
                            }
                            catch (Exception)
                            {
                                // ignored
                            }
                        };
                        myWishListImage.GestureRecognizers.Add(wishListTapped);
                        Innerstack.Children.Add(productName);
                        // The heart is created for every cell but shown only when the app setting
                        // enables the wishlist.
                        if (AppSettings.AppMyWhishList)
                        {
                            Innerstack.Children.Add(myWishListImage);
                        }

                        var productImage = new CachedImage
                        {


                            Aspect = Aspect.AspectFit,
                            DownsampleToViewSize = true,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            RetryCount = 3,
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                            ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png")
                        };
                        // Image height follows the device width: for example a width of 320 gives
                        // 123 and a width of 400 gives 153; this pairs with the item sizes 250 and
                        // 290 set on the list.
                        if (widths <= 350)
                        {
                            productImage.HeightRequest = 123;
                        }
                        else if (widths > 350)
                        {
                            productImage.HeightRequest = 153;
                        }
                        productImage.SetBinding(CachedImage.SourceProperty, "ThumbnailImage");
                        var ImageTapped = new TapGestureRecognizer();
                        // Opens the product page for the tapped item. The flag is cleared on every
                        // exit path, including the early returns and the catch, so a later tap is
                        // not blocked.
                        ImageTapped.Tapped += async (sender, e) =>
                        {
                            try
                            {
                                if (productImageTapped)
                                {
                                    return;
                                }
                                productImageTapped = true;
                                var tappedImage = sender as CachedImage;
                                if (tappedImage == null)
                                {
                                    productImageTapped = false;
                                    return;
                                }
                                var productDetails = tappedImage.BindingContext as ProductData;
                                if (productDetails == null)
                                {
                                    productImageTapped = false;
                                    return;
                                }

                                await Navigation.PushAsync(new CourierApp.Views.SingleProduct.Product(productDetails.ProductId, ""));
                                productImageTapped = false;
                            }
                            catch (Exception)
                            {
                                productImageTapped = false;
                            }

                        };
                        productImage.GestureRecognizers.Add(ImageTapped);



                        StackLayout innerstack = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.FillAndExpand,

                            Padding = new Thickness(10)
                        };
                        StackLayout Dealpricestack = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Fill,
                            IsVisible = true,

                        };
                        // The plain-price stack's visibility is bound to DealActive through
                        // NoDailDealConverter, and the stack for active deals uses
                        // DailDealConverter on the same property, so each cell chooses between the
                        // two price displays from that one flag.
                        Dealpricestack.SetBinding(StackLayout.IsVisibleProperty, new Binding("DealActive", converter: new NoDailDealConverter()));
                        var dilevalue = new Label
                        {
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            FontAttributes = FontAttributes.Bold,

                        };
                        dilevalue.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "₹ {0}"));
                        Dealpricestack.Children.Add(dilevalue);
                        StackLayout DealpricestackActive = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Fill,
                            IsVisible = false
                        };
                        DealpricestackActive.SetBinding(StackLayout.IsVisibleProperty, new Binding("DealActive", converter: new DailDealConverter()));
                        // The normal price is struck through here and the deal price is shown next
                        // to it.
                        var Price = new ExtendedLabel
                        {
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor), FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            FontAttributes = FontAttributes.Bold,
                            IsStrikeThrough = true,
                        };
                        Price.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "₹ {0}"));
                        var DealPrice = new Label
                        {
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            FontAttributes = FontAttributes.Bold
                        };
                        DealPrice.SetBinding(Label.TextProperty, new Binding("DealPrice", stringFormat: "₹ {0}"));
                        DealpricestackActive.Children.Add(Price);
                        DealpricestackActive.Children.Add(DealPrice);
                        // Like the wishlist image, this field ends up pointing at the cart icon of
                        // the last cell built; the tap handler uses the sender instead.
                        myCartImage = new CachedImage
                        {
                            Aspect = Aspect.AspectFit,
                            DownsampleToViewSize = true,
                            HeightRequest = 32,
                            HorizontalOptions = LayoutOptions.End,
                            RetryCount = 3,
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            VerticalOptions = LayoutOptions.Center,
                            Source = Device.OnPlatform("Icons/filledcart.png", "filledcart", "Icons/filledcart.png")
                        };
                        var CartTapped = new TapGestureRecognizer();
                        // Bounces the icon, then asks a user with no stored id to log in;
                        // otherwise it fetches the product's details and either adds it straight
                        // to a new order or opens the attribute list popup.
                        CartTapped.Tapped += async (sender, e) =>
                        {
                            await ((CachedImage)sender).ScaleTo(0.95, 50, Easing.BounceOut);
                            await ((CachedImage)sender).ScaleTo(1, 50, Easing.BounceIn);
                            if (appConfig.GetSetting("UserID").ToString() == "")
                            {
                                UserDialogs.Instance.Confirm(new ConfirmConfig()
                                {
                                    CancelText = "Cancel",
                                    Title = "Alert",
                                    Message = "Please LogIn",
                                    OkText = "Ok",
                                    OnAction = (b) =>
                                    {
                                        if (b)
                                        {
                                            // Confirming replaces the main page with the login
                                            // page; the PopAsync below runs whether or not the
                                            // user confirmed.
                                            Application.Current.MainPage = new CourierApp.Views.User.Login1();
                                            CourierApp.Views.User.Login1.IsGest = false;
                                        }
                                        Navigation.PopAsync();
                                    }
                                });

                            }
                            else
                            {
                                UserDialogs.Instance.ShowLoading("Loading..");
                                try
                                {
                                    var tappedImage = sender as CachedImage;
                                    if (tappedImage == null)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        return;
                                    }

                                    var tappedProduct = tappedImage.BindingContext as ProductData;
                                    if (tappedProduct == null)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        return;
                                    }
                                    ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                    // Details are fetched first because the cart flow needs the
                                    // SKU, the special price and the attribute list, which the
                                    // list item does not carry.
                                    client.GetProductDetailsAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), tappedProduct.ProductId, appConfig.GetSetting("LocationID").ToString(), App.GetAppToken());
                                    client.GetProductDetailsCompleted += (o, es) =>
                                    {
                                        try
                                        {
                                            Device.BeginInvokeOnMainThread(
                                                async () =>
                                                {
                                                    string er = null;

                                                    if (es.Error != null)
                                                    {
                                                        er = es.Error.Message;
                                                    }
                                                    else if (es.Cancelled)
                                                    {
                                                        er = "Cancelled";
                                                    }

                                                    if (!string.IsNullOrEmpty(er))
                                                    {
                                                        UserDialogs.Instance.HideLoading();
                                                        await DisplayAlert("Info", er, "OK");
                                                    }

                                                    else if (es.Result != null)
                                                    {
                                                        // Stored in the shared field, which addToCart() and
                                                        // the attribute message handler read later.
                                                        productDetails = es.Result;
                                                        if (productDetails.Attributes == null || productDetails.Attributes.Count == 0)
                                                        {
                                                            // Products without attributes go straight to the
                                                            // cart: an order is created and the bare product is
                                                            // added in its callback.
                                                            if (productDetails.Attributes == null || productDetails.Attributes.Count <= 0)
                                                            {
                                                                OrderClient cartClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                                                                cartClient.AddOrderAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                                                                cartClient.AddOrderCompleted += (s, args) =>
                                                        Device.BeginInvokeOnMainThread(
                                                            async () =>
                                                            {
                                                                if (args.Error != null)
                                                                {
                                                                    UserDialogs.Instance.HideLoading();
                                                                    await DisplayAlert("Oops!", "Unable to add product in cart", "Ok");
                                                                    return;
                                                                }
                                                                // A blank order id only closes the loading dialog,
                                                                // with no message to the user.
                                                                if (!string.IsNullOrWhiteSpace(args.Result))
                                                                {
                                                                    OrderId = args.Result;
                                                                    // Uses the no-argument overload, which sends
                                                                    // quantity 1 at the deal or normal price with an
                                                                    // empty attribute list.
                                                                    addToCart();
                                                                }
                                                                else
                                                                {
                                                                    UserDialogs.Instance.HideLoading();
                                                                }
                                                            }
                                                        );
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Products with attributes open the attribute popup;
                                                            // the loading dialog is closed once the popup has
                                                            // been pushed.
                                                            await PopupNavigation.PushAsync(new PopupOfProductAttributeList(productDetails));
                                                            UserDialogs.Instance.HideLoading();
                                                        }

                                                    }
                                                    else
                                                    {
                                                        UserDialogs.Instance.HideLoading();
                                                    }



                                                }
                                            );
                                        }
                                        catch (Exception)
                                        {
                                            // ignored
                                        }

                                    };
                                }
                                catch (Exception)
                                {
                                    UserDialogs.Instance.HideLoading();
                                }
                            }
                        };
                        myCartImage.GestureRecognizers.Add(CartTapped);
                        innerstack.Children.Add(Dealpricestack);
                        innerstack.Children.Add(DealpricestackActive);
                        innerstack.Children.Add(myCartImage);
                        var productRatingBar = new SfRating
                        {
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            ItemCount = 5,
                            Margin = new Thickness(10, 0),
                            ReadOnly = true,
                            VerticalOptions = LayoutOptions.Center,
                            ItemSize = Convert.ToInt32(Device.OnPlatform("15", "15", "20"))
                        };
                        productRatingBar.SetBinding(SfRating.ValueProperty, "Rating");
                        mainFrame.Children.Add(Innerstack);
                        mainFrame.Children.Add(productImage);
                        mainFrame.Children.Add(innerstack);
                        if (AppSettings.AppRatingList)
                        {
                            mainFrame.Children.Add(productRatingBar);
                        }

                        var frame = new Frame
                        {
                            Padding = new Thickness(2),
                            HasShadow = true,
                            CornerRadius = 10,
                            Margin = new Thickness(4),
                            BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                            Content = mainFrame
                        };

                        return new ViewCell { View = frame };
                    }),
                };
                // The shared activity indicator is used as the footer so it appears below the last
                // row while more items load.
                ListViewOfStore.FooterTemplate = new DataTemplate(() =>
                {
                    return Indicator;
                });
                // Reads the list's VisualContainer and its ScrollRows through runtime reflection
                // to subscribe to scroll changes, which ScrollRows_Changed uses to detect the end
                // of the list.
                visualContainer = ListViewOfStore.GetType().GetRuntimeProperties().First(p => p.Name == "VisualContainer").GetValue(ListViewOfStore) as VisualContainer;
                scrollRows = visualContainer.GetType().GetRuntimeProperties().First(p => p.Name == "ScrollRows").GetValue(visualContainer) as ScrollAxisBase;
                scrollRows.Changed += ScrollRows_Changed;

                // Starts with two columns, matching IsGrid being false and the GridSingle toolbar
                // icon.
                ListViewOfStore.LayoutManager = (new GridLayout() { SpanCount = 2 });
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
                // Multiple selection with a transparent selection color keeps taps from leaving
                // visible highlights on cells.
                ListViewOfStore.SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple;
                ListViewOfStore.ItemsSource = ListOfDailyDeal;
                mainStack.Children.Add(searchStackLayout);
                mainStack.Children.Add(CategoryStackLayout);
                mainStack.Children.Add(ListViewOfStore);
                Content = mainStack;
                // Assigning SlideMenu is what allows the SendAttributes handler in the constructor
                // to accept messages, since it checks the sender against it.
                SlideMenu = new PopupOfAttribute();
            }

            catch (Exception)
            {
                // ignored
            }


        }
        /// <summary>
        /// Reacts only when the text becomes empty: the search term is cleared and the first page
        /// is reloaded without a title filter.
        /// </summary>
        private void ProductSearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(productSearchBar.Text))
            {
                page = 0;
                ListOfDailyDeal.Clear();
                productTitle = "";
                DailyDealProduct();
            }
        }
        /// <summary>
        /// Starts a new search from page 0; a null text gives a null productTitle, which
        /// DailyDealProduct treats as no search.
        /// </summary>
        private void ProductSearchBar_SearchButtonPressed(object sender, EventArgs e)
        {
            page = 0;
            ListOfDailyDeal.Clear();
            productTitle = productSearchBar.Text?.Trim();
            DailyDealProduct();
        }
        /// <summary>
        /// Posts a single unit of productDetails to the order in OrderId, with the special price
        /// when the deal is active and no attributes, so both fields must be set before it is
        /// called.
        /// </summary>
        public void addToCart()
        {
            try
            {
                OrderClient cartClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                OrderProduct product = new OrderProduct();
                product.ProductId = productDetails.ProductId;
                product.Price = productDetails.DealActive ? productDetails.SpecialPrice : productDetails.Price;
                product.ProductSku = productDetails.ProductSku;
                product.Quantity = 1;
                product.Title = productDetails.Title;
                product.OrderProductAttributes = new ObservableCollection<OrderProductAttribute>();
                cartClient.AddOrderItemAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, product, appConfig.GetSetting("TokenID").ToString());
                cartClient.AddOrderItemCompleted += (o, args) => Device.BeginInvokeOnMainThread(
                    async () =>
                    {
                        // The loading dialog opened by the cart tap is closed as soon as the add
                        // completes, whatever the outcome.
                        UserDialogs.Instance.HideLoading();
                        string p = null;
                        if (args.Error != null)
                        {
                            p = args.Error.Message;
                        }

                        else if (args.Cancelled)
                        {
                            p = "Cancelled";
                        }
                        if (!string.IsNullOrEmpty(p))
                        {
                            await DisplayAlert("Info", p, "OK");
                        }
                        else
                        {
                            var result = args.Result;
                            if (args.Result == null)
                            {
                                UserDialogs.Instance.Toast("Problem adding product in cart!!");
                                UserDialogs.Instance.HideLoading();
                                return;
                            }
                            UserDialogs.Instance.HideLoading();
                            UserDialogs.Instance.Toast("Item add in cart successfully..");
                        }
                    });
            }
            catch (Exception)
            {
                // ignored
            }

        }
        /// <summary>
        /// Loads the next page when the last visible row is the last row of the list. Rows are
        /// counted as items plus header and footer divided by 2, matching the two-column layout;
        /// for example, 20 items with the footer give (20 + 0 + 1) / 2 - 1 = 9, so the load starts
        /// when row 9 is the last visible.
        /// </summary>
        private void ScrollRows_Changed(object sender, ScrollChangedEventArgs e)
        {
            {
                int lastIndex = scrollRows.LastBodyVisibleLineIndex;
                int headerCount = ((ListViewOfStore.HeaderTemplate != null) && !(ListViewOfStore.IsStickyHeader)) ? 1 : 0;
                int footerCount = ((ListViewOfStore.FooterTemplate != null) && !(ListViewOfStore.IsStickyFooter)) ? 1 : 0;
                int lastItem = ((ListViewOfStore.DataSource.DisplayItems.Count + headerCount + footerCount) / 2) - 1;
                if (lastIndex == lastItem)
                {
                    if (!isBusy)
                    {
                        isBusy = true;
                        // Fewer than 10 items means the first page already came back short, so
                        // there are no more pages to request and isBusy is released again.
                        if (ListOfDailyDeal.Count < 10)
                        {
                            isBusy = false;
                            return;
                        }
                        // isBusy stays true until the completion handler clears it, so further
                        // scroll events do not start overlapping requests.
                        DailyDealProduct();
                    }
                }
            }
        }
        /// <summary>
        /// Highlights the tapped category chip and reloads from page 0 with only that category; any
        /// filter or sort is dropped by setting productfilterOption to null.
        /// </summary>
        private async void ClickGesturecategory(object s, EventArgs e)
        {
            if (isSeeAll)
            {
                return;
            }
            isSeeAll = true;

            if (s is StackLayout sl)
            {
                productfilterOption = null;
                CategoryName.TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor);
                // The chip's first child is its name label, as added in
                // ProductClient_GetAllCategoriesCompleted, so that label becomes the new
                // highlighted one after the old one's color is reset.
                CategoryName = sl.Children[0] as Label;
                await CategoryName.ScaleTo(0.95, 50, Easing.BounceOut);
                await CategoryName.ScaleTo(1, 50, Easing.BounceIn);
                CategoryName.TextColor = Color.FromHex(AppSettings.DailyDealBackgroundColor);
                var data = s as StackLayout;
                var categorydetails = data.BindingContext as ProductCategory;
                selectedCategory = categorydetails.Id;
                ListViewOfStore.ClearValue(ItemsView<Cell>.ItemsSourceProperty);
                ListOfDailyDeal.Clear();
                page = 0;
                DailyDealProduct();
                isSeeAll = false;
            }
        }
        /// <summary>
        /// Starts a product request for the current page and leaves the result to
        /// ProductClient_GetProductsCompleted1. With no connection it only shows an alert and does
        /// not touch isBusy or the indicator.
        /// </summary>
        private void DailyDealProduct()
        {
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                isBusy = true;
                Indicator.Color = Color.FromHex(AppSettings.DailyDealBackgroundColor);

                Indicator.IsRunning = true;
                ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                // Filter branch: every filter and sort option is copied into a fresh options
                // object along with the current page and page size.
                if (productfilterOption != null)
                {
                    // The selected category is added only when the filter has no category list;
                    // for example, with Categories null and selectedCategory set, the request
                    // carries just that one category, while a filter's own list is sent unchanged.
                    var Category = productfilterOption.Categories ?? new ObservableCollection<string>();
                    if (productfilterOption.Categories == null && !string.IsNullOrWhiteSpace(selectedCategory))
                        Category.Add(selectedCategory);
                    client.GetProductsAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), new ProductFilterOptions()
                    {
                        Categories = Category,
                        DailyDeals = productfilterOption.DailyDeals,
                        Eggmark = productfilterOption.Eggmark,
                        Page = page,
                        PageSize = pagesize,
                        ProductPriceTo = productfilterOption.ProductPriceTo,
                        ProductTitle = string.IsNullOrWhiteSpace(productTitle) ? productfilterOption.ProductTitle : productTitle,
                        SortByRating = productfilterOption.SortByRating,
                        SortDealStartedSoon = productfilterOption.SortDealStartedSoon,
                        SortDealEndingSoon = productfilterOption.SortDealEndingSoon,
                        SortNewProducts = productfilterOption.SortNewProducts,
                        SortMostPurchasedProducts = productfilterOption.SortMostPurchasedProducts,
                        SortMostViewedProducts = productfilterOption.SortMostViewedProducts,
                        SortPriceLow = productfilterOption.SortPriceLow,
                        SortPriceHigh = productfilterOption.SortPriceHigh,
                        SortProductTitleAscending = productfilterOption.SortProductTitleAscending,
                        SortProductTitleDescending = productfilterOption.SortProductTitleDescending,
                    },
                    appConfig.GetSetting("LocationID").ToString(), App.GetAppToken());
                }
                else
                {
                    // Without a filter, a selected category requests that category without the
                    // daily-deals flag; otherwise the request asks for daily deals only.
                    var category2 = new ObservableCollection<string>();
                    if (!string.IsNullOrWhiteSpace(selectedCategory))
                    {
                        category2.Add(selectedCategory);
                        client.GetProductsAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(),
                            new ProductFilterOptions
                            {

                                Page = page, PageSize = pagesize, ProductTitle = productTitle, Categories = category2
                            }, appConfig.GetSetting("LocationID").ToString(), App.GetAppToken());
                    }
                    else
                    {
                        client.GetProductsAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(),
                            new ProductFilterOptions
                            {

                                DailyDeals = true,
                                Page = page,
                                PageSize = pagesize,
                                ProductTitle = productTitle
                            }, appConfig.GetSetting("LocationID").ToString(), App.GetAppToken());
                    }
                }

                // A new client is made for every request, and the completion handler is attached
                // to that client alone.
                client.GetProductsCompleted += ProductClient_GetProductsCompleted1;
            }
            else
            {
                UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
            }
        }
        /// <summary>
        /// Applies a page result on the main thread: the first page replaces the list, later pages
        /// are appended, and any product without a thumbnail gets the local no-image icon.
        /// </summary>
        private void ProductClient_GetProductsCompleted1(object sender, GetProductsCompletedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(
                    async () =>
                    {
                        string er = null;

                        if (e.Error != null)
                        {
                            er = e.Error.Message;
                        }
                        else if (e.Cancelled)
                        {
                            er = "Cancelled";
                        }

                        if (!string.IsNullOrEmpty(er))
                        {
                            // On error the busy flag and indicator are reset, so scrolling can
                            // retry the same page, since page was not advanced.
                            Indicator.IsRunning = false;
                            isBusy = false;
                            await DisplayAlert("Info", er, "OK");
                        }
                        else if (e.Result == null)
                        {
                            Indicator.IsRunning = false;
                            if (ListOfDailyDeal.Count == 0)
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
                            var result = e.Result;
                            if (ListOfDailyDeal.Count == 0)
                            {
                                foreach (var daily in result)
                                {
                                    if (string.IsNullOrEmpty(daily.ThumbnailImage))
                                    {
                                        daily.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage.png", "Icons/noimage.png");
                                    }
                                }
                                // The service's collection becomes the new item source, so the
                                // reference held in ListOfDailyDeal changes here and later pages
                                // are appended to that new collection.
                                ListOfDailyDeal = result;
                                ListViewOfStore.ItemsSource = ListOfDailyDeal;
                            }
                            else
                            {
                                foreach (var daily in result)
                                {
                                    if (string.IsNullOrEmpty(daily.ThumbnailImage))
                                    {
                                        daily.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage.png", "Icons/noimage.png");
                                    }
                                    ListOfDailyDeal.Add(daily);
                                }
                            }
                            // Page advances only after a non-null result, so the next request asks
                            // for the following page.
                            page++;
                            isBusy = false;
                            Indicator.IsRunning = false;
                        }
                    });
            }
            catch (Exception)
            {
                // ignored
            }
        }
        /// <summary>
        /// Runs the bounce on the last tapped heart, then reports any service error; the local
        /// InWishList value was already flipped by the tap handler before the call.
        /// </summary>
        private async void ProductClientOnRemoveFromWishlistCompleted(object sender, RemoveFromWishlistCompletedEventArgs e)
        {
            await myWishListImage.ScaleTo(0.9, 50, Easing.BounceOut);
            await myWishListImage.ScaleTo(1, 50, Easing.BounceIn);
            Device.BeginInvokeOnMainThread(
                async () =>
                {
                    string er = null;

                    if (e.Error != null)
                    {
                        er = e.Error.Message;
                    }
                    else if (e.Cancelled)
                    {
                        er = "Cancelled";
                    }

                    if (!string.IsNullOrEmpty(er))
                    {
                        await DisplayAlert("Info", er, "OK");
                    }

                    else
                    {
                        var result = e.Result;
                    }
                }
            );
        }

        /// <summary>
        /// Same as the remove handler, for the add request: bounce the last tapped heart, then show
        /// any error message.
        /// </summary>
        private async void ProductClientOnAddToWishlistCompleted(object sender, AddToWishlistCompletedEventArgs e)
        {
            await myWishListImage.ScaleTo(0.9, 50, Easing.BounceOut);
            await myWishListImage.ScaleTo(1, 50, Easing.BounceIn);
            Device.BeginInvokeOnMainThread(
                async () =>
                {
                    string er = null;

                    if (e.Error != null)
                    {
                        er = e.Error.Message;
                    }
                    else if (e.Cancelled)
                    {
                        er = "Cancelled";
                    }

                    if (!string.IsNullOrEmpty(er))
                    {
                        await DisplayAlert("Info", er, "OK");
                    }

                    else
                    {
                        var result = e.Result;
                    }
                }
            );
        }
        /// <summary>
        /// Requests the first page of categories with the same page size as products;
        /// ProductClient_GetAllCategoriesCompleted builds the chips.
        /// </summary>
        public void Category()
        {
            ProductClient clientt = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
            clientt.GetCategoriesAsync(App.GetAppID(), pages, pagesize, App.GetAppToken());
            clientt.GetCategoriesCompleted += ProductClient_GetAllCategoriesCompleted;
        }

        /// <summary>
        /// Builds one tappable chip per returned category, with the category as its BindingContext,
        /// and places them in the horizontal scroll view; errors are shown as an alert and no chips
        /// are added.
        /// </summary>
        private void ProductClient_GetAllCategoriesCompleted(object sender, GetCategoriesCompletedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(
                    async () =>
                    {
                        string er = null;

                        if (e.Error != null)
                        {
                            er = e.Error.Message;
                        }
                        else if (e.Cancelled)
                        {
                            er = "Cancelled";
                        }

                        if (!string.IsNullOrEmpty(er))
                        {
                            await DisplayAlert("Info", er, "OK");
                        }

                        else if (e.Result != null)
                        {

                            Categories = e.Result;
                            foreach (var category in Categories)
                            {
                                var CatgoryStack = new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    BackgroundColor = Color.Transparent,
                                    Padding = new Thickness(0, 5),
                                    Spacing = 0,
                                    BindingContext = category
                                };
                                // This local label shadows the CategoryName field; the field only
                                // gets a chip's label once that chip is tapped.
                                var CategoryName = new Label
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                    TextColor = Color.Black,
                                    LineBreakMode = LineBreakMode.TailTruncation,
                                    VerticalOptions = LayoutOptions.Center,
                                    Margin = new Thickness(10, 5)
                                };
                                CategoryName.SetBinding(Label.TextProperty, "Name");
                                var gestureRecognizer = new TapGestureRecognizer();
                                gestureRecognizer.Tapped += ClickGesturecategory;
                                CatgoryStack.Children.Add(CategoryName);
                                CatgoryStack.GestureRecognizers.Add(gestureRecognizer);
                                CategoryScollviewStackLayout.Children.Add(CatgoryStack);
                            }
                            // Content is assigned once, after all chips have been added.
                            CategoryScollView.Content = CategoryScollviewStackLayout;
                        }

                    }
                );
            }
            catch (Exception)
            {
                // ignored
            }

        }
        /// <summary>
        /// Variant of the page-result handler that also closes the loading dialog in its finally
        /// block and does not touch the footer indicator; a null result leaves the list and page
        /// unchanged.
        /// </summary>
        private void ProductClient_GetProductsCompleted(object sender, GetProductsCompletedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(
                    async () =>
                    {
                        string er = null;

                        if (e.Error != null)
                        {
                            er = e.Error.Message;
                        }
                        else if (e.Cancelled)
                        {
                            er = "Cancelled";
                        }

                        if (!string.IsNullOrEmpty(er))
                        {
                            await DisplayAlert("Info", er, "OK");
                        }
                        else if (e.Result != null)
                        {
                            var result = e.Result;
                            if (ListOfDailyDeal.Count == 0)
                            {
                                foreach (var daily in result)
                                {
                                    if (string.IsNullOrEmpty(daily.ThumbnailImage))
                                    {
                                        daily.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                                    }
                                }
                                ListOfDailyDeal = result;
                                ListViewOfStore.ItemsSource = ListOfDailyDeal;
                            }
                            else
                            {
                                foreach (var daily in result)
                                {
                                    if (string.IsNullOrEmpty(daily.ThumbnailImage))
                                    {
                                        daily.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                                    }
                                    ListOfDailyDeal.Add(daily);
                                }
                            }
                            page++;
                            isBusy = false;
                        }
                    });
            }
            catch (Exception)
            {
                // ignored
            }
            finally
            {
                // Runs once the update has been posted to the main thread, not after it runs, so
                // the dialog may close before the list changes.
                UserDialogs.Instance.HideLoading();
            }
        }

        /// <summary>
        /// Builds orderProduct from productDetails and returns false if a required attribute has no
        /// selected key. For example, a base price of 100 with a selected key priced 20 gives an
        /// attribute price of 20 and a total of 120, multiplied by quantity 1.
        /// </summary>
        private async Task<bool> ValidateAttributes()
        {
            orderProduct.ProductId = productDetails.ProductId;
            // The deal's special price is used as the base while the deal is active; otherwise the
            // normal price is.
            if (productDetails.DealActive)
            {
                orderProduct.Price = productDetails.SpecialPrice;
            }
            else
            {
                orderProduct.Price = productDetails.Price;
            }
            orderProduct.Quantity = 1;
            // A new attribute list is made on every call, so selections from an earlier product do
            // not carry over into the shared orderProduct.
            orderProduct.OrderProductAttributes = new ObservableCollection<OrderProductAttribute>();

            foreach (CourierApp.ProductService.ProductAttribute attribute in productDetails.Attributes)
            {
                OrderProductAttribute orderAttribute = new OrderProductAttribute();
                orderAttribute.AttributeId = attribute.Id;
                orderAttribute.AttributeKey = new System.Collections.ObjectModel.ObservableCollection<OrderProductAttributeKey>();
                foreach (AttributeKeys attributeKey in attribute.AttributeData)
                {
                    if (attributeKey.Selected)
                    {
                        OrderProductAttributeKey orderProductKey = new OrderProductAttributeKey();
                        orderProductKey.AttributeKeyId = attributeKey.KeyId;
                        orderProductKey.Price = attributeKey.Price;
                        // Each selected key's price adds to its attribute's price, which starts
                        // from its default value.
                        orderAttribute.Price += orderProductKey.Price;
                        orderAttribute.AttributeKey.Add(orderProductKey);
                    }
                }
                // Attributes with at least one selected key are added to the order; attributes
                // with none are skipped unless they require validation.
                if (orderAttribute.AttributeKey.Count > 0)
                {
                    orderProduct.Price += orderAttribute.Price;
                    orderProduct.OrderProductAttributes.Add(orderAttribute);
                }
                else if (attribute.ValidationRequired)
                {
                    // The alert names the first required attribute that has nothing selected, and
                    // the loading dialog is closed because the add stops here.
                    await DisplayAlert("Oops!!", "Please select " + attribute.DisplayName + " before proceeding", "Ok");
                    UserDialogs.Instance.HideLoading();
                    return false;
                }
            }
            // Quantity is always 1 here, so this leaves the price unchanged.
            orderProduct.Price *= orderProduct.Quantity;
            return true;
        }

        /// <summary>
        /// Posts the orderProduct built by ValidateAttributes to the order in OrderId. The caller
        /// argument is not read.
        /// </summary>
        public void addToCart(string caller)
        {

            try
            {
                OrderClient cartClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                // The completion callback shows a toast for success or a null result, or an alert
                // with the error or cancellation.
                cartClient.AddOrderItemAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, orderProduct, appConfig.GetSetting("TokenID").ToString());
                cartClient.AddOrderItemCompleted += (o, args) => Device.BeginInvokeOnMainThread(
                    async () =>
                    {

                        string er = null;

                        if (args.Error != null)
                        {
                            er = args.Error.Message;
                        }

                        else if (args.Cancelled)
                        {
                            er = "Cancelled";
                        }

                        if (!string.IsNullOrEmpty(er))
                        {
                            await DisplayAlert("Info", er, "OK");
                        }

                        else
                        {
                            var result = args.Result;
                            if (args.Result == null)
                            {
                                UserDialogs.Instance.Toast("Problem adding product in cart!!");
                                return;
                            }
                            UserDialogs.Instance.Toast("Item add in cart successfully..");
                        }
                    });
            }
            catch (Exception)
            {


            }
            finally
            {
                // This finally runs as soon as the request has been started, so the loading dialog
                // closes before the add result arrives.
                UserDialogs.Instance.HideLoading();
            }

        }
    }
}
