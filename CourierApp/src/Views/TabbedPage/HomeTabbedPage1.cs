/*
 * Builds the home tab of a shopping app in code and fills it from a product web service. The
 * constructor starts an eight-second banner timer and sends three requests: banners, categories,
 * and the server's ordered list of home sections. When online, DashboardList builds the scrolling
 * page skeleton synchronously, so the completion handlers, which post their UI work to the main
 * thread, find the carousel, category strip and section containers they fill. Offline, a refresh
 * screen reruns the same three loads. All product rows share one tile layout and two page-wide
 * flags, isNavigate and isSeeAll, that drop extra taps while a page push is running.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Acr.UserDialogs;
using CarouselView.FormsPlugin.Abstractions;
using CourierApp.AppData;
using CourierApp.CustomRenders;
using CourierApp.ProductService;
using CourierApp.Views.Location;
using CourierApp.Views.Store;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace CourierApp.Views.TabbedPage
{
    public class HomeTabbedPage1 : ContentPage
    {
        /// <summary>
        /// Settings store used for DeviceWidth, UserID and LocationID. UserID and LocationID are
        /// read again for every product request, so a change to them affects the next request
        /// without rebuilding the page. The section-list handler can also write UserID back.
        /// </summary>
        readonly AppConfig appConfig = new AppConfig();
        /// <summary>
        /// Banner carousel. HomePageUIDesign creates a new one on every call, the banner handler
        /// sets its ItemsSource, and the constructor's timer sets its Position.
        /// </summary>
        CarouselViewControl productCarousel;
        StackLayout productStackLayout;
        readonly Label CategoryName = new Label();
        StackLayout fashionProductStackLayout1;
        StackLayout mainScrollviewStackLayout;
        StackLayout mainScrollviewStackLayout1;
        StackLayout mainProductStackLayout;
        StackLayout dailyDealStackLayout;
        StackLayout mostViewedStackLayout;
        StackLayout newProductStackLayout;
        StackLayout mostPurchasedStackLayout;
        /// <summary>
        /// Page size sent with the category request. Since pages stays 0, the request asks for the
        /// first 30 categories only.
        /// </summary>
        readonly int pagesizes = 30;
        /// <summary>
        /// Device width read once in the constructor. Every size on the page comes from it. For a
        /// width of 360: carousel 180 high, category images 180 × 90, section rows about 163.6
        /// high, tiles 112.5 wide, thumbnails 80 × about 106.7.
        /// </summary>
        double widths;
        Label mostPurchasedseeAllLabel;
        Label seeAllNewProductLabel;
        Label seeAllLabel;
        Label seeAllMostviewLabel;
        /// <summary>
        /// Index of the banner the timer shows. It steps once per tick and wraps to 0 when it
        /// reaches headerImageList.Count.
        /// </summary>
        int SlidePosition;
        Label CategoryHeaderLabel;
        /// <summary>
        /// Banners that have a thumbnail URL, in server order. It is the carousel's ItemsSource and
        /// sets the bound the timer wraps at.
        /// </summary>
        public ObservableCollection<AppBanner> headerImageList = new ObservableCollection<AppBanner>();
        ObservableCollection<ProductCategory> Categories = new ObservableCollection<ProductCategory>();
        /// <summary>
        /// Holds the product list from the most recent generic category reply. Each reply
        /// overwrites it, and the tiles are built from the reply's own local copy.
        /// </summary>
        public ObservableCollection<ProductData> categoryofProductList= new ObservableCollection<ProductData>();
        /// <summary>
        /// Result of the most recent daily-deal reply, replaced as a whole each time.
        /// </summary>
        public ObservableCollection<ProductData> dailydeal = new ObservableCollection<ProductData>();
        CustomScrollView dailDealScollView;
        CustomScrollView newDealScollView;
        CustomScrollView MostViewedScollView;
        CustomScrollView MostPurchasedScollView;
        CustomScrollView CategoryScollView;
        ScrollView mainScrollview;
        StackLayout dailDealScollviewStackLayout;
        StackLayout CategoryStackLayout;
        StackLayout newScollviewStackLayout;
        StackLayout CategoryScollviewStackLayout;
        StackLayout MostViewedStackLayout;
        StackLayout MostPurchasedStackLayout;
        StackLayout mainStackLayout;
        /// <summary>
        /// Spinner overlaid on the banner cell. DashboardList starts it. The section-list handler
        /// stops it once every descriptor has been dispatched, or when that reply fails or is null.
        /// </summary>
        public ActivityIndicator Indicator = new ActivityIndicator();
        /// <summary>
        /// Page index sent with the four built-in section requests. Nothing in this class assigns
        /// it, so those requests ask for page 0.
        /// </summary>
        int page;
        /// <summary>
        /// Page index for the category request. It is never assigned here, so it is 0.
        /// </summary>
        int pages;
        /// <summary>
        /// Shared by every product tile on the page. It is set when a tile tap starts and cleared
        /// after PushAsync completes, so a second tap on any tile during that time is ignored.
        /// </summary>
        bool isNavigate;
        /// <summary>
        /// Guard shared by the See All headers (except most viewed) and by the category images.
        /// While one of them is animating or pushing, taps on the others are dropped.
        /// </summary>
        bool isSeeAll;
        /// <summary>
        /// One-cell grid that stacks the carousel and Indicator. The banner handler collapses it to
        /// zero height when the banner reply has no result.
        /// </summary>
        Grid CarouselmainGrid;
        bool IsConnected;
        /// <summary>
        /// Half the device width. It is the width of each category image and twice the height of
        /// the category strip.
        /// </summary>
        double CategoryImageWidth;

        /// <summary>
        /// Sets the tab title and icon, the size bases, the banner timer and the initial loads.
        /// Device.OnPlatform returns its first argument on iOS, its second on Android (a resource
        /// name without extension) and its third on Windows Phone. The same pattern picks every
        /// bundled icon in this class.
        /// </summary>
        public HomeTabbedPage1()
        {
            Title = "Home";
            Icon = Device.OnPlatform("Icons/hometab.png", "hometab", "Icons/hometab.png");
            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());
            CategoryImageWidth = widths / 2;

            // Device.StartTimer runs the callback on the UI thread every 8 seconds for as long as
            // it returns true. Every path here returns true, so the timer never stops itself.
            Device.StartTimer(TimeSpan.FromSeconds(8), () =>
            {
                // Until banners have been added, a tick does nothing except keep the timer alive.
                // This lets rotation start by itself on the first tick after the banner reply
                // fills the list.
                if (headerImageList.Count == 0 || headerImageList == null)
                {
                    return true;
                }

                // Advance first, then wrap. With 3 banners, positions go 0→1→2, then 3 equals
                // Count and resets to 0, so the carousel cycles endlessly.
                SlidePosition++;

                if (SlidePosition == headerImageList.Count)
                {
                    SlidePosition = 0;
                }

                // Setting Position moves the carousel, and the move is animated because
                // AnimateTransition is true.
                productCarousel.Position = SlidePosition;

                return true;
            });
            // The banner and category requests go out before DashboardList builds the controls
            // their handlers fill. Those handlers touch the controls only later, when each reply
            // is processed.
            fetchHeaderImage();
            GetProductCategories();
            DashboardList();

        }
        /// <summary>
        /// Offline screen: a centred message and a refresh icon replace the page content. No
        /// control here is kept in a field, so the next assignment to Content simply drops it.
        /// </summary>
        public void HomePageBlankUIDesign()
        {
            var mainStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                Spacing = 0,
                Padding = new Thickness(0, 0, 0, 10)
            };
            var noconnstackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                Spacing = 0
            };

            var noconnlabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Text = "No Internet Connection Found.",
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
            };

            var noconnagainLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Text = "Please refresh agian",
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
            };
            // The refresh icon is also its own loading and error placeholder, so a tappable image
            // shows even if loading it fails. It is retried three times, 250 ms apart.
            var RefreshIcon = new CachedImage
            {
                Aspect = Aspect.AspectFit,
                DownsampleToViewSize = true,
                HeightRequest = 50,
                Margin = new Thickness(0, 10),
                HorizontalOptions = LayoutOptions.Center,
                RetryCount = 3,
                RetryDelay = 250,
                TransparencyEnabled = false,
                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                VerticalOptions = LayoutOptions.Center,
                Source = Device.OnPlatform("Icons/refresh.png", "refresh", "Icons/refresh.png"),
                LoadingPlaceholder = Device.OnPlatform("Icons/refresh.png", "refresh", "Icons/refresh.png"),
                ErrorPlaceholder = Device.OnPlatform("Icons/refresh.png", "refresh", "Icons/refresh.png"),
            };

            var refreshtapped = new TapGestureRecognizer();
            // A tap plays a quick shrink-and-restore animation, two 50 ms steps, and only then
            // retries the loads.
            refreshtapped.Tapped += async (se, args) =>
            {
                await RefreshIcon.ScaleTo(0.95, 50, Easing.BounceOut);
                await RefreshIcon.ScaleTo(1, 50, Easing.BounceIn);
                // DashboardList checks connectivity again. If online it replaces this screen with
                // the full layout; if still offline it rebuilds this screen. The banner and
                // category loads each check connectivity on their own and send nothing when
                // offline.
                DashboardList();
                fetchHeaderImage();
                GetProductCategories();
            };

            RefreshIcon.GestureRecognizers.Add(refreshtapped);
            noconnstackLayout.Children.Add(noconnlabel);
            noconnstackLayout.Children.Add(noconnagainLabel);
            noconnstackLayout.Children.Add(RefreshIcon);
            mainStackLayout.Children.Add(noconnstackLayout);
            Content = mainStackLayout;
        }

        /// <summary>
        /// Builds the online page skeleton: carousel grid, category strip, and the four built-in
        /// section containers with their tappable headers, all inside one vertical ScrollView. Only
        /// the carousel grid and the category strip are placed on the page here. The section
        /// containers are appended by the section-list handler, and each horizontal row is filled
        /// and set as its scroller's content only when its product reply arrives. Every control
        /// field is recreated on each call.
        /// </summary>
        public void HomePageUIDesign()
        {
            try
            {
                // Outer vertical stack with 10 units of bottom padding. It becomes the
                // ScrollView's content.
                mainStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 10)
                };

                // Receives every section in display order. Its 5-unit horizontal padding is why
                // the carousel grid and the section headers use -5 margins: so they still reach
                // the screen edges.
                mainProductStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 3, 0, 3),
                    Padding = new Thickness(5, 0),
                    BackgroundColor = Color.Transparent
                };

                CarouselmainGrid = new Grid
                {
                    Margin = new Thickness(-5,0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowSpacing = 0,
                    BackgroundColor = Color.White,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                    },
                    RowDefinitions =
                    {
                        new RowDefinition {Height = new GridLength(1, GridUnitType.Auto)},
                    }
                };

                // Carousel height is half the device width, e.g. 180 for a 360-wide device. Red
                // page dots are drawn on it. The item template builds one image per banner and
                // binds its source to AppBannerMedia.ThumbnailURL of the banner it is given.
                productCarousel = new CarouselView.FormsPlugin.Abstractions.CarouselViewControl
                {
                    InterPageSpacing = 10,
                    AnimateTransition = true,
                    VerticalOptions = LayoutOptions.Fill,
                    HeightRequest = (widths / 2.0),
                    CurrentPageIndicatorTintColor = Color.Red,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    ShowIndicators = true,
                    ItemTemplate = new DataTemplate(() =>
                    {
                        // Banner image with a gray background behind it. A failed download is
                        // retried three times, 250 ms apart, before the error icon shows.
                        var appBannerImage = new CachedImage
                        {
                            BackgroundColor = Color.Gray,
                            DownsampleToViewSize = true,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            Opacity = 1,
                            RetryCount = 3,
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                            ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png")
                        };


                        appBannerImage.SetBinding(CachedImage.SourceProperty, new Binding("AppBannerMedia.ThumbnailURL"));
                        var appBannerTapped = new TapGestureRecognizer();

                        // The sender is the banner image, and its BindingContext is the AppBanner
                        // the carousel gave this item. That is how a shared template knows which
                        // banner was tapped.
                        appBannerTapped.Tapped += async (object o, EventArgs args) =>
                        {
                            var items = o as CachedImage;

                            if (items == null)
                            {
                                return;
                            }

                            var newb = items.BindingContext as AppBanner;

                            // PRODUCT opens the product page for TargetId with an empty second
                            // argument. CATEGORY opens that category's store with null. Any other
                            // TargetType makes the tap do nothing.
                            if (newb.TargetType == "PRODUCT")
                            {
                                await Navigation.PushAsync(new SingleProduct.Product(newb.TargetId, ""));
                            }
                            else if (newb.TargetType == "CATEGORY")
                            {
                                await Navigation.PushAsync(new OtherCategoryStore(newb.TargetId, null));
                            }
                        };

                        appBannerImage.GestureRecognizers.Add(appBannerTapped);

                        return appBannerImage;
                    }),
                };
                // Carousel and Indicator share cell (0,0), so the spinner is drawn over the
                // banners while the sections load.
                CarouselmainGrid.Children.Add(productCarousel, 0, 0);
                CarouselmainGrid.Children.Add(Indicator, 0, 0);

                CategoryStackLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                };
                // No text is set here. The categories handler sets it on success, so before that,
                // or after a failed reply, the strip has no visible heading.
                CategoryHeaderLabel=new Label()
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    Margin = new Thickness(10,3),
                    TextColor=Color.FromHex(AppSettings.DailyDealBackgroundColor),
                    VerticalOptions = LayoutOptions.Center
                };
                // Horizontal scroller for categories. It stays empty until the categories handler
                // sets its Content.
                CategoryScollView = new CustomScrollView()
                {
                    Orientation = ScrollOrientation.Horizontal,
                };
                CategoryStackLayout.Children.Add(CategoryHeaderLabel);
                CategoryStackLayout.Children.Add(CategoryScollView);

                // Row of category images, a quarter of the device width tall (90 for 360). It
                // becomes CategoryScollView's content in the categories handler.
                CategoryScollviewStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest=CategoryImageWidth/2,
                };

                // Every section header is the same 30-unit coloured strip with a title on the left
                // and See All on the right. The tap recognizer sits on the whole strip, so tapping
                // the title also navigates.
                var dailyDealHeaderStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = 30,
                    Margin = new Thickness(-5),
                    BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor)
                };

                var dailyDealLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    Text = "Daily Deal",
                    Margin = new Thickness(10, 3),
                    TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
                    VerticalOptions = LayoutOptions.Center
                };
                // Kept in a field so DailyDealTapGestureRecognizerOnTapped can animate this exact
                // label.
                seeAllLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    Text = "See All",
                    Margin = new Thickness(10, 3),
                    TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
                    VerticalOptions = LayoutOptions.Center
                };

                dailyDealHeaderStackLayout.Children.Add(dailyDealLabel);
                dailyDealHeaderStackLayout.Children.Add(seeAllLabel);

                var dailyDealTapGestureRecognizer = new TapGestureRecognizer();
                dailyDealTapGestureRecognizer.Tapped += DailyDealTapGestureRecognizerOnTapped;
                dailyDealHeaderStackLayout.GestureRecognizers.Add(dailyDealTapGestureRecognizer);

                dailyDealStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Padding=new Thickness(0)
                };
                dailyDealStackLayout.Children.Add(dailyDealHeaderStackLayout);

                // Horizontal scroller for daily deals. It shows nothing until
                // ProductClient_DailyProductsCompleted sets its Content.
                dailDealScollView = new CustomScrollView()
                {
                    Orientation = ScrollOrientation.Horizontal,
                };

                // Row that receives the deal tiles. Its height is device width / 2.2, about 163.6
                // for a 360-wide device, which leaves room for thumbnail, title and prices.
                dailDealScollviewStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = (widths / 2.2),
                };
                 
                // dailyDealStackLayout now holds its header and then its scroller, but it is not
                // on the page until the section-list handler appends it.
                dailyDealStackLayout.Children.Add(dailDealScollView);

                var newproductHeaderStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = 30,
                    Margin = new Thickness(-5),
                    BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor)
                };
                var newproductLabel = new Label
                {
                    HorizontalOptions =LayoutOptions.Start,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    Text = "New Product",
                    Margin = new Thickness(10, 3),
                    TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
                    VerticalOptions = LayoutOptions.Center
                };
                seeAllNewProductLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    Text = "See All",
                    Margin = new Thickness(10, 3),
                    TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
                    VerticalOptions = LayoutOptions.Center
                };

                newproductHeaderStackLayout.Children.Add(newproductLabel);
                newproductHeaderStackLayout.Children.Add(seeAllNewProductLabel);

                var seeAllNewProductTapGestureRecognizer = new TapGestureRecognizer();
                seeAllNewProductTapGestureRecognizer.Tapped += NewProductTapGestureRecognizerOnTapped;
                newproductHeaderStackLayout.GestureRecognizers.Add(seeAllNewProductTapGestureRecognizer);

                newProductStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill
                };

                newProductStackLayout.Children.Add(newproductHeaderStackLayout);

                // New-product scroller. Its content is set in ProductClient_NewProductsCompleted.
                newDealScollView = new CustomScrollView()
                {
                    Orientation = ScrollOrientation.Horizontal,
                };

                // Row for new-product tiles, same height rule as the deal row.
                newScollviewStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = (widths / 2.2),
                };
                newProductStackLayout.Children.Add(newDealScollView);

                var mostViewedHeaderStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = 30,
                    Margin = new Thickness(-5),
                    BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor)
                };

                var mostViewedLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    Text = "Most Viewed",
                    Margin = new Thickness(10, 3),
                    TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
                    VerticalOptions = LayoutOptions.Center
                };
                seeAllMostviewLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    Margin = new Thickness(10, 3),
                    Text = "See All",
                    TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
                    VerticalOptions = LayoutOptions.Center
                };

                // The most-viewed strip gets the same tap setup as the other headers. Its handler
                // is MostViewedProductTapGestureRecognizerOnTapped.
                var mostViewedTapGestureRecognizer = new TapGestureRecognizer();
                mostViewedTapGestureRecognizer.Tapped += MostViewedProductTapGestureRecognizerOnTapped;

                mostViewedHeaderStackLayout.Children.Add(mostViewedLabel);
                mostViewedHeaderStackLayout.Children.Add(seeAllMostviewLabel);
                mostViewedHeaderStackLayout.GestureRecognizers.Add(mostViewedTapGestureRecognizer);

                mostViewedStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Padding = new Thickness(0)
                };
                mostViewedStackLayout.Children.Add(mostViewedHeaderStackLayout);
                MostViewedScollView = new CustomScrollView()
                {
                    Orientation = ScrollOrientation.Horizontal,
                };

                // Row for most-viewed tiles. Note the capital M: it is a separate field from the
                // section container mostViewedStackLayout, which holds the header and scroller.
                MostViewedStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = (widths / 2.2),
                };
                mostViewedStackLayout.Children.Add(MostViewedScollView);

                var mostPurchasedHeaderStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = 30,
                    Margin = new Thickness(-5),
                    BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor)
                };
                var mostPurchasedLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    Text = "Most Purchased",
                    Margin = new Thickness(10, 3),
                    TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
                    VerticalOptions = LayoutOptions.Center
                };
                mostPurchasedseeAllLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    Text = "See All",
                    Margin = new Thickness(10, 3),
                    TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
                    VerticalOptions = LayoutOptions.Center
                };

                var mostPurchasedTapGestureRecognizer = new TapGestureRecognizer();
                mostPurchasedTapGestureRecognizer.Tapped += MostPurchasedTapGestureRecognizerOnTapped;

                mostPurchasedHeaderStackLayout.Children.Add(mostPurchasedLabel);
                mostPurchasedHeaderStackLayout.Children.Add(mostPurchasedseeAllLabel);
                mostPurchasedHeaderStackLayout.GestureRecognizers.Add(mostPurchasedTapGestureRecognizer);

                mostPurchasedStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill
                };

                mostPurchasedStackLayout.Children.Add(mostPurchasedHeaderStackLayout);

                MostPurchasedScollView = new CustomScrollView()
                {
                    Orientation = ScrollOrientation.Horizontal,
                };

                // Row for most-purchased tiles, again distinct from the lowercase container
                // mostPurchasedStackLayout.
                MostPurchasedStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = (widths / 2.2),
                };
                mostPurchasedStackLayout.Children.Add(MostPurchasedScollView);

                // Only the carousel grid and the category strip are fixed in place. Every other
                // section is appended later, in the order the server lists them.
                mainProductStackLayout.Children.Add(CarouselmainGrid);
                mainProductStackLayout.Children.Add(CategoryStackLayout);

                mainStackLayout.Children.Add(mainProductStackLayout);

                // One vertical ScrollView wraps the whole page, and each section's horizontal
                // scroller is nested inside it.
                mainScrollview = new ScrollView();
                mainScrollview.Content = mainStackLayout;

                Content = mainScrollview;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Entry point for loading or reloading the home sections, used by the constructor and the
        /// offline refresh icon. Online, it rebuilds the skeleton, starts the spinner and asks the
        /// service which sections to show. Offline, it shows the refresh screen.
        /// </summary>
        void DashboardList()
        {
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                HomePageUIDesign();

                // Indicator was already placed in the carousel grid by HomePageUIDesign. Here it
                // only gets its colour, centring and start.
                Indicator.Color = Color.FromHex(AppSettings.DailyDealBackgroundColor);
                Indicator.IsRunning = true;
                Indicator.HorizontalOptions = LayoutOptions.Center;
                Indicator.VerticalOptions = LayoutOptions.Center;

                // Each request in this class creates a fresh client from the wsHttpEndpoint
                // configuration, and only this reply and the generic category replies close
                // theirs.
                ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);

                client.GetMainScreenProductListNamesAsync(MelteRia.Security.App.GetAppID(), MelteRia.Security.App.GetAppToken());
                // Two Completed handlers are attached. The first turns the reply into page
                // sections, and the second closes the client.
                client.GetMainScreenProductListNamesCompleted += ProductClientOnGetMainScreenProductListNamesCompleted;
                client.GetMainScreenProductListNamesCompleted += (s, a) => client.CloseAsync();
                return;
            }
            // Offline path: no request is sent, and the refresh screen replaces any existing
            // content.
            HomePageBlankUIDesign();
        }

        /// <summary>
        /// Turns the server's ordered list of section descriptors into page sections. The
        /// descriptor Id selects the kind. DEAL, NEW, VIEWED and PURCHASED map to the built-in
        /// containers, whose rows are loaded by their own requests. Any other Id is treated as a
        /// category Id: its whole section, header included, is built in a per-category reply
        /// handler and appended when that reply arrives.
        /// </summary>
        void ProductClientOnGetMainScreenProductListNamesCompleted(object sender,
            GetMainScreenProductListNamesCompletedEventArgs er)
        {
            try
            {
                // All work is posted to the main thread, where the layout may be changed and
                // alerts shown.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    string error = null;

                    // An error takes precedence over cancellation. Either one stops the spinner
                    // and shows the message in an alert, and no section is added.
                    if (er.Error != null)
                    {
                        error = er.Error.Message;
                    }
                    else if (er.Cancelled)
                    {
                        error = "Cancelled";
                    }

                    if (!string.IsNullOrEmpty(error))
                    {
                        Indicator.IsRunning = false;
                        await DisplayAlert("Info", error, "OK");
                        return;
                    }

                    // A null result only stops the spinner, so the page keeps just the carousel
                    // and the category strip.
                    if (er.Result == null)
                    {
                        Indicator.IsRunning = false;
                        return;
                    }

                    if (er.Result != null)
                    {
                        try
                        {
                            // Descriptors are handled in server order, so the built-in sections
                            // appear in that order below the category strip.
                            foreach (var items in er.Result)
                            {
                                // The deal container is attached now with only its header. Its
                                // tiles appear when DailyDealProduct's reply is handled. Offline,
                                // that reply never comes and the header stands alone.
                                if (items.Id == "DEAL")
                                {
                                    DailyDealProduct();
                                    mainProductStackLayout.Children.Add(dailyDealStackLayout);
                                }
                                else if (items.Id == "NEW")
                                {
                                    NewProduct();
                                    mainProductStackLayout.Children.Add(newProductStackLayout);
                                }
                                else if (items.Id == "VIEWED")
                                {
                                    // Most viewed and most purchased are added only when the
                                    // descriptor's Name is non-empty. Deals and new products have
                                    // no such check.
                                    if (items.Name != "")
                                    {
                                        MostViewedProduct();
                                        mainProductStackLayout.Children.Add(mostViewedStackLayout);
                                    }
                                }

                                else if (items.Id == "PURCHASED")
                                {
                                    if (items.Name != "")
                                    {
                                        MostPurchasedProduct();
                                        mainProductStackLayout.Children.Add(mostPurchasedStackLayout);
                                    }
                                }

                                else
                                {
                                    // Category filter for the request: the descriptor's Id
                                    // followed by its Name.
                                    var ss = new ObservableCollection<string>();
                                    ss.Add(items.Id);
                                    ss.Add(items.Name);

                                    // If UserID reads as null or empty, an empty string is stored
                                    // for it before the request is built.
                                    if (string.IsNullOrEmpty(appConfig.GetSetting("UserID").ToString()))
                                    {
                                        appConfig.SetSetting("UserID", "");
                                    }

                                    // Each generic category section gets its own client, so their
                                    // requests run side by side.
                                    ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);

                                    // Asks for the first page of 10 products in this category, for
                                    // the current user and location settings.
                                    client.GetProductsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(),
                                        new ProductFilterOptions { Categories = ss, PageSize = 10, Page = 0}, appConfig.GetSetting("LocationID").ToString(),
                                        MelteRia.Security.App.GetAppToken());
                                    // The lambda captures items. C# gives each foreach iteration
                                    // its own variable, so each reply titles and links its section
                                    // with its own descriptor even though the loop has finished by
                                    // then.
                                    client.GetProductsCompleted += (o, e) =>
                                    {
                                        // The client is closed as soon as the reply arrives,
                                        // before its result is used. The result is already in the
                                        // event arguments.
                                        client.CloseAsync();
                                        try
                                        {
                                        Device.BeginInvokeOnMainThread(async () =>
                                        {
                                            try
                                            {
                                                // This reuses the error variable captured from the
                                                // enclosing handler instead of declaring a new one.
                                                // Several category replies can write it in turn,
                                                // each resetting it first.
                                                error = null;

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
                                                    // On failure, the Acr.UserDialogs loading overlay is
                                                    // hidden and the message is shown. No section is
                                                    // added for this category.
                                                    UserDialogs.Instance.HideLoading();
                                                    await DisplayAlert("Info", error, "OK");
                                                }
                                                else
                                                {
                                                    // A null result adds nothing. These sections are
                                                    // appended when their replies arrive, after every
                                                    // section the loop attached directly, in the order
                                                    // the replies come back.
                                                    if (e.Result != null)
                                                    {
                                                        var sproduct = e.Result;
                                                        categoryofProductList = sproduct;

                                                        BoxView boxView = new BoxView()
                                                        {
                                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                                            HeightRequest = 2,
                                                            Margin = new Thickness(-5, 0),
                                                            Color = Color.Silver,
                                                        };

                                                        // Header strip built the same way as the fixed
                                                        // section headers: 30 units tall, coloured, with -5
                                                        // margins.
                                                        var headerStackLayout = new StackLayout
                                                        {
                                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                                            Orientation = StackOrientation.Horizontal,
                                                            HeightRequest = 30,
                                                            Margin = new Thickness(-5),
                                                            BackgroundColor=Color.FromHex(AppSettings.DailyDealBackgroundColor)
                                                        };
                                                        // The section title is the descriptor's Name as sent
                                                        // by the server.
                                                        var headerLabel = new Label
                                                        {
                                                            HorizontalOptions = LayoutOptions.Start,
                                                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                            Margin = new Thickness(10, 3),
                                                            TextColor=Color.FromHex(AppSettings.DailyDealTextColor),
                                                            VerticalOptions = LayoutOptions.Center,
                                                            Text = items.Name,
                                                        };

                                                        var seeAllLabel = new Label
                                                        {
                                                            HorizontalOptions = LayoutOptions.EndAndExpand,
                                                            FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                                                            Text = "See All",
                                                            Margin = new Thickness(10, 3),
                                                            TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
                                                            VerticalOptions = LayoutOptions.Center
                                                        };

                                                        var productCategoryTapGestureRecognizer = new TapGestureRecognizer();
                                                        // A header tap opens the store for this descriptor's
                                                        // Id. isSeeAll drops further header or category taps
                                                        // until the push completes.
                                                        productCategoryTapGestureRecognizer.Tapped += async (s, ea) =>
                                                        {
                                                            if (isSeeAll) return;

                                                            isSeeAll = true;

                                                            await Navigation.PushAsync(new OtherCategoryStore(items.Id, null));

                                                            isSeeAll = false;

                                                        };
                                                        headerStackLayout.Children.Add(headerLabel);
                                                        headerStackLayout.Children.Add(seeAllLabel);
                                                        headerStackLayout.GestureRecognizers.Add(productCategoryTapGestureRecognizer);


                                                        var otherCategoryStackLayout = new StackLayout
                                                        {
                                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                                            VerticalOptions = LayoutOptions.Fill,
                                                        };

                                                        otherCategoryStackLayout.Children.Add(headerStackLayout);

                                                        var productScollView = new CustomScrollView()
                                                        {
                                                            Orientation = ScrollOrientation.Horizontal,
                                                        };

                                                        // Local row for this section only, named like the
                                                        // deal row field but not related to it. Each
                                                        // category section gets its own.
                                                        var dailDealScollviewStackLayout = new StackLayout
                                                        {
                                                            HorizontalOptions = LayoutOptions.Fill,
                                                            VerticalOptions = LayoutOptions.Fill,
                                                            Orientation = StackOrientation.Horizontal,
                                                            HeightRequest = widths / 2.2,
                                                        };

                                                        // One tile per product, in server order. An empty
                                                        // list leaves a header above an empty row.
                                                        foreach (var obj in sproduct)
                                                        {
                                                            // Outer wrapper that adds 5 units of white padding
                                                            // around each tile, which spaces adjacent tiles
                                                            // apart.
                                                            var productStackLayout2 = new StackLayout
                                                            {
                                                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                                                VerticalOptions = LayoutOptions.FillAndExpand,
                                                                BackgroundColor = Color.White,
                                                                Padding = new Thickness(5),
                                                                Spacing = 0,
                                                            };

                                                            // Tile width is device width / 3.2, e.g. 112.5 for a
                                                            // 360-wide device, so about three tiles show at once
                                                            // before scrolling.
                                                            var productStackLayout = new StackLayout
                                                            {
                                                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                                                VerticalOptions = LayoutOptions.FillAndExpand,
                                                                BackgroundColor = Color.White,
                                                                Padding = new Thickness(0, 5),
                                                                Spacing = 0,
                                                                WidthRequest = widths / 3.2,
                                                            };

                                                            // An empty thumbnail is replaced on the product
                                                            // object itself with the bundled no-image icon, so
                                                            // the binding below picks up the icon.
                                                            if (string.IsNullOrEmpty(obj.ThumbnailImage))
                                                            {
                                                                obj.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                                                            }

                                                            // The tile's binding context is the product. The
                                                            // thumbnail inherits it, its Source binding reads
                                                            // ThumbnailImage from it, and the tap handler reads
                                                            // it back.
                                                            productStackLayout.BindingContext = obj;

                                                            // Thumbnail sized from device width: 360 / 4.5 = 80
                                                            // high and 80 × 4/3 ≈ 106.7 wide. It is cached for
                                                            // 30 days and retried three times, 500 ms apart.
                                                            var productThumbnailImage = new CachedImage
                                                            {
                                                                Aspect = Aspect.AspectFit,
                                                                DownsampleToViewSize = true,
                                                                HeightRequest = widths / 4.5,
                                                                WidthRequest = widths / 4.5 * 4 / 3,
								CacheDuration = TimeSpan.FromDays(30),
								RetryCount = 3,
								RetryDelay = 500,
                                                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                                                Opacity = 1,
                                                                VerticalOptions = LayoutOptions.FillAndExpand,
                                                                LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                                                                ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),
                                                            };

                                                            productThumbnailImage.SetBinding(CachedImage.SourceProperty, new Binding("ThumbnailImage"));
                                                            var productImageTapGestureRecognizer = new TapGestureRecognizer();
                                                            // Opens the product page for the tapped tile.
                                                            // isNavigate is set before the sender and binding
                                                            // context are checked, and it is cleared after
                                                            // PushAsync completes.
                                                            productImageTapGestureRecognizer.Tapped +=
                                                                async (o2, e2) =>
                                                                {
                                                                    if (isNavigate)
                                                                        return;

                                                                    isNavigate = true;

                                                                    var grid = o2 as CachedImage;
                                                                    if (grid == null)
                                                                    {
                                                                        return;
                                                                    }

                                                                    // The product comes from the image's inherited
                                                                    // BindingContext, the ProductData set on the tile.
                                                                    var data = grid.BindingContext as ProductData;

                                                                    if (data == null)
                                                                    {
                                                                        return;
                                                                    }
                                                                    // The product page gets the ProductId and an empty
                                                                    // second argument, the same as banner PRODUCT taps.
                                                                    await Navigation.PushAsync(new SingleProduct.Product(data.ProductId, ""));

                                                                    isNavigate = false;
                                                                };

                                                            productThumbnailImage.GestureRecognizers.Add(productImageTapGestureRecognizer);

                                                            var productTitle = new Label
                                                            {
                                                                HorizontalOptions = LayoutOptions.Center,
                                                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                                                LineBreakMode = LineBreakMode.TailTruncation,
                                                                VerticalOptions = LayoutOptions.Center,
                                                                Margin = new Thickness(0, 5),
                                                                Text = obj.ProductTitle,
                                                            };

                                                            // Three price labels are built for every tile, and
                                                            // only the ones chosen below are added. Each shows
                                                            // the rupee sign before the number's default
                                                            // ToString form.
                                                            var productNetPrice = new Label
                                                            {
                                                                HorizontalOptions = LayoutOptions.Center,
                                                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                                                VerticalOptions = LayoutOptions.Center,
                                                                FontAttributes = FontAttributes.Bold,
                                                                Text = "₹ " + obj.Price.ToString(),
                                                            };
                                                            // ExtendedLabel with IsStrikeThrough shows the
                                                            // regular Price crossed out next to the deal price
                                                            // while a deal is running.
                                                            var productPriceDiscount = new ExtendedLabel()
                                                            {
                                                                HorizontalOptions = LayoutOptions.Center,
                                                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                                                VerticalOptions = LayoutOptions.Center,
                                                                FontAttributes = FontAttributes.Bold,
                                                                IsStrikeThrough = true,
                                                                Text = "₹ " + obj.Price.ToString(),
                                                            };
                                                            var productDealDiscount = new Label
                                                            {
                                                                HorizontalOptions = LayoutOptions.Center,
                                                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                                                VerticalOptions = LayoutOptions.Center,
                                                                FontAttributes = FontAttributes.Bold,
                                                                Text = "₹ " + obj.DealPrice.ToString()
                                                            };

                                                            productStackLayout.Children.Add(productThumbnailImage);
                                                            productStackLayout.Children.Add(productTitle);
                                                            // Deal pricing is shown only when DealActive is set
                                                            // and the local time lies within DealStartDate to
                                                            // DealEndDate, both ends inclusive. For a deal
                                                            // ending at noon, 11:59 shows the struck-out Price
                                                            // plus DealPrice, and 12:01 shows plain Price.
                                                            // Inactive deals show plain Price.
                                                            if (obj.DealActive)
                                                            {
                                                                if ((obj.DealStartDate <= DateTime.Now) && (obj.DealEndDate >= DateTime.Now))
                                                                {
                                                                    productStackLayout.Children.Add(productPriceDiscount);
                                                                    productStackLayout.Children.Add(productDealDiscount);
                                                                }
                                                                else
                                                                {
                                                                    productStackLayout.Children.Add(productNetPrice);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                productStackLayout.Children.Add(productNetPrice);
                                                            }


                                                            productStackLayout2.Children.Add(productStackLayout);
                                                            dailDealScollviewStackLayout.Children.Add(productStackLayout2);
                                                        }
                                                        // The row becomes the scroller's content once it
                                                        // holds every tile, then the section goes to the end
                                                        // of the page.
                                                        productScollView.Content = dailDealScollviewStackLayout;
                                                        otherCategoryStackLayout.Children.Add(productScollView);
                                                        mainProductStackLayout.Children.Add(otherCategoryStackLayout);
                                                    }

                                                }
                                            }
                                            catch (Exception)
                                            {

                                            }
                                        });
                                        }
                                        catch (Exception)
                                        {
                                            // Stops the spinner if posting the reply's work to the
                                            // main thread throws.
                                            Indicator.IsRunning = false;
                                        }
                                    };

                                }
                            }


                            // The spinner stops once every descriptor has been dispatched, not
                            // when their product replies arrive, so rows can still be filling in
                            // after it disappears.
                            Indicator.IsRunning = false;
                        }
                        catch (Exception)
                        {
                            Indicator.IsRunning = false;
                        }
                    }
                });
            }
            catch (Exception)
            {
                Indicator.IsRunning = false;
            }
        }

        /// <summary>
        /// Opens the most-purchased store from its header. isSeeAll drops taps on the other guarded
        /// headers and the category images while this one animates and pushes.
        /// </summary>
        async void MostPurchasedTapGestureRecognizerOnTapped(object sender, EventArgs eventArgs)
        {
            
            if (isSeeAll)
                return;

            isSeeAll = true;

            // Two 50 ms scale steps give the See All label a press effect before navigation
            // starts.
            await mostPurchasedseeAllLabel.ScaleTo(0.95, 50, Easing.BounceOut);
            await mostPurchasedseeAllLabel.ScaleTo(1, 50, Easing.BounceIn);

            // The guard is cleared only after the push completes, so taps made during the
            // transition are ignored.
            await Navigation.PushAsync(new MostPurchasedStore());

            isSeeAll = false;
            
        }

        /// <summary>
        /// Same pattern for the daily-deal header: guard, press animation on seeAllLabel, push of
        /// the daily-deal store, release.
        /// </summary>
        async void DailyDealTapGestureRecognizerOnTapped(object sender, EventArgs eventArgs)
        {
            
            if (isSeeAll)
                return;

            isSeeAll = true;

            await seeAllLabel.ScaleTo(0.95, 50, Easing.BounceOut);
            await seeAllLabel.ScaleTo(1, 50, Easing.BounceIn);

            await Navigation.PushAsync(new DailyDealStore());

            isSeeAll = false;
           
        }

        /// <summary>
        /// Same pattern for the new-product header, animating seeAllNewProductLabel and opening the
        /// new-product store.
        /// </summary>
        async void NewProductTapGestureRecognizerOnTapped(object sender, EventArgs eventArgs)
        {
            
            if (isSeeAll)
                return;

            isSeeAll = true;

            await seeAllNewProductLabel.ScaleTo(0.95, 50, Easing.BounceOut);
            await seeAllNewProductLabel.ScaleTo(1, 50, Easing.BounceIn);

            await Navigation.PushAsync(new NewProductStore());

            isSeeAll = false;
           
        }

        /// <summary>
        /// Animates the most-viewed See All label with the same two-step press effect, then opens
        /// the most-viewed store.
        /// </summary>
        async void MostViewedProductTapGestureRecognizerOnTapped(object sender, EventArgs e)
        {
           
            await seeAllMostviewLabel.ScaleTo(0.95, 50, Easing.BounceOut);
            await seeAllMostviewLabel.ScaleTo(1, 50, Easing.BounceIn);

            await Navigation.PushAsync(new MostViewedStore());
                       
        }

        /// <summary>
        /// Requests page 0 of 10 daily-deal products for the stored user and location. Offline it
        /// sends nothing, so the deal section keeps only its header.
        /// </summary>
        void DailyDealProduct()
        {
            var val = DependencyService.Get<INetworkManager>().IsConnectedToInternet();

            if (val)
            {
                ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);

                client.GetProductsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(),
                    new ProductFilterOptions {DailyDeals = true, PageSize = 10, Page = page},
                    appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());

                // The reply goes to the handler that fills dailDealScollviewStackLayout and sets
                // it as the deal scroller's content.
                client.GetProductsCompleted += ProductClient_DailyProductsCompleted;
            }
        }

        /// <summary>
        /// Builds one tile per daily-deal product into the deal row, then attaches the row to its
        /// scroller. Tiles match the category-section tiles: no-image fallback on the model, 4:3
        /// thumbnail, product-page tap guarded by isNavigate, and deal-window pricing.
        /// </summary>
        void ProductClient_DailyProductsCompleted(object sender, GetProductsCompletedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // The error text starts as null, so only the checks below decide whether there
                    // is an error.
                    var error = "";

                    error = null;

                    if (e.Error != null)
                    {
                        error = e.Error.Message;
                    }
                    else if (e.Cancelled)
                    {
                        error = "Cancelled";
                    }

                    // An error or cancellation is shown in an alert, and the deal scroller stays
                    // empty.
                    if (!string.IsNullOrEmpty(error))
                    {

                        await DisplayAlert("Info", error, "OK");

                    }
                    else
                    {
                        if (e.Result != null)
                        {
                            // The result is also kept in the dailydeal field. The tiles loop over
                            // that same collection.
                            dailydeal = e.Result;

                            foreach (var obj in dailydeal)
                            {
                                if (string.IsNullOrEmpty(obj.ThumbnailImage))
                                {
                                    obj.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                                }

                                var productStackLayout2 = new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    BackgroundColor = Color.White,
                                    Padding = new Thickness(5),
                                    Spacing = 0,
                                };

                                var productStackLayout = new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    BackgroundColor = Color.White,
                                    Padding = new Thickness(0, 5),
                                    Spacing = 0,
                                    WidthRequest = widths / 3.2,
                                };

                                productStackLayout.BindingContext = obj;

                                // Same thumbnail sizing, cache and retry settings as every other
                                // product row on the page.
                                var productThumbnailImage = new CachedImage
                                {
                                    Aspect = Aspect.AspectFit,
                                    DownsampleToViewSize = true,
                                    HeightRequest = widths / 4.5,
                                    WidthRequest = widths / 4.5 * 4 / 3,
                                    CacheDuration = TimeSpan.FromDays(30),
                                    RetryCount = 3,
                                    RetryDelay = 500,
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    Opacity = 1,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                                    ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png")
                                };

                                productThumbnailImage.SetBinding(CachedImage.SourceProperty,new Binding("ThumbnailImage"));
                                var productImageTapGestureRecognizer = new TapGestureRecognizer();
                                // Same tap handler as the other rows. The shared isNavigate flag
                                // means a tap in any row blocks taps in all rows until the push
                                // completes.
                                productImageTapGestureRecognizer.Tapped +=
                                    async (o, args) =>
                                    {
                                        if (isNavigate)
                                            return;

                                        isNavigate = true;

                                        var grid = o as CachedImage;
                                        if (grid == null)
                                        {
                                            return;
                                        }

                                        var data = grid.BindingContext as ProductData;

                                        if (data == null)
                                        {
                                            return;
                                        }

                                        await Navigation.PushAsync(new SingleProduct.Product(data.ProductId, ""));

                                        isNavigate = false;
                                    };

                                productThumbnailImage.GestureRecognizers.Add(productImageTapGestureRecognizer);

                                var productTitle = new Label
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                    LineBreakMode =  LineBreakMode.TailTruncation,
                                    VerticalOptions = LayoutOptions.Center,
                                    Margin = new Thickness(0,5),
                                    Text =  obj.ProductTitle,
                                };

                                var productNetPrice = new Label
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                    VerticalOptions = LayoutOptions.Center,
                                    FontAttributes = FontAttributes.Bold,
                                    Text = "₹ " +obj.Price.ToString(),
                                };
                                var productPriceDiscount = new ExtendedLabel()
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                    VerticalOptions = LayoutOptions.Center,
                                    FontAttributes = FontAttributes.Bold,
                                    IsStrikeThrough = true,
                                    Text = "₹ " + obj.Price.ToString(),
                                };
                                var productDealDiscount = new Label
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                    VerticalOptions = LayoutOptions.Center,
                                    FontAttributes = FontAttributes.Bold,
                                    Text = "₹ " + obj.DealPrice.ToString()
                                };

                                productStackLayout.Children.Add(productThumbnailImage);
                                productStackLayout.Children.Add(productTitle);

                                if (obj.DealActive)
                                {
                                    // Same inclusive deal-date window as the other sections,
                                    // compared against DateTime.Now.
                                    if ((obj.DealStartDate <= DateTime.Now) && (obj.DealEndDate >= DateTime.Now))
                                    {
                                        productStackLayout.Children.Add(productPriceDiscount);
                                        productStackLayout.Children.Add(productDealDiscount);
                                    }
                                    else
                                    {
                                        productStackLayout.Children.Add(productNetPrice);
                                    }
                                }
                                else
                                {
                                    productStackLayout.Children.Add(productNetPrice);
                                }

                                productStackLayout2.Children.Add(productStackLayout);
                                // Tiles go into the row field that HomePageUIDesign created for
                                // this layout.
                                dailDealScollviewStackLayout.Children.Add(productStackLayout2);
                            }

                            // Content is set after the loop, so the scroller gets the full row in
                            // one assignment.
                            dailDealScollView.Content = dailDealScollviewStackLayout;
                        }

                    }
                });
            }

            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Requests page 0 of 10 products with SortNewProducts for the stored user and location.
        /// Offline it sends nothing.
        /// </summary>
        void NewProduct()
        {
            var val = DependencyService.Get<INetworkManager>().IsConnectedToInternet();

            if (val)
            {
                ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);

                client.GetProductsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(),
                    new ProductFilterOptions {SortNewProducts = true, PageSize = 10, Page = page},
                    appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());
                client.GetProductsCompleted += ProductClient_NewProductsCompleted;

            }

        }

        /// <summary>
        /// Same tile building as the deal handler, into newScollviewStackLayout, which then becomes
        /// newDealScollView's content. The result is not kept in a field.
        /// </summary>
        void ProductClient_NewProductsCompleted(object sender, GetProductsCompletedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var error = "";

                    error = null;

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
                        if (e.Result != null)
                        {
                            foreach (var obj in e.Result)
                            {

                                if (string.IsNullOrEmpty(obj.ThumbnailImage))
                                {
                                    obj.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                                }

                                var productStackLayout2 = new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    BackgroundColor = Color.White,
                                    Padding = new Thickness(5),
                                    Spacing = 0,
                                };

                                var productStackLayout = new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    BackgroundColor = Color.White,
                                    Padding = new Thickness(0, 5),
                                    Spacing = 0,
                                    WidthRequest = widths/3.2,
                                };

                                productStackLayout.BindingContext = obj;

                                var productThumbnailImage = new CachedImage
                                {
                                    Aspect = Aspect.AspectFit,
                                    DownsampleToViewSize = true,
                                    HeightRequest = widths/4.5,
                                    WidthRequest = widths/4.5*4/3,
                                    CacheDuration = TimeSpan.FromDays(30),
                                    RetryCount = 3,
                                    RetryDelay = 500,
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    Opacity = 1,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    LoadingPlaceholder = Device.OnPlatform("Icons/loading.png","loading","Icons/loading.png"),
                                    ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),
                                };

                                productThumbnailImage.SetBinding(CachedImage.SourceProperty, new Binding("ThumbnailImage"));
                                var productImageTapGestureRecognizer = new TapGestureRecognizer();
                                productImageTapGestureRecognizer.Tapped +=
                                    async (o, args) =>
                                    {
                                        if (isNavigate)
                                            return;

                                        // The guard is set on the same line as the cast of the
                                        // sender; the steps match the other rows.
                                        isNavigate = true; var grid = o as CachedImage;
                                        if (grid == null)
                                        {
                                            return;
                                        }

                                        var data = grid.BindingContext as ProductData;

                                        if (data == null)
                                        {
                                            return;
                                        }
                                        await Navigation.PushAsync(new SingleProduct.Product(data.ProductId, ""));

                                        isNavigate = false;
                                    };

                                productThumbnailImage.GestureRecognizers.Add(productImageTapGestureRecognizer);

                                var productTitle = new Label
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof (Label)),
                                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                    LineBreakMode = LineBreakMode.TailTruncation,
                                    VerticalOptions = LayoutOptions.Center,
                                    Margin = new Thickness(0, 5),
                                    Text = obj.ProductTitle,
                                };

                                var productNetPrice = new Label
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof (Label)),
                                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                    VerticalOptions = LayoutOptions.Center,
                                    FontAttributes = FontAttributes.Bold,
                                    Text = "₹ " + obj.Price.ToString(),
                                };
                                var productPriceDiscount = new ExtendedLabel()
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                    VerticalOptions = LayoutOptions.Center,
                                    FontAttributes = FontAttributes.Bold,
                                    IsStrikeThrough = true,
                                    Text = "₹ " + obj.Price.ToString(),
                                };
                                var productDealDiscount = new Label
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                    VerticalOptions = LayoutOptions.Center,
                                    FontAttributes = FontAttributes.Bold,
                                    Text = "₹ " + obj.DealPrice.ToString()
                                };

                                productStackLayout.Children.Add(productThumbnailImage);
                                productStackLayout.Children.Add(productTitle);

                                if (obj.DealActive)
                                {
                                    if ((obj.DealStartDate <= DateTime.Now) && (obj.DealEndDate >= DateTime.Now))
                                    {
                                        productStackLayout.Children.Add(productPriceDiscount);
                                        productStackLayout.Children.Add(productDealDiscount);
                                    }
                                    else
                                    {
                                        productStackLayout.Children.Add(productNetPrice);
                                    }
                                }
                                else
                                {
                                    productStackLayout.Children.Add(productNetPrice);
                                }

                                productStackLayout2.Children.Add(productStackLayout);
                                newScollviewStackLayout.Children.Add(productStackLayout2);
                            }

                            // The filled row is shown in the new-product scroller.
                            newDealScollView.Content = newScollviewStackLayout;
                        }

                    }
                });
            }

            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Requests page 0 of 10 products with SortMostViewedProducts. It runs only when the
        /// section-list reply had a non-empty VIEWED name.
        /// </summary>
        void MostViewedProduct()
        {
            var val = DependencyService.Get<INetworkManager>().IsConnectedToInternet();

            if (val)
            {
                ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);

                client.GetProductsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(),
                    new ProductFilterOptions {SortMostViewedProducts = true, PageSize = 10, Page = page},
                    appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());
                client.GetProductsCompleted += ProductClient_MostProductsCompleted;

            }

        }

        /// <summary>
        /// Fills MostViewedStackLayout, the capitalised row field that is separate from the
        /// mostViewedStackLayout container, and sets it as MostViewedScollView's content. Error
        /// handling and tiles match the deal handler.
        /// </summary>
        void ProductClient_MostProductsCompleted(object sender, GetProductsCompletedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var error = "";

                    error = null;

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
                        if (e.Result != null)
                        {
                            foreach (var obj in e.Result)
                            {
                                if (string.IsNullOrEmpty(obj.ThumbnailImage))
                                {
                                    obj.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                                }
                                var productStackLayout2 = new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    BackgroundColor = Color.White,
                                    Padding = new Thickness(5),
                                    Spacing = 0,
                                };

                                var productStackLayout = new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    BackgroundColor = Color.White,
                                    Padding = new Thickness(0, 5),
                                    Spacing = 0,
                                    WidthRequest = widths/3.2,
                                };

                                productStackLayout.BindingContext = obj;

                                // Same sizing as the other thumbnails, but the error placeholder
                                // here is the errorimage icon, not error.
                                var productThumbnailImage = new CachedImage
                                {
                                    Aspect = Aspect.AspectFit,
                                    DownsampleToViewSize = true,
                                    HeightRequest = widths/4.5,
                                    WidthRequest = widths/4.5*4/3,
                                    CacheDuration = TimeSpan.FromDays(30),
                                    RetryCount = 3,
                                    RetryDelay = 500,
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    Opacity = 1,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                                    ErrorPlaceholder = Device.OnPlatform("Icons/errorimage.png", "errorimage", "Icons/errorimage.png"),
                                };

                                productThumbnailImage.SetBinding(CachedImage.SourceProperty, new Binding("ThumbnailImage"));
                                var productImageTapGestureRecognizer = new TapGestureRecognizer();
                                productImageTapGestureRecognizer.Tapped +=
                                    async (o, args) =>
                                    {
                                        if (isNavigate)
                                            return;

                                        isNavigate = true; var grid = o as CachedImage;
                                        if (grid == null)
                                        {
                                            return;
                                        }

                                        var data = grid.BindingContext as ProductData;

                                        if (data == null)
                                        {
                                            return;
                                        }

                                        await Navigation.PushAsync(new SingleProduct.Product(data.ProductId, ""));

                                        isNavigate = false;
                                    };

                                productThumbnailImage.GestureRecognizers.Add(productImageTapGestureRecognizer);

                                var productTitle = new Label
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof (Label)),
                                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                    LineBreakMode = LineBreakMode.TailTruncation,
                                    VerticalOptions = LayoutOptions.Center,
                                    Margin = new Thickness(0, 5),
                                    Text = obj.ProductTitle,
                                };

                                var productNetPrice = new Label
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof (Label)),
                                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                    VerticalOptions = LayoutOptions.Center,
                                    FontAttributes = FontAttributes.Bold,
                                    Text = "₹ " + obj.Price.ToString(),
                                };
                                var productPriceDiscount = new ExtendedLabel()
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                    VerticalOptions = LayoutOptions.Center,
                                    FontAttributes = FontAttributes.Bold,
                                    IsStrikeThrough = true,
                                    Text = "₹ " + obj.Price.ToString(),
                                };
                                var productDealDiscount = new Label
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                    VerticalOptions = LayoutOptions.Center,
                                    FontAttributes = FontAttributes.Bold,
                                    Text = "₹ " + obj.DealPrice.ToString()
                                };
                                productStackLayout.Children.Add(productThumbnailImage);
                                productStackLayout.Children.Add(productTitle);

                                if (obj.DealActive)
                                {
                                    if ((obj.DealStartDate <= DateTime.Now) && (obj.DealEndDate >= DateTime.Now))
                                    {
                                        productStackLayout.Children.Add(productPriceDiscount);
                                        productStackLayout.Children.Add(productDealDiscount);
                                    }
                                    else
                                    {
                                        productStackLayout.Children.Add(productNetPrice);
                                    }
                                }
                                else
                                {
                                    productStackLayout.Children.Add(productNetPrice);
                                }

                                productStackLayout2.Children.Add(productStackLayout);
                                // Tiles go into the row, not the section container that holds
                                // header and scroller.
                                MostViewedStackLayout.Children.Add(productStackLayout2);
                            }

                            MostViewedScollView.Content = MostViewedStackLayout;
                        }

                    }
                });
            }

            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Requests page 0 of 10 products with SortMostPurchasedProducts. It runs only when the
        /// PURCHASED descriptor had a non-empty name.
        /// </summary>
        void MostPurchasedProduct()
        {
            var val = DependencyService.Get<INetworkManager>().IsConnectedToInternet();

            if (val)
            {
                ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);

                client.GetProductsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(),
                    new ProductFilterOptions {SortMostPurchasedProducts = true, PageSize = 10, Page = page},
                    appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());
                client.GetProductsCompleted += ProductClient_MostPurchasedProductsCompleted;

            }

        }

        /// <summary>
        /// Fills MostPurchasedStackLayout, the capitalised row field, and shows it in
        /// MostPurchasedScollView. Error handling and tile layout match the other section handlers.
        /// </summary>
        void ProductClient_MostPurchasedProductsCompleted(object sender, GetProductsCompletedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var error = "";

                    error = null;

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
                        if (e.Result != null)
                        {
                            foreach (var obj in e.Result)
                            {
                                if (string.IsNullOrEmpty(obj.ThumbnailImage))
                                {
                                    obj.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                                }

                                var productStackLayout2 = new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    BackgroundColor = Color.White,
                                    Padding = new Thickness(5),
                                    Spacing = 0,
                                };

                                var productStackLayout = new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    BackgroundColor = Color.White,
                                    Padding = new Thickness(0, 5),
                                    Spacing = 0,
                                    WidthRequest = widths/3.2,
                                };

                                productStackLayout.BindingContext = obj;

                                var productThumbnailImage = new CachedImage
                                {
                                    Aspect = Aspect.AspectFit,
                                    DownsampleToViewSize = true,
                                    HeightRequest = widths/4.5,
                                    WidthRequest = widths/4.5*4/3,
                                    CacheDuration = TimeSpan.FromDays(30),
                                    RetryCount = 3,
                                    RetryDelay = 500,
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    Opacity = 1,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                                    ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),
                                };

                                productThumbnailImage.SetBinding(CachedImage.SourceProperty, new Binding("ThumbnailImage"));
                                var productImageTapGestureRecognizer = new TapGestureRecognizer();
                                productImageTapGestureRecognizer.Tapped +=
                                    async (o, args) =>
                                    {
                                        if (isNavigate)
                                            return;

                                        isNavigate = true; var grid = o as CachedImage;
                                        if (grid == null)
                                        {
                                            return;
                                        }

                                        var data = grid.BindingContext as ProductData;

                                        if (data == null)
                                        {
                                            return;
                                        }

                                        await Navigation.PushAsync(new SingleProduct.Product(data.ProductId, ""));

                                        isNavigate = false;
                                    };

                                productThumbnailImage.GestureRecognizers.Add(productImageTapGestureRecognizer);

                                var productTitle = new Label
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof (Label)),
                                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                    LineBreakMode = LineBreakMode.TailTruncation,
                                    VerticalOptions = LayoutOptions.Center,
                                    Margin = new Thickness(0, 5),
                                    Text = obj.ProductTitle,
                                };

                                var productNetPrice = new Label
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof (Label)),
                                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                    VerticalOptions = LayoutOptions.Center,
                                    FontAttributes = FontAttributes.Bold,
                                    Text = "₹ " + obj.Price.ToString(),
                                };
                                var productPriceDiscount = new ExtendedLabel()
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                    VerticalOptions = LayoutOptions.Center,
                                    FontAttributes = FontAttributes.Bold,
                                    IsStrikeThrough = true,
                                    Text = "₹ " + obj.Price.ToString(),
                                };
                                var productDealDiscount = new Label
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                    VerticalOptions = LayoutOptions.Center,
                                    FontAttributes = FontAttributes.Bold,
                                    Text = "₹ " + obj.DealPrice.ToString()
                                };

                                productStackLayout.Children.Add(productThumbnailImage);
                                productStackLayout.Children.Add(productTitle);

                                if (obj.DealActive)
                                {
                                    if ((obj.DealStartDate <= DateTime.Now) && (obj.DealEndDate >= DateTime.Now))
                                    {
                                        productStackLayout.Children.Add(productPriceDiscount);
                                        productStackLayout.Children.Add(productDealDiscount);
                                    }
                                    else
                                    {
                                        productStackLayout.Children.Add(productNetPrice);
                                    }
                                }
                                else
                                {
                                    productStackLayout.Children.Add(productNetPrice);
                                }

                                productStackLayout2.Children.Add(productStackLayout);
                                MostPurchasedStackLayout.Children.Add(productStackLayout2);
                            }

                            // The filled row is shown in the most-purchased scroller.
                            MostPurchasedScollView.Content = MostPurchasedStackLayout;
                        }

                    }
                });
            }

            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the banners into headerImageList and binds that list to the carousel. Offline it
        /// sends nothing and the carousel stays empty.
        /// </summary>
        void fetchHeaderImage()
        {

            var val = DependencyService.Get<INetworkManager>().IsConnectedToInternet();

            if (val)
            {
                try
                {
                    ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);

                    // The request carries only the app ID and token. Banners do not depend on the
                    // user or location settings.
                    client.GetAppBannersAsync(MelteRia.Security.App.GetAppID(), MelteRia.Security.App.GetAppToken());

                    // The handler posts to the main thread. Errors become an alert and leave the
                    // carousel as it is.
                    client.GetAppBannersCompleted += (sender, e) =>
                    {
                            Device.BeginInvokeOnMainThread(
                                async () =>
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
                                        if (e.Result != null)
                                        {
                                            var response = e.Result;

                                            foreach (var items in e.Result)
                                            {
                                                // Banners whose media has an empty thumbnail URL are
                                                // skipped. They never reach the carousel or count
                                                // toward the timer's wrap.
                                                if (!string.IsNullOrEmpty(items.AppBannerMedia.ThumbnailURL))
                                                {
                                                    // Banners are appended to the existing list, which
                                                    // this method does not clear.
                                                    headerImageList.Add(items);
                                                }
                                            }

                                            // Binding the collection lets the carousel render its
                                            // template once per banner. Now that Count is
                                            // non-zero, the timer starts rotating on its next
                                            // tick.
                                            productCarousel.ItemsSource = headerImageList;
                                        }
                                        else
                                        {
                                            // A null result collapses the grid and carousel to
                                            // zero height. That hides the banner area and the
                                            // spinner drawn over it.
                                            CarouselmainGrid.HeightRequest = 0;
                                            productCarousel.HeightRequest = 0;
                                        }
                                    }
                                });
                    };
                }
                catch (Exception)
                {

                }

            }
        }

        /// <summary>
        /// Requests categories page pages (0) with page size pagesizes (30) using the app ID and
        /// token. Offline it sends nothing, and the category strip stays empty.
        /// </summary>
        public void GetProductCategories()
        {
            var val = DependencyService.Get<INetworkManager>().IsConnectedToInternet();

            if (val)
            {
                ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);

                client.GetCategoriesAsync(MelteRia.Security.App.GetAppID(), pages, pagesizes,MelteRia.Security.App.GetAppToken());
                client.GetCategoriesCompleted += ProductClient_GetAllCategoriesCompleted;
            }
        }

        /// <summary>
        /// Builds the horizontal category strip: one rounded image per category, each opening that
        /// category's store when tapped. Errors become an alert. A null result leaves the strip and
        /// its heading empty.
        /// </summary>
        void ProductClient_GetAllCategoriesCompleted(object sender, GetCategoriesCompletedEventArgs e)
        {
            try
            {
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
                        if (e.Result != null)
                        {
                            // The reply replaces the Categories collection.
                            Categories = e.Result;
                            // The heading gets its text only here, on a successful non-null reply.
                            CategoryHeaderLabel.Text = "FOOD FOR YOUR CHOICE";

                            foreach (var objects in Categories)
                            {
                                var categoryImageStackLayout = new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    BackgroundColor = Color.Transparent,
                                };

                                // A missing category image is replaced on the model with the
                                // no-image icon before the binding reads it.
                                if (string.IsNullOrEmpty(objects.Image))
                                {
                                    objects.Image = Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                                }

                                categoryImageStackLayout.BindingContext = objects;

                                // The image is CategoryImageWidth wide and half that tall, e.g.
                                // 180 × 90 for a 360-wide device, and Aspect.Fill stretches the
                                // picture to that box.
                                var category = new CachedImage
                                {
                                    Aspect = Aspect.Fill,
                                    DownsampleToViewSize = true,
                                    HeightRequest = CategoryImageWidth/2,
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    RetryCount = 3,
                                    RetryDelay = 250,
                                    TransparencyEnabled = false,
                                    VerticalOptions = LayoutOptions.Fill,
                                    WidthRequest = CategoryImageWidth,
                                    Transformations =
                                        new System.Collections.Generic.List<ITransformation>
                                        {
                                            new RoundedTransformation()
                                            {
                                                // Rounded corners with a 3-unit white border,
                                                // applied by an FFImageLoading transformation when
                                                // the image loads.
                                                Radius = 40,
                                                BorderHexColor = "#FFFFFF",
                                                BorderSize =3,
                                            },
                                        },
                                    LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                                    ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),
                                };

                                // The source binds to the category's Image property through the
                                // stack layout's BindingContext.
                                category.SetBinding(CachedImage.SourceProperty, new Binding("Image"));

                                var productNameLabel = new Label
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                    TextColor = Color.Black,
                                    LineBreakMode = LineBreakMode.TailTruncation,
                                    VerticalOptions = LayoutOptions.Center,
                                    Margin = new Thickness(10, 5),
                                };

                                productNameLabel.SetBinding(Label.TextProperty, new Binding("Name"));

                                var productStoreTapGestureRecognizer = new TapGestureRecognizer();
                                // The tap is guarded by isSeeAll. The sender is the category's
                                // stack layout, because that is where the recognizer is attached.
                                productStoreTapGestureRecognizer.Tapped += async (se, ea) =>
                                {
                                    if (isSeeAll)
                                        return;
                                    isSeeAll = true;
                                    if (se is StackLayout)
                                    {
                                        // Plays the press animation on CategoryName and recolours
                                        // it before navigating.
                                        await CategoryName.ScaleTo(0.95, 50, Easing.BounceOut);
                                        await CategoryName.ScaleTo(1, 50, Easing.BounceIn);
                                        CategoryName.TextColor = Color.FromHex(AppSettings.DailyDealBackgroundColor);

                                        // The tapped category is read from the recognizer's
                                        // BindingContext.
                                        ProductCategory s = productStoreTapGestureRecognizer.BindingContext as ProductCategory;

                                        // Opens the store for the category Id with null as the
                                        // second argument, just as banner CATEGORY taps do.
                                        await Navigation.PushAsync(new OtherCategoryStore(s.Id, null));
                                      
                                    }

                                    // Cleared after the push, or straight away when the sender is
                                    // not a StackLayout.
                                    isSeeAll = false;
                                };

                                categoryImageStackLayout.Children.Add(category);
                                categoryImageStackLayout.GestureRecognizers.Add(productStoreTapGestureRecognizer);
                                // Each category is appended to the strip in server order.
                                CategoryScollviewStackLayout.Children.Add(categoryImageStackLayout);
                            }

                            // The strip becomes the scroller's content once every category has
                            // been added.
                            CategoryScollView.Content = CategoryScollviewStackLayout;
                        }
                    }

                });
            }
            catch (Exception)
            {
            }
        }
    }
}
