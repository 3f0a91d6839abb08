/*
 * Shows a paged product grid for one category, or for no category when built with "Home", with a
 * search bar, a horizontal category strip and toolbar buttons for the column layout, sorting and
 * the cart. DailyDealProduct requests one page using the shared productfilterOption, and
 * ProductClient_GetProductsCompleted appends that page to ListOfProducts and advances page.
 * ScrollRows_Changed asks for the next page when the last grid row comes into view, and isBusy
 * keeps two requests from overlapping. The sort popup, the category strip and the search bar each
 * change productfilterOption, reset page to 0 and clear the list before reloading. A cart tap
 * fetches product details first. A product without attributes gets an order from AddOrderAsync and
 * then goes through addToCart(), while the "SendAttributes" message goes through
 * ValidateAttributes and addToCart(string).
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Acr.UserDialogs;
using CourierApp.CustomRenders;
using CourierApp.OrderService;
using CourierApp.ProductService;
using CourierApp.Views.Order;
using CourierApp.Views.PopUp;
using CourierApp.Views.SingleProduct;
using CourierApp.Views.User;
using FFImageLoading.Forms;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using MelteRia.Security;
using Syncfusion.GridCommon.ScrollAxis;
using Syncfusion.ListView.XForms;
using Syncfusion.SfRating.XForms;
using Rg.Plugins.Popup.Extensions;
using SlideOverKit;
using Xamarin.Forms;
using CourierApp.AppData;
using CourierApp.Converters;

namespace CourierApp.Views.Store
{
    /// <summary>
    /// Derives from SlideOverKit's MenuContainerPage so that SlideMenu and HideMenu are available.
    /// The SendAttributes handler acts only on messages whose sender is the SlideMenu instance
    /// assigned at the end of the constructor.
    /// </summary>
    public class OtherCategoryStore : MenuContainerPage
    {
        /// <summary>
        /// Source of the UserID, LocationID, TokenID and DeviceWidth settings. The tap handlers
        /// treat an empty UserID string as a user who is not logged in.
        /// </summary>
        AppConfig appConfig = new AppConfig();
        SfListView ListViewOfStore;
        /// <summary>
        /// The footer template returns this same instance, so the spinner shows at the bottom of
        /// the grid while DailyDealProduct has a request outstanding.
        /// </summary>
        public ActivityIndicator Indicator = new ActivityIndicator();
        /// <summary>
        /// ItemsSource of the grid. Pages are appended to it as they arrive, and it is cleared
        /// whenever the sort, category or search changes.
        /// </summary>
        public ObservableCollection<ProductData> ListOfProducts = new ObservableCollection<ProductData>();
        ObservableCollection<ProductCategory> Categories = new ObservableCollection<ProductCategory>();
        /// <summary>
        /// Both fields are reassigned every time the item template builds a cell, so between taps
        /// they refer to the most recently built cell. The wishlist tap handler sets
        /// myWishListImage to the tapped heart so that the completion handlers animate that heart.
        /// </summary>
        private CachedImage myWishListImage, mycartImage;
        /// <summary>
        /// Zero-based index of the next product page to request. It is incremented after each
        /// non-null response and reset to 0 before every reload.
        /// </summary>
        private int page = 0;
        /// <summary>
        /// Device width read from settings. Values of 350 or less pick the smaller image and row
        /// heights, and anything larger picks the bigger ones.
        /// </summary>
        double widths;
        /// <summary>
        /// pages and pageSizes are used only for the single category request. pageSize is the
        /// product page size and is reset to 40 by the search button.
        /// </summary>
        private int pages = 0, pageSize = 40, pageSizes = 40;
        private bool SortNewProducts = false;
        StackLayout CategoryStackLayout;
        StackLayout CategoryScollviewStackLayout;
        /// <summary>
        /// Built by ValidateAttributes with the selected attribute keys and sent by
        /// addToCart(string). The parameterless addToCart builds its own local OrderProduct
        /// instead.
        /// </summary>
        OrderProduct orderProduct = new OrderProduct();
        CustomScrollView CategoryScollView;
        /// <summary>
        /// Empty until an AddOrderAsync call returns a result. Once it is set, the SendAttributes
        /// handler adds items to that order without creating a new one.
        /// </summary>
        string OrderId = "";
        /// <summary>
        /// Re-entry guard for category taps. It is true only while one tap handler is between its
        /// start and its call to DailyDealProduct.
        /// </summary>
        bool isSeeAll = false;
        /// <summary>
        /// Guard against pushing the product page twice when an image is tapped again before
        /// navigation completes.
        /// </summary>
        bool productImageTapped = false;
        string selectedCategory = "";
        /// <summary>
        /// Details of the product whose cart icon was tapped last. ValidateAttributes and both
        /// addToCart overloads read it, and the SendAttributes handler replaces entries in its
        /// Attributes.
        /// </summary>
        ProductDetails productDetails = new ProductDetails();
        /// <summary>
        /// The label currently highlighted in the category strip. It starts as an unattached label
        /// so the first tap can reset its colour without a null check.
        /// </summary>
        Label CategoryName = new Label();
        /// <summary>
        /// Row axis of the list's inner container, obtained by reflection in the constructor. Its
        /// Changed event drives paging.
        /// </summary>
        ScrollAxisBase scrollRows;
        VisualContainer visualContainer;
        /// <summary>
        /// True while a product request is in flight or a sort reload has started.
        /// ScrollRows_Changed does not request another page while it is set.
        /// </summary>
        bool isBusy;
        /// <summary>
        /// True while the single-column layout is active (columnCount 1). False means the
        /// two-column grid.
        /// </summary>
        bool IsGrid;
        /// <summary>
        /// Compared with each category's Id to pre-highlight one label in the strip. The
        /// constructor sets it to empty for "Home", and category taps reset it to empty.
        /// </summary>
        string CategoryId;
        private int v;
        CachedImage productImage = new CachedImage();
        StackLayout searchStackLayout;
        SearchBar productSearchBar;
        /// <summary>
        /// Filter sent with every product request. The constructor seeds it with the category id, a
        /// filter argument replaces it, and the sort, category and search handlers mutate it in
        /// place.
        /// </summary>
        ProductFilterOptions productfilterOption = new ProductFilterOptions();
        /// <summary>
        /// Grid span, either 2 or 1. ScrollRows_Changed also divides the displayed item count by it
        /// to get the number of rows.
        /// </summary>
        int columnCount = 2;
        /// <summary>
        /// Every product image the template creates is added here so that the layout toggle can
        /// resize images that already exist. The list keeps growing as cells are built.
        /// </summary>
        List<CachedImage> productImages = new List<CachedImage>();
        /// <summary>
        /// id is a category id placed into the filter, or "Home" for no category. A non-null filter
        /// argument replaces that filter entirely, so the id then matters only if the filter
        /// already carries it. Product and category requests start here, before ListViewOfStore and
        /// the category scroll view are created. Their completions touch those controls later, on
        /// the main thread.
        /// </summary>
        public OtherCategoryStore(string id, ProductFilterOptions filter = null)
        {
            Title = "";
            // For a real category the filter starts with just that id. For "Home", Categories is
            // left as the filter's default.
            if (id != "Home")
            {
                productfilterOption.Categories = new ObservableCollection<string>();
                productfilterOption.Categories.Clear();
                productfilterOption.Categories.Add(id);
            }
            if (id == "Home")
            {
                CategoryId = "";
            }
            // A caller-supplied filter wins over the category seeded above, including its sort
            // flags and price range.
            if (filter != null)
            {
                productfilterOption = filter;
            }
            // Listens for the attribute selection from the slide menu. It closes the menu, merges
            // the selection into productDetails and validates it. It then either creates an order
            // first (when OrderId is empty and the device is online) or adds to the existing
            // order.
            MessagingCenter.Subscribe<object, ObservableCollection<ProductAttribute>>(this, "SendAttributes", async (sender, selectedAttribute) =>
            {
                if (sender != SlideMenu) return;
                try
                {
                    HideMenu();
                    // Compares the entries at the same index in both lists and copies the first
                    // match, then stops. For example, if index 0 matches in both lists, only
                    // Attributes[0] is replaced. An exception anywhere in this handler lands in
                    // the empty catch below.
                    for (int i = 0; i < productDetails.Attributes.Count; i++)
                    {
                        if (productDetails.Attributes[i].Id == selectedAttribute[i].Id)
                        {
                            productDetails.Attributes[i] = selectedAttribute[i];
                            break;
                        }
                    }
                    // This loading dialog is hidden by ValidateAttributes on failure, by the
                    // offline branch, or by the completion handlers of AddOrder and AddOrderItem.
                    UserDialogs.Instance.ShowLoading("Loading..");
                    // ValidateAttributes fills orderProduct with the selected attribute keys and
                    // their prices. It returns false after showing an alert when a required
                    // attribute has nothing selected.
                    if (await ValidateAttributes())
                    {
                        if (string.IsNullOrWhiteSpace(OrderId))
                        {
                            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                            {
                                OrderClient client = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                                // Event-based service call: the request is started and
                                // AddOrderCompleted is subscribed right after on this new client.
                                // The empty ProductId filter is not involved; only user, location
                                // and token are sent.
                                client.AddOrderAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                                client.AddOrderCompleted += (ob, args) =>
                                {
                                    // The completion may arrive off the UI thread, so dialogs and
                                    // navigation are marshalled to the main thread.
                                    Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        string error = null;
                                        // A service error takes precedence over cancellation when
                                        // choosing the message. Either one hides the loading
                                        // dialog and stops here.
                                        if (args.Error != null)
                                            error = args.Error.Message;
                                        else if (args.Cancelled)
                                            error = "Cancelled";
                                        if (!string.IsNullOrEmpty(error))
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            await DisplayAlert("Info", error, "OK");
                                            return;
                                        }
                                        // A null order id means no cart was created. A user
                                        // without a UserID is offered the login page, and a
                                        // logged-in user just gets a toast.
                                        if (args.Result == null)
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            if (appConfig.GetSetting("UserID").ToString() == "")
                                            {
                                                UserDialogs.Instance.Confirm(new ConfirmConfig
                                                {
                                                    CancelText = "Cancel",
                                                    Title = "Alert",
                                                    Message = "Please LogIn",
                                                    OkText = "Ok",
                                                    OnAction = async b =>
                                                    {
                                                        // Choosing OK replaces the whole main page with the
                                                        // login page and clears the guest flag. Either
                                                        // choice then pops this page.
                                                        if (b)
                                                        {
                                                            Application.Current.MainPage = new Login1();
                                                            Login1.IsGest = false;
                                                        }
                                                        Navigation.PopAsync();
                                                    }
                                                });
                                                return;
                                            }
                                            UserDialogs.Instance.Toast("Unable to get cart");
                                            return;
                                        }
                                        // Caching the new order id lets later selections on this
                                        // page skip AddOrderAsync.
                                        OrderId = args.Result;
                                        // The string overload sends the orderProduct built by
                                        // ValidateAttributes, including attribute keys. The
                                        // argument's value is not read.
                                        addToCart("addToCart");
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
                            // An order already exists, so the validated orderProduct is added
                            // straight to it.
                            addToCart("addToCart");
                        }
                    }
                }
                catch (Exception)
                {
                }
            }, null);
            // Toolbar button that switches between the two-column grid and the single-column
            // layout. Device.OnPlatform takes the iOS, Android and Windows Phone values in that
            // order.
            var ButtonGrid = new ToolbarItem {Icon = Device.OnPlatform("Icons/GridSingle.png", "GridSingle", "Icons/GridSingle.png")};
            ButtonGrid.Clicked += (s, e) =>
            {
                // Going back to two columns changes only the icon and the span. The image heights
                // set for the single-column view are left as they are.
                if (IsGrid)
                {
                    IsGrid = false;
                    ButtonGrid.Icon = Device.OnPlatform("Icons/GridSingle.png", "GridSingle.png", "Icons/GridSingle.png");
                    columnCount = 2;
                    ListViewOfStore.LayoutManager = new GridLayout()
                    {
                        SpanCount = columnCount,
                    };
                }
                else
                {
                    IsGrid = true;
                    // In single-column view, every image built so far is enlarged: 133 for widths
                    // up to 350, 173 above, compared with 123 and 153 in the item template.
                    foreach (var image in productImages)
                    {
                        if (widths <= 350)
                        {
                            image.HeightRequest = 133;
                        }
                        else if (widths > 350)
                        {
                            image.HeightRequest = 173;
                        }
                    }
                    ButtonGrid.Icon = Device.OnPlatform("Icons/GridUI.png", "GridUI.png", "Icons/GridUI.png");
                    // A new GridLayout is assigned because the span count is applied through the
                    // layout manager.
                    columnCount = 1;
                    ListViewOfStore.LayoutManager = new GridLayout()
                    {
                        SpanCount = columnCount,
                    };
                }
            };

            // Sort button. A one-shot "Sort" subscription is registered before the popup opens,
            // and it unsubscribes after handling a non-null result. A null result returns early
            // and leaves the subscription in place.
            var i = new ToolbarItem { Icon = Device.OnPlatform("Icons/sort.png", "sort.png", "Icons/sort.png") };
            i.Clicked += async (s, e) =>
            {
                MessagingCenter.Subscribe<object, ProductFilterOptions>(this, "Sort", (ss, Sortkey) =>
                {
                    if (Sortkey == null)
                    {
                        return;
                    }
                    // Restarts at page 0 and marks the page busy so scroll paging cannot
                    // interleave with the reload. Only the sort flags are copied, so category,
                    // price range and title stay as they were.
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
                    // The ItemsSource binding is cleared before emptying the collection.
                    // ProductClient_GetProductsCompleted assigns ListOfProducts back when the
                    // first page arrives.
                    ListViewOfStore.ClearValue(ItemsView<Cell>.ItemsSourceProperty);
                    ListOfProducts.Clear();
                    DailyDealProduct();
                    MessagingCenter.Unsubscribe<object, ProductFilterOptions>(this, "Sort");
                });
                await Navigation.PushPopupAsync(new PopupSort());
            };
            // Cart button that opens the MyCart page.
            var x = new ToolbarItem { Icon = Device.OnPlatform("Icons/carttab.png", "carttab", "Icons/carttab.png") };
            x.Clicked += async (s, e) => await Navigation.PushAsync(new MyCart());

            ToolbarItems.Add(ButtonGrid);
            ToolbarItems.Add(i);
            ToolbarItems.Add(x);
            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());
            searchStackLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                Padding = new Thickness(2)

            };
            productSearchBar = new SearchBar
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Placeholder = "Search",
                PlaceholderColor = Color.Black,
                HeightRequest =45,
                TextColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(SearchBar)),
                HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Start,
                BackgroundColor=Color.White
            };
            // Clearing the text reloads the unfiltered list. The search button applies typed text.
            productSearchBar.TextChanged += ProductSearchBar_TextChanged;
            productSearchBar.SearchButtonPressed += ProductSearchBar_SearchButtonPressed;
            searchStackLayout.Children.Add(productSearchBar);
            // Both requests start here. Their main-thread completions use ListViewOfStore and
            // CategoryScollView, which are created further down in this constructor.
            DailyDealProduct();
            Category();
            CategoryStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.Transparent
            };
            // Horizontal scroller for the category strip. Its Content is set only when the
            // category request succeeds.
            CategoryScollView = new CustomScrollView {Orientation = ScrollOrientation.Horizontal};
            CategoryStackLayout.Children.Add(CategoryScollView);
            CategoryScollviewStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Orientation = StackOrientation.Horizontal,
                HeightRequest = 40
            };
            // Any exception while building the list view is caught and ignored, which leaves the
            // page without Content.
            try
            {
                var stackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                    Spacing = 0
                };
                ListViewOfStore = new SfListView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                    ItemSpacing = new Thickness(2),
                    ItemTemplate = new DataTemplate(() =>
                    { 
                        // The template factory runs once per cell the list creates. It builds a
                        // rounded card with a title row (title plus wishlist heart), the product
                        // image, a price row with the cart icon, and an optional rating row.
                        var stackLayout2 = new StackLayout()
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(0, 2),
                            Spacing = 1,
                        };

                        var cardNameStackLayout = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(5, 2),
                        };
                        var productTitle = new Label
                        {
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            Margin = new Thickness(10,0),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            LineBreakMode = LineBreakMode.TailTruncation
                        };
                        // Bindings resolve against the ProductData item that the list assigns as
                        // the cell's context.
                        productTitle.SetBinding(Label.TextProperty, new Binding("ProductTitle"));
                        // Wishlist heart. Its source comes only from the two triggers below, so an
                        // item whose InWishList is neither true nor false shows no icon.
                        myWishListImage = new CachedImage
                        {
                            HeightRequest = 32,
                            HorizontalOptions = LayoutOptions.End,
                            DownsampleToViewSize = true,
                            Aspect = Aspect.AspectFit,
                            RetryCount = 3,
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            VerticalOptions = LayoutOptions.Center
                        };
                        // InWishList == true selects the filled heart and false selects the
                        // unfilled heart. The variable names do not match the icons they set, so
                        // go by the setters added below.
                        var wholeStockTrigger = new DataTrigger(typeof(CachedImage))
                        {
                            Value = true,
                        };
                        var wholeOutStockTrigger = new DataTrigger(typeof(CachedImage))
                        {
                            Value = false,
                        };

                        var wholeOutStockSetter = new Setter
                        {
                            Property = CachedImage.SourceProperty,
                            Value = Device.OnPlatform("Icons/filledheart.png", "filledheart.png", "Icons/filledheart.png")
                        };
                        var wholeStockSetter = new Setter
                        {
                            Property = CachedImage.SourceProperty,
                            Value = Device.OnPlatform("Icons/unfilledheart.png", "unfilledheart", "Icons/unfilledheart.png")
                        };
                        wholeStockTrigger.Setters.Add(wholeOutStockSetter);
                        wholeStockTrigger.Binding = new Binding("InWishList");
                        wholeOutStockTrigger.Setters.Add(wholeStockSetter);
                        wholeOutStockTrigger.Binding = new Binding("InWishList");
                        myWishListImage.Triggers.Add(wholeStockTrigger);
                        myWishListImage.Triggers.Add(wholeOutStockTrigger);
                        // Wishlist tap: logged-out users get the login prompt. Otherwise the
                        // item's flag is flipped and the matching add or remove call is made.
                        var wishListtap = new TapGestureRecognizer();
                        wishListtap.Tapped +=
                            (sender, e) =>
                            {
                                // An empty UserID means not logged in. Choosing OK swaps the main
                                // page for the login page, and either choice pops this page.
                                if (appConfig.GetSetting("UserID").ToString() == "")
                                {
                                    UserDialogs.Instance.Confirm(new ConfirmConfig
                                    {
                                        CancelText = "Cancel",
                                        Title = "Alert",
                                        Message = "Please LogIn",
                                        OkText = "Ok",
                                        OnAction = async b =>
                                        {
                                            if (b)
                                            {
                                                Application.Current.MainPage = new Login1();
                                                Login1.IsGest = false;
                                            }                                           
                                            Navigation.PopAsync();
                                        }
                                    });
                                    return;
                                }
                                try
                                {
                                    // The tapped image's binding context is the ProductData of its
                                    // cell. A missing item ends the tap quietly.
                                    var d = sender as CachedImage;
                                    var p = d?.BindingContext as ProductData;
                                    if (p == null)
                                    {
                                        return;
                                    }
                                    // Records the tapped heart so the completion handlers animate
                                    // this image rather than the last cell built.
                                    myWishListImage = d;
                                    // The flag is flipped before the service call so the triggers
                                    // change the icon at once. The completion handlers do not flip
                                    // it back when the call reports an error.
                                    if (p.InWishList)
                                    {
                                        p.InWishList = !p.InWishList;
                                        ProductClient client =
                                            new ProductClient(
                                                ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                        client.RemoveFromWishlistAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), p.ProductId, appConfig.GetSetting("TokenID").ToString());
                                        client.RemoveFromWishlistCompleted +=
                                            ProductClientOnRemoveFromWishlistCompleted;
                                    }
                                    else
                                    {
                                        p.InWishList = !p.InWishList;
                                        ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                        client.AddToWishlistAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), p.ProductId, appConfig.GetSetting("TokenID").ToString());
                                        client.AddToWishlistCompleted +=
                                            ProductClientOnAddToWishlistCompleted;
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            };
                        myWishListImage.GestureRecognizers.Add(wishListtap);
                        cardNameStackLayout.Children.Add(productTitle);
                        // The heart is added to the card only when the wishlist setting is on. Its
                        // tap handler is attached either way.
                        if (AppSettings.AppMyWhishList)
                        {
                            cardNameStackLayout.Children.Add(myWishListImage);
                        }
                        // Product thumbnail that fills the card width. It shows placeholder icons
                        // while loading and when loading fails.
                        productImage = new CachedImage
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            DownsampleToViewSize = true,
                            Aspect = Aspect.AspectFill,
                            RetryCount = 3,
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                            ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png")
                        };
                        // Two-column heights: 123 for widths up to 350, 153 above. The layout
                        // toggle later raises these for single-column view.
                        if (widths <= 350)
                        {
                            productImage.HeightRequest = 123;
                        }
                        else if (widths > 350)
                        {
                            productImage.HeightRequest = 153;
                        }
                        productImage.SetBinding(CachedImage.SourceProperty, new Binding("ThumbnailImage"));
                        productImages.Add(productImage);
                        // Tapping the image opens the product page for that item's ProductId.
                        var tap = new TapGestureRecognizer();
                        tap.Tapped +=
                            async (sender, e) =>
                            {
                                try
                                {
                                    // The flag is cleared only after PushAsync has completed, so
                                    // taps during navigation are ignored.
                                    if (productImageTapped) return;
                                    productImageTapped = true;
                                    var d = sender as CachedImage;
                                    var p = d.BindingContext as ProductData;
                                    if (p == null)
                                    {
                                        return;
                                    }
                                    await Navigation.PushAsync(new Product(p.ProductId, ""));
                                    productImageTapped = false;
                                }
                                catch (Exception)
                                {
                                }
                            };
                        productImage.GestureRecognizers.Add(tap);

                        var cartNameStackLayout = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(10),

                        };
                        // Price row: the two stacks are mutually exclusive through converters on
                        // DealActive. One shows the plain Price. The other shows Price struck
                        // through next to DealPrice.
                        var DailyDealFalse = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Fill,
                            IsVisible = true
                        };
                        // The initial IsVisible value is replaced once the binding to DealActive
                        // applies.
                        DailyDealFalse.SetBinding(IsVisibleProperty, new Binding("DealActive", converter: new NoDailDealConverter()));
                        var productPriceLabel = new Label
                        {
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            FontAttributes = FontAttributes.Bold
                        };
                        // Price is shown with a currency symbol prefix through the binding's
                        // string format.
                        productPriceLabel.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "₹ {0}"));
                        DailyDealFalse.Children.Add(productPriceLabel);
                        var DailyDealtrue = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Fill,
                            IsVisible = false
                        };
                        DailyDealtrue.SetBinding(IsVisibleProperty, new Binding("DealActive", converter: new DailDealConverter()));
                        // ExtendedLabel supplies the strike-through used for the pre-deal price.
                        var productActualpriceLabel1 = new ExtendedLabel
                        {
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            FontAttributes = FontAttributes.Bold,
                            IsStrikeThrough = true
                        };
                        productActualpriceLabel1.SetBinding(Label.TextProperty, new  Binding("Price", stringFormat: "₹ {0}"));
                        var productSpecialpriceLabel = new Label
                        {
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            FontAttributes = FontAttributes.Bold
                        };
                        productSpecialpriceLabel.SetBinding(Label.TextProperty, new Binding("DealPrice", stringFormat: "₹ {0}"));
                        DailyDealtrue.Children.Add(productActualpriceLabel1);
                        DailyDealtrue.Children.Add(productSpecialpriceLabel);
                        mycartImage = new CachedImage
                        {
                            HeightRequest = 32,
                            HorizontalOptions = LayoutOptions.End,
                            DownsampleToViewSize = true,
                            Aspect = Aspect.AspectFit,
                            Source = Device.OnPlatform("Icons/filledcart.png", "filledcart", "Icons/filledcart.png"),
                            RetryCount = 3,
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            VerticalOptions = LayoutOptions.Center
                        };
                        // Cart tap: a short press animation, then a login check, then a details
                        // request. The details decide between adding directly and opening the
                        // attribute popup.
                        var mytap = new TapGestureRecognizer();
                        mytap.Tapped +=
                            async (sender, e) =>
                            {
                                await ((CachedImage)sender).ScaleTo(0.95, 50, Easing.BounceOut);
                                await ((CachedImage)sender).ScaleTo(1, 50, Easing.BounceIn);
                                if (appConfig.GetSetting("UserID").ToString() == "")
                                {
                                    UserDialogs.Instance.HideLoading();
                                    UserDialogs.Instance.Confirm(new ConfirmConfig
                                    {
                                        CancelText = "Cancel",
                                        Title = "Alert",
                                        Message = "Please LogIn",
                                        OkText = "Ok",
                                        OnAction = async b =>
                                        {
                                            if (b)
                                            {
                                                Application.Current.MainPage = new Login1();
                                                Login1.IsGest = false;
                                            }
                                            Navigation.PopAsync();
                                        }
                                    });
                                    return;
                                }
                                // The loading dialog is hidden on a missing item, a service error,
                                // the attribute popup, an AddOrder error or empty result, or in
                                // addToCart's completion.
                                UserDialogs.Instance.ShowLoading("Loading...");
                                try
                                {
                                    var d = sender as CachedImage;
                                    var p = d.BindingContext as ProductData;
                                    if (p == null)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        return;
                                    }
                                    ProductClient client =
                                    new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                    // The details request uses App.GetAppToken, while the order
                                    // calls use the TokenID setting.
                                    client.GetProductDetailsAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), p.ProductId, appConfig.GetSetting("LocationID").ToString(),
                                        App.GetAppToken());
                                    client.GetProductDetailsCompleted += (o, es) =>
                                    {
                                        try
                                        {
                                            Device.BeginInvokeOnMainThread(async () =>
                                            {
                                                string error = null;
                                                if (es.Error != null)
                                                    error = es.Error.Message;
                                                else if (es.Cancelled)
                                                    error = "Cancelled";
                                                if (!string.IsNullOrEmpty(error))
                                                {
                                                    UserDialogs.Instance.HideLoading();
                                                    await DisplayAlert("Info", error, "OK");
                                                }
                                                else
                                                {
                                                    if (es.Result != null)
                                                    {
                                                        // Stored in the shared field so that addToCart and
                                                        // the attribute flow read this product.
                                                        productDetails = es.Result;
                                                        // No attributes means the product can be added as
                                                        // is. Each such tap creates a new order through
                                                        // AddOrderAsync and overwrites OrderId.
                                                        if (productDetails.Attributes == null || productDetails.Attributes.Count == 0)
                                                        {
                                                            if (productDetails.Attributes == null || productDetails.Attributes.Count <= 0)
                                                            {
                                                                OrderClient client1 = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                                                                client1.AddOrderAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                                                                client1.AddOrderCompleted += (s, args) =>
                                                                {
                                                                    Device.BeginInvokeOnMainThread(async () =>
                                                                    {
                                                                        if (args.Error != null)
                                                                        {
                                                                            UserDialogs.Instance.HideLoading();
                                                                            await DisplayAlert("Oops!",
                                                                                "Unable to add product in cart", "Ok");
                                                                            return;
                                                                        }
                                                                        // An empty order id hides the loading dialog with no
                                                                        // message. A non-empty one is cached and the product
                                                                        // is added.
                                                                        if (!string.IsNullOrWhiteSpace(args.Result))
                                                                        {
                                                                            OrderId = args.Result;
                                                                            // The parameterless overload adds one unit of
                                                                            // productDetails with an empty attribute list.
                                                                            addToCart();
                                                                        }
                                                                        else
                                                                        {
                                                                            UserDialogs.Instance.HideLoading();
                                                                        }
                                                                    });
                                                                };
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Products with attributes open a popup built from
                                                            // the details instead of being added here.
                                                            await
                                                                PopupNavigation.PushAsync(
                                                                    new PopupOfProductAttributeList(productDetails));
                                                            UserDialogs.Instance.HideLoading();
                                                        }
                                                    }
                                                }
                                            });
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    };
                                }
                                catch (Exception)
                                {
                                    UserDialogs.Instance.HideLoading();
                                }
                            };
                        mycartImage.GestureRecognizers.Add(mytap);
                        cartNameStackLayout.Children.Add(DailyDealFalse);
                        cartNameStackLayout.Children.Add(DailyDealtrue);
                        cartNameStackLayout.Children.Add(mycartImage);
                        // Read-only five-star rating bound to the item's Rating. ItemSize is
                        // parsed from the platform string, 15 on iOS and Android and 20 on Windows
                        // Phone.
                        var ratingslayout = new SfRating
                        {
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            ItemCount = 5,
                            Margin = new Thickness(10, 0),
                            ReadOnly = true,
                            VerticalOptions = LayoutOptions.Center,
                            ItemSize = Convert.ToInt32(Device.OnPlatform("15", "15", "20"))
                        };
                        ratingslayout.SetBinding(SfRating.ValueProperty, new Binding("Rating"));
                        stackLayout2.Children.Add(cardNameStackLayout);
                        stackLayout2.Children.Add(productImage);
                        stackLayout2.Children.Add(cartNameStackLayout);
                        // The rating row is included only when the rating setting is on.
                        if (AppSettings.AppRatingList)
                        {
                            stackLayout2.Children.Add(ratingslayout);
                        }
                        var frame = new Frame
                        {
                            Padding = new Thickness(2),
                            HasShadow = true,
                            CornerRadius = 10,
                            Margin = new Thickness(4),
                            BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                            Content = stackLayout2,
                        };
                        // The card is wrapped in a ViewCell, which is what DataTemplate is
                        // expected to return.
                        return new ViewCell { View = frame };
                    })
                };
                // Holding a group header removes all grouping from the data source.
                ListViewOfStore.ItemHolding += ListViewOfStore_ItemHolding;
                // The footer factory returns the shared Indicator, so DailyDealProduct and its
                // completion control the footer spinner.
                ListViewOfStore.FooterTemplate = new DataTemplate(() => { return Indicator; });


                //scroll whenever bottom reached call api
                //based on length of list items position 
                visualContainer =
                    ListViewOfStore.GetType()
                        .GetRuntimeProperties()
                        .First(p => p.Name == "VisualContainer")
                        .GetValue(ListViewOfStore) as VisualContainer;
                // ScrollRows is read from the container in the same way. First throws when either
                // property name is absent, and the surrounding catch swallows that.
                scrollRows = visualContainer.GetType()
                    .GetRuntimeProperties()
                    .First(p => p.Name == "ScrollRows")
                    .GetValue(visualContainer) as ScrollAxisBase;
                // Fires as the list scrolls. ScrollRows_Changed uses it to detect that the last
                // row is visible.
                scrollRows.Changed += ScrollRows_Changed;

                // The page opens in the two-column grid.
                ListViewOfStore.LayoutManager = new GridLayout()
                {
                    SpanCount = columnCount,
                };
                // Row height: 240 for widths up to 350, 280 above, matching the smaller and larger
                // image heights.
                if (widths <= 350)
                {
                    ListViewOfStore.ItemSize = 240;
                }
                else if (widths > 350)
                {
                    ListViewOfStore.ItemSize = 280;
                }
                ListViewOfStore.IsScrollBarVisible = false;  // for hide horizantle scroll bar
                ListViewOfStore.SelectionBackgroundColor = Color.Transparent;
                // SingleDeselect with a transparent selection colour means taps don't leave a
                // highlighted card.
                ListViewOfStore.SelectionMode = Syncfusion.ListView.XForms.SelectionMode.SingleDeselect;
                ListViewOfStore.ItemsSource = ListOfProducts;
                stackLayout.Children.Add(searchStackLayout);
                stackLayout.Children.Add(CategoryStackLayout);
                stackLayout.Children.Add(ListViewOfStore);
                Content = stackLayout;
                SlideMenu = new PopupOfAttribute();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// A long press on a group header clears every group descriptor, which flattens the list.
        /// </summary>
        void ListViewOfStore_ItemHolding(object sender, ItemHoldingEventArgs e)
        {
            if (e.ItemType == ItemType.GroupHeader)
            {
               ListViewOfStore.DataSource.GroupDescriptors.Clear();
            }
        }
        /// <summary>
        /// Adds one unit of productDetails, with no attributes, to OrderId. SpecialPrice is used
        /// only while the deal is active and DealEndingOn is later than now. For example,
        /// DealActive true with DealEndingOn yesterday uses Price. ValidateAttributes checks
        /// DealActive alone.
        /// </summary>
        public void addToCart()
        {
            try
            {
                OrderClient client = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                OrderProduct orderProduct = new OrderProduct
                {
                    ProductId = productDetails.ProductId,
                    ProductSku = productDetails.ProductSku,
                    Quantity = 1,
                    Title = productDetails.Title,
                    OrderProductAttributes = new ObservableCollection<OrderProductAttribute>()
                };
                if (productDetails.DealActive && productDetails.DealEndingOn > DateTime.Now)
                {
                    orderProduct.Price = productDetails.SpecialPrice;
                }
                else
                {
                    orderProduct.Price = productDetails.Price;
                }
                // The request is started first and AddOrderItemCompleted is subscribed right after
                // on this new client.
                client.AddOrderItemAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, orderProduct, appConfig.GetSetting("TokenID").ToString());
                client.AddOrderItemCompleted += (o, args) =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // The loading dialog is hidden at the start of the main-thread callback,
                        // before the outcome is checked.
                        UserDialogs.Instance.HideLoading();
                        string error = null;
                        if (args.Error != null)
                            error = args.Error.Message;
                        else if (args.Cancelled)
                            error = "Cancelled";
                        if (!string.IsNullOrEmpty(error))
                        {
                            await DisplayAlert("Info", error, "OK");
                            return;
                        }
                        var result = args.Result;
                        // A null result means the item wasn't added. Success and failure are
                        // reported only as toasts.
                        if (args.Result == null)
                        {
                            UserDialogs.Instance.HideLoading();
                            UserDialogs.Instance.Toast("Problem adding product in cart!!");
                            return;
                        }
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.Toast("Item add in cart successfully..");
                    });
                };
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Stores v and builds no UI, no toolbar and no list.
        /// </summary>
        public OtherCategoryStore(int v)
        {
            this.v = v;
        }
        /// <summary>
        /// Requests the next page when the last visible row equals the last row of the grid.
        /// </summary>
        private void ScrollRows_Changed(object sender, ScrollChangedEventArgs e)
        {
            int last = scrollRows.LastBodyVisibleLineIndex;
            // Header and footer count as an extra line unless absent or sticky. Here
            // HeaderTemplate is unset, so headercount is 0, and the footer adds 1.
            int headercount = ((ListViewOfStore.HeaderTemplate == null) || ListViewOfStore.IsStickyHeader) ? 0 : 1;
            int footercount = ((ListViewOfStore.FooterTemplate == null) || ListViewOfStore.IsStickyFooter) ? 0 : 1;
            int count = ListViewOfStore.DataSource.DisplayItems.Count + headercount + footercount;
            if (last == ((count / columnCount) - 1) && !isBusy)
            {
                // Fewer than 10 loaded products is taken to mean there are no further pages.
                if (ListOfProducts.Count < 10)
                {
                    return;
                }
                DailyDealProduct();
            }
        }
        /// <summary>
        /// Loads page `page` of products with the current filter. It marks the page busy and starts
        /// the footer spinner. Offline, it shows an alert and leaves isBusy and page unchanged.
        /// </summary>
        private void DailyDealProduct()
        {
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                isBusy = true;
                Indicator.Color = Color.FromHex(AppSettings.DailyDealBackgroundColor);
                Indicator.IsRunning = true;
                ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                if (productfilterOption != null)
                {
                    // A fresh options object is sent each time with Page and PageSize from the
                    // fields. It shares the same Categories collection instance as
                    // productfilterOption.
                    client.GetProductsAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), new ProductFilterOptions
                    {
                        Categories = productfilterOption.Categories,
                        DailyDeals = productfilterOption.DailyDeals,
                        ProductPriceFrom = productfilterOption.ProductPriceFrom,
                        SetProductPriceFromFilter = productfilterOption.SetProductPriceFromFilter,
                        ProductPriceTo = productfilterOption.ProductPriceTo,
                        SetProductPriceToFilter = productfilterOption.SetProductPriceToFilter,
                        Eggmark = productfilterOption.Eggmark,
                        Page = page,
                        PageSize = pageSize,
                        ProductTitle = productfilterOption.ProductTitle,
                        SortByRating = productfilterOption.SortByRating,
                        SortDealStartedSoon = productfilterOption.SortDealStartedSoon,
                        SortDealEndingSoon = productfilterOption.SortDealEndingSoon,
                        SortNewProducts = productfilterOption.SortNewProducts,
                        SortMostPurchasedProducts = productfilterOption.SortMostPurchasedProducts,
                        SortMostViewedProducts =productfilterOption.SortMostViewedProducts,
                        SortPriceLow = productfilterOption.SortPriceLow,
                        SortPriceHigh = productfilterOption.SortPriceHigh,
                        SortProductTitleAscending = productfilterOption.SortProductTitleAscending,
                        SortProductTitleDescending = productfilterOption.SortProductTitleDescending,
                    }, appConfig.GetSetting("LocationID").ToString(), App.GetAppToken());
                }
                else
                {
                    if (CategoryId == "Home")
                    {
                        SortNewProducts = true;
                    }
                    client.GetProductsAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), new ProductFilterOptions
                    {
                        Page = page,
                        PageSize = pageSize,
                        ProductTitle = productfilterOption.ProductTitle
                    }, appConfig.GetSetting("LocationID").ToString(), App.GetAppToken());
                }
                // Completion is subscribed after the call starts. Each call uses a new client, so
                // each response is handled once.
                client.GetProductsCompleted += ProductClient_GetProductsCompleted;
            }
            else UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
        }
        /// <summary>
        /// Applies one page of products on the main thread. Errors and null results only stop the
        /// spinner and clear isBusy. A non-null result, even an empty one, advances page.
        /// </summary>
        private void ProductClient_GetProductsCompleted(object sender, GetProductsCompletedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    string error = null;
                    // A service error is reported before cancellation. Both show an alert and
                    // leave page unchanged.
                    if (e.Error != null)
                        error = e.Error.Message;
                    else if (e.Cancelled)
                        error = "Cancelled";
                    if (!string.IsNullOrEmpty(error))
                    {
                        await DisplayAlert("Info", error, "OK");
                        Indicator.IsRunning = false;
                        isBusy = false;
                        return;
                    }
                    if (e.Result == null)
                    {
                        Indicator.IsRunning = false;
                        isBusy = false;
                    }
                    else
                    {
                        if (e.Result != null)
                        {
                            // An empty page shows a toast and hides the grid only when nothing was
                            // loaded before. page still advances and isBusy is cleared.
                            if (e.Result.Count == 0)
                            {
                                UserDialogs.Instance.Toast("No item Found..");
                                Indicator.IsRunning = false;
                                if (ListOfProducts.Count <= 0)
                                {
                                    ListViewOfStore.IsVisible = false;
                                }
                            }
                            else
                            {
                                foreach (var item in e.Result)
                                {

                                    // Items without a thumbnail get the local no-image icon so the
                                    // image binding has a source.
                                    if (string.IsNullOrEmpty(item.ThumbnailImage))
                                    {
                                        item.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                                    }
                                    ListOfProducts.Add(item);
                                }
                                ListViewOfStore.IsVisible = true;
                            }
                            // ItemsSource is reassigned because the reload paths clear it. A new
                            // GridLayout reapplies the current column count.
                            ListViewOfStore.ItemsSource = ListOfProducts;
                            ListViewOfStore.LayoutManager = new GridLayout()
                            {
                                SpanCount = columnCount,
                            };
                            // Advancing page here is what makes the next DailyDealProduct call
                            // fetch the following page.
                            page = page + 1;
                            isBusy = false;
                            Indicator.IsRunning = false;
                        }
                    }
                });
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Runs when a wishlist removal finishes. It bounces the heart recorded by the last
        /// wishlist tap, then reports any error. The heart already flipped in the tap handler stays
        /// as it is.
        /// </summary>
        private async void ProductClientOnRemoveFromWishlistCompleted(object sender, RemoveFromWishlistCompletedEventArgs e)
        {
            await myWishListImage.ScaleTo(0.9, 50, Easing.BounceOut);
            await myWishListImage.ScaleTo(1, 50, Easing.BounceIn);
            // The alert is marshalled to the main thread. On success nothing more is shown.
            Device.BeginInvokeOnMainThread(async () =>
            {
                string error = null;
                if (e.Error != null)
                    error = e.Error.Message;
                else if (e.Cancelled)
                    error = "Cancelled";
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
        /// Same as the removal handler but for additions: bounce the recorded heart, then show an
        /// alert only on error or cancellation.
        /// </summary>
        private async void ProductClientOnAddToWishlistCompleted(object sender, AddToWishlistCompletedEventArgs e)
        {

            await myWishListImage.ScaleTo(0.9, 50, Easing.BounceOut);
            await myWishListImage.ScaleTo(1, 50, Easing.BounceIn);
            Device.BeginInvokeOnMainThread(async () =>
            {
                string error = null;
                if (e.Error != null)
                    error = e.Error.Message;
                else if (e.Cancelled)
                    error = "Cancelled";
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
        /// Requests one page of categories (page `pages` of size `pageSizes`, 0 and 40 as
        /// initialised). It is called once, from the constructor.
        /// </summary>
        public void Category()
        {
            ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
            // Event-based call: completion is subscribed on this client right after the request
            // starts.
            client.GetCategoriesAsync(App.GetAppID(), pages, pageSizes, App.GetAppToken());
            client.GetCategoriesCompleted += ProductClient_GetAllCategoriesCompleted;
        }
        /// <summary>
        /// Builds the category strip on the main thread. Each category becomes a tappable
        /// StackLayout holding one label, with the category as its binding context.
        /// </summary>
        private void ProductClient_GetAllCategoriesCompleted(object sender, GetCategoriesCompletedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    string error = null;
                    if (e.Error != null)
                        error = e.Error.Message;
                    else if (e.Cancelled)
                        error = "Cancelled";
                    if (!string.IsNullOrEmpty(error))
                    {
                        await DisplayAlert("Info", error, "OK");
                        return;
                    }
                    if (e.Result != null)
                    {
                        // The result replaces the field, and one label per category is appended to
                        // the strip.
                        Categories = e.Result;
                        foreach (var item in Categories)
                        {
                            var Layout = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                Padding = new Thickness(0, 5),
                                Spacing = 0,
                                BackgroundColor = Color.Transparent
                            };
                            // The tap handler reads the category's Id from this binding context.
                            Layout.BindingContext = item;
                            var label = new Label
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions = LayoutOptions.Center,
                                Margin = new Thickness(10,5),
                            };
                            label.SetBinding(Label.TextProperty, new Binding("Name"));
                            // Pre-highlights the label whose Id matches CategoryId and records it
                            // as the current selection.
                            if (CategoryId == item.Id)
                            {
                                label.TextColor = Color.FromHex(AppSettings.DailyDealBackgroundColor);
                                CategoryName = label;
                            }
                            var tapGesture = new TapGestureRecognizer();
                            // Category tap: moves the highlight to this label, restricts the
                            // filter to this category id, and reloads from page 0 with the grid
                            // hidden until results arrive.
                            tapGesture.Tapped += async (s, ea) =>
                            {
                                if (isSeeAll)
                                {
                                    return;
                                }
                                isSeeAll = true;
                                // Cleared so the current selection is tracked by CategoryName, not
                                // CategoryId.
                                CategoryId = "";
                                var c = s as StackLayout;
                                if (c == null)
                                {
                                    return;
                                }
                                // Reset the previously highlighted label before switching.
                                CategoryName.TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor);
                                // Children[0] is the label added to this layout when the strip was
                                // built.
                                CategoryName = c.Children[0] as Label;
                                await CategoryName.ScaleTo(0.95, 50, Easing.BounceOut);
                                await CategoryName.ScaleTo(1, 50, Easing.BounceIn);
                                CategoryName.TextColor = Color.FromHex(AppSettings.DailyDealBackgroundColor);
                                var b = c.BindingContext as ProductCategory;
                                selectedCategory = b.Id;
                                if (productfilterOption == null)
                                {
                                    productfilterOption = new ProductFilterOptions();
                                }
                                // The category list is replaced with the single tapped id. Sort
                                // flags, price range and title in the filter are kept.
                                if (productfilterOption.Categories == null)
                                {
                                    productfilterOption.Categories = new ObservableCollection<string>();
                                    productfilterOption.Categories.Add(b.Id);
                                }
                                else
                                {
                                    productfilterOption.Categories.Clear();
                                    productfilterOption.Categories.Add(b.Id);
                                }
                                // The collection is emptied and ItemsSource cleared. The
                                // completion handler assigns it again and makes the grid visible.
                                ListOfProducts.Clear();
                                ListViewOfStore.ClearValue(ItemsView<Cell>.ItemsSourceProperty);
                                ListViewOfStore.IsVisible = false;
                                page = 0;
                                DailyDealProduct();
                                // The guard is released as soon as the request starts, so it
                                // covers the animation awaits only, not the wait for results.
                                isSeeAll = false;
                            };
                            Layout.Children.Add(label);
                            Layout.GestureRecognizers.Add(tapGesture);
                            CategoryScollviewStackLayout.Children.Add(Layout);
                        }
                        CategoryScollView.Content = CategoryScollviewStackLayout;
                    }
                });
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Builds orderProduct from productDetails and the selected attribute keys. Price is
        /// SpecialPrice if DealActive, else Price, plus every selected key price, times Quantity.
        /// Example: base 100, one key at 20 in one attribute and keys at 5 and 5 in another gives
        /// 100 + 20 + 10 = 130. Returns false on the first required attribute with nothing
        /// selected.
        /// </summary>
        private async Task<bool> ValidateAttributes()
        {
            orderProduct.ProductId = productDetails.ProductId;
            // Unlike addToCart(), the deal price is chosen from DealActive alone, without checking
            // DealEndingOn.
            if (productDetails.DealActive)
            {
                orderProduct.Price = productDetails.SpecialPrice;
            }
            else
            {
                orderProduct.Price = productDetails.Price;
            }
            orderProduct.Quantity = 1;
            orderProduct.OrderProductAttributes = new ObservableCollection<OrderProductAttribute>();
            // productDetails.Attributes must be non-null here. This method is reached only from
            // the SendAttributes handler, which has already indexed into it.
            foreach (var productAttribute in productDetails.Attributes)
            {
                var orderProductAttribute = new OrderProductAttribute
                {
                    AttributeId = productAttribute.Id,
                    AttributeKey = new ObservableCollection<OrderProductAttributeKey>()
                };
                // Only keys marked Selected become order keys, so an attribute can contribute
                // several keys and the sum of their prices.
                foreach (var attributeKey in productAttribute.AttributeData)
                {
                    if (attributeKey.Selected)
                    {
                        var orderProductAttributeKey = new OrderProductAttributeKey
                        {
                            AttributeKeyId = attributeKey.KeyId,
                            Price = attributeKey.Price
                        };
                        // The attribute's Price starts at its default and accumulates each
                        // selected key's price.
                        orderProductAttribute.Price += orderProductAttributeKey.Price;
                        orderProductAttribute.AttributeKey.Add(orderProductAttributeKey);
                    }
                }
                // Attributes with no selected key are left out of the order. A required one stops
                // validation below, while an optional one is skipped without notice.
                if (orderProductAttribute.AttributeKey.Count > 0)
                {
                    orderProduct.Price += orderProductAttribute.Price;
                    orderProduct.OrderProductAttributes.Add(orderProductAttribute);
                }
                else
                {
                    // The alert names the attribute by DisplayName, and the loading dialog shown
                    // by the caller is hidden here because the caller does nothing further on
                    // false.
                    if (productAttribute.ValidationRequired)
                    {
                        await DisplayAlert("Oops!!", "Please select " + productAttribute.DisplayName + " before proceeding", "Ok");
                        UserDialogs.Instance.HideLoading();
                        return false;
                    }
                }
            }
            // With Quantity fixed at 1 this leaves the price unchanged. The total including
            // attributes is what gets scaled.
            orderProduct.Price = orderProduct.Price * orderProduct.Quantity;
            return true;
        }
        /// <summary>
        /// Sends the orderProduct built by ValidateAttributes to OrderId. caller is not read.
        /// </summary>
        public void addToCart(string caller)
        {
            try
            {
                OrderClient client = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                // Requires OrderId to have been set by an earlier AddOrderAsync result, which both
                // of its callers ensure first.
                client.AddOrderItemAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, orderProduct, appConfig.GetSetting("TokenID").ToString());
                client.AddOrderItemCompleted += (o, args) =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        string error = null;
                        if (args.Error != null)
                            error = args.Error.Message;
                        else if (args.Cancelled)
                            error = "Cancelled";
                        if (!string.IsNullOrEmpty(error))
                        {
                            UserDialogs.Instance.HideLoading();
                            await DisplayAlert("Info", error, "OK");
                            return;
                        }
                        var result = args.Result;
                        if (args.Result == null)
                        {
                            UserDialogs.Instance.Toast("Problem adding product in cart!!");
                            UserDialogs.Instance.HideLoading();
                            return;
                        }
                        // On success a toast is shown and the loading dialog from the
                        // SendAttributes handler is hidden.
                        UserDialogs.Instance.Toast("Item add in cart successfully..");
                        UserDialogs.Instance.HideLoading();
                    });
                };
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reloads only when the text becomes blank, restoring the list without a title filter.
        /// Typing alone does not search.
        /// </summary>
        private void ProductSearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(productSearchBar.Text))
            {
                page = 0;
                ListOfProducts.Clear();
                ListViewOfStore.ClearValue(SfListView.ItemsSourceProperty);
                // An empty title is stored rather than null, and it is copied into every later
                // request.
                productfilterOption.ProductTitle = "";
                DailyDealProduct();
            }
        }
        /// <summary>
        /// Applies the typed text as the title filter and reloads from page 0 with the page size
        /// reset to 40.
        /// </summary>
        private void ProductSearchBar_SearchButtonPressed(object sender, EventArgs e)
        {
            page = 0;
            pageSize = 40;
            ListOfProducts.Clear();
            ListViewOfStore.ClearValue(SfListView.ItemsSourceProperty);
            // A null Text becomes an empty string and surrounding spaces are trimmed, so "  shoes
            // " is sent as "shoes".
            productfilterOption.ProductTitle = (productSearchBar.Text ?? "").Trim();
            DailyDealProduct();
        }
    }


}
