/*
 * Builds the Offers tab: a "Deals Of The Day" header and a two-column list of daily-deal products
 * that loads ten at a time from the product service as the user scrolls. Each item has its own tap
 * for the wishlist heart, the thumbnail and the cart icon. A cart tap first fetches product
 * details. Products without attributes go straight through ValidateAttributes, which fills the
 * shared orderProduct, and then addToCart. Products with attributes go to the slide-up attribute
 * menu, whose choices come back through the SendAttributes message and take the same path. Service
 * completions are sent to the main thread before they touch the UI, and isBusy keeps page loads
 * from overlapping.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Acr.UserDialogs;
using CarouselView.FormsPlugin.Abstractions;
using CourierApp.AppData;
using CourierApp.CustomRenders;
using CourierApp.OrderService;
using CourierApp.ProductService;
using CourierApp.Views.PopUp;

using CourierApp.Views.SingleProduct;
using CourierApp.Views.User;
using FFImageLoading.Forms;
using CourierApp.Converters;
using Syncfusion.DataSource;
using Syncfusion.GridCommon.ScrollAxis;
using Syncfusion.ListView.XForms;
using Syncfusion.SfRating.XForms;
using Xamarin.Forms;
using SlideOverKit;

namespace CourierApp.Views.TabbedPage
{
    /// <summary>
    /// Page built entirely in code; it uses SlideMenu, ShowMenu and HideMenu from its
    /// MenuContainerPage base to host the attribute popup that is assigned at the end of the
    /// constructor.
    /// </summary>
    public class OffersTabbedPage : MenuContainerPage
    {
        public ObservableCollection<AppBanner> headerImageList = new ObservableCollection<AppBanner>();
        private CarouselViewControl productCarousel;
        private StackLayout dailyDealStackLayout;
        private Label seeAllLabel;
        private CustomScrollView dailDealScollView;
        private StackLayout dailDealScollviewStackLayout;
        private ObservableCollection<ProductCategory> Categories = new ObservableCollection<ProductCategory>();
        /// <summary>
        /// Width figure that picks the layout sizes: at 350 or less, thumbnails get height 123 and
        /// list cells 250; above 350 they get 153 and 290. It is also divided by 2.2 for the deal
        /// strip height, so 400 gives about 181.8.
        /// </summary>
        private double widths;
        private int SlidePosition;
        /// <summary>
        /// Next page number sent in the product filter. It starts at the int default of 0 and moves
        /// up by one only after a non-null result has been added to the list, so a failed request
        /// is retried with the same number.
        /// </summary>
        private int page;
        private ScrollAxisBase scrollRows;
        private VisualContainer visualContainer;
        private AppConfig appConfig = new AppConfig();
        private Label CategoryName = new Label();
        /// <summary>
        /// Details of the product last tapped for the cart. Each GetProductDetails result replaces
        /// it, and ValidateAttributes and the SendAttributes handler both read it, so they always
        /// work on the most recent tap.
        /// </summary>
        private ProductDetails productDetails = new ProductDetails();
        /// <summary>
        /// Cart order ID. It stays empty until AddOrder returns one; after that, later cart
        /// additions reuse it and skip creating another order.
        /// </summary>
        private string OrderId = "";
        /// <summary>
        /// Single order line. ValidateAttributes rebuilds it before each add, and addToCart sends
        /// it to the order service.
        /// </summary>
        private OrderProduct orderProduct = new OrderProduct();
        public ObservableCollection<ProductData> categoryofProductList = new ObservableCollection<ProductData>();
        /// <summary>
        /// Collection the list shows. The first page's result replaces it, and later pages are
        /// appended to it one item at a time.
        /// </summary>
        public ObservableCollection<ProductData> ListOfDailyDeal = new ObservableCollection<ProductData>();
        private SfListView ListViewOfStore;
        /// <summary>
        /// Spinner shown as the list footer. It runs from the moment a page request starts until
        /// its completion handler has finished with the result or the error.
        /// </summary>
        public ActivityIndicator Indicator = new ActivityIndicator();
        /// <summary>
        /// Reassigned every time the item template builds a cell, so it holds the cart icon of the
        /// most recently built cell.
        /// </summary>
        private CachedImage mycartImage;
        /// <summary>
        /// Reassigned by each cell build and again by each wishlist tap, so the wishlist completion
        /// handlers animate the heart that was tapped last.
        /// </summary>
        CachedImage myWishListImage;
        /// <summary>
        /// Set while a thumbnail tap is pushing the product page, so that a second tap during the
        /// push is ignored.
        /// </summary>
        private bool productImageTapped;
        /// <summary>
        /// True while a product page request is outstanding; ScrollRows_Changed checks it so that
        /// only one page load runs at a time.
        /// </summary>
        private bool isBusy;

        public OffersTabbedPage()
        {
            // Sets up the tab title and icon, subscribes to attribute choices, builds the header
            // and the list, starts loading the first deal page, and finally assigns SlideMenu.
            Title = "Offers";
            // Device.OnPlatform takes the iOS, Android and Windows values in that order; the
            // Android value is a bare resource name, with no folder and no extension.
            Icon = (FileImageSource)
                   Device.OnPlatform("Icons/offers.png", "offers", $"Icons/offers.png");
      
            // Receives the attribute choices the popup sends back. It merges them into
            // productDetails, then validates and adds the product to the cart. This is the same
            // path a cart tap takes for a product that has no attributes.
            MessagingCenter.Subscribe<object, ObservableCollection<ProductAttribute>>(this, "SendAttributes", async (sender, selectedAttribute) =>
            {
                // Messages from any sender other than the current SlideMenu are ignored.
                if (sender != SlideMenu) return;
                try
                {
                    // Closes the popup before the cart work starts, so the loading dialog is not
                    // covered by the menu.
                    HideMenu();
                    // Walks both collections in step, by index. It replaces only the first entry
                    // whose Id matches the entry at the same position, then stops. For every index
                    // it reaches, selectedAttribute must have an entry; otherwise the exception
                    // ends in the empty catch.
                    for (int i = 0; i < productDetails.Attributes.Count; i++)
                    {
                        if (productDetails.Attributes[i].Id == selectedAttribute[i].Id)
                        {
                            productDetails.Attributes[i] = selectedAttribute[i];
                            break;
                        }
                    }

                    // The loading dialog opens here. Every later branch hides it: the error, null
                    // and offline branches do so directly, and the success path does so in
                    // addToCart's completion.
                    UserDialogs.Instance.ShowLoading("Loading..");
                    // ValidateAttributes shows its own alert and hides the loading dialog when a
                    // required attribute has no selection. In that case nothing is added to the
                    // cart.
                    if (await ValidateAttributes())
                    {
                        // No cart order exists yet, so one is created first and the item is added
                        // once its ID comes back.
                        if (string.IsNullOrWhiteSpace(OrderId))
                        {
                            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                            {
                                var client = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                                // Creates an order for the stored user and location, using the
                                // stored user token.
                                client.AddOrderAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                                // The service client raises this event when AddOrder finishes; the
                                // handler passes the work to the main thread because it shows
                                // dialogs.
                                client.AddOrderCompleted += (ob, args) =>
                                {
                                    Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        string error = null;
                                        // The call error's message takes precedence; a cancelled
                                        // call is reported as the text "Cancelled", and a
                                        // non-empty text means failure.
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
                                            // A null result means no order was created. With no
                                            // stored UserID the user is asked to log in; otherwise
                                            // a toast reports that the cart could not be obtained.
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
                                                                // On OK, the whole app is restarted at StartPage and
                                                                // the Login1.IsGest flag is cleared.
                                                                Application.Current.MainPage = new StartPage();
                                                                Login1.IsGest = false;
                                                            }
                                                        }
                                                    });
                                                    return;
                                                }
                                                UserDialogs.Instance.Toast("Unable to get cart");
                                                return;
                                            }
                                            // Keeps the new order ID so the next cart tap goes
                                            // straight to addToCart without creating another
                                            // order.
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
                            // An order already exists, so the item is added to it directly.
                            addToCart("addToCart");
                        }
                    }
                }
                catch (Exception)
                {
                }
            });
            // Horizontal header strip, 40 high, with a negative margin of 5 on every side and the
            // configured daily-deal background color.
            var dailyDealHeader = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,

                HeightRequest = 40,
                Margin = new Thickness(-5),
                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor)
            };

            var dailyDealLabel = new Label()
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
               FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                Text = " Deals Of The Day",
                TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
                VerticalOptions = LayoutOptions.Center
            };

            seeAllLabel = new Label()
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
             FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                Text = "See All",
                Margin = new Thickness(10, 3),
                TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
                VerticalOptions = LayoutOptions.Center
            };

            dailyDealHeader.Children.Add(dailyDealLabel);
            // A tap recognizer with no Tapped handler attached, added to the header strip.
            var TapOnDailyDealHeader = new TapGestureRecognizer();
            dailyDealHeader.GestureRecognizers.Add(TapOnDailyDealHeader);


            // Vertical stack that holds the header strip and, below it, the horizontal deal scroll
            // view; it is the first child of the page content.
            dailyDealStackLayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Padding = new Thickness(0)
            };
            dailyDealStackLayout.Children.Add(dailyDealHeader);

            dailDealScollView = new CustomScrollView()
            {
                Orientation = ScrollOrientation.Horizontal,
            };
            // Horizontal stack whose height follows widths / 2.2, so a widths value of 400
            // requests about 181.8.
            dailDealScollviewStackLayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                HeightRequest = widths / 2.2,
            };
            dailyDealStackLayout.Children.Add(dailDealScollView);

            // Starts loading page 0 of the daily deals. The result reaches
            // ProductClient_GetProductsCompleted, which queues its work on the main thread.
            SearchingProduct();

            // Product grid. Each item is a framed card with a title and heart, a thumbnail, a
            // price row with a cart icon, and an optional rating.
            ListViewOfStore = new SfListView()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                ItemSpacing = new Thickness(2),
                ItemTemplate = new DataTemplate(() =>
                {
                    var storelayout = new StackLayout()
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(0, 2),

                        Spacing = 1,
                    };

                    var titleAndWishlist = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(5, 2)
                    };
                    var productTitle = new Label()
                    {
                        TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        Margin = new Thickness(10, 0),
                        LineBreakMode = LineBreakMode.TailTruncation
                    };
                    // The title binds to ProductTitle and is cut off with an ellipsis at the end
                    // when it is too long for the row.
                    productTitle.SetBinding(Label.TextProperty, new Binding("ProductTitle"));
                    myWishListImage = new CachedImage()
                    {
                        HeightRequest = 32,
                        HorizontalOptions = LayoutOptions.End,
                        VerticalOptions = LayoutOptions.Center,
                        Aspect = Aspect.AspectFit,
                        DownsampleToViewSize = true,
                        RetryCount = 3,
                        RetryDelay = 250,
                    };
                    // Two data triggers on InWishList choose the heart icon: true sets the filled
                    // heart and false sets the unfilled one. Flipping the property therefore
                    // updates the icon without any code.
                    DataTrigger WishTrue = new DataTrigger(typeof(CachedImage));
                    WishTrue.Value = true;
                    DataTrigger WishFalse = new DataTrigger(typeof(CachedImage));
                    WishFalse.Value = false;
                    Setter CartFilled = new Setter
                    {
                        Property = CachedImage.SourceProperty,
                        Value = Device.OnPlatform("Icons/filledheart.png","filledheart.png","Icons/filledheart.png")
                    };
                    Setter CartUnfilled = new Setter
                    {
                        Property = CachedImage.SourceProperty,
                        Value = Device.OnPlatform("Icons/unfilledheart.png","unfilledheart","Icons/unfilledheart.png")
                    };
                    WishTrue.Setters.Add(CartFilled);
                    WishTrue.Binding = new Binding("InWishList");
                    WishFalse.Setters.Add(CartUnfilled);
                    WishFalse.Binding = new Binding("InWishList");
                    myWishListImage.Triggers.Add(WishTrue);
                    myWishListImage.Triggers.Add(WishFalse);
                    var Wishlist = new TapGestureRecognizer();
                    // A wishlist tap flips InWishList at once, so the heart changes before the
                    // service replies. It then calls RemoveFromWishlist or AddToWishlist,
                    // depending on the value before the flip.
                    Wishlist.Tapped += (sender, e) =>
                    {
                        try
                        {
                            // Both variables hold the same cast of the tapped image's binding
                            // context; the null check on one covers the other.
                            var k = ((CachedImage)sender).BindingContext as ProductData;
                            var selectedItem = ((CachedImage)sender).BindingContext as ProductData;

                            if (selectedItem == null)
                                return;

                            // Remembers the tapped heart so that the completion handler animates
                            // this image rather than the one from the last built cell.
                            myWishListImage = (CachedImage)sender;
                            if (k.InWishList)
                            {
                                k.InWishList = !k.InWishList;
                                var client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                // The remove call sends the app ID, the stored UserID, the product
                                // ID and the stored TokenID.
                                client.RemoveFromWishlistAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), k.ProductId, appConfig.GetSetting("TokenID").ToString());
                                client.RemoveFromWishlistCompleted += ProductClientOnRemoveFromWishlistCompleted;
                            }
                            else
                            {
                                k.InWishList = !k.InWishList;
                                var client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                client.AddToWishlistAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), k.ProductId, appConfig.GetSetting("TokenID").ToString());
                                client.AddToWishlistCompleted += ProductClientOnAddToWishlistCompleted;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    };
                    myWishListImage.GestureRecognizers.Add(Wishlist);
                    titleAndWishlist.Children.Add(productTitle);
                    // The heart is only placed in the row when the AppMyWhishList setting is on;
                    // otherwise the image is built and wired but never shown.
                    if (AppSettings.AppMyWhishList)
                    {
                        titleAndWishlist.Children.Add(myWishListImage);
                    }

                    var productThumbnail = new CachedImage()
                    {
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center,
                        Aspect = Aspect.AspectFill,
                        DownsampleToViewSize = true,
                        RetryCount = 3,
                        RetryDelay = 250,
                        LoadingPlaceholder = Device.OnPlatform("Icons/loading.png","loading","Icons/loading.png"),
                        ErrorPlaceholder = Device.OnPlatform("Icons/error.png","error","Icons/error.png"),
                    };
                    // Picks the thumbnail height from widths: a value of 320 gives 123, and a
                    // value of 400 gives 153.
                    if (widths <= 350)
                    {
                        productThumbnail.HeightRequest = 123;
                    }
                    else if (widths > 350)
                    {
                        productThumbnail.HeightRequest = 153;
                    }
                    productThumbnail.SetBinding(CachedImage.SourceProperty, new Binding("ThumbnailImage"));

                    var productthumbnailGesture = new TapGestureRecognizer();
                    // A thumbnail tap opens the product page for the bound item.
                    productthumbnailGesture.Tapped += async (sender, e) =>
                    {
                        try
                        {
                            // Ignores taps while an earlier one is still pushing a page.
                            if (productImageTapped)
                                return;

                            productImageTapped = true;

                            var k = ((CachedImage)sender).BindingContext as ProductData;
                            var selectedItem = ((CachedImage)sender).BindingContext as ProductData;

                            if (selectedItem == null)
                                return;


                            // Opens the Product page with the item's ProductId and an empty second
                            // argument; the flag is cleared only after the push completes.
                            await Navigation.PushAsync(new Product(k.ProductId, ""));
                            productImageTapped = false;
                        }
                        catch (Exception)
                        {
                        }
                    };
                    productThumbnail.GestureRecognizers.Add(productthumbnailGesture);


                    //Store Details
                    var DetailsStack2 = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(10)

                    };


                    //Getting Price Label
                    var DetailsStack3 = new StackLayout()
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        IsVisible = true
                    };

                    // The plain price box and the DailyDealBox are both bound to DealActive,
                    // through the two converters, so the converter results decide which price
                    // display each card shows.
                    DetailsStack3.SetBinding(VisualElement.IsVisibleProperty, new Binding("DealActive", converter: new NoDailDealConverter()));

                    var storeName = new Label
                    {
                        TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        
                        FontAttributes = FontAttributes.Bold,
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                      
                    };
                    // Formats the bound Price with a rupee sign, so a price of 499 shows as "₹
                    // 499".
                    storeName.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "₹ {0}"));
                    DetailsStack3.Children.Add(storeName);

                    var DailyDealBox = new StackLayout()
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        IsVisible = false
                    };

                    // Starts hidden; the DealActive binding through DailDealConverter switches it
                    // on.
                    DailyDealBox.SetBinding(VisualElement.IsVisibleProperty, new Binding("DealActive", converter: new DailDealConverter()));

                    // Shows the regular Price struck through next to the bound DealPrice.
                    var ProductActualPrice = new ExtendedLabel()
                    {
                        TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                       FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        
                        FontAttributes = FontAttributes.Bold,
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        IsStrikeThrough = true,
                        
                    };
                    ProductActualPrice.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "₹ {0}"));
                    var ProductDealPrice = new Label()
                    {
                        TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                       FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        
                        FontAttributes = FontAttributes.Bold,
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                       
                    };
                    ProductDealPrice.SetBinding(Label.TextProperty, new Binding("DealPrice", stringFormat: "₹ {0}"));
                    DailyDealBox.Children.Add(ProductActualPrice);
                    DailyDealBox.Children.Add(ProductDealPrice);



                    // Cart icon for each card; a tap on it runs the add-to-cart flow for that
                    // card's product.
                    mycartImage = new CachedImage()
                    {
                        HeightRequest=32,
                        HorizontalOptions = LayoutOptions.End,
                        VerticalOptions = LayoutOptions.Center,
                        Aspect = Aspect.AspectFit,
                        DownsampleToViewSize = true,
                        RetryCount = 3,
                        RetryDelay = 250,
                        Source = Device.OnPlatform("Icons/filledcart.png","filledcart","Icons/filledcart.png"),
                    };

                    var TapOnAddToCart = new TapGestureRecognizer();
                    // A cart tap plays a short press animation, shows the loading dialog, and
                    // fetches the product's details to decide whether attributes must be chosen
                    // first.
                    TapOnAddToCart.Tapped += async (sender, e) =>
                    {
                        // Shrinks the icon to 95% over 50 ms and then restores it over 50 ms,
                        // awaited before the loading dialog appears.
                        await ((CachedImage)sender).ScaleTo(0.95, 50, Easing.BounceOut);
                        await ((CachedImage)sender).ScaleTo(1, 50, Easing.BounceIn);

           UserDialogs.Instance.ShowLoading("Loading..");

                        try
                        {
                            var selectedItem = ((CachedImage)sender).BindingContext as ProductData;
                            var dd = ((CachedImage)sender).BindingContext as ProductData;

                            if (selectedItem == null)
                            {
                                UserDialogs.Instance.HideLoading();
                                return;
                            }

                            var client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                            // Requests the details with the stored UserID and LocationID and the
                            // app token.
                            client.GetProductDetailsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), selectedItem.ProductId, appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());
                            client.GetProductDetailsCompleted += (o, es) =>
                            {
                                try
                                {
                                    Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        string error = null;
                                        if (es.Error != null)
                                            error = es.Error.Message;
                                        else if (es.Cancelled) error = "Cancelled";
                                        if (!string.IsNullOrEmpty(error))
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            await DisplayAlert("Info", error, "OK");
                                        }
                                        else
                                        {
                                            // A null details result falls through with no branch
                                            // taken.
                                            if (es.Result != null)
                                            {
                                                // Stores the details so that ValidateAttributes and
                                                // the later SendAttributes handler work on this
                                                // product.
                                                productDetails = es.Result;
                                                // With no attributes there is nothing to choose, so
                                                // the product goes through validation and into the
                                                // cart directly, following the same order-creation
                                                // steps as the SendAttributes handler.
                                                if (productDetails.Attributes == null || productDetails.Attributes.Count == 0)
                                                {
                                                    try
                                                    {
                                                        if (await ValidateAttributes())
                                                        {
                                                            if (string.IsNullOrWhiteSpace(OrderId))
                                                            {
                                                                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                                                                {
                                                                    var ordClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                                                                    ordClient.AddOrderAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                                                                    ordClient.AddOrderCompleted += (ob, args) =>
                                                                    {
                                                                        Device.BeginInvokeOnMainThread(async () =>
                                                                        {
                                                                            string error1 = null;
                                                                            if (args.Error != null)
                                                                                error1 = args.Error.Message;
                                                                            else if (args.Cancelled) error1 = "Cancelled";
                                                                            if (!string.IsNullOrEmpty(error1))
                                                                            {
                                                                                UserDialogs.Instance.HideLoading();
                                                                                await DisplayAlert("Info", error1, "OK");
                                                                            }
                                                                            else
                                                                            {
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
                                                    catch (Exception ex)
                                                    {
                                                        UserDialogs.Instance.HideLoading();
                                                        // Shows the innermost useful message: the inner
                                                        // exception's message when there is one, otherwise
                                                        // the exception's own message.
                                                        UserDialogs.Instance.Alert((ex.InnerException ?? ex).Message, "Info", "Ok");
                                                    }
                                                }
                                                else
                                                {
                                                    // The product has attributes, so its details are
                                                    // sent under "SlideUpMenu" for the popup and the
                                                    // menu opens. The user's choices come back through
                                                    // the SendAttributes subscription in the
                                                    // constructor.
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
                                }
                            };
                        }
                        catch (Exception)
                        {
                            // Hides the loading dialog when the tap handler throws before or while
                            // starting the details request.
                            UserDialogs.Instance.HideLoading();
                        }
                    };
                    mycartImage.GestureRecognizers.Add(TapOnAddToCart);

                    // The price row holds both price boxes, with the cart icon last, at the right.
                    DetailsStack2.Children.Add(DetailsStack3); //Price
                    DetailsStack2.Children.Add(DailyDealBox);
                    DetailsStack2.Children.Add(mycartImage);//Image

                    // Read-only five-star rating bound to Rating; items are 15 in size on iOS and
                    // Android and 20 on Windows.
                    var storeRating = new SfRating()
                    {
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        ItemCount = 5,
                        Margin = new Thickness(10, 0),
                        ReadOnly = true,
                        VerticalOptions = LayoutOptions.Center,
                        ItemSize = Convert.ToInt32(Device.OnPlatform("15", "15", "20"))
                    };
                    storeRating.SetBinding(SfRating.ValueProperty, new Binding("Rating"));

                    storelayout.Children.Add(titleAndWishlist);
                    storelayout.Children.Add(productThumbnail);
                    storelayout.Children.Add(DetailsStack2);
                    // The rating row is only added when the AppRatingList setting is on.
                    if (AppSettings.AppRatingList)
                    {
                        storelayout.Children.Add(storeRating);
                    }


                    // Card frame with a shadow, a corner radius of 10 and a margin of 4; each cell
                    // wraps the whole item layout in it.
                    var storeFrame = new Frame
                    {
                        Padding = new Thickness(2),
                        HasShadow = true,
                        CornerRadius = 10,
                        Margin = new Thickness(4),
                        BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor)
                    };
                    storeFrame.Content = storelayout;
                    return new ViewCell { View = storeFrame };
                })
            };

            // The footer shows the shared Indicator, so the spinner appears at the end of the list
            // while a page is loading.
            ListViewOfStore.FooterTemplate = new DataTemplate(() =>
            {
                return Indicator;
            });

            //Scroll Buy AXis to get last displayed index
            visualContainer = ListViewOfStore.GetType().GetRuntimeProperties()
                                      .First(p => p.Name == "VisualContainer").GetValue(ListViewOfStore) as VisualContainer;

            scrollRows =
                visualContainer.GetType().GetRuntimeProperties()
                               .First(p => p.Name == "ScrollRows").GetValue(visualContainer) as ScrollAxisBase;

            // Every scroll change goes to ScrollRows_Changed, which decides whether to load the
            // next page.
            scrollRows.Changed += ScrollRows_Changed;

            // Two columns per row, which is why ScrollRows_Changed halves the item count to get
            // the row count.
            ListViewOfStore.LayoutManager = new GridLayout
            {
                SpanCount = 2
            };

            if (widths <= 350)
            {
                // Cell height follows the same widths threshold as the thumbnails: 250 at 350 or
                // less, 290 above it.
                ListViewOfStore.ItemSize = 250;
            }
            else if (widths > 350)
            {
                ListViewOfStore.ItemSize = 290;
            }

            ListViewOfStore.IsScrollBarVisible = false;
            ListViewOfStore.SelectionBackgroundColor = Color.Transparent;
            // SingleDeselect lets a second tap clear a selection, and the transparent selection
            // color keeps tapped cards from changing color.
            ListViewOfStore.SelectionMode = Syncfusion.ListView.XForms.SelectionMode.SingleDeselect;
            // Binds the still-empty collection; the first page's result replaces it and binds
            // again.
            ListViewOfStore.ItemsSource = ListOfDailyDeal;

            var maincontent = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                Spacing = 0
            };


            maincontent.Children.Add(dailyDealStackLayout);

            maincontent.Children.Add(ListViewOfStore);


            // Deal header on top and the grid below; this becomes the page content unless the
            // empty design replaces it.
            Content = maincontent;

            // Assigned last. The SendAttributes handler compares its sender with this instance,
            // and ShowMenu opens it.
            SlideMenu = new PopupOfAttribute();

        }

        /// <summary>
        /// Shown when the first page comes back null: a white screen with the no-offers image and
        /// message.
        /// </summary>
        public void OffersPageEmptyDesign()
        {
            //Backgroundlayout
            var backgroundLayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor=Color.White
            };

            var imageAndLabelLayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White
            };

            var pickedOrderMessageImage = new Image()
            {
                HorizontalOptions=LayoutOptions.CenterAndExpand,
                VerticalOptions=LayoutOptions.Center,
                Aspect = Aspect.AspectFill,
                Source = Device.OnPlatform("Icons/NoOffers.png","NoOffers","Icons/NoOffers.png"),
                Scale = 0.9,
            };

            var pickedOrderMessageLabel = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Text = "No Offers are Currently available yet.....",
                TextColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                FontSize = 15,

            };


            imageAndLabelLayout.Children.Add(pickedOrderMessageImage);
            imageAndLabelLayout.Children.Add(pickedOrderMessageLabel);

            backgroundLayout.Children.Add(imageAndLabelLayout);

            // Replacing Content removes the header and the list from the page.
            Content = backgroundLayout;
        }

        public void SearchingProduct()
        {
            // Requests the next page of daily deals; without a network connection it only shows an
            // alert and leaves isBusy as it was.
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                // Set here as well as in ScrollRows_Changed, so the constructor's first request
                // also blocks scroll-triggered loads.
                isBusy = true;
                Indicator.Color = Color.FromHex(AppSettings.DailyDealBackgroundColor);
                Indicator.IsRunning = true;
                var searchProductByCategoryClient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                // Asks for daily deals only, ten per page, at the current page number, for the
                // stored user and location.
                searchProductByCategoryClient.GetProductsAsync(
                    MelteRia.Security.App.GetAppID(),
                    appConfig.GetSetting("UserID").ToString(),
                    new ProductFilterOptions()
                    {
                        DailyDeals = true,
                        Page = page,

                        PageSize = 10,
                    },appConfig.GetSetting("LocationID").ToString(),
                    MelteRia.Security.App.GetAppToken());
                // ProductClient_GetProductsCompleted handles the result, appends it, and advances
                // page.
                searchProductByCategoryClient.GetProductsCompleted += ProductClient_GetProductsCompleted;
            }
            else
                UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
        }

        /// <summary>
        /// Runs on every scroll change and starts the next page load when the last visible row is
        /// the last row of the grid.
        /// </summary>
        private void ScrollRows_Changed(object sender, ScrollChangedEventArgs e)
        {
            //Getting last displayed index in body part
            int lastVisibleIndex = scrollRows.LastBodyVisibleLineIndex;

            //HeaderLine
            var HeaderCount = ListViewOfStore.HeaderTemplate == null || ListViewOfStore.IsStickyHeader ? 0 : 1;
            // The footer counts as one extra line when a footer template exists and it is not
            // sticky, which is the case for the Indicator footer here.
            var FooterCount = ListViewOfStore.FooterTemplate == null || ListViewOfStore.IsStickyFooter ? 0 : 1;
            // Items plus header and footer lines; halved with integer division for the two
            // columns. With 10 items and the footer, 11 / 2 - 1 gives 4, so the load starts when
            // row 4 is the last one visible. With 20 items it starts at row 9.
            var ListCount = ListViewOfStore.DataSource.DisplayItems.Count + HeaderCount + FooterCount;
            //Got loading Items from Internet
            if (lastVisibleIndex == ((ListCount / 2) - 1))
            {
          // A request is already in flight, so this scroll change does nothing.
          if (isBusy)
                    return;
                isBusy = true;

                // With fewer items than one page of 10, the first page was already short, so no
                // further page is requested and the flag is released.
                if (ListOfDailyDeal.Count < 10)
                {
                    isBusy = false;
                    return;
                }
                SearchingProduct();
            }

        }

        /// <summary>
        /// Handles each page result on the main thread: it reports errors, shows the empty design
        /// or a toast when there is no result, and otherwise adds the items and advances page.
        /// </summary>
        private void ProductClient_GetProductsCompleted(object sender,
                                                     GetProductsCompletedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                string error = null;
                if (e.Error != null)
                    error = e.Error.Message;
                else if (e.Cancelled) error = "Cancelled";

                // On failure the spinner stops and isBusy is cleared, but page stays the same, so
                // the next scroll to the end asks for that page again.
                if (!string.IsNullOrEmpty(error))
                {
                    Indicator.IsRunning = false;
                    isBusy = false;
                    await DisplayAlert("Info", error, "OK");
                    return;

                }

                // A null result on the first page means there are no offers at all, so the empty
                // design replaces the page. Later on, it only means there are no more items.
                if (e.Result == null)
                {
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
                    return;
                }



                if (e.Result != null)
                {
                    var result = e.Result;

                    // First page: missing thumbnails get the no-image placeholder. The result then
                    // replaces the collection, and ItemsSource must be set again because the list
                    // still refers to the old empty collection.
                    if (ListOfDailyDeal.Count == 0)
                    {
                        foreach (var r in result)
                        {
                            if (string.IsNullOrEmpty(r.ThumbnailImage))
                            {
                                // Same platform-specific placeholder rule as the other images: on
                                // Android the bare name "noimage", elsewhere the Icons path.
                                r.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                            }
                        }

                        ListOfDailyDeal = result;
                        ListViewOfStore.ItemsSource = ListOfDailyDeal;
                    }
                    else
                    {
                        foreach (var r in result)
                        {
                            if (string.IsNullOrEmpty(r.ThumbnailImage))
                            {
                                r.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                            }
                            // Later pages are appended one at a time to the bound collection, so
                            // the list grows in place and keeps its scroll position.
                            ListOfDailyDeal.Add(r);
                        }

                    }

                    // Advances to the next page only after a non-null result has been added, then
                    // releases the spinner and the busy flag.
                    page++;
                    Indicator.IsRunning = false;
                    isBusy = false;
                }
            });
        }


        /// <summary>
        ///  WishList
        /// </summary>
        private async void ProductClientOnRemoveFromWishlistCompleted(object sender, RemoveFromWishlistCompletedEventArgs e)
        {
            // Plays the press animation on the last tapped heart, then reports any error on the
            // main thread. InWishList was already flipped when the tap happened.
            await myWishListImage.ScaleTo(0.9, 50, Easing.BounceOut);
            await myWishListImage.ScaleTo(1, 50, Easing.BounceIn);
            Device.BeginInvokeOnMainThread(async () =>
            {
                // The error message takes precedence over cancellation, as in the other completion
                // handlers.
                string error = null;
                if (e.Error != null)
                    error = e.Error.Message;
                else if (e.Cancelled) error = "Cancelled";

                if (!string.IsNullOrEmpty(error))
                {
                    await DisplayAlert("Info", error, "OK");
                    return;
                }

                var result = e.Result;
            });
        }

        private async void ProductClientOnAddToWishlistCompleted(object sender, AddToWishlistCompletedEventArgs e)
        {
            // Same steps as the remove handler: it animates the last tapped heart, then shows an
            // alert if the add failed or was cancelled.
            await myWishListImage.ScaleTo(0.9, 50, Easing.BounceOut);
            await myWishListImage.ScaleTo(1, 50, Easing.BounceIn);
            Device.BeginInvokeOnMainThread(async () =>
            {
                string error = null;
                if (e.Error != null)
                    error = e.Error.Message;
                else if (e.Cancelled) error = "Cancelled";

                if (!string.IsNullOrEmpty(error))
                {
                    await DisplayAlert("Info", error, "OK");
                    return;
                }

                var result = e.Result;
            });
        }

        /// <summary>
        /// Attributes
        /// </summary>

        private async Task<bool> ValidateAttributes()
        {
            // Builds orderProduct from productDetails: a base price, quantity 1, and one entry per
            // attribute that has selected keys. It returns false, after an alert and hiding the
            // loading dialog, when a required attribute has no selection. Callers only go on to
            // addToCart on true.
            orderProduct.ProductId = productDetails.ProductId;
            // Uses SpecialPrice while a deal is active and the regular Price otherwise.
            if (productDetails.DealActive)
            {
                orderProduct.Price = productDetails.SpecialPrice;
            }
            else
            {
                orderProduct.Price = productDetails.Price;
            }

            orderProduct.Quantity = 1;
            // Starts a fresh attribute list so that choices from an earlier product are not
            // carried into this order line.
            orderProduct.OrderProductAttributes = new ObservableCollection<OrderProductAttribute>();
            // Each selected key adds its price to its attribute's price. For example, a base of
            // 200 with one attribute whose selected keys cost 20 and 30 gives an attribute price
            // of 50 and a line price of 250.
            foreach (var attribute in productDetails.Attributes)
            {
                var orderProductAttribute = new OrderProductAttribute();
                orderProductAttribute.AttributeId = attribute.Id;
                orderProductAttribute.AttributeKey = new ObservableCollection<OrderProductAttributeKey>();
                foreach (var key in attribute.AttributeData)
                {
                    if (key.Selected)
                    {
                        var keySelected = new OrderProductAttributeKey();
                        keySelected.AttributeKeyId = key.KeyId;
                        keySelected.Price = key.Price;
                        orderProductAttribute.Price += keySelected.Price;
                        orderProductAttribute.AttributeKey.Add(keySelected);
                    }
                }

                // Only attributes that have at least one selected key are priced and added. An
                // unselected attribute is skipped unless ValidationRequired is set, in which case
                // validation fails.
                if (orderProductAttribute.AttributeKey.Count > 0)
                {
                    orderProduct.Price += orderProductAttribute.Price;
                    orderProduct.OrderProductAttributes.Add(orderProductAttribute);
                }
                else if (attribute.ValidationRequired)
                {
                    // Names the missing attribute in the alert, for example "Please select Size
                    // before proceeding" for an attribute whose DisplayName is Size.
                    await DisplayAlert("Oops!!", "Please select " + attribute.DisplayName + " before proceeding", "Ok");
                    UserDialogs.Instance.HideLoading();
                    return false;
                }
            }
            // Scales the unit price by the quantity; with the quantity fixed at 1 the total stays
            // as computed, for example 250.
            orderProduct.Price *= orderProduct.Quantity;

            return true;
        }


        /// <summary>
        /// Add to Cart
        /// </summary>
    
        public void addToCart(string caller)
        {
            try
            {
                // Sends the prepared orderProduct to the order held in OrderId with the stored
                // user token. The result is reported on the main thread, and the loading dialog
                // opened by the caller is hidden in every outcome.
                var ordClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                ordClient.AddOrderItemAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, orderProduct, appConfig.GetSetting("TokenID").ToString());
                ordClient.AddOrderItemCompleted += (o, args) =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        string error = null;
                        if (args.Error != null)
                            error = args.Error.Message;
                        else if (args.Cancelled) error = "Cancelled";
                        // A failed or cancelled call hides the loading dialog and shows the error
                        // text in an alert.
                        if (!string.IsNullOrEmpty(error))
                        {
                            UserDialogs.Instance.HideLoading();
                            await DisplayAlert("Info", error, "OK");
                        }
                        else
                        {
                            var result = args.Result;
                            // A null result means the item was not added; the dialog is hidden and
                            // a failure toast is shown before returning.
                            if (args.Result == null)
                            {
                                UserDialogs.Instance.HideLoading();
                                UserDialogs.Instance.Toast("Problem adding product in cart!!");
                                return;
                            }
                            else
                            {
                                // A non-null result counts as success; the toast appears and the
                                // dialog is hidden just below.
                                UserDialogs.Instance.Toast("Item add in cart successfully..");
                            }
                        }
                        UserDialogs.Instance.HideLoading();
                    });
                };
            }
            catch (Exception)
            {
                // Hides the loading dialog when creating the client or starting the call throws.
                UserDialogs.Instance.HideLoading();
            }

        }
    }
}
