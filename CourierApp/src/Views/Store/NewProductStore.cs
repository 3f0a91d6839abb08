/*
 * Shows a store page that lists products from the product service in a paged grid, with a search
 * bar, a horizontal strip of category names and toolbar buttons for layout, sort and cart.
 * DailyDealProduct builds each request from shared state (page, selectedCategory, productTitle,
 * productfilterOption), and ProductClient_GetProductsCompleted1 either replaces or extends
 * ListOfDailyDeal and then advances page. Search, category taps and filter or sort messages reset
 * page and the list before calling it, and ScrollRows_Changed calls it again near the bottom. The
 * cart icon adds a product with no attributes straight to the order; one with attributes goes
 * through a popup, and the "SendAttributes" message then runs ValidateAttributes before
 * addToCart(string).
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using CarouselView.FormsPlugin.Abstractions;
using CourierApp.AppData;
using CourierApp.CustomRenders;
using CourierApp.Model;
using CourierApp.ProductService;
using FFImageLoading.Forms;
using Rg.Plugins.Popup.Services;
using Acr.UserDialogs;
using CourierApp.Converters;
using CourierApp.Views.PopUp;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CourierApp.Views.Order;
using CourierApp.Views.User;
using Syncfusion.GridCommon.ScrollAxis;
using Syncfusion.SfRating.XForms;
using SlideOverKit;
using Rg.Plugins.Popup.Extensions;
using CourierApp.OrderService;

namespace CourierApp.Views.Store
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public class NewProductStore : MenuContainerPage
    {
        public ObservableCollection<ModelCart> ListOfStoreItems { set; get; }

        AppConfig appConfig = new AppConfig();

        /// <summary>
        /// Line built for the attribute path: ValidateAttributes fills it and addToCart(string)
        /// posts it, so the two must run in that order.
        /// </summary>
        OrderProduct orderProduct = new OrderProduct();

        /// <summary>
        /// Blocks a second push of the product page while an earlier push is still being awaited.
        /// </summary>
        private bool productImageTapped = false;
        /// <summary>
        /// Details of the product whose cart icon was tapped last; read by ValidateAttributes, by
        /// both addToCart overloads and by the SendAttributes handler.
        /// </summary>
        ProductDetails productDetails = new ProductDetails();
        private CarouselViewControl productCarousel;
        /// <summary>
        /// The list the grid shows. The first reply of each load replaces this reference with the
        /// service's own collection and rebinds the grid to it; later pages are appended to it.
        /// </summary>
        public ObservableCollection<ProductData> ListOfDailyDeal = new ObservableCollection<ProductData>();

        private SfListView ListViewOfStore;
        private CustomScrollView CategoryScollView;
        /// <summary>
        /// Holds the image from the most recently built cell; the cart tap handler uses the tapped
        /// sender and falls back to this field only when the sender is not a CachedImage.
        /// </summary>
        private CachedImage mycartImage;
        /// <summary>
        /// Also points at the most recently built cell's heart until a wishlist tap repoints it at
        /// the tapped heart, which the wishlist reply handlers then animate.
        /// </summary>
        private CachedImage myWishListImage;
        ObservableCollection<ProductCategory> Categories = new ObservableCollection<ProductCategory>();

        /// <summary>
        /// Cart order id; empty until an AddOrder reply supplies one. The attribute path reuses it
        /// once set.
        /// </summary>
        private string OrderId = "";
        private StackLayout fashionProductStackLayout;
        private StackLayout mainScrollviewStackLayout;
        private StackLayout CategoryStackLayout;
        private StackLayout CategoryScollviewStackLayout;
        private ScrollAxisBase scrollRows;
        private VisualContainer visualContainer;
        /// <summary>
        /// Next product page to request; reset to 0 whenever the query changes and raised only
        /// after a page has been applied.
        /// </summary>
        private int page = 0;
        /// <summary>
        /// Id of the tapped category; empty until a category is tapped.
        /// </summary>
        private string selectedCategory = "";
        public ActivityIndicator Indicator = new ActivityIndicator();
        /// <summary>
        /// Starts as a spare label so that the first category tap can restore "the previous"
        /// label's color without a null check.
        /// </summary>
        private Label CategoryName = new Label();
        /// <summary>
        /// Device width read from settings; 350 is the split between the smaller and the larger
        /// image and item sizes.
        /// </summary>
        private double widths ;
        /// <summary>
        /// Products per page; Category() also uses it as the category page size.
        /// </summary>
        int pagesize = 10;
        int pages;
        /// <summary>
        /// True while a product request is in flight, so that scrolling does not start another one.
        /// </summary>
        bool isBusy = false;
        bool IsSearch = false;
        /// <summary>
        /// Blocks a second category tap while the first tap's animation is still being awaited.
        /// </summary>
        bool isSeeAll= false;
        /// <summary>
        /// True while the one-column layout is showing; false, the starting state, means two
        /// columns.
        /// </summary>
        bool IsGrid = false;
        /// <summary>
        /// Current filter and sort choices. A category tap sets it to null, which switches
        /// DailyDealProduct to its plain request.
        /// </summary>
        ProductFilterOptions productfilterOption = new ProductFilterOptions();
        
        public NewProductStore()
        {
            Title = "New Products";

            // Attribute choices come back from the slide menu; messages from any other sender are
            // ignored.
            MessagingCenter.Subscribe<object, ObservableCollection<ProductAttribute>>(this, "SendAttributes", async (sender, selectedAttribute) =>
            {
                if (sender != SlideMenu) return;
                try
                {
                    HideMenu();
                    //Rectify: Set selected attribute
                    for (var index = 0; index < productDetails.Attributes.Count; index++)
                    {
                        // Compares entries at the same position in both lists and copies over only
                        // the first one whose Ids match, then stops.
                        if (productDetails.Attributes[index].Id == selectedAttribute[index].Id)
                        {
                            productDetails.Attributes[index] = selectedAttribute[index];
                            break;
                        }
                    }

                    UserDialogs.Instance.ShowLoading("Loading..");
                    // ValidateAttributes fills orderProduct, or shows its own alert, hides the
                    // loader and returns false when a required attribute has nothing selected.
                    if (await ValidateAttributes())
                    {
                        // With no cart order yet, one is created first and the item is added from
                        // that reply; otherwise the existing OrderId is used right away.
                        if (string.IsNullOrWhiteSpace(OrderId))
                        {
                            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                            {
                                var orderClient = new OrderService.OrderClient(OrderService.OrderClient.EndpointConfiguration.wsHttpEndpoint);
                                orderClient.AddOrderAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                                orderClient.AddOrderCompleted += (ob, args) =>
                                {
                                    Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        string message = null;
                                        if (args.Error != null)
                                        {
                                            message = args.Error.Message;
                                        }
                                        else if (args.Cancelled)
                                        {
                                            message = "Cancelled";
                                        }

                                        if (!String.IsNullOrEmpty(message))
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            await DisplayAlert("Info", message, "OK");
                                        }
                                        else
                                        {
                                            // A null order id with no UserID stored leads to a
                                            // sign-in prompt that switches to the start page; with
                                            // a user stored it is reported as a cart failure.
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
                                                        OnAction = b =>
                                                        {
                                                            if (b)
                                                            {
                                                                Application.Current.MainPage = new StartPage();
                                                                Login1.IsGest = false;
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
                                                // Kept for later adds, so the next add through the
                                                // attribute path skips AddOrder.
                                                OrderId = args.Result;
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
                            addToCart("addToCart");
                        }
                    }
                    


                }
                catch (Exception ex)
                {

                }

            });

            // Replaces the filter with the one from "FilterPopUp". The options are rebuilt from
            // scratch, so earlier sort settings are dropped and only the listed filter fields are
            // copied. After one non-null message the handler unsubscribes itself; a null message
            // still resets the options but reloads nothing.
            MessagingCenter.Subscribe<object, ProductFilterOptions>(this, "FilterPopUp", (sender, filter) =>
            {
                productfilterOption = new ProductFilterOptions();
                if (filter != null)
                {
                    // Reset before reloading, so the next reply is handled as the first page of a
                    // new query.
                    page = 0;
                    // Set so that scrolling cannot start a request while the list is being reset.
                    isBusy = true;

                    productfilterOption.DailyDeals = filter.DailyDeals;
                    productfilterOption.Eggmark = filter.Eggmark;
                    productfilterOption.SortMostViewedProducts = filter.SortMostViewedProducts;
                    productfilterOption.SortMostPurchasedProducts = filter.SortMostPurchasedProducts;
                    productfilterOption.Categories = filter.Categories;
                    productfilterOption.ProductPriceTo = filter.ProductPriceTo;
                    productfilterOption.ProductTitle = filter.ProductTitle;



                    // Detaches and empties the list; the reply then finds ListOfDailyDeal empty
                    // and rebinds the grid to the new collection.
                    ListViewOfStore.ClearValue(ItemsView<Cell>.ItemsSourceProperty);
                    ListOfDailyDeal.Clear();
                    DailyDealProduct();
                    MessagingCenter.Unsubscribe<object, ProductFilterOptions>(this, "FilterPopUp");
                }

            });

            var ButtonGrid = new ToolbarItem
            {
                Icon = Device.OnPlatform("Icons/GridSingle.png", "GridSingle", "Icons/GridSingle.png")
            };

            // IsGrid true pairs one column with the GridUI icon; false pairs two columns with
            // GridSingle, which matches the starting layout.
            ButtonGrid.Clicked += (s, e) =>
            {
                if (IsGrid == true)
                {
                    IsGrid = false;
                    ButtonGrid.Icon = Device.OnPlatform("Icons/GridSingle.png", "GridSingle", "Icons/GridSingle.png");
                    ListViewOfStore.LayoutManager = new GridLayout()
                    {
                        SpanCount = 2
                    };
                }
                else
                {
                    IsGrid = true;
                    ButtonGrid.Icon = Device.OnPlatform("Icons/GridUI.png", "GridUI", "Icons/GridUI.png");
                    ListViewOfStore.LayoutManager = new GridLayout()
                    {
                        SpanCount = 1
                    };
                }



            };

            var ButtonSort = new ToolbarItem
            {
                Icon = Device.OnPlatform("Icons/sort.png", "sort.png", "Icons/sort.png")
            };

            ButtonSort.Clicked += async (s, e) =>
            {

                // Subscribed anew on each sort click, before the popup opens. A non-null key
                // resets paging, rebuilds the options with only the sort fields, which drops
                // earlier filter fields, reloads, and then unsubscribes.
                MessagingCenter.Subscribe<object, ProductFilterOptions>(this, "Sort", (ss, Sortkey) =>
                {
                    productfilterOption = new ProductFilterOptions();
                    if (Sortkey != null)
                    {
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
                        ListOfDailyDeal.Clear();
                        DailyDealProduct();
                        MessagingCenter.Unsubscribe<object, ProductFilterOptions>(this, "Sort");
                    }


                });


                // Stops the footer spinner before the sort popup covers the page.
                Indicator.IsRunning = false;
                await Navigation.PushPopupAsync(new PopupSort());
            };

            var ButtonFilter = new ToolbarItem();
            ButtonFilter.Clicked += async (s, e) =>
            {
                await Navigation.PushPopupAsync(new FilterProductPopup(productfilterOption));
            };

            var ButtonSearch = new ToolbarItem
            {
                Icon = Device.OnPlatform("Icons/search.png", "search", "Icons/search.png"),
            };
            ButtonSearch.Clicked += async (s, e) =>
            {
                await Navigation.PushAsync(new SearchProduct("DailyDeal", ""));
            };

            var ButtonCart = new ToolbarItem
            {
                Icon = Device.OnPlatform("Icons/carttab.png", "carttab", "Icons/carttab.png"),
            };

            ButtonCart.Clicked += async (s, e) =>
            {
                await Navigation.PushAsync(new MyCart());
            };

         

            ToolbarItems.Add(ButtonGrid);
            ToolbarItems.Add(ButtonSort);
            ToolbarItems.Add(ButtonCart);
            // Read once here; the item template and the list's item size both branch on it.
            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());

            searchStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                Padding = new Thickness(3),
            };
            productSearchBar = new SearchBar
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
            // Clearing the box restores the unsearched list; pressing search runs the typed query.
            productSearchBar.TextChanged += ProductSearchBar_TextChanged;
            productSearchBar.SearchButtonPressed += ProductSearchBar_SearchButtonPressed;
            searchStackLayout.Children.Add(productSearchBar);
            // Starts the category request; its reply fills the horizontal strip later, on the main
            // thread.
            Category();

            CategoryStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.Transparent
            };
            
            CategoryScollView = new CustomScrollView
            {
                Orientation = ScrollOrientation.Horizontal
            };
            CategoryStackLayout.Children.Add(CategoryScollView);
            CategoryScollviewStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Orientation = StackOrientation.Horizontal,
                HeightRequest = 50
            };

            // The layout built here adds searchStackLayout and CategoryStackLayout, so both must
            // exist first; the first product load follows it.
            DailyDealStoreUIDesign();
            DailyDealProduct();

        }

        StackLayout searchStackLayout;
        string productTitle;

        SearchBar productSearchBar;
        private void ProductSearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only an emptied box reloads; typing on its own changes nothing until the search
            // button is pressed.
            if (string.IsNullOrEmpty(productSearchBar.Text))
            {
                page = 0;
                ListOfDailyDeal.Clear();
                productTitle = "";
                DailyDealProduct();
            }
        }

        private void ProductSearchBar_SearchButtonPressed(object sender, EventArgs e)
        {
            page = 0;
            ListOfDailyDeal.Clear();
            // Trims the text and tolerates a null Text; a blank result lets DailyDealProduct fall
            // back to the filter's title.
            productTitle = productSearchBar.Text?.Trim();
            DailyDealProduct();
        }

        public void DailyDealStoreUIDesign()
        {
            try
            {

                var DailyDealMainLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                    Spacing = 0,
                };




                // Each cell is a rounded frame holding the name and wishlist heart, the image, a
                // price row with the cart icon, and an optional rating.
                ListViewOfStore = new SfListView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex("FAFAFA"),
                    ItemSpacing = 2,
                    ItemTemplate = new DataTemplate(() =>
                    {
                        // Grid view.

                        var parentBodyLayout = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(0, 2),
                            Spacing = 1,
                        };


                        var ProductnameAndWishlistStackLayout = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(5, 2),
                        };

                        var ProductNameLabel = new Label
                        {
                            Margin = new Thickness(10, 0),
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            LineBreakMode = LineBreakMode.TailTruncation
                        };
                        ProductNameLabel.SetBinding(Label.TextProperty, new Binding("ProductTitle"));

                        myWishListImage = new CachedImage
                        {
                            Aspect = Aspect.AspectFit,
                            DownsampleToViewSize = true,
                            HorizontalOptions = LayoutOptions.End,
                            VerticalOptions = LayoutOptions.Center,
                            RetryCount = 3,
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            HeightRequest = 32
                        };



                        // Two triggers on InWishList swap the heart between filled and unfilled,
                        // so flipping the flag changes the icon at once.
                        var wishlistDataTrigger1 = new DataTrigger(typeof(CachedImage))
                        {
                            Value = true
                        };
                        wishlistDataTrigger1.Setters.Add(new Setter { Property = CachedImage.SourceProperty, Value = Device.OnPlatform("Icons/filledheart.png", "filledheart.png", "Icons/filledheart.png") });
                        wishlistDataTrigger1.Binding = new Binding("InWishList");


                        var wishlistDataTrigger2 = new DataTrigger(typeof(CachedImage))
                        {
                            Value = false
                        };
                        wishlistDataTrigger2.Setters.Add(new Setter { Property = CachedImage.SourceProperty, Value = Device.OnPlatform("Icons/unfilledheart.png", "unfilledheart", "Icons/unfilledheart.png") });
                        wishlistDataTrigger2.Binding = new Binding("InWishList");

                        myWishListImage.Triggers.Add(wishlistDataTrigger1);
                        myWishListImage.Triggers.Add(wishlistDataTrigger2);

                        var myWishListImageTapGestureRecognizer = new TapGestureRecognizer();
                        myWishListImageTapGestureRecognizer.Tapped += (sender, e) =>
                        {                 
                            try
                            {
                                var product = (sender as CachedImage)?.BindingContext as ProductData;
                                if (product == null)
                                    return;

                                // Points the shared field at the tapped heart so the reply handler
                                // animates that image.
                                myWishListImage = (CachedImage)sender;
                                if (product.InWishList)
                                {
                                    // The flag is flipped before the service call, so the heart
                                    // changes without waiting for the reply; the reply handlers do
                                    // not flip it back.
                                    product.InWishList = !product.InWishList;

                                    var productClient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                    productClient.RemoveFromWishlistAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), product.ProductId, appConfig.GetSetting("TokenID").ToString());
                                    productClient.RemoveFromWishlistCompleted += ProductClientOnRemoveFromWishlistCompleted;
                                }
                                else
                                {
                                    product.InWishList = !product.InWishList;
                                    var productClient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                    productClient.AddToWishlistAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), product.ProductId, appConfig.GetSetting("TokenID").ToString());
                                    productClient.AddToWishlistCompleted += ProductClientOnAddToWishlistCompleted;
                                }
                            }
                            catch (Exception ex)
                            {

                            }
                        };
                        myWishListImage.GestureRecognizers.Add(myWishListImageTapGestureRecognizer);

                        ProductnameAndWishlistStackLayout.Children.Add(ProductNameLabel);
                        // The heart is added only when AppSettings.AppMyWhishList is on; its tap
                        // handler is attached either way.
                        if (AppSettings.AppMyWhishList)
                        {
                            ProductnameAndWishlistStackLayout.Children.Add(myWishListImage);
                        }


                        var productImage = new CachedImage
                        {
                            Aspect = Aspect.AspectFit,
                            DownsampleToViewSize = true,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            RetryCount = 3,
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                            ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png")

                        };
                        // Image height follows device width: 123 at 350 or less, 153 above.
                        if (widths <= 350)
                        {
                            productImage.HeightRequest = 123;
                        }
                        else if (widths > 350)
                        {
                            productImage.HeightRequest = 153;
                        }
                        productImage.SetBinding(CachedImage.SourceProperty, new Binding("ThumbnailImage"));
                        var imageTapGestureRecognizer = new TapGestureRecognizer();
                        imageTapGestureRecognizer.Tapped += async (sender, e) =>
                        {
                            try
                            {
                                if (productImageTapped)
                                {
                                    return;
                                }
                                // Set before the awaited push and cleared after it, so taps made
                                // during the push return at once.
                                productImageTapped = true;
                                var product = (sender as CachedImage)?.BindingContext as ProductData;
                                if (product == null)
                                    return;
                                await Navigation.PushAsync(new SingleProduct.Product(product.ProductId, ""));
                                productImageTapped = false;
                            }
                            catch (Exception ex)
                            {

                            }
                        };
                        productImage.GestureRecognizers.Add(imageTapGestureRecognizer);

                        var outOfPriceStackLayout = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(10),
                        };

                        var BuyPriceandMyCartHorizontalLayout = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Fill,
                            IsVisible = true,

                        };

                        // Both price blocks bind IsVisible to DealActive, each through its own
                        // converter; this block holds the plain Price.
                        BuyPriceandMyCartHorizontalLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("DealActive", converter: new NoDailDealConverter()));

                        var buyPriceLabel = new Label
                        {
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            FontAttributes = FontAttributes.Bold,

                        };


                        buyPriceLabel.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "₹ {0}"));

                        BuyPriceandMyCartHorizontalLayout.Children.Add(buyPriceLabel);


                        var dailyDealBuyPriceandMyCartHorizontalLayout = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Fill,
                            IsVisible = false,

                        };

                        // The deal block shows Price struck through, followed by DealPrice.
                        dailyDealBuyPriceandMyCartHorizontalLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("DealActive", converter: new DailDealConverter()));

                        var buyPriceStrickThrewLabel = new ExtendedLabel
                        {
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            FontAttributes = FontAttributes.Bold,
                            IsStrikeThrough = true
                        };


                        buyPriceStrickThrewLabel.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "₹ {0}"));

                        var marketPriceLabel = new Label
                        {
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            FontAttributes = FontAttributes.Bold
                        };


                        marketPriceLabel.SetBinding(Label.TextProperty, new Binding("DealPrice", stringFormat: "₹ {0}"));


                        dailyDealBuyPriceandMyCartHorizontalLayout.Children.Add(buyPriceStrickThrewLabel);
                        dailyDealBuyPriceandMyCartHorizontalLayout.Children.Add(marketPriceLabel);



                        mycartImage = new CachedImage
                        {
                            Aspect = Aspect.AspectFit,
                            DownsampleToViewSize = true,                    
                            HorizontalOptions = LayoutOptions.End,
                            VerticalOptions = LayoutOptions.Center,
                            RetryCount = 3,
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            Source = Device.OnPlatform("Icons/filledcart.png", "filledcart", "Icons/filledcart.png"),
                            HeightRequest = 32
                        };
                        var TapGestureRecognizer = new TapGestureRecognizer();
                        TapGestureRecognizer.Tapped += async (sender, e) =>
                        {
                            // Pulses the tapped image, falling back to the shared field only if
                            // the sender is not a CachedImage.
                            var cartImage = sender as CachedImage ?? mycartImage;
                            await cartImage.ScaleTo(0.95, 50, Easing.BounceOut);
                            await cartImage.ScaleTo(1, 50, Easing.BounceIn);
                            // An empty UserID means no one is signed in: the user may go to login,
                            // and the page is popped once the dialog closes, whichever button was
                            // chosen.
                            if (appConfig.GetSetting("UserID").ToString() == "")
                            {
                                UserDialogs.Instance.Confirm(new ConfirmConfig
                                {
                                    CancelText = "Cancel",
                                    Title = "Alert",
                                    Message = "Please LogIn",
                                    OkText = "Ok",
                                    OnAction = b =>
                                    {
                                        if (b)
                                        {
                                            Application.Current.MainPage = new Login1();
                                            Login1.IsGest = false;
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
                                    var product = (sender as CachedImage)?.BindingContext as ProductData;
                                    if (product == null)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        return;
                                    }


                                    var productClient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                    // The full details decide the path: products with attributes
                                    // go through a popup, and those without go straight to the
                                    // cart.
                                    productClient.GetProductDetailsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), product.ProductId, appConfig.GetSetting("LocationID").ToString(),
                                                MelteRia.Security.App.GetAppToken());
                                    productClient.GetProductDetailsCompleted += (o, es) =>
                                    {

                                        try
                                        {
                                            Device.BeginInvokeOnMainThread(async () =>
                                            {

                                                string message = null;
                                                if (es.Error != null)
                                                {
                                                    message = es.Error.Message;
                                                }
                                                else if (es.Cancelled)
                                                {
                                                    message = "Cancelled";
                                                }

                                                if (!String.IsNullOrEmpty(message))
                                                {
                                                    UserDialogs.Instance.HideLoading();
                                                    await DisplayAlert("Info", message, "OK");
                                                }
                                                else
                                                {
                                                    if ((es.Result != null))
                                                    {
                                                        productDetails = es.Result;
                                                        // No attributes: a cart order id is requested on
                                                        // every tap, and the item is then added with
                                                        // addToCart().
                                                        if (productDetails.Attributes == null || productDetails.Attributes.Count == 0)
                                                        {
                                                            if (productDetails.Attributes == null || productDetails.Attributes.Count <= 0)
                                                            {


                                                                var orderClient = new OrderService.OrderClient(OrderService.OrderClient.EndpointConfiguration.wsHttpEndpoint);
                                                                orderClient.AddOrderAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                                                                orderClient.AddOrderCompleted += (s, args) =>
                                                                {
                                                                    Device.BeginInvokeOnMainThread(async () =>
                                                                    {
                                                                        if (args.Error != null)
                                                                        {
                                                                            UserDialogs.Instance.HideLoading();
                                                                            await DisplayAlert("Oops!", "Unable to add product in cart", "Ok");
                                                                            return;
                                                                        }
                                                                        // A blank order id only hides the loader, with no
                                                                        // message.
                                                                        if (!string.IsNullOrWhiteSpace(args.Result))
                                                                        {
                                                                            OrderId = args.Result;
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
                                                            UserDialogs.Instance.HideLoading();
                                                            // Products with attributes open the attribute list
                                                            // popup with these details; the loader is hidden
                                                            // first.
                                                            await PopupNavigation.PushAsync(new PopupOfProductAttributeList(productDetails));
                                                        }
                                                    }

                                                }
                                            });
                                        }
                                        catch (Exception ex)
                                        {

                                        }
                                    };
                                }
                                catch (Exception ex)
                                {
                                    UserDialogs.Instance.HideLoading();
                                }


                            }
                        };
                        mycartImage.GestureRecognizers.Add(TapGestureRecognizer);
                        outOfPriceStackLayout.Children.Add(BuyPriceandMyCartHorizontalLayout);
                        outOfPriceStackLayout.Children.Add(dailyDealBuyPriceandMyCartHorizontalLayout);

                        outOfPriceStackLayout.Children.Add(mycartImage);

                        var ValueRating = new SfRating
                        {
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            ItemCount = 5,
                            Margin = new Thickness(10, 0),
                            ReadOnly = true,
                            VerticalOptions = LayoutOptions.Center,
                            ItemSize = Convert.ToInt32(Device.OnPlatform("15", "15", "20"))
                        };
                        ValueRating.SetBinding(SfRating.ValueProperty, new Binding("Rating"));
                        parentBodyLayout.Children.Add(ProductnameAndWishlistStackLayout);
                        parentBodyLayout.Children.Add(productImage);
                        parentBodyLayout.Children.Add(outOfPriceStackLayout);

                        if (AppSettings.AppRatingList)
                        {
                            parentBodyLayout.Children.Add(ValueRating);
                        }

                        var Mainframe = new Frame
                        {
                            Padding = new Thickness(2),
                            HasShadow = true,
                            CornerRadius = 10,//Radius of Frame Corner
                            Margin = new Thickness(4),
                            BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                            Content = parentBodyLayout,
                        };

                        return new ViewCell
                        {
                            View = Mainframe
                        };



                    })
                };


                // The footer is the page's single Indicator, which DailyDealProduct starts and the
                // reply handler stops.
                ListViewOfStore.FooterTemplate = new DataTemplate(() =>
                {
                    return Indicator;
                });

                // The list's VisualContainer and its ScrollRows are reached by name through
                // reflection; First throws if either property is not found.
                visualContainer = ListViewOfStore.GetType().GetRuntimeProperties().First((p) => p.Name == "VisualContainer").GetValue(ListViewOfStore) as VisualContainer;
                scrollRows = visualContainer.GetType().GetRuntimeProperties().First((p) => p.Name == "ScrollRows").GetValue(visualContainer) as ScrollAxisBase;
                // Scroll changes drive ScrollRows_Changed, which loads further pages.
                scrollRows.Changed += ScrollRows_Changed;

                ListViewOfStore.LayoutManager = new GridLayout()
                {
                    SpanCount = 2
                };
                // Item size follows device width: 250 at 350 or less, 290 above, in step with the
                // image heights chosen in the template.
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

                ListViewOfStore.SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Extended;

                // Initial binding; it is replaced when the first reply of a load arrives.
                ListViewOfStore.ItemsSource = ListOfDailyDeal;

                DailyDealMainLayout.Children.Add(searchStackLayout);
                DailyDealMainLayout.Children.Add(CategoryStackLayout);
                DailyDealMainLayout.Children.Add(ListViewOfStore);

                Content = DailyDealMainLayout;
                // The slide menu whose "SendAttributes" messages the constructor's handler
                // accepts.
                SlideMenu = new PopupOfAttribute();
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Adds one unit of productDetails to OrderId with no attributes, priced at SpecialPrice
        /// when the deal is active and at Price otherwise. For example, Price 200 with an active
        /// deal at SpecialPrice 150 posts 150. The cart-icon path calls it once AddOrder has set
        /// OrderId.
        /// </summary>
        public void addToCart()
        {
            try
            {
                var orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                var orderProductModel = new OrderProduct
                {
                    ProductId = productDetails.ProductId,
                    Price = productDetails.DealActive == true ? productDetails.SpecialPrice : productDetails.Price,
                    ProductSku = productDetails.ProductSku,
                    Quantity = 1,
                    Title = productDetails.Title,
                    OrderProductAttributes = new ObservableCollection<OrderProductAttribute>()
                };
                orderClient.AddOrderItemAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, orderProductModel, appConfig.GetSetting("TokenID").ToString());
                orderClient.AddOrderItemCompleted += (o, args) =>
                {

                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // Hidden as soon as the reply is handled, whether the add succeeded or
                        // not.
                        UserDialogs.Instance.HideLoading();
                        string message = null;
                        if (args.Error != null)
                        {
                            message = args.Error.Message;
                        }
                        else if (args.Cancelled)
                        {
                            message = "Cancelled";
                        }

                        if (!String.IsNullOrEmpty(message))
                        {
                            await DisplayAlert("Info", message, "OK");
                            UserDialogs.Instance.HideLoading();
                        }
                        else
                        {

                            var data = args.Result;

                            // A null result counts as a failed add, even without an error.
                            if (args.Result == null)
                            {
                                UserDialogs.Instance.Toast("Problem adding product in cart!!");
                                UserDialogs.Instance.HideLoading();
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                UserDialogs.Instance.Toast("Item add in cart successfully..");
                            }
                        }
                    });

                };
            }
            catch (Exception ex)
            {

            }
        }

        private void ScrollRows_Changed(object sender, ScrollChangedEventArgs e)
        {
            // Loads more when the last visible row is the final row of a two-column grid. Example:
            // 10 items plus a non-sticky footer give 11; 11 / 2 − 1 = 4 in integer division, so
            // reaching row index 4 asks for the next page.
            var lineIndex = scrollRows.LastBodyVisibleLineIndex;
            var headerCount = ListViewOfStore.HeaderTemplate != null && !ListViewOfStore.IsStickyHeader ? 1 : 0;
            var footerCount = ListViewOfStore.FooterTemplate != null && !ListViewOfStore.IsStickyFooter ? 1 : 0;
            var totalItemCount = ListViewOfStore.DataSource.DisplayItems.Count + headerCount + footerCount;

            if (lineIndex == (totalItemCount / 2) - 1)
            {
               
                // One request at a time; isBusy is cleared by the reply handler.
                if (isBusy) 
                    return;
                isBusy = true;
                // Fewer than 10 loaded items means the first page came back short, so there is
                // nothing more to fetch.
                if( ListOfDailyDeal.Count < 10)
                {
                    isBusy = false;
                    return;
                }
                DailyDealProduct(); 
            }
        }

        /// <summary>
        /// Sends one product page request built from page, selectedCategory, productTitle and
        /// productfilterOption; the reply goes to ProductClient_GetProductsCompleted1.
        /// </summary>
        private void DailyDealProduct()
        {
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                isBusy = true;
                Indicator.Color = Color.FromHex(AppSettings.DailyDealBackgroundColor);
                Indicator.IsRunning = true;
                var ProductClient = new ProductService.ProductClient(ProductService.ProductClient.EndpointConfiguration.wsHttpEndpoint);
                // With options set, every filter and sort field is forwarded, but the categories
                // are always a one-item list holding selectedCategory, which is empty until a
                // category is tapped.
                if (productfilterOption != null)
                {

                    var Catlist = new ObservableCollection<string>();
                        Catlist.Add(selectedCategory);
                        // The search text, when not blank, overrides the filter's own title.
                        ProductClient.GetProductsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), new ProductFilterOptions
                        {
                            Categories = Catlist,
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
                            SortProductTitleDescending = productfilterOption.SortProductTitleDescending
                        }, appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());
                    
                }
                else
                {
                    // After a category tap the options are null: only page, size and search title
                    // are sent, plus the category when one is set.
                    var Catlist = new ObservableCollection<string>();
                    if (!string.IsNullOrWhiteSpace(selectedCategory))
                    {
                        Catlist.Add(selectedCategory);
                        ProductClient.GetProductsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), new ProductFilterOptions { Page = page, PageSize = pagesize, ProductTitle = productTitle, Categories = Catlist }, appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());
                    }
                    else
                    {
                        ProductClient.GetProductsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), new ProductFilterOptions { Page = page, PageSize = pagesize, ProductTitle = productTitle }, appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());


                    }
                    

                }
                ProductClient.GetProductsCompleted += ProductClient_GetProductsCompleted1;


            }
            else
            {
                UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
            }

        }

        /// <summary>
        /// Applies one product page on the main thread. An error shows an alert and frees isBusy. A
        /// null result stops the spinner and shows a "no item" or "no more item" toast. Otherwise
        /// missing thumbnails get a placeholder, the first page replaces and rebinds
        /// ListOfDailyDeal, later pages are appended, and page advances.
        /// </summary>
        private void ProductClient_GetProductsCompleted1(object sender, GetProductsCompletedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    string message = null;
                    if (e.Error != null)
                    {
                        message = e.Error.Message;
                    }
                    else if (e.Cancelled)
                    {
                        message = "Cancelled";
                    }

                    if (!String.IsNullOrEmpty(message))
                    {
                        Indicator.IsRunning = false;
                        isBusy = false;
                        await DisplayAlert("Info", message, "OK");
                    }
                    else if (e.Result == null)
                    {
                        Indicator.IsRunning = false;
                        // Which toast appears depends on whether anything was loaded earlier in
                        // this query.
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
                        var productsInCategoryData = e.Result;
                        // An empty list means page 0 of a fresh query, so the received collection
                        // itself becomes the bound list.
                        if (ListOfDailyDeal.Count == 0)
                        {
                            foreach (var product in productsInCategoryData)
                            {
                                if (string.IsNullOrEmpty(product.ThumbnailImage))
                                {
                                    product.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage.png", "Icons/noimage.png");
                                }

                            }
                            ListOfDailyDeal = productsInCategoryData;
                            ListViewOfStore.ItemsSource = ListOfDailyDeal;
                        }
                        else
                        {
                            foreach (var product in productsInCategoryData)
                            {
                                if (string.IsNullOrEmpty(product.ThumbnailImage))
                                {
                                    product.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage.png", "Icons/noimage.png");
                                }
                                ListOfDailyDeal.Add(product);
                            }
                        }
                        // Advanced only after a page has been applied, e.g. page 0's reply moves
                        // it to 1 for the next scroll load.
                        page++;
                        isBusy = false;
                        Indicator.IsRunning = false;
                    }
                 
                });
            }
            catch (Exception ex)
            {

            }

        }



        /// <summary>
        /// Pulses the most recently tapped heart, then shows any error; the flag flipped at tap
        /// time is left as it is.
        /// </summary>
        private async void ProductClientOnRemoveFromWishlistCompleted(object sender, RemoveFromWishlistCompletedEventArgs e)
        {
            await myWishListImage.ScaleTo(0.9, 50, Easing.BounceOut);
            await myWishListImage.ScaleTo(1, 50, Easing.BounceIn);

            Device.BeginInvokeOnMainThread(async () =>
            {
                string message = null;
                if (e.Error != null)
                {
                    message = e.Error.Message;
                }
                else if (e.Cancelled)
                {
                    message = "Cancelled";
                }

                if (!String.IsNullOrEmpty(message))
                {
                    await DisplayAlert("Info", message, "OK");
                }
                else
                {
                    var data = e.Result;
                }

            });
        }

        /// <summary>
        /// Same handling as the removal reply: pulse the last tapped heart, then alert on error or
        /// cancellation.
        /// </summary>
        private async void ProductClientOnAddToWishlistCompleted(object sender, AddToWishlistCompletedEventArgs e)
        {
            await myWishListImage.ScaleTo(0.9, 50, Easing.BounceOut);
            await myWishListImage.ScaleTo(1, 50, Easing.BounceIn);

            Device.BeginInvokeOnMainThread(async () =>
            {
                string message = null;
                if (e.Error != null)
                {
                    message = e.Error.Message;
                }
                else if (e.Cancelled)
                {
                    message = "Cancelled";
                }

                if (!String.IsNullOrEmpty(message))
                {
                    await DisplayAlert("Info", message, "OK");
                }
                else
                {
                    var data = e.Result;
                }

            });
        }
        /// <summary>
        /// Asks once for one page of categories, with pages as the page index and pagesize (10) as
        /// the size; the reply builds the strip.
        /// </summary>
        public void Category()
        {
            var ProductClient = new ProductService.ProductClient(ProductService.ProductClient.EndpointConfiguration.wsHttpEndpoint);
            ProductClient.GetCategoriesAsync(MelteRia.Security.App.GetAppID(), pages, pagesize, MelteRia.Security.App.GetAppToken());
            ProductClient.GetCategoriesCompleted += ProductClient_GetAllCategoriesCompleted;
        }
        /// <summary>
        /// Adds one tappable label per category to the strip; each layout's BindingContext is its
        /// category, which the tap handler reads back.
        /// </summary>
        private void ProductClient_GetAllCategoriesCompleted(object sender, GetCategoriesCompletedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    string message = null;
                    if (e.Error != null)
                    {
                        message = e.Error.Message;
                    }
                    else if (e.Cancelled)
                    {
                        message = "Cancelled";
                    }

                    if (!String.IsNullOrEmpty(message))
                    {
                        await DisplayAlert("Info", message, "OK");
                    }
                    else if (e.Result != null)
                    {
                        Categories = e.Result;
                        foreach (var item in Categories)
                        {
                            var backStackLayout = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = Color.Transparent,
                                Padding = new Thickness(0, 5),
                                Spacing = 0
                            };

                            backStackLayout.BindingContext = item;
                            var CategoryName = new Label
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor = Color.Black,
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions = LayoutOptions.Center,
                                Margin = new Thickness(10,5)
                            };
                            CategoryName.SetBinding(Label.TextProperty, new Binding("Name"));

                            backStackLayout.Children.Add(CategoryName);

                            var TapGestureRecognizerForCategory = new TapGestureRecognizer();

                            TapGestureRecognizerForCategory.Tapped += ImageTapGestureRecognizerForCategory_Tapped;
                            backStackLayout.GestureRecognizers.Add(TapGestureRecognizerForCategory);
                            CategoryScollviewStackLayout.Children.Add(backStackLayout);
                        }
                        // The strip's content is set only once categories have arrived, so before
                        // that the area shows nothing.
                        CategoryScollView.Content = CategoryScollviewStackLayout;
                    }

                });
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Same page handling as ProductClient_GetProductsCompleted1, but it does not stop the
        /// footer spinner and hides the loading overlay in finally. That finally runs once the
        /// block is queued, before the block itself runs.
        /// </summary>
        private void ProductClient_GetProductsCompleted(object sender, GetProductsCompletedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    string message = null;
                    if (e.Error != null)
                    {
                        message = e.Error.Message;
                    }
                    else if (e.Cancelled)
                    {
                        message = "Cancelled";
                    }

                    if (!String.IsNullOrEmpty(message))
                    {
                        await DisplayAlert("Info", message, "OK");
                    }

                    else if (e.Result != null)
                    {
                        var productsInCategoryData = e.Result;
                        if (ListOfDailyDeal.Count == 0)
                        {
                            foreach (var product in productsInCategoryData)
                            {
                                if (string.IsNullOrEmpty(product.ThumbnailImage))
                                {
                                    product.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                                }

                            }
                            ListOfDailyDeal = productsInCategoryData;
                            ListViewOfStore.ItemsSource = ListOfDailyDeal;
                        }
                        else
                        {
                            foreach (var product in productsInCategoryData)
                            {
                                if (string.IsNullOrEmpty(product.ThumbnailImage))
                                {
                                    product.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                                }
                                ListOfDailyDeal.Add(product);
                            }
                        }
                        page++;
                        isBusy = false;
                    }


                });
            }
            catch (Exception ex)
            {

            }

            finally
            {
                UserDialogs.Instance.HideLoading();
            }

        }

        async void ImageTapGestureRecognizerForCategory_Tapped(object sender, EventArgs args)
        {
            if (isSeeAll == true)
            {
                return;
            }
            isSeeAll = true;
            var stackLayout = sender as StackLayout;

            if (stackLayout != null)
            {
                // Clearing the options switches DailyDealProduct to its category-only request,
                // dropping the current filter and sort choices.
                productfilterOption = null;
                // Restores the previously highlighted label's color before the tapped label
                // becomes CategoryName and is highlighted.
                CategoryName.TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor);
                // The category name label is the layout's only child, added in
                // ProductClient_GetAllCategoriesCompleted.
                CategoryName = stackLayout.Children[0] as Label;

                await CategoryName.ScaleTo(0.95, 50, Easing.BounceOut);
                await CategoryName.ScaleTo(1, 50, Easing.BounceIn);


                CategoryName.TextColor = Color.FromHex(AppSettings.DailyDealBackgroundColor);
                var StoreBindingContext = stackLayout.BindingContext;
                var productCategory = StoreBindingContext as ProductService.ProductCategory;
                // Becomes the category sent with every following request until another category is
                // tapped.
                selectedCategory = productCategory.Id;
                ListViewOfStore.ClearValue(ItemsView<Cell>.ItemsSourceProperty);

                ListOfDailyDeal.Clear();

                page = 0;
                DailyDealProduct();
                // The request only starts here, so isSeeAll is cleared right after sending rather
                // than when the reply arrives.
                isSeeAll = false;
            }
        }

        /// <summary>
        /// Builds orderProduct from productDetails: a base price (SpecialPrice during a deal, else
        /// Price), quantity 1, and one entry per attribute with selected keys, each key's price
        /// added to both the attribute and the product. Example: Price 200, a size key at 20 and a
        /// color key at 0 give 220. At the first required attribute with nothing selected it
        /// alerts, hides the loader and returns false.
        /// </summary>
        private async Task<bool> ValidateAttributes()
        {
            orderProduct.ProductId = productDetails.ProductId;
            if (productDetails.DealActive == true)
            {
                orderProduct.Price = productDetails.SpecialPrice;
            }
            else
            {
                orderProduct.Price = productDetails.Price;
            }
            orderProduct.Quantity = 1;
            orderProduct.OrderProductAttributes = new ObservableCollection<OrderProductAttribute>();
            foreach (var attribute in productDetails.Attributes)
            {
                var opAttribute = new OrderProductAttribute();
                opAttribute.AttributeId = attribute.Id;
                opAttribute.AttributeKey = new ObservableCollection<OrderProductAttributeKey>();
                foreach (var attributeData in attribute.AttributeData)
                {
                    if (attributeData.Selected)
                    {
                        var opAttributeType = new OrderProductAttributeKey();
                        opAttributeType.AttributeKeyId = attributeData.KeyId;
                        opAttributeType.Price = attributeData.Price;
                        opAttribute.Price += opAttributeType.Price;
                        opAttribute.AttributeKey.Add(opAttributeType);
                    }
                }

                // Only attributes with at least one selected key are added to the line and to its
                // price.
                if (opAttribute.AttributeKey.Count > 0)
                {
                    orderProduct.Price += opAttribute.Price;
                    orderProduct.OrderProductAttributes.Add(opAttribute);
                    continue;
                }


                // An optional attribute with nothing selected is skipped without a message.
                if (attribute.ValidationRequired)
                {
                    await DisplayAlert("Oops!!", "Please select " + attribute.DisplayName + " before proceeding", "Ok");
                    UserDialogs.Instance.HideLoading();
                    return false;
                }
            }
            // Quantity is 1, so the summed price is unchanged, e.g. 220 stays 220.
            orderProduct.Price *= orderProduct.Quantity;
            return true;
        }

        /// <summary>
        /// Posts the orderProduct prepared by ValidateAttributes to OrderId; the SendAttributes
        /// handler calls it, so ValidateAttributes must run first or an older line is sent.
        /// </summary>
        public void addToCart(string caller)
        {
            try
            {
                var orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                orderClient.AddOrderItemAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, orderProduct, appConfig.GetSetting("TokenID").ToString());
                orderClient.AddOrderItemCompleted += (o, args) =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // The loader is hidden first, whatever the outcome; the toasts below
                        // report success or a null result.
                        UserDialogs.Instance.HideLoading();
                        string message = null;
                        if (args.Error != null)
                        {
                            message = args.Error.Message;
                        }
                        else if (args.Cancelled)
                        {
                            message = "Cancelled";
                        }

                        if (!String.IsNullOrEmpty(message))
                        {
                            await DisplayAlert("Info", message, "OK");
                        }
                        else
                        {
                            var data = args.Result;
                            if (args.Result == null)
                            {
                                UserDialogs.Instance.Toast("Problem adding product in cart!!");
                            }
                            else
                            {
                                UserDialogs.Instance.Toast("Item add in cart successfully..");
                            }

                        }

                    });
                };
            }

            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
            }
        }

    }
}
