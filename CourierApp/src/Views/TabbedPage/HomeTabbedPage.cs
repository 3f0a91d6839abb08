/*
 * Builds a home screen tab that shows a rotating banner carousel, a horizontal strip of category
 * names and a vertical stack of horizontal product rows, each filled from asynchronous
 * product-service calls. The constructor reads the device width that sizes everything, starts a
 * banner rotation timer and fires three independent loads: banners, categories and the dashboard
 * list. The dashboard load checks connectivity and builds either the empty online skeleton or an
 * offline placeholder with a refresh button. Its completion handler then appends one section per
 * returned list entry and starts a further product request for each section, whose own callback
 * adds the product cards. Every completion handler moves to the main thread before touching views,
 * and the shared flags isNavigate and isSeeAll keep repeated taps from pushing a page twice.
 */
using System;
using System.Collections.ObjectModel;
using CarouselView.FormsPlugin.Abstractions;
using CourierApp.AppData;
using CourierApp.CustomRenders;
using CourierApp.ProductService;
using CourierApp.Views.SingleProduct;
using CourierApp.Views.Store;
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace CourierApp.Views.TabbedPage
{
    /// <summary>
    /// Page content is replaced wholesale: HomePageUIDesign or HomePageBlankUIDesign assigns
    /// Content, and the later service callbacks fill whichever containers the most recent layout
    /// build stored in the fields below.
    /// </summary>
    public class HomeTabbedPage : ContentPage
    {
        /// <summary>
        /// Banner carousel. The constructor's timer moves its Position and fetchHeaderImage sets
        /// its ItemsSource. It is only created by HomePageUIDesign, which runs only when
        /// DashboardList finds a connection.
        /// </summary>
        private CarouselViewControl productCarousel;
        /// <summary>
        /// Vertical container under the page padding. It holds the carousel grid and the category
        /// strip first, then every section appended by the dashboard callback and the category
        /// callbacks, in the order they are attached.
        /// </summary>
        private StackLayout mainProductStackLayout;
        /// <summary>
        /// Whole Daily Deal section: header bar plus its horizontal scroll view. It is built in
        /// HomePageUIDesign but placed on the page only when the dashboard list contains a DEAL
        /// entry, and it may be hidden when no deals come back.
        /// </summary>
        private StackLayout dailyDealStackLayout;
        /// <summary>
        /// Most Viewed section container, holding the header bar and the scroll view. It differs
        /// only by letter case from MostViewedStackLayout, which is the row of product cards inside
        /// that scroll view.
        /// </summary>
        private StackLayout mostViewedStackLayout;
        /// <summary>
        /// New Product section container, holding the header bar and the scroll view. It is
        /// attached to the page when the dashboard list contains a NEW entry.
        /// </summary>
        private StackLayout newProductStackLayout;
        /// <summary>
        /// Most Purchased section container, holding the header bar and the scroll view. It differs
        /// only by letter case from MostPurchasedStackLayout, the row of product cards inside the
        /// scroll view.
        /// </summary>
        private StackLayout mostPurchasedStackLayout;
        /// <summary>
        /// See All labels are kept as fields so the tap handlers can play the press animation on
        /// them. The tap itself is recognised on the whole header bar, not only on the label.
        /// </summary>
        private Label mostPurchasedseeAllLabel;
        private Label seeAllNewProductLabel;
        private Label seeAllLabel;
        private Label seeAllMostviewLabel;
        /// <summary>
        /// Horizontal scroll view of the Daily Deal section. Its Content is set to
        /// dailDealScollviewStackLayout only after the deal products arrive and their cards are
        /// added.
        /// </summary>
        private CustomScrollView dailDealScollView;
        private CustomScrollView newDealScollView;
        private CustomScrollView MostViewedScollView;
        private CustomScrollView MostPurchasedScollView;
        /// <summary>
        /// Horizontal scroll view of the category strip. Its Content is set to
        /// CategoryScollviewStackLayout in the categories callback once every name cell has been
        /// added.
        /// </summary>
        private CustomScrollView CategoryScollView;
        private ScrollView mainScrollview;
        /// <summary>
        /// Row of Daily Deal product cards. Cards are appended by
        /// ProductClient_DailyProductsCompleted, and the row is as high as the other product rows,
        /// widths / 2.2.
        /// </summary>
        private StackLayout dailDealScollviewStackLayout;
        private StackLayout CategoryStackLayout;
        private StackLayout newScollviewStackLayout;
        private StackLayout CategoryScollviewStackLayout;
        /// <summary>
        /// Row of Most Viewed product cards, filled by ProductClient_MostProductsCompleted and then
        /// set as the content of MostViewedScollView.
        /// </summary>
        private StackLayout MostViewedStackLayout;
        /// <summary>
        /// Row of Most Purchased product cards, filled by
        /// ProductClient_MostPurchasedProductsCompleted and then set as the content of
        /// MostPurchasedScollView.
        /// </summary>
        private StackLayout MostPurchasedStackLayout;
        private StackLayout mainStackLayout;
        /// <summary>
        /// Settings store read for DeviceWidth, UserID and LocationID. Each product request reads
        /// UserID and LocationID at the moment it is sent, so a change to either takes effect on
        /// the next request.
        /// </summary>
        private AppConfig appConfig = new AppConfig();
        /// <summary>
        /// Label of the most recently tapped category. It starts as a detached label, so the first
        /// tap's colour reset acts on a label that is not on screen. Each tap then returns the
        /// previous label to the primary text colour before highlighting the new one.
        /// </summary>
        private Label CategoryName = new Label();
        /// <summary>
        /// Device width in layout units that drives every size on the page. It falls back to 360
        /// when the DeviceWidth setting cannot be read or converted. At 360 the carousel is 180
        /// high, each product row about 163.6 high, each card 112.5 wide and each card image 80
        /// high by about 106.7 wide.
        /// </summary>
        private double widths;
        /// <summary>
        /// Index of the banner currently shown. The constructor's timer advances it by one on each
        /// tick and wraps it to 0 after the last banner.
        /// </summary>
        private int SlidePosition;
        /// <summary>
        /// Banners with a non-empty thumbnail URL, bound as the carousel's ItemsSource. Each
        /// successful banner fetch appends to this same collection, and the timer reads its Count
        /// to decide when to wrap.
        /// </summary>
        public ObservableCollection<AppBanner> headerImageList = new ObservableCollection<AppBanner>();
        /// <summary>
        /// Page number sent with the DEAL, NEW, VIEWED and PURCHASED requests. Nothing in this
        /// class assigns it, so it keeps its default of 0 and the first page of 10 products is
        /// requested.
        /// </summary>
        private int page;
        private StackLayout dailyDealSubStackLyaout;
        /// <summary>
        /// Page index for the category request. It keeps its default of 0, so together with
        /// pageSize the request asks for page 0 with a page size of 40.
        /// </summary>
        private int pages;
        private int pageSize = 40;
        /// <summary>
        /// Set while a product page is being pushed from a card tap, so a second tap during the
        /// push returns at once. Every product row on the page shares this one flag, and it is
        /// cleared after PushAsync completes.
        /// </summary>
        private bool isNavigate;
        /// <summary>
        /// Guard for See All bars, category-section See All taps and category strip taps. All of
        /// them share this one flag, so only one of these navigations can run at a time.
        /// </summary>
        private bool isSeeAll;
        /// <summary>
        /// Holds the image most recently created by the carousel item template. Each template
        /// invocation overwrites it.
        /// </summary>
        private CachedImage postImageone;
        /// <summary>
        /// One-cell grid that holds the carousel and the activity indicator in the same cell, so
        /// the spinner draws over the banners. Its height is set to 0 when the banner request
        /// returns no list.
        /// </summary>
        private Grid CarouselmainGrid;
        /// <summary>
        /// Categories from the last successful category fetch. The callback replaces the whole
        /// collection with the service result.
        /// </summary>
        private ObservableCollection<ProductCategory> Categories = new ObservableCollection<ProductCategory>();
        /// <summary>
        /// Products of the category section whose request completed last. Each category callback
        /// overwrites it, so it never holds more than one section's list.
        /// </summary>
        public ObservableCollection<ProductData> categoryofProductList = new ObservableCollection<ProductData>();
        /// <summary>
        /// Products of the last Daily Deal response. Each non-empty response replaces it before the
        /// cards are built from it.
        /// </summary>
        public ObservableCollection<ProductData> dailydeal = new ObservableCollection<ProductData>();
        /// <summary>
        /// Single spinner shared across layout rebuilds. DashboardList starts it and places it over
        /// the carousel. The dashboard callback stops it on an error or a null result, or once
        /// every section has been attached or requested, which is before the product rows have
        /// loaded.
        /// </summary>
        public ActivityIndicator Indicator = new ActivityIndicator();

        /// <summary>
        /// Sets the tab title and icon, fixes the width used for sizing, starts the carousel timer
        /// and launches the three loads. The loads return at once; their results are applied later
        /// in callbacks posted to the main thread, which run after this constructor has finished
        /// and DashboardList has built the layout.
        /// </summary>
        public HomeTabbedPage()
        {
            Title = "Home";
            // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order. The
            // Android icon is looked up by file name alone, while the other two platforms use the
            // path under Icons.
            Icon = (FileImageSource) Device.OnPlatform("Icons/hometab.png", "hometab.png", "Icons/hometab.png");
            try
            {
                // Any failure here falls through to the catch below, including a setting that is
                // missing or is not a number.
                widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());
            }
            catch (Exception)
            {
                // Fallback width used to size the carousel, rows, cards and images when no usable
                // device width is stored.
                widths = 360;
            }
            // Every 16 seconds moves the carousel forward by one banner. Returning true keeps the
            // timer repeating for as long as the app runs, including the ticks while no banners
            // are loaded.
            Device.StartTimer(TimeSpan.FromSeconds(16), () =>
            {
                // Skips the tick while no banners are loaded, so the carousel position is not
                // touched before it has items.
                if (headerImageList.Count == 0 || headerImageList == null)
                {
                    return true;
                }
                SlidePosition++;
                // Wraps after the last banner. With 3 banners the position goes 0, 1, 2, and the
                // next step from 2 gives 3, which equals Count and becomes 0.
                if (SlidePosition == headerImageList.Count)
                {
                    SlidePosition = 0;
                }
                productCarousel.Position = SlidePosition;
                return true;
            });
            // DashboardList builds Content, and the banner and category callbacks fill the
            // carousel and the strip that it created. All three loads do nothing when the device
            // is offline.
            fetchHeaderImage();
            GetProductCategories();
            DashboardList();
        }

        /// <summary>
        /// Shows the offline placeholder: a centred message and a refresh icon that retries all
        /// three loads. Its outer stack has the same look as the online layout's main stack.
        /// </summary>
        public void HomePageBlankUIDesign()
        {
            try
            {
                var mainStack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 10)
                };

                var centerStackLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    BackgroundColor = Color.White,
                    Spacing = 0
                };
                var noInternetLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Text = "No Internet Connection Found.",
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    FontAttributes = FontAttributes.Bold
                };
                var pleaseRefreshLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Text = "Please refresh agian",
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
                };

                // The refresh icon uses the same file for its source and for its loading and error
                // placeholders, so the icon appears whether or not the load succeeds. Loading is
                // retried three times, 250 ms apart.
                var RefreshIcon = new CachedImage
                {
                    Aspect = Aspect.AspectFill,
                    HeightRequest = 50,
                    Margin = new Thickness(0, 10),
                    HorizontalOptions = LayoutOptions.Center,
                    DownsampleToViewSize = true,
                    RetryCount = 3,
                    RetryDelay = 250,
                    TransparencyEnabled = false,
                    BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                    VerticalOptions = LayoutOptions.Center,
                    Source = (FileImageSource) Device.OnPlatform("Icons/refresh.png", "refresh", "Icons/refresh.png"),
                    LoadingPlaceholder = (FileImageSource) Device.OnPlatform("Icons/refresh.png", "refresh", "Icons/refresh.png"),
                    ErrorPlaceholder = (FileImageSource)Device.OnPlatform("Icons/refresh.png", "refresh", "Icons/refresh.png")
                };

                var tap = new TapGestureRecognizer();

                // A short press animation runs first: the icon shrinks to 95 percent and returns,
                // 50 ms each way. DashboardList then checks connectivity again and builds either
                // the full layout or this placeholder once more. The banner and category loads do
                // nothing while the device is still offline.
                tap.Tapped += async (se, args) =>
                {
                    await RefreshIcon.ScaleTo(0.95, 50, Easing.BounceOut);
                    await RefreshIcon.ScaleTo(1, 50, Easing.BounceIn);
                    DashboardList();
                    fetchHeaderImage();
                    GetProductCategories();
                    
                };
                RefreshIcon.GestureRecognizers.Add(tap);
                centerStackLayout.Children.Add(noInternetLabel);
                centerStackLayout.Children.Add(pleaseRefreshLabel);
                centerStackLayout.Children.Add(RefreshIcon);
                mainStack.Children.Add(centerStackLayout);
                // Replaces the whole page content, dropping any earlier layout along with its
                // containers.
                Content = mainStack;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Builds the online skeleton and stores its containers in fields. Only the carousel grid
        /// and the category strip are attached here. Section containers wait for the dashboard
        /// callback, and each horizontal row becomes scroll content only in its own product
        /// callback. Calling this again replaces every container field and the page content.
        /// </summary>
        public void HomePageUIDesign()
        {
            try
            {
                mainStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 10)
                };

                // The side padding of 5 here is cancelled by the -5 margins on the carousel grid
                // and on the section header bars, so those run from edge to edge while the rows
                // stay inset.
                mainProductStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 3, 0, 3),
                    Padding = new Thickness(5, 0, 5, 0),
                    BackgroundColor = Color.Transparent
                };

                CarouselmainGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowSpacing = 0,
                    BackgroundColor = Color.White,
                    Margin = new Thickness(-5, 0, -5, 0),
                    ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition{Width=new GridLength(1,GridUnitType.Star)}
                    },
                    RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition{Height=new GridLength(1,GridUnitType.Auto)}
                    }
                };

                // The carousel height is half the width, 180 at the default 360. Items arrive
                // later through ItemsSource, set by fetchHeaderImage.
                productCarousel = new CarouselViewControl()
                {
                    InterPageSpacing = 10,
                    AnimateTransition = true,
                    VerticalOptions = LayoutOptions.Fill,
                    HeightRequest = widths / 2,
                    CurrentPageIndicatorTintColor = Color.Red,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    ShowIndicators = true,
                    ItemTemplate = new DataTemplate(() =>
                    {
                        // Each banner image binds its source to AppBannerMedia.ThumbnailURL of its
                        // AppBanner. It shows the platform loading or error placeholder, with
                        // three retries 250 ms apart.
                        postImageone = new CachedImage
                        {
                            BackgroundColor = Color.Gray,
                            DownsampleToViewSize = true,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            Opacity = 1,
                            RetryCount = 3,
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            LoadingPlaceholder = (FileImageSource) Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                            ErrorPlaceholder = (FileImageSource)Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),
                        };
                        postImageone.SetBinding(CachedImage.SourceProperty, new Binding("AppBannerMedia.ThumbnailURL"));
                        var tap = new TapGestureRecognizer();

                        // Reads the tapped image's binding context, which the carousel sets to the
                        // AppBanner. PRODUCT pushes the product page and CATEGORY pushes the
                        // category store, both with TargetId. Any other TargetType does nothing.
                        tap.Tapped += async (o, args) =>
                        {
                            var image = o as CachedImage;
                            if (image == null)
                                return;
                            var viewmodel = image.BindingContext as AppBanner;

                            if (viewmodel.TargetType == "PRODUCT")
                            {
                                await Navigation.PushAsync(new Product(viewmodel.TargetId, ""));
                            }
                            else if (viewmodel.TargetType == "CATEGORY")
                            {
                               await Navigation.PushAsync(new OtherCategoryStore(viewmodel.TargetId, null));
                            }
                           
                        };
                        postImageone.GestureRecognizers.Add(tap);
                        return postImageone;
                    })
                };
                // Both views go into row 0, column 0, so the indicator sits on top of the carousel
                // rather than below it.
                CarouselmainGrid.Children.Add(productCarousel, 0, 0);
                CarouselmainGrid.Children.Add(Indicator, 0, 0);

                CategoryStackLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    BackgroundColor = Color.Transparent

                };
                // This scroll view gets CategoryScollviewStackLayout as its content only in the
                // categories callback, after all name cells are added.
                CategoryScollView = new CustomScrollView() { Orientation = ScrollOrientation.Horizontal };

                CategoryStackLayout.Children.Add(CategoryScollView);
                // Row of category name cells with a fixed height of 40, filled by
                // ProductClient_GetAllCategoriesCompleted.
                CategoryScollviewStackLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = 40,
                };

                // Header bar for Daily Deal, 30 high in the deal background colour. The title sits
                // at the start and See All is pushed to the far end by EndAndExpand. The -5 margin
                // cancels the parent padding.
                dailyDealSubStackLyaout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = 30,
                    Margin = new Thickness(-5),
                    BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor)
                };

                var seeAllTitle = new Label()
                {
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    Text = "Daily Deal",
                    Margin = new Thickness(10, 3, 10, 3),
                    TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
                    VerticalOptions = LayoutOptions.Center
                };

                seeAllLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    Text = "See All",
                    Margin = new Thickness(10, 3, 10, 3),
                    TextColor =  Color.FromHex(AppSettings.DailyDealTextColor),
                    VerticalOptions = LayoutOptions.Center
                  
                };
                dailyDealSubStackLyaout.Children.Add(seeAllTitle);
                dailyDealSubStackLyaout.Children.Add(seeAllLabel);

                // The tap is recognised on the whole bar, not only on the See All label, although
                // the handler animates just the label.
                var tapGestureRecognizer = new TapGestureRecognizer();
                tapGestureRecognizer.Tapped += DailyDealTapGestureRecognizerOnTapped;
                dailyDealSubStackLyaout.GestureRecognizers.Add(tapGestureRecognizer);

                // Holds the header bar and then the scroll view. The dashboard callback attaches
                // it to the page for a DEAL entry.
                dailyDealStackLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions =  LayoutOptions.Fill,
                    Padding = new Thickness(0)
                };
                dailyDealStackLayout.Children.Add(dailyDealSubStackLyaout);
              

                // Content is set later by ProductClient_DailyProductsCompleted, once the deal
                // cards have been added to the row.
                dailDealScollView = new CustomScrollView() { Orientation = ScrollOrientation.Horizontal };

                // Row height is widths / 2.2, about 163.6 at the default width of 360. The same
                // height is used by every product row.
                dailDealScollviewStackLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = widths / 2.2
                };
                /********** *********Daaily Deal ********************/
                
                dailyDealStackLayout.Children.Add(dailDealScollView);

              
                // Header bar for New Product, built the same way as the Daily Deal bar: 30 high,
                // -5 margin, with the title at the start and See All at the end.
                var newprodcutSubStackLyaout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = 30,
                    Margin = new Thickness(-5),
                    BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor)
                };

                var seeAllNewProductTitle = new Label()
                {
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    Text = "New Product",
                    
                    Margin = new Thickness(10, 3, 10, 3),
                    TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
                    VerticalOptions = LayoutOptions.Center
                };

                seeAllNewProductLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    Text = "See All",
                    Margin = new Thickness(10, 3, 10, 3),
                    TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
                    VerticalOptions = LayoutOptions.Center
                };
                newprodcutSubStackLyaout.Children.Add(seeAllNewProductTitle);
                newprodcutSubStackLyaout.Children.Add(seeAllNewProductLabel);

                // Tapping anywhere on the New Product bar opens the new product store through
                // NewProductTapGestureRecognizerOnTapped.
                var NewProductTap = new TapGestureRecognizer();
                NewProductTap.Tapped += NewProductTapGestureRecognizerOnTapped;
                newprodcutSubStackLyaout.GestureRecognizers.Add(NewProductTap);

                // Holds the New Product header bar and its scroll view. The dashboard callback
                // attaches it for a NEW entry.
                newProductStackLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                };
                newProductStackLayout.Children.Add(newprodcutSubStackLyaout);
                // Content is set by ProductClient_NewProductsCompleted after the cards are built.
                newDealScollView = new CustomScrollView() { Orientation = ScrollOrientation.Horizontal };


                newScollviewStackLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = widths / 2.2
                };
                /********** *********new Product ********************/
                newProductStackLayout.Children.Add(newDealScollView);
             
               
                // Header bar for Most Viewed, in the same shape as the other section bars.
                var MostviewSubStackLyaout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = 30,
                    Margin = new Thickness(-5),
                    BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor)
                };

                var seeAllMostviewTitle = new Label()
                {
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    Text = "Most Viewed",
                    Margin = new Thickness(10, 3, 10, 3),
                    TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
                    VerticalOptions = LayoutOptions.Center
                };

                seeAllMostviewLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    FontSize =  Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    Margin = new Thickness(10, 3, 10, 3),
                    Text = "See All",
                    TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
                    VerticalOptions = LayoutOptions.Center
                };
                // Tapping anywhere on the Most Viewed bar opens the most viewed store through
                // MostViewedProductTapGestureRecognizerOnTapped.
                var MostviewPurProductTap = new TapGestureRecognizer();
                MostviewPurProductTap.Tapped += MostViewedProductTapGestureRecognizerOnTapped;

                MostviewSubStackLyaout.Children.Add(seeAllMostviewTitle);
                MostviewSubStackLyaout.Children.Add(seeAllMostviewLabel);
                MostviewSubStackLyaout.GestureRecognizers.Add(MostviewPurProductTap);
                mostViewedStackLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Padding = new Thickness(0)
                };
                mostViewedStackLayout.Children.Add(MostviewSubStackLyaout);
                MostViewedScollView = new CustomScrollView() { Orientation = ScrollOrientation.Horizontal };

                // Row of Most Viewed cards, the inner row rather than the mostViewedStackLayout
                // section container. It has the same widths / 2.2 height as the other rows.
                MostViewedStackLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = widths / 2.2
                };
                /********** *********Most VIewed ********************/
                mostViewedStackLayout.Children.Add(MostViewedScollView);


                // Header bar for Most Purchased, in the same shape as the other section bars.
                var mostPurchasedSubStackLyaout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = 30,
                    Margin = new Thickness(-5),
                    BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor)
                };
                var mostPurchasedTitle = new Label()
                {
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    Text = "Most Purchased",
                    Margin = new Thickness(10, 3, 10, 3),
                    TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
                    VerticalOptions = LayoutOptions.Center
                };

                mostPurchasedseeAllLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    Text = "See All",
                    Margin = new Thickness(10, 3, 10, 3),
                    TextColor = Color.FromHex(AppSettings.DailyDealTextColor),
                    VerticalOptions = LayoutOptions.Center
                };
                // Tapping anywhere on the Most Purchased bar opens the most purchased store
                // through MostPurchasedTapGestureRecognizerOnTapped.
                var MostPurProductTap = new TapGestureRecognizer();
                MostPurProductTap.Tapped += MostPurchasedTapGestureRecognizerOnTapped;

                mostPurchasedSubStackLyaout.Children.Add(mostPurchasedTitle);
                mostPurchasedSubStackLyaout.Children.Add(mostPurchasedseeAllLabel);
                mostPurchasedSubStackLyaout.GestureRecognizers.Add(MostPurProductTap);
               

                mostPurchasedStackLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                };
                mostPurchasedStackLayout.Children.Add(mostPurchasedSubStackLyaout);
                MostPurchasedScollView = new CustomScrollView() { Orientation = ScrollOrientation.Horizontal };

                // Row of Most Purchased cards, the inner row rather than the
                // mostPurchasedStackLayout section container.
                MostPurchasedStackLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = widths / 2.2
                };
                /********** *********Most Purchased ********************/
                mostPurchasedStackLayout.Children.Add(MostPurchasedScollView);
        
                // Only the carousel and the category strip are attached now. Sections follow from
                // the dashboard callback in the order of the returned list.
                mainProductStackLayout.Children.Add(CarouselmainGrid);
                mainProductStackLayout.Children.Add(CategoryStackLayout);
                mainStackLayout.Children.Add(mainProductStackLayout);

                // The whole page scrolls vertically, while each product row and the category strip
                // scroll horizontally inside it.
                mainScrollview = new ScrollView
                {
                    Content = mainStackLayout
                };

                Content = mainScrollview;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// When online, builds the skeleton, starts the spinner and asks for the main screen list
        /// names. When offline, shows the placeholder instead. The banner and category loads rely
        /// on the skeleton this builds.
        /// </summary>
        private void DashboardList()
        {
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
             
                HomePageUIDesign();
                // The spinner uses the deal background colour and is centred in the carousel cell
                // it shares.
                Indicator.Color = Color.FromHex(AppSettings.DailyDealBackgroundColor);
                Indicator.IsRunning = true;
                Indicator.HorizontalOptions = LayoutOptions.Center;
                Indicator.VerticalOptions = LayoutOptions.Center;

                // A new client is created for each request. One handler turns the result into
                // sections and a second closes the client once the result has been delivered.
                var client =
                    new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                client.GetMainScreenProductListNamesAsync(MelteRia.Security.App.GetAppID(),
                    MelteRia.Security.App.GetAppToken());
                client.GetMainScreenProductListNamesCompleted += ProductClientOnGetMainScreenProductListNamesCompleted;
                client.GetMainScreenProductListNamesCompleted += (s, a) => client.CloseAsync();
            }
            else
            {
                HomePageBlankUIDesign();
            }
        }

        /// <summary>
        /// Runs off the main thread and moves to it before touching views. An error or cancellation
        /// stops the spinner and shows an alert, and a null result just stops it. Otherwise it
        /// walks the list in order: it attaches a prebuilt section for the four fixed Ids and
        /// starts a product request for any other Id, which it treats as a category.
        /// </summary>
        private void ProductClientOnGetMainScreenProductListNamesCompleted(object sender,
            GetMainScreenProductListNamesCompletedEventArgs er)
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    var error = "";

                    // An error message takes precedence over cancellation, and either one ends the
                    // callback before any section is added.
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
                        DisplayAlert("Info", error, "OK");
                        return;
                    }

                    // A null list leaves the page with only the carousel and the category strip.
                    if (er.Result == null)
                    {
                        Indicator.IsRunning = false;
                        return;
                    }
                    
                    if (er.Result != null)
                    {
                        // One recognizer shared by every card image in all category sections. The
                        // sender is the tapped image, and its binding context is the ProductData
                        // inherited from its card.
                        var taplist = new TapGestureRecognizer();
                        taplist.Tapped += async (se, args) =>
                        {
                            var image = se as CachedImage;
                            if (image == null)
                                return;
                            // Taps that arrive while a push is in progress return at once. The
                            // flag is cleared after the pushed page has been awaited.
                            if (isNavigate)
                                return;
                            isNavigate = true;
                            var viewmodel = image.BindingContext as ProductData;

                            if (viewmodel == null)
                                return;
                            await Navigation.PushAsync(new Product(viewmodel.ProductId, ""));
                            isNavigate = false;
                        };
                        try
                        {
                            // Fixed sections are attached right away in this loop, though their
                            // cards arrive later. Category sections are attached only inside their
                            // own callbacks, so they appear after every fixed section added by
                            // this loop, ordered by when their responses arrive.
                            foreach (var items in er.Result)
                            {
                                // DEAL starts the daily deal request and attaches its section
                                // whatever the entry's Name is.
                                if (items.Id == "DEAL")
                                {
                                    DailyDealProduct();
                                    mainProductStackLayout.Children.Add(dailyDealStackLayout);
                                }
                                else if (items.Id == "NEW")
                                {
                                    // NEW starts the new product request and attaches its section,
                                    // also without checking Name.
                                    NewProduct();
                                    mainProductStackLayout.Children.Add(newProductStackLayout);
                                }
                                else if (items.Id == "VIEWED")
                                {
                                    // VIEWED and PURCHASED are skipped when the entry's Name is an
                                    // empty string. In that case neither the request nor the
                                    // section is added.
                                    if (!(items.Name == ""))
                                    {
                                        MostViewedProduct();
                                        mainProductStackLayout.Children.Add(mostViewedStackLayout);
                                    }
                                }
                                else if (items.Id == "PURCHASED")
                                {
                                    if (!(items.Name == ""))
                                    {
                                        MostPurchasedProduct();
                                        mainProductStackLayout.Children.Add(mostPurchasedStackLayout);
                                    }
                                }
                                else
                                {
                                    // Filter for a category request: a collection holding the
                                    // entry's Id and then its Name, sent as Categories.
                                    var category = new ObservableCollection<string>()
                                    {
                                        items.Id,
                                        items.Name
                                    };

                                    // When the stored UserID reads as empty, it is written back as
                                    // an empty string before it is read again for the request
                                    // below.
                                    if (string.IsNullOrEmpty(appConfig.GetSetting("UserID").ToString()))
                                    {
                                        appConfig.SetSetting("UserID", "");
                                    }

                                    // Asks for the first 10 products (page 0) of this category for
                                    // the stored user and location. Each category gets its own
                                    // client, which is closed at the top of its completion
                                    // handler.
                                    var clients = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                    clients.GetProductsAsync(MelteRia.Security.App.GetAppID(),
                                        appConfig.GetSetting("UserID").ToString(), new ProductFilterOptions
                                        {
                                            Categories = category,
                                            PageSize = 10,
                                            Page = 0
                                        }, appConfig.GetSetting("LocationID").ToString(),
                                        MelteRia.Security.App.GetAppToken());
                                    // Captures items, so the title, the See All target and the
                                    // section content come from this loop entry even though the
                                    // callback runs later.
                                    clients.GetProductsCompleted += (o, e) =>
                                    {
                                        clients.CloseAsync();
                                        try
                                        {
                                            Device.BeginInvokeOnMainThread(async () =>
                                            {
                                                // Reuses the outer callback's error variable and
                                                // resets it to null, so a value from an earlier
                                                // check cannot carry over.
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
                                                    // Dismisses any global loading dialog before showing
                                                    // the error. The section for this category is then
                                                    // never added.
                                                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                                    await DisplayAlert("Info", error, "OK");
                                                    return;
                                                }

                                                if (e.Result != null)
                                                {
                                                    // The local copy drives the card loop below. The
                                                    // field gets the same list, so it holds whichever
                                                    // category response arrived last.
                                                    var categoryofProductList = e.Result;

                                                    this.categoryofProductList = categoryofProductList;

                                                    // Header bar built like the fixed section bars, with
                                                    // the category's Name as its title.
                                                    var seeAllNameSubStackLyaout = new StackLayout()
                                                    {
                                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                                        Orientation = StackOrientation.Horizontal,
                                                        HeightRequest = 30,
                                                        Margin = new Thickness(-5),
                                                        BackgroundColor =
                                                            Color.FromHex(AppSettings.DailyDealBackgroundColor)
                                                    };

                                                    var seeAllNameTitle = new Label()
                                                    {
                                                        HorizontalOptions = LayoutOptions.Start,
                                                        FontSize =
                                                            Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                        Margin = new Thickness(10, 3, 10, 3),
                                                        TextColor =
                                                            Color.FromHex(AppSettings.DailyDealTextColor),
                                                        VerticalOptions = LayoutOptions.Center,
                                                        Text = items.Name
                                                    };

                                                    var seeAllNameLabel = new Label()
                                                    {
                                                        HorizontalOptions = LayoutOptions.EndAndExpand,
                                                        FontSize =
                                                            Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                                                        Text = "See All",
                                                        Margin = new Thickness(10, 3, 10, 3),
                                                        TextColor =
                                                            Color.FromHex(AppSettings.DailyDealTextColor),
                                                        VerticalOptions = LayoutOptions.Center
                                                    };
                                                    var seeAllProducttap = new TapGestureRecognizer();

                                                    // See All opens the category store for this entry's
                                                    // Id. It is guarded by isSeeAll, which is cleared
                                                    // after the push completes.
                                                    seeAllProducttap.Tapped += async (s, ea) =>
                                                    {
                                                        if (isSeeAll)
                                                            return;
                                                        isSeeAll = true;
                                                        await
                                                            Navigation.PushAsync(new OtherCategoryStore(
                                                                items.Id, null));
                                                        isSeeAll = false;
                                                    };
                                                    seeAllNameSubStackLyaout.Children.Add(seeAllNameTitle);
                                                    seeAllNameSubStackLyaout.Children.Add(seeAllNameLabel);
                                                    seeAllNameSubStackLyaout.GestureRecognizers.Add(
                                                        seeAllProducttap);

                                                    var faStackLayout = new StackLayout()
                                                    {
                                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                                        VerticalOptions = LayoutOptions.Fill
                                                    };
                                                    faStackLayout.Children.Add(seeAllNameSubStackLyaout);

                                                    var CategoryProductScollView = new CustomScrollView
                                                    {
                                                        Orientation = ScrollOrientation.Horizontal
                                                    };

                                                    var CategoryProductStackLayout = new StackLayout
                                                    {
                                                        HorizontalOptions = LayoutOptions.Fill,
                                                        VerticalOptions = LayoutOptions.Fill,
                                                        Orientation = StackOrientation.Horizontal,
                                                        HeightRequest = widths / 2.2
                                                    };
                                                    // One card per product. Here the binding context
                                                    // sits on the inner stack, and the outer
                                                    // itemStackLayout carries the 5-unit padding.
                                                    foreach (var eachItems in categoryofProductList)
                                                    {
                                                        var itemStackLayout = new StackLayout()
                                                        {
                                                            HorizontalOptions =
                                                                LayoutOptions.FillAndExpand,
                                                            VerticalOptions = LayoutOptions.FillAndExpand,
                                                            BackgroundColor = Color.White,
                                                            Padding = new Thickness(5),
                                                            Spacing = 0
                                                        };

                                                        // Card width is widths / 3.2, 112.5 at the default
                                                        // 360, so about three cards fit across the screen.
                                                        var iampgeSubStackLayout = new StackLayout
                                                        {
                                                            HorizontalOptions =
                                                                LayoutOptions.FillAndExpand,
                                                            VerticalOptions = LayoutOptions.FillAndExpand,
                                                            BackgroundColor = Color.White,
                                                            Padding = new Thickness(0, 5),
                                                            Spacing = 0,
                                                            WidthRequest = widths / 3.2
                                                        };

                                                        // An empty thumbnail is replaced on the product
                                                        // object itself by the platform's no-image file, so
                                                        // the image binding below loads that file instead.
                                                        if (string.IsNullOrEmpty(eachItems.ThumbnailImage))
                                                        {
                                                            eachItems.ThumbnailImage =
                                                                (string)
                                                                    Device.OnPlatform("Icons/noimage.png", "noimage",
                                                                        "Icons/noimage.png");
                                                        }

                                                        // The image inherits this ProductData, and the
                                                        // shared tap handler reads it back from the image's
                                                        // binding context.
                                                        iampgeSubStackLayout.BindingContext = eachItems;

                                                        // Image height is widths / 4.5 and its width is four
                                                        // thirds of that: 80 by about 106.7 at 360. Images
                                                        // are cached for 30 days and retried three times,
                                                        // 500 ms apart.
                                                        var imagepage = new CachedImage
                                                        {
                                                            Aspect = Aspect.AspectFill,
                                                            DownsampleToViewSize = true,
                                                            HeightRequest = widths / 4.5,
                                                            WidthRequest = widths / 4.5 * 4 / 3,
                                                            CacheDuration = TimeSpan.FromDays(30),
                                                            RetryCount = 3,
                                                            RetryDelay = 500,
                                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                                            Opacity = 1,
                                                            VerticalOptions = LayoutOptions.FillAndExpand,
                                                            LoadingPlaceholder = (FileImageSource)
                                                                             Device.OnPlatform("Icons/loading.png",
                                                                                 "loading", "Icons/loading.png"),
                                                            ErrorPlaceholder = (FileImageSource)
                                                                Device.OnPlatform("Icons/error.png", "error",
                                                                    "Icons/error.png")
                                                        };

                                                        imagepage.SetBinding(CachedImage.SourceProperty,
                                                            new Binding("ThumbnailImage"));
                                                        imagepage.GestureRecognizers.Add(taplist);

                                                        // The product title is cut off at the end when it is
                                                        // wider than the card.
                                                        var namelabel = new Label
                                                        {
                                                            HorizontalOptions = LayoutOptions.Center,
                                                            FontSize =
                                                                Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                            TextColor =
                                                                Color.FromHex(AppSettings.AppPrimaryTextColor),
                                                            LineBreakMode = LineBreakMode.TailTruncation,
                                                            VerticalOptions = LayoutOptions.Center,
                                                            Margin = new Thickness(0, 5),
                                                            Text = eachItems.ProductTitle
                                                        };

                                                        // Plain price label with the rupee sign prefix,
                                                        // shown whenever no deal is running.
                                                        var plabel = new Label
                                                        {
                                                            HorizontalOptions = LayoutOptions.Center,
                                                            FontSize =
                                                                Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                            TextColor =
                                                                Color.FromHex(AppSettings.AppPrimaryTextColor),
                                                            VerticalOptions = LayoutOptions.Center,
                                                            FontAttributes = FontAttributes.Bold,
                                                            Text =
                                                                "₹ " +
                                                                eachItems.Price.ToString()
                                                        };

                                                        // Struck-through Price, shown only for a running
                                                        // deal and placed just above the deal price.
                                                        var mrpwithCutLabel = new ExtendedLabel
                                                        {
                                                            HorizontalOptions = LayoutOptions.Center,
                                                            FontSize =
                                                                Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                            TextColor =
                                                                Color.FromHex(AppSettings.AppPrimaryTextColor),
                                                            VerticalOptions = LayoutOptions.Center,
                                                            FontAttributes = FontAttributes.Bold,
                                                            IsStrikeThrough = true,
                                                            Text =
                                                                "₹ " +
                                                                eachItems.Price.ToString()
                                                        };

                                                        var dealpricelabel = new Label
                                                        {
                                                            HorizontalOptions = LayoutOptions.Center,
                                                            FontSize =
                                                                Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                            TextColor =
                                                                Color.FromHex(AppSettings.AppPrimaryTextColor),
                                                            VerticalOptions = LayoutOptions.Center,
                                                            FontAttributes = FontAttributes.Bold,
                                                            Text =
                                                                "₹ " +
                                                                eachItems.DealPrice.ToString()
                                                        };

                                                        iampgeSubStackLayout.Children.Add(imagepage);
                                                        iampgeSubStackLayout.Children.Add(namelabel);

                                                        // A deal is running when DealActive is set and the
                                                        // current local time lies between DealStartDate and
                                                        // DealEndDate, both ends included. The card then
                                                        // shows Price struck through followed by DealPrice.
                                                        // Otherwise, including an active deal outside its
                                                        // dates, only Price is shown. For example, a deal
                                                        // from yesterday to tomorrow shows two labels, and
                                                        // one that ended yesterday shows one.
                                                        if (eachItems.DealActive)
                                                        {
                                                            if (eachItems.DealStartDate <= DateTime.Now &&
                                                                eachItems.DealEndDate >= DateTime.Now)
                                                            {
                                                                iampgeSubStackLayout.Children.Add(mrpwithCutLabel);
                                                                iampgeSubStackLayout.Children.Add(dealpricelabel);
                                                            }
                                                            else
                                                            {
                                                                iampgeSubStackLayout.Children.Add(plabel);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            iampgeSubStackLayout.Children.Add(plabel);
                                                        }

                                                        itemStackLayout.Children.Add(iampgeSubStackLayout);
                                                        CategoryProductStackLayout.Children.Add(itemStackLayout);
                                                    }

                                                    // Content is set after all cards are added, and the
                                                    // section joins the page next.
                                                    CategoryProductScollView.Content = CategoryProductStackLayout;

                                                    faStackLayout.Children.Add(CategoryProductScollView);
                                                    // Appended at the bottom of the page at the moment
                                                    // this category's response is handled.
                                                    mainProductStackLayout.Children.Add(faStackLayout);
                                                }
                                            });
                                        }
                                        catch (Exception ex)
                                        {
                                            // Stops the spinner if scheduling the main-thread work
                                            // throws.
                                            Indicator.IsRunning = false;
                                        }
                                    };
                                }
                            }
                            // The spinner stops once every section has been attached or requested,
                            // before the product rows have finished loading.
                            Indicator.IsRunning = false;
                        }
                        catch (Exception ex)
                        {
                            Indicator.IsRunning = false;
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                // Stops the spinner if scheduling the main-thread work for the dashboard list
                // throws.
                Indicator.IsRunning = false;
            }
        }

        /// <summary>
        /// See All for Most Purchased. It is guarded by isSeeAll, plays the press animation on the
        /// label, pushes the store and clears the guard once the push completes.
        /// </summary>
        private async void MostPurchasedTapGestureRecognizerOnTapped(object sender, EventArgs eventArgs)
        {
            if (isSeeAll)
                return;
            isSeeAll = true;

            // Press animation: the label shrinks to 95 percent and returns to full size, 50 ms
            // each way, before navigation starts.
            await mostPurchasedseeAllLabel.ScaleTo(0.95, 50, Easing.BounceOut);
            await mostPurchasedseeAllLabel.ScaleTo(1, 50, Easing.BounceIn);
            await Navigation.PushAsync(new MostPurchasedStore());
            isSeeAll = false;
        }

        /// <summary>
        /// See All for Daily Deal, with the same guard, the same animation on seeAllLabel and the
        /// same push-then-clear order.
        /// </summary>
        private async void DailyDealTapGestureRecognizerOnTapped(object sender, EventArgs eventArgs)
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
        /// See All for New Product, with the same guard, the same animation on
        /// seeAllNewProductLabel and the same push-then-clear order.
        /// </summary>
        private async void NewProductTapGestureRecognizerOnTapped(object sender, EventArgs eventArgs)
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
        /// See All for Most Viewed. It plays the same press animation and pushes the store, and
        /// neither checks nor sets isSeeAll.
        /// </summary>
        private async void MostViewedProductTapGestureRecognizerOnTapped(object sender, EventArgs e)
        {
            await seeAllMostviewLabel.ScaleTo(0.95, 50, Easing.BounceOut);
            await seeAllMostviewLabel.ScaleTo(1, 50, Easing.BounceIn);
            await Navigation.PushAsync(new MostViewedStore());
        }


        /// <summary>
        /// When online, requests page `page` of 10 daily deal products for the stored user and
        /// location. ProductClient_DailyProductsCompleted fills the Daily Deal row with the result.
        /// </summary>
        private void DailyDealProduct()
        {
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                var client =
                    new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                client.GetProductsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(),
                    new ProductFilterOptions
                    {
                        DailyDeals = true,
                        PageSize = 10,
                        Page = page
                    }, appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());
                client.GetProductsCompleted += ProductClient_DailyProductsCompleted;
            }
        }

        /// <summary>
        /// Fills the Daily Deal row on the main thread. An error or cancellation shows an alert and
        /// leaves the row empty. A null or empty list hides the whole section. Otherwise one card
        /// per product is appended and the row becomes the scroll view's content.
        /// </summary>
        private void ProductClient_DailyProductsCompleted(object sender, GetProductsCompletedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var error = null as string;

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
                        return;
                    }

                    if (e.Result == null || e.Result.Count <= 0)
                    {
                        // The section is hidden rather than removed. The header bar is added back
                        // if it is missing, so the container keeps its usual two-part shape.
                        dailyDealStackLayout.IsVisible = false;
                        if (!dailyDealStackLayout.Children.Contains(dailyDealSubStackLyaout))
                            dailyDealStackLayout.Children.Add(dailyDealSubStackLyaout);
                        return;
                    }
                    if (e.Result != null)
                    {


                        // The field keeps this response, and the cards below are built from it.
                        dailydeal = e.Result;

                        // One recognizer shared by all cards in this row. The sender is the tapped
                        // image, whose ProductData is inherited from innerFrame.
                        var taplist = new TapGestureRecognizer();
                        taplist.Tapped += async (o, args) =>
                        {
                            var image = o as CachedImage;
                            if (image == null)
                                return;
                            if (isNavigate)
                                return;
                            isNavigate = true;
                            var viewmodel = image.BindingContext as ProductData;

                            if (viewmodel == null)
                                return;
                            await Navigation.PushAsync(new Product(viewmodel.ProductId, ""));
                            isNavigate = false;
                        };

                        // Card layout: innerFrame, widths / 3.2 wide and bound to the product,
                        // holds a padded stack with the image, the title and one or two price
                        // labels.
                        foreach (var product in dailydeal)
                        {

                            // An empty thumbnail is overwritten on the product with the platform's
                            // no-image file so the bound image shows it.
                            if (string.IsNullOrEmpty(product.ThumbnailImage))
                            {
                                product.ThumbnailImage = (string)Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                            }
                            var iampgeSubStackLayout = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = Color.White,
                                Padding = new Thickness(5),
                                Spacing = 0
                            };

                            var innerFrame = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = Color.White,
                                Padding = new Thickness(0, 5),
                                Spacing = 0,
                                WidthRequest = widths / 3.2
                            };
                            innerFrame.BindingContext = product;

                            // Same image sizing as the category cards: 80 by about 106.7 at width
                            // 360, cached for 30 days, with three retries 500 ms apart.
                            var imagepage = new CachedImage
                            {
                                Aspect = Aspect.AspectFill,
                                DownsampleToViewSize = true,
                                HeightRequest = widths / 4.5,
                                WidthRequest = widths / 4.5 * 4 / 3,
                                CacheDuration = TimeSpan.FromDays(30),
                                RetryCount = 3,
                                RetryDelay = 500,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                Opacity = 1,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                LoadingPlaceholder = (FileImageSource) Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                                ErrorPlaceholder = (FileImageSource)Device.OnPlatform("Icons/error.png", "error", "Icons/error.png")
                            };

                            imagepage.SetBinding(CachedImage.SourceProperty, new Binding("ThumbnailImage"));
                            imagepage.GestureRecognizers.Add(taplist);

                            var namelabel = new Label
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions = LayoutOptions.Center,
                                Margin = new Thickness(0, 5),
                                Text = product.ProductTitle
                            };

                            var plabel = new Label
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor =  Color.FromHex(AppSettings.AppPrimaryTextColor),
                                VerticalOptions = LayoutOptions.Center,
                                FontAttributes = FontAttributes.Bold,
                                Text = "₹ " + product.Price.ToString()
                            };

                            var mrpwithCutLabel = new ExtendedLabel
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                VerticalOptions = LayoutOptions.Center,
                                FontAttributes = FontAttributes.Bold,
                                IsStrikeThrough = true,
                                Text = "₹ " + product.Price.ToString()
                            };

                            var dealpricelabel = new Label
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                VerticalOptions = LayoutOptions.Center,
                                FontAttributes = FontAttributes.Bold,
                                Text = "₹ " + product.DealPrice.ToString()
                            };

                            iampgeSubStackLayout.Children.Add(imagepage);
                            iampgeSubStackLayout.Children.Add(namelabel);

                            // Same running-deal rule as the category rows: struck-through Price
                            // plus DealPrice inside the deal window, otherwise Price alone.
                            if (product.DealActive)
                            {
                                if (product.DealStartDate <= DateTime.Now && product.DealEndDate >= DateTime.Now)
                                {
                                    iampgeSubStackLayout.Children.Add(mrpwithCutLabel);
                                    iampgeSubStackLayout.Children.Add(dealpricelabel);
                                }
                                else
                                {
                                    iampgeSubStackLayout.Children.Add(plabel);
                                }
                            }
                            else
                            {
                                iampgeSubStackLayout.Children.Add(plabel);
                            }

                            innerFrame.Children.Add(iampgeSubStackLayout);
                            // Appends to whatever the row already holds. Nothing here clears it
                            // before adding.
                            dailDealScollviewStackLayout.Children.Add(innerFrame);
                        }
                        // Set after the loop, so the scroll view receives the finished row.
                        dailDealScollView.Content = dailDealScollviewStackLayout;
                    }

                });
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// When online, requests page `page` of 10 products sorted as new products.
        /// ProductClient_NewProductsCompleted handles the result.
        /// </summary>
        private void NewProduct()
        {
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                var client =
                    new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                client.GetProductsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(),
                    new ProductFilterOptions
                    {
                        SortNewProducts = true,
                        PageSize = 10,
                        Page = page
                    }, appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());
                client.GetProductsCompleted += ProductClient_NewProductsCompleted;
            }
        }

        /// <summary>
        /// Builds the New Product row in the same way as the Daily Deal callback. An empty list
        /// gets no special handling here: the row stays empty and the section stays visible.
        /// </summary>
        private void ProductClient_NewProductsCompleted(object sender, GetProductsCompletedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var error = null as string;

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
                        return;
                    }

                    if (e.Result != null)
                    {
                        // Shared tap recognizer for this row's images, with the same isNavigate
                        // guard as the other rows.
                        var taplist = new TapGestureRecognizer();
                        taplist.Tapped += async (o, args) =>
                        {
                            var image = o as CachedImage;
                            if (image == null)
                                return;
                            if (isNavigate)
                                return;
                            isNavigate = true;
                            var viewmodel = image.BindingContext as ProductData;

                            if (viewmodel == null)
                                return;
                            await Navigation.PushAsync(new Product(viewmodel.ProductId, ""));
                            isNavigate = false;
                        };


                        var products = e.Result;

                        // One card per product, in the order the service returned them.
                        foreach (var product in products)
                        {

                            // Replaces an empty thumbnail with the no-image file on the product
                            // itself.
                            if (string.IsNullOrEmpty(product.ThumbnailImage))
                            {
                                product.ThumbnailImage = (string)Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                            }
                            var iampgeSubStackLayout = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = Color.White,
                                Padding = new Thickness(5),
                                Spacing = 0
                            };

                            var innerFrame = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = Color.White,
                                Padding = new Thickness(0, 5),
                                Spacing = 0,
                                WidthRequest = widths / 3.2
                            };
                            innerFrame.BindingContext = product;

                            // Same image size, cache duration and retry settings as the other
                            // rows.
                            var imagepage = new CachedImage
                            {
                                Aspect = Aspect.AspectFill,
                                DownsampleToViewSize = true,
                                HeightRequest = widths / 4.5,
                                WidthRequest = widths / 4.5 * 4 / 3,
                                CacheDuration = TimeSpan.FromDays(30),
                                RetryCount = 3,
                                RetryDelay = 500,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                Opacity = 1,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                LoadingPlaceholder =
                                    (FileImageSource) Device.OnPlatform("Icons/loading.png", "loading",
                                        "Icons/loading.png"),
                                ErrorPlaceholder =
                                    (FileImageSource) Device.OnPlatform("Icons/error.png", "error", "Icons/error.png")
                            };

                            imagepage.SetBinding(CachedImage.SourceProperty, new Binding("ThumbnailImage"));
                            imagepage.GestureRecognizers.Add(taplist);

                            var namelabel = new Label
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions = LayoutOptions.Center,
                                Margin = new Thickness(0, 5),
                                Text = product.ProductTitle
                            };

                            var plabel = new Label
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                VerticalOptions = LayoutOptions.Center,
                                FontAttributes = FontAttributes.Bold,
                                Text = "₹ " + product.Price.ToString()
                            };

                            var mrpwithCutLabel = new ExtendedLabel
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                VerticalOptions = LayoutOptions.Center,
                                FontAttributes = FontAttributes.Bold,
                                IsStrikeThrough = true,
                                Text = "₹ " + product.Price.ToString()
                            };

                            var dealpricelabel = new Label
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                VerticalOptions = LayoutOptions.Center,
                                FontAttributes = FontAttributes.Bold,
                                Text = "₹ " + product.DealPrice.ToString()
                            };

                            iampgeSubStackLayout.Children.Add(imagepage);
                            iampgeSubStackLayout.Children.Add(namelabel);

                            // Price labels follow the same running-deal rule as the other rows.
                            if (product.DealActive)
                            {
                                if (product.DealStartDate <= DateTime.Now && product.DealEndDate >= DateTime.Now)
                                {
                                    iampgeSubStackLayout.Children.Add(mrpwithCutLabel);
                                    iampgeSubStackLayout.Children.Add(dealpricelabel);
                                }
                                else
                                {
                                    iampgeSubStackLayout.Children.Add(plabel);
                                }
                            }
                            else
                            {
                                iampgeSubStackLayout.Children.Add(plabel);
                            }

                            innerFrame.Children.Add(iampgeSubStackLayout);
                            // Cards go into newScollviewStackLayout, the row inside
                            // newDealScollView.
                            newScollviewStackLayout.Children.Add(innerFrame);
                        }
                        newDealScollView.Content = newScollviewStackLayout;
                    }
                });
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// When online, requests page `page` of 10 products sorted by most viewed.
        /// ProductClient_MostProductsCompleted handles the result.
        /// </summary>
        private void MostViewedProduct()
        {
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                var client =
                    new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                client.GetProductsAsync(MelteRia.Security.App.GetAppID(),
                    appConfig.GetSetting("UserID").ToString(), new ProductFilterOptions
                    {
                        SortMostViewedProducts = true,
                        PageSize = 10,
                        Page = page
                    }, appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());
                client.GetProductsCompleted += ProductClient_MostProductsCompleted;
            }
        }

        /// <summary>
        /// Builds the Most Viewed row the same way as the other product callbacks. An error shows
        /// an alert, and a null list leaves the row untouched.
        /// </summary>
        private void ProductClient_MostProductsCompleted(object sender, GetProductsCompletedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var error = null as string;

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
                        return;
                    }


                    if (e.Result != null)
                    {
                        // Shared tap recognizer for the Most Viewed images, guarded by isNavigate.
                        var taplist = new TapGestureRecognizer();
                        taplist.Tapped += async (o, args) =>
                        {
                            var image = o as CachedImage;
                            if (image == null)
                                return;
                            if (isNavigate)
                                return;
                            isNavigate = true;
                            var viewmodel = image.BindingContext as ProductData;

                            if (viewmodel == null)
                                return;
                            await Navigation.PushAsync(new Product(viewmodel.ProductId, ""));
                            isNavigate = false;
                        };
                        var products = e.Result;

                        foreach (var product in products)
                        {
                            // Replaces an empty thumbnail with the no-image file before binding.
                            if (string.IsNullOrEmpty(product.ThumbnailImage))
                            {
                                product.ThumbnailImage = (string)Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                            }
                            var iampgeSubStackLayout = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = Color.White,
                                Padding = new Thickness(5),
                                Spacing = 0
                            };

                            var innerFrame = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = Color.White,
                                Padding = new Thickness(0, 5),
                                Spacing = 0,
                                WidthRequest = widths / 3.2
                            };
                            innerFrame.BindingContext = product;

                            // Same sizing as the other rows. This row's error placeholder is the
                            // errorimage file rather than error.
                            var imagepage = new CachedImage
                            {
                                Aspect = Aspect.AspectFill,
                                DownsampleToViewSize = true,
                                HeightRequest = widths / 4.5,
                                WidthRequest = widths / 4.5 * 4 / 3,
                                CacheDuration = TimeSpan.FromDays(30),
                                RetryCount = 3,
                                RetryDelay = 500,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                Opacity = 1,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                LoadingPlaceholder =
                                    (FileImageSource) Device.OnPlatform("Icons/loading.png", "loading",
                                        "Icons/loading.png"),
                                ErrorPlaceholder =
                                    (FileImageSource) Device.OnPlatform("Icons/errorimage.png", "errorimage",
                                        "Icons/errorimage.png")
                            };

                            imagepage.SetBinding(CachedImage.SourceProperty, new Binding("ThumbnailImage"));
                            imagepage.GestureRecognizers.Add(taplist);

                            var namelabel = new Label
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions = LayoutOptions.Center,
                                Margin = new Thickness(0, 5),
                                Text = product.ProductTitle
                            };

                            var plabel = new Label
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                VerticalOptions = LayoutOptions.Center,
                                FontAttributes = FontAttributes.Bold,
                                Text = "₹ " + product.Price.ToString()
                            };

                            var mrpwithCutLabel = new ExtendedLabel
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                VerticalOptions = LayoutOptions.Center,
                                FontAttributes = FontAttributes.Bold,
                                IsStrikeThrough = true,
                                Text = "₹ " + product.Price.ToString()
                            };

                            var dealpricelabel = new Label
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                VerticalOptions = LayoutOptions.Center,
                                FontAttributes = FontAttributes.Bold,
                                Text = "₹ " + product.DealPrice.ToString()
                            };

                            iampgeSubStackLayout.Children.Add(imagepage);
                            iampgeSubStackLayout.Children.Add(namelabel);

                            // Price labels follow the same running-deal rule as the other rows.
                            if (product.DealActive)
                            {
                                if (product.DealStartDate <= DateTime.Now && product.DealEndDate >= DateTime.Now)
                                {
                                    iampgeSubStackLayout.Children.Add(mrpwithCutLabel);
                                    iampgeSubStackLayout.Children.Add(dealpricelabel);
                                }
                                else
                                {
                                    iampgeSubStackLayout.Children.Add(plabel);
                                }
                            }
                            else
                            {
                                iampgeSubStackLayout.Children.Add(plabel);
                            }

                            innerFrame.Children.Add(iampgeSubStackLayout);
                            // Cards go into MostViewedStackLayout, the row, not into the
                            // mostViewedStackLayout section container.
                            MostViewedStackLayout.Children.Add(innerFrame);
                        }
                        // Set after the loop, so the scroll view receives the finished row.
                        MostViewedScollView.Content = MostViewedStackLayout;
                    }
                });
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// When online, requests page `page` of 10 products sorted by most purchased.
        /// ProductClient_MostPurchasedProductsCompleted handles the result.
        /// </summary>
        private void MostPurchasedProduct()
        {
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                var client =
                    new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                client.GetProductsAsync(MelteRia.Security.App.GetAppID(),
                    appConfig.GetSetting("UserID").ToString(), new ProductFilterOptions
                    {
                        SortMostPurchasedProducts = true,
                        PageSize = 10,
                        Page = page
                    }, appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());
                client.GetProductsCompleted += ProductClient_MostPurchasedProductsCompleted;
            }
        }

        /// <summary>
        /// Builds the Most Purchased row the same way as the other product callbacks, adding the
        /// cards to MostPurchasedStackLayout and then setting it as the scroll content.
        /// </summary>
        private void ProductClient_MostPurchasedProductsCompleted(object sender, GetProductsCompletedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var error = null as string;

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
                        return;
                    }


                    if (e.Result != null)
                    {
                        // Shared tap recognizer for the Most Purchased images, guarded by
                        // isNavigate.
                        var taplist = new TapGestureRecognizer();
                        taplist.Tapped += async (o, args) =>
                        {
                            var image = o as CachedImage;
                            if (image == null)
                                return;
                            if (isNavigate)
                                return;
                            isNavigate = true;
                            var viewmodel = image.BindingContext as ProductData;

                            if (viewmodel == null)
                                return;
                            await Navigation.PushAsync(new Product(viewmodel.ProductId, ""));
                            isNavigate = false;
                        };
                        var products = e.Result;

                        foreach (var product in products)
                        {
                            // Replaces an empty thumbnail with the no-image file before binding.
                            if (string.IsNullOrEmpty(product.ThumbnailImage))
                            {
                                product.ThumbnailImage = (string)Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                            }
                            var iampgeSubStackLayout = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = Color.White,
                                Padding = new Thickness(5),
                                Spacing = 0
                            };

                            var innerFrame = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = Color.White,
                                Padding = new Thickness(0, 5),
                                Spacing = 0,
                                WidthRequest = widths / 3.2
                            };
                            innerFrame.BindingContext = product;

                            var imagepage = new CachedImage
                            {
                                Aspect = Aspect.AspectFill,
                                DownsampleToViewSize = true,
                                HeightRequest = widths / 4.5,
                                WidthRequest = widths / 4.5 * 4 / 3,
                                CacheDuration = TimeSpan.FromDays(30),
                                RetryCount = 3,
                                RetryDelay = 500,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                Opacity = 1,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                LoadingPlaceholder =
                                    (FileImageSource) Device.OnPlatform("Icons/loading.png", "loading",
                                        "Icons/loading.png"),
                                ErrorPlaceholder =
                                    (FileImageSource) Device.OnPlatform("Icons/error.png", "error", "Icons/error.png")
                            };

                            imagepage.SetBinding(CachedImage.SourceProperty, new Binding("ThumbnailImage"));
                            imagepage.GestureRecognizers.Add(taplist);

                            var namelabel = new Label
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions = LayoutOptions.Center,
                                Margin = new Thickness(0, 5),
                                Text = product.ProductTitle
                            };

                            var plabel = new Label
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                VerticalOptions = LayoutOptions.Center,
                                FontAttributes = FontAttributes.Bold,
                                Text = "₹ " + product.Price.ToString()
                            };

                            var mrpwithCutLabel = new ExtendedLabel
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                VerticalOptions = LayoutOptions.Center,
                                FontAttributes = FontAttributes.Bold,
                                IsStrikeThrough = true,
                                Text = "₹ " + product.Price.ToString()
                            };

                            var dealpricelabel = new Label
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                VerticalOptions = LayoutOptions.Center,
                                FontAttributes = FontAttributes.Bold,
                                Text = "₹ " + product.DealPrice.ToString()
                            };

                            iampgeSubStackLayout.Children.Add(imagepage);
                            iampgeSubStackLayout.Children.Add(namelabel);

                            // Price labels follow the same running-deal rule as the other rows.
                            if (product.DealActive)
                            {
                                if (product.DealStartDate <= DateTime.Now && product.DealEndDate >= DateTime.Now)
                                {
                                    iampgeSubStackLayout.Children.Add(mrpwithCutLabel);
                                    iampgeSubStackLayout.Children.Add(dealpricelabel);
                                }
                                else
                                {
                                    iampgeSubStackLayout.Children.Add(plabel);
                                }
                            }
                            else
                            {
                                iampgeSubStackLayout.Children.Add(plabel);
                            }

                            innerFrame.Children.Add(iampgeSubStackLayout);
                            // Cards go into MostPurchasedStackLayout, the row, not into the
                            // mostPurchasedStackLayout section container.
                            MostPurchasedStackLayout.Children.Add(innerFrame);
                        }
                        MostPurchasedScollView.Content = MostPurchasedStackLayout;
                    }
                });
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// When online, requests the banner list. On the main thread it appends each banner with a
        /// non-empty thumbnail URL to headerImageList and binds that list to the carousel. A null
        /// list collapses the banner area, and an error or cancellation shows an alert.
        /// </summary>
        private void fetchHeaderImage()
        {
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                try
                {
                    var client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                    // The try only covers creating the client, starting the request and attaching
                    // the handler. The handler itself runs later, outside this try.
                    client.GetAppBannersAsync(MelteRia.Security.App.GetAppID(),
                        MelteRia.Security.App.GetAppToken());
                    client.GetAppBannersCompleted += (sender, e) =>
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            var error = null as string;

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
                                return;
                            }

                            if (e.Result != null)
                            {
                                var list = e.Result;
                           
                                foreach (var data in list)
                                {
                                    // Banners without a thumbnail URL are dropped, so the carousel
                                    // and the timer only cycle through banners that have an image
                                    // to load.
                                    if (!string.IsNullOrEmpty(data.AppBannerMedia.ThumbnailURL))
                                    {
                                        headerImageList.Add(data);
                                    }
                                }
                                // Once this list has items, the constructor's timer starts
                                // advancing the carousel every 16 seconds.
                                productCarousel.ItemsSource = headerImageList;
                            }
                            else
                            {
                                // With no list, both the grid and the carousel get height 0, which
                                // hides the banner area.
                                CarouselmainGrid.HeightRequest = 0;
                                productCarousel.HeightRequest = 0;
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
        /// When online, requests categories page `pages` (0) with a page size of 40.
        /// ProductClient_GetAllCategoriesCompleted fills the category strip.
        /// </summary>
        public void GetProductCategories()
        {
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                var client =
                    new ProductClient(
                        ProductClient.EndpointConfiguration.wsHttpEndpoint);
                client.GetCategoriesAsync(MelteRia.Security.App.GetAppID(), pages, pageSize,
                    MelteRia.Security.App.GetAppToken());
                client.GetCategoriesCompleted += ProductClient_GetAllCategoriesCompleted;
            }
        }

        /// <summary>
        /// On the main thread, builds one tappable name cell per category in the strip, then sets
        /// the strip as the scroll view's content. An error or cancellation shows an alert instead.
        /// </summary>
        private void ProductClient_GetAllCategoriesCompleted(object sender, GetCategoriesCompletedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var error = null as string;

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
                        return;
                    }

                    if (e.Result != null)
                    {
                        Categories = e.Result;

                        foreach (var category in Categories)
                        {
                            // Each cell carries its ProductCategory as binding context, and its
                            // only child is the name label bound to Name.
                            var cateStackLayout = new StackLayout()
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = Color.Transparent,
                                Padding = new Thickness(0, 5),
                                Spacing = 0,
                                BindingContext = category
                            };

                            var lableName = new Label()
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize =
                                    Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor = Color.Black,
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions = LayoutOptions.Center,
                                Margin = new Thickness(10, 5),
                                FontAttributes = FontAttributes.Bold
                            };
                            lableName.SetBinding(Label.TextProperty, new Binding("Name"));



                            var tap = new TapGestureRecognizer();
                            // A tap is ignored while isSeeAll is set. Otherwise it resets the
                            // previously highlighted label to the primary colour and takes the
                            // label at Children[0] of the tapped cell. It then animates that
                            // label, colours it with the deal background colour and opens the
                            // category store for the category's Id.
                            tap.Tapped += async (s, ea) =>
                            {

                                if (isSeeAll)
                                    return;
                                isSeeAll = true;
                                CategoryName.TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor);
                                var wrapperStackLayout = (StackLayout) s;

                                // Children[0] is the name label, because it is the only child
                                // added to the cell.
                                CategoryName = (wrapperStackLayout.Children[0] as Label);

                                await CategoryName.ScaleTo(0.95, 50, Easing.BounceOut);
                                await CategoryName.ScaleTo(1, 50, Easing.BounceIn);
                                CategoryName.TextColor = Color.FromHex(AppSettings.DailyDealBackgroundColor);
                                // The binding context is read through dynamic. It is the
                                // ProductCategory assigned when the cell was built.
                                var viewmodel = ((dynamic) s).BindingContext as ProductCategory;
                                await
                                    Navigation.PushAsync(new OtherCategoryStore(viewmodel.Id, null));
                                isSeeAll = false;
                            };

                            cateStackLayout.Children.Add(lableName);
                            cateStackLayout.GestureRecognizers.Add(tap);

                            // Cells are appended in the order the service returned the categories.
                            CategoryScollviewStackLayout.Children.Add(cateStackLayout);


                        }
                        // Set after all cells are added, so the strip appears complete.
                        CategoryScollView.Content = CategoryScollviewStackLayout;
                    }
                });
            }
            catch (Exception ex)
            {

            }
        }
    }
}
