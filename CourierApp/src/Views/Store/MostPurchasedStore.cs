/*
 * Shows a paged product grid loaded from the product web service, with a horizontal strip of
 * categories above it and toolbar buttons for switching the layout, sorting and opening the cart.
 * The constructor registers MessagingCenter handlers and toolbar items. It then builds the list,
 * requests categories and requests the first page of products, in that order. The page and isBusy
 * fields are shared by MostPurchasedProduct, ScrollRows_Changed and the products completion
 * handler, and together they drive paging. The cart icon first fetches product details into
 * productDetails. A product with no attributes is then sent to the order service through
 * addToCart(). A product with attributes opens a popup, and the chosen attributes return through
 * the "SendAttributes" message, where ValidateAttributes builds orderProduct for
 * addToCart(string).
 */
using Acr.UserDialogs;
using CarouselView.FormsPlugin.Abstractions;
using CourierApp.AppData;
using CourierApp.Converters;
using CourierApp.CustomRenders;
using CourierApp.Model;
using CourierApp.OrderService;
using CourierApp.ProductService;
using CourierApp.Views.Order;
using CourierApp.Views.PopUp;
using CourierApp.Views.SingleProduct;
using CourierApp.Views.User;
using FFImageLoading.Forms;
using Rg.Plugins.Popup.Extensions;
using SlideOverKit;
using MelteRia.Security;
using Syncfusion.GridCommon.ScrollAxis;
using Syncfusion.ListView.XForms;
using Syncfusion.SfRating.XForms;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace CourierApp.Views.Store
{
    /// <summary>
    /// Derives from MenuContainerPage so the page can host the slide-out attribute menu that
    /// MostPurchasedStoreUI assigns to SlideMenu.
    /// </summary>
    public class MostPurchasedStore : MenuContainerPage
    {
        public ObservableCollection<ModelCart> ListOfStoreItems { get; set; }
        private AppConfig appConfig = new AppConfig();
        CarouselViewControl productCarousel;
        /// <summary>
        /// Order line built by ValidateAttributes and sent by addToCart(string). addToCart() builds
        /// its own local line and leaves this one untouched.
        /// </summary>
        OrderProduct orderProduct = new OrderProduct();
        SfListView ListViewOfStore;
        /// <summary>
        /// The item template reassigns both fields every time it creates a cell, so each field
        /// refers to the views of the most recently created cell. A wishlist tap then points
        /// myWishListImage at the heart that was tapped.
        /// </summary>
        CachedImage myWishListImage, mycartImage;
        /// <summary>
        /// Details of the product whose cart icon was tapped last. addToCart(), ValidateAttributes
        /// and the "SendAttributes" handler all read it.
        /// </summary>
        ProductDetails productDetails = new ProductDetails();
        CustomScrollView CategoryScollView;
        /// <summary>
        /// Row scroll axis of the list's internal container, found through reflection. Its Changed
        /// event drives the loading of further pages.
        /// </summary>
        ScrollAxisBase scrollRows;
        VisualContainer visualContainer;
        StackLayout fashionProductStackLayout;
        StackLayout mainScrollviewStackLayout;
        StackLayout CategoryStackLayout;
        StackLayout CategoryScollviewStackLayout;
        /// <summary>
        /// Bound to the list's ItemsSource. A first-page result replaces this collection, and the
        /// results of later pages are added to it item by item.
        /// </summary>
        public ObservableCollection<ProductData> ListOfMostPurchased = new ObservableCollection<ProductData>();
        /// <summary>
        /// Zero-based page index sent with each product request. Every new query resets it to 0,
        /// and the completion handler increments it after each non-null result.
        /// </summary>
        int page;
        double widths;
        /// <summary>
        /// Set while navigation to a product page is in progress, so a second tap on the image does
        /// not push a second page.
        /// </summary>
        bool productImageTapped;
        /// <summary>
        /// True while a product request is running. ScrollRows_Changed checks it so that scrolling
        /// cannot start overlapping page requests.
        /// </summary>
        bool isBusy;
        ObservableCollection<ProductCategory> Categories = new ObservableCollection<ProductCategory>();
        public ActivityIndicator Indicator = new ActivityIndicator();
        /// <summary>
        /// Guard that ignores taps on category cells while one tap is still being processed.
        /// </summary>
        bool isSeeAll;
        /// <summary>
        /// True means the single-column layout. The list starts with two columns, and this flag
        /// starts false to match.
        /// </summary>
        bool IsGrid;
        /// <summary>
        /// Page index passed to GetCategoriesAsync. This file never assigns it, so it keeps its
        /// default of 0.
        /// </summary>
        int pages;
        /// <summary>
        /// Order id returned by AddOrder. The "SendAttributes" path creates an order only while
        /// this is blank and reuses the id after that.
        /// </summary>
        string OrderId = "";
        /// <summary>
        /// Category id used for product requests only when productfilterOption is null.
        /// </summary>
        string selectedCategory = "";
        /// <summary>
        /// Label of the currently highlighted category. It starts as a detached label, so resetting
        /// its colour on the first tap has no visible effect.
        /// </summary>
        Label CategoryName = new Label();
        /// <summary>
        /// Page size for product requests. It is also the category page size and the minimum item
        /// count that ScrollRows_Changed needs before it asks for more.
        /// </summary>
        int pagesizes = 10;
        /// <summary>
        /// Current filter and sort options. While this is non-null, MostPurchasedProduct builds its
        /// request from these fields. Tapping a category sets it to null so that the category
        /// branch is used.
        /// </summary>
        ProductFilterOptions productfilterOption = new ProductFilterOptions();
        StackLayout searchStackLayout;
        /// <summary>
        /// Trimmed search text, set by the search bar handlers.
        /// </summary>
        string productTitle;
        SearchBar productSearchBar;

        /// <summary>
        /// The order of the last three calls matters. MostPurchasedStoreUI must create
        /// ListViewOfStore and place CategoryStackLayout before the category and product
        /// completions write into them.
        /// </summary>
        public MostPurchasedStore()
        {
            Title = "Most Purchased";

            // Receives the attribute selection as a collection of ProductAttribute. It merges that
            // selection into productDetails, validates it, and adds the product to the cart,
            // creating an order first if none is cached.
            MessagingCenter.Subscribe<object, ObservableCollection<ProductAttribute>>(this, "SendAttributes", async (sender, selectedAttribute) =>
            {
                // Only messages sent by this page's own slide menu are handled. Any other sender,
                // such as another page instance, is ignored.
                if (sender != SlideMenu) return;
                try
                {
                    HideMenu();
                    // Compares the two collections position by position, so both are expected in
                    // the same order. The first index whose Id values match is overwritten with
                    // the selected attribute, and the loop then stops.
                    for (int i = 0; i < productDetails.Attributes.Count; i++)
                    {
                        if (productDetails.Attributes[i].Id == selectedAttribute[i].Id)
                        {
                            productDetails.Attributes[i] = selectedAttribute[i];
                            break;
                        }
                    }
                    UserDialogs.Instance.ShowLoading("Loading..");
                    // ValidateAttributes fills orderProduct. It returns false after showing an
                    // alert, with the loading dialog already hidden, when a required attribute has
                    // no selection.
                    if (await ValidateAttributes())
                    {
                        // No order exists yet, so one is requested first, and the item is added
                        // once the order id arrives.
                        if (string.IsNullOrWhiteSpace(OrderId))
                        {

                            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                            {
                                OrderClient client = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                                // AddOrder returns the new order id in Result. The completion
                                // handler attached below reads it.
                                client.AddOrderAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                                client.AddOrderCompleted += (ob, args) =>
                                {
                                    (ob as OrderClient)?.CloseAsync();
                                    // The result is handled on the main thread because it shows
                                    // dialogs and writes page state.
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
                                            // A null order id for a guest, meaning an empty
                                            // UserID, leads to a login prompt. For a signed-in
                                            // user it only shows a toast.
                                            if (args.Result == null)
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                if (appConfig.GetSetting("UserID").ToString() == "")
                                                {
                                                    Acr.UserDialogs.UserDialogs.Instance.Confirm(new ConfirmConfig
                                                    {
                                                        CancelText = "Cancel",
                                                        Title = "Alert",
                                                        Message = "Please LogIn",
                                                        OkText = "Ok",
                                                        OnAction = (b) => { if (b) { App.Current.MainPage = new StartPage(); Login1.IsGest = false; } }
                                                    });
                                                }
                                                else
                                                    UserDialogs.Instance.Toast("Unable to get cart");
                                            }
                                            else
                                            {
                                                // The id is cached so that later attribute
                                                // selections on this page skip the AddOrder call.
                                                OrderId = args.Result;
                                                // Sends the orderProduct that ValidateAttributes
                                                // prepared. The string argument is not read by
                                                // addToCart(string).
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
                            // An order id is already cached, so the prepared line goes straight to
                            // AddOrderItem.
                            addToCart("addToCart");
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            });

            // Applies options sent from the filter popup. A null payload is ignored.
            MessagingCenter.Subscribe<object, ProductFilterOptions>(this, "FilterPopUp", (sender, filter) =>
            {
                if (filter == null)
                {
                    return;
                }
                // Paging restarts at page 0. isBusy is set so that scroll events during the reload
                // cannot request another page.
                this.page = 0; isBusy = true;
                // Only these seven fields are copied. Title and price sort flags that an earlier
                // sort set stay in productfilterOption.
                productfilterOption.DailyDeals = filter.DailyDeals;
                productfilterOption.Eggmark = filter.Eggmark;
                productfilterOption.SortMostViewedProducts = filter.SortMostViewedProducts;
                productfilterOption.SortMostPurchasedProducts = filter.SortMostPurchasedProducts;
                productfilterOption.Categories = filter.Categories;
                productfilterOption.ProductPriceTo = filter.ProductPriceTo;
                productfilterOption.ProductTitle = filter.ProductTitle;
                // The binding is cleared before the collection is emptied. The completion of the
                // first page assigns a fresh ItemsSource.
                ListViewOfStore.ClearValue(ItemsView<Cell>.ItemsSourceProperty);
                ListOfMostPurchased.Clear();
                MostPurchasedProduct();
                MessagingCenter.Unsubscribe<object, ProductFilterOptions>(this, "FilterPopUp");
            });

            // Toggles the list between two columns and one column. The icon changes with each
            // state.
            ToolbarItem ButtonGrid = new ToolbarItem
            {
                Icon = (FileImageSource)(Device.OnPlatform("Icons/GridSingle.png", "GridSingle", "Icons/GridSingle.png"))
            };

            ButtonGrid.Clicked += (s, e) =>
            {
                // The current layout is a single column, so the list goes back to the two-column
                // grid.
                if (IsGrid)
                {
                    IsGrid = false;
                    ButtonGrid.Icon = (FileImageSource)(Device.OnPlatform("Icons/GridSingle.png", "GridSingle", "Icons/GridSingle.png"));

                    ListViewOfStore.LayoutManager = new GridLayout()
                    {
                        SpanCount = 2
                    };
                }
                else
                {
                    IsGrid = true;
                    ButtonGrid.Icon = (FileImageSource)(Device.OnPlatform("Icons/GridUI.png", "GridUI", "Icons/GridUI.png"));

                    ListViewOfStore.LayoutManager = new GridLayout()
                    {
                        SpanCount = 1
                    };

                }
            };

            // The sort popup reports its choice through the "Sort" message.
            ToolbarItem sort = new ToolbarItem
            {
                Icon = (FileImageSource)(Device.OnPlatform("Icons/sort.png", "sort.png", "Icons/sort.png"))
            };

            sort.Clicked += async (s, e) =>
            {
                // The subscription is made on each click before the popup opens. It is removed
                // after one message, so repeated sorts do not stack handlers.
                MessagingCenter.Subscribe<object, ProductFilterOptions>(this, "Sort", (ss, Sortkey) =>
                {
                    // A fresh options object replaces the old one before the null check. Even a
                    // null payload therefore drops any earlier filter values.
                    productfilterOption = new ProductFilterOptions();

                    if (Sortkey == null)
                    {
                        return;
                    }

                    // Same reset as for the filter message: page 0, busy flag set, list cleared
                    // and then reloaded.
                    this.page = 0; isBusy = true;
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
                    ListOfMostPurchased.Clear();
                    MostPurchasedProduct();
                    MessagingCenter.Unsubscribe<object, ProductFilterOptions>(this, "Sort");

                });

                await this.Navigation.PushPopupAsync(new PopupSort(), true);
            };

            var filterItem = new ToolbarItem
            {
                Icon = (FileImageSource)(Device.OnPlatform("Icons/filter.png", "filter", "Icons/filter.png"))
            };

            filterItem.Clicked += async (s, e) =>
            {
                await this.Navigation.PushPopupAsync(new FilterProductPopup(productfilterOption), true);
            };

            var search = new ToolbarItem
            {
                Icon = (FileImageSource)(Device.OnPlatform("Icons/search.png", "search", "Icons/search.png"))
            };

            search.Clicked += async (s, e) =>
            {
                await this.Navigation.PushAsync(new SearchProduct("MostPurchased", ""));
            };

            var cart = new ToolbarItem
            {
                Icon = (FileImageSource)(Device.OnPlatform("Icons/carttab.png", "carttab", "Icons/carttab.png"))
            };

            // Opens the cart page on top of this one.
            cart.Clicked += async (s, e) =>
            {
                await this.Navigation.PushAsync(new MyCart());
            };

            // The order of these calls sets the order of the buttons in the toolbar.
            ToolbarItems.Add(ButtonGrid);
            ToolbarItems.Add(sort);
            ToolbarItems.Add(cart);

            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());
            searchStackLayout = new StackLayout
            {

                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                Padding = new Thickness(3)

            };
            // Search bar whose two events feed productTitle and restart paging through the
            // handlers below.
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
            productSearchBar.TextChanged += ProductSearchBar_TextChanged;
            productSearchBar.SearchButtonPressed += ProductSearchBar_SearchButtonPressed;
            searchStackLayout.Children.Add(productSearchBar);
            // Container for the category strip. MostPurchasedStoreUI places it above the product
            // list.
            CategoryStackLayout = new StackLayout
            {

                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.Transparent

            };
            CategoryScollView = new CustomScrollView();
            CategoryScollView.Orientation = ScrollOrientation.Horizontal;
            CategoryStackLayout.Children.Add(CategoryScollView);
            // Horizontal row of category cells. The categories completion fills it and then sets
            // it as the scroll view's content.
            CategoryScollviewStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Orientation = StackOrientation.Horizontal,
                HeightRequest = 40
            };
            MostPurchasedStoreUI();
            Category();
            MostPurchasedProduct();
        }
        /// <summary>
        /// Only an empty text triggers a reload, so clearing the box restores the unfiltered list.
        /// Typed text waits for the search button.
        /// </summary>
        void ProductSearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(productSearchBar.Text))
            {
                page = 0;
                ListOfMostPurchased.Clear();
                productTitle = "";
                MostPurchasedProduct();
            }
        }
        /// <summary>
        /// Stores the trimmed text and reloads from page 0 into an emptied list.
        /// </summary>
        void ProductSearchBar_SearchButtonPressed(object sender, EventArgs e)
        {
            page = 0;
            ListOfMostPurchased.Clear();
            productTitle = productSearchBar.Text?.Trim();
            MostPurchasedProduct();
        }
        /// <summary>
        /// Builds the product list with its card template, the footer spinner and the scroll hook,
        /// then sets the page content and the slide menu. Any exception is swallowed, and every
        /// step after the failing one is skipped.
        /// </summary>
        public void MostPurchasedStoreUI()
        {
            try
            {



                // This local has the same name as the field, so the field of that name is not
                // assigned here.
                var mainScrollviewStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                    Spacing = 0
                };

                var SearchLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,

                    BackgroundColor = Color.Black,
                    Padding=new Thickness(7)
                };

                Frame frame = new Frame
                {

                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(2, 0)
                };

                SearchBar searchBar = new SearchBar()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Placeholder = "Search",
                    PlaceholderColor = Color.Black,
                    HeightRequest = 35,
                    Margin = new Thickness(0, 3, 0, -3),
                    TextColor = Color.Black,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(SearchBar)),
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalOptions = LayoutOptions.End,
                    BackgroundColor = Color.White
                };

                frame.Content = searchBar;
                SearchLayout.Children.Add(frame);

                // Each item is a framed card containing a title row, the product image, a price
                // and cart row, and an optional rating.
                ListViewOfStore = new SfListView
                {

                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                    ItemSpacing = new Thickness(2),

                    ItemTemplate = new DataTemplate(() =>
                    {
                        StackLayout productMainLayout = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(0, 2),
                            Spacing = 1
                        };

                        var StackLayout4 = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(5, 2)
                        };

                        var title = new Label
                        {

                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            LineBreakMode = LineBreakMode.TailTruncation,
                            Margin = new Thickness(10, 0),
                            HorizontalOptions = LayoutOptions.StartAndExpand
                        };
                        // Bound to the ProductTitle of the ProductData that forms the cell's
                        // binding context.
                        title.SetBinding(Label.TextProperty, "ProductTitle");

                        myWishListImage = new CachedImage()
                        {
                            HeightRequest = 32,
                            HorizontalOptions = LayoutOptions.End,
                            RetryCount = 3,
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            DownsampleToViewSize = true,
                            Aspect = Aspect.AspectFit,
                            VerticalOptions = LayoutOptions.Center

                        };

                        // Two triggers on InWishList pick the filled or unfilled heart. The heart
                        // therefore follows the flag as soon as the tap handler flips it.
                        DataTrigger INWishlist = new DataTrigger(typeof(CachedImage)) { Value = true };
                        DataTrigger notINWishlist = new DataTrigger(typeof(CachedImage)) { Value = false };

                        var doesInWishList = new Setter
                        {
                            Property = CachedImage.SourceProperty,
                            Value = Device.OnPlatform("Icons/filledheart.png", "filledheart.png", "Icons/filledheart.png")
                        };

                        var doesNotInWishList = new Setter
                        {
                            Property = CachedImage.SourceProperty,
                            Value = Device.OnPlatform("Icons/unfilledheart.png", "unfilledheart", "Icons/unfilledheart.png")
                        };

                        INWishlist.Setters.Add(doesInWishList);
                        INWishlist.Binding = new Binding("InWishList");
                        notINWishlist.Setters.Add(doesNotInWishList);
                        notINWishlist.Binding = new Binding("InWishList");

                        myWishListImage.Triggers.Add(INWishlist);
                        myWishListImage.Triggers.Add(notINWishlist);
                        var addWishlistGesture = new TapGestureRecognizer();
                        // Flips InWishList before calling the service, so the heart changes at
                        // once. The completion only animates it and reports errors.
                        addWishlistGesture.Tapped += ((sender, e) =>
                        {
                            try
                            {
                                ProductData product = ((CachedImage)sender).BindingContext as ProductData;

                                // Cells whose binding context is not a ProductData are ignored.
                                if (product == null)
                                {
                                    return;
                                }

                                // Saved so the wishlist completion handlers animate the heart that
                                // was tapped.
                                myWishListImage = (CachedImage)sender;
                                // The state before the flip decides which call is made: remove
                                // when it was in the wishlist, add when it was not.
                                if (product.InWishList)
                                {
                                    product.InWishList = !product.InWishList;
                                    ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                    client.RemoveFromWishlistAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), product.ProductId, appConfig.GetSetting("TokenID").ToString());
                                    client.RemoveFromWishlistCompleted += ProductClientOnRemoveFromWishlistCompleted;
                                }
                                else
                                {
                                    product.InWishList = !product.InWishList;
                                    ProductClient client1 = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                    client1.AddToWishlistAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), product.ProductId, appConfig.GetSetting("TokenID").ToString());
                                    client1.AddToWishlistCompleted += ProductClientOnAddToWishlistCompleted;
                                }
                            }
                            catch (Exception ex)
                            {

                            }

                        });

                        myWishListImage.GestureRecognizers.Add(addWishlistGesture);

                        StackLayout4.Children.Add(title);
                        // The heart and its gesture are built in every case, but the heart is only
                        // shown when the wishlist setting is on.
                        if (AppSettings.AppMyWhishList)
                        {
                            StackLayout4.Children.Add(myWishListImage);
                        }


                        var mainProductImage = new CachedImage
                        {
                            HorizontalOptions = LayoutOptions.Center,
                            RetryCount = 3,
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            DownsampleToViewSize = true,
                            VerticalOptions = LayoutOptions.Center,
                            LoadingPlaceholder = (FileImageSource)(Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png")),
                            ErrorPlaceholder = (FileImageSource)(Device.OnPlatform("Icons/error.png", "error", "Icons/error.png")),
                            Aspect = Aspect.AspectFill
                        };
                        // Picks the image height from the device width. For example, a width of
                        // 320 gives 123 and a width of 400 gives 153.
                        if (widths <= 350)
                        {
                            mainProductImage.HeightRequest = 123;
                        }
                        else if (widths > 350)
                        {
                            mainProductImage.HeightRequest = 153;
                        }

                        mainProductImage.SetBinding(CachedImage.SourceProperty, "ThumbnailImage");

                        var NavigateTo = new TapGestureRecognizer();
                        // Opens the product page. productImageTapped blocks further taps until
                        // PushAsync returns.
                        NavigateTo.Tapped += async (sender, e) =>
                        {
                            try
                            {
                                if (productImageTapped)
                                {
                                    return;
                                }
                                productImageTapped = true;
                                ProductData product = ((CachedImage)sender).BindingContext as ProductData;

                                if (product == null)
                                {
                                    return;
                                }

                                // Opens the product page for this product id, with an empty second
                                // argument.
                                await this.Navigation.PushAsync(new Product(product.ProductId, ""));
                                productImageTapped = false;
                            }

                            catch (Exception ex)
                            {

                            }
                        };

                        mainProductImage.GestureRecognizers.Add(NavigateTo);

                        StackLayout StackLayout7 = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(10)
                        };

                        var price1 = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Fill,
                            IsVisible = true
                        };

                        // Visibility of this row comes from DealActive through its converter.
                        // price2 binds the same property through a different converter, so each
                        // card shows either this row or the deal row.
                        price1.SetBinding(StackLayout.IsVisibleProperty, "DealActive", BindingMode.Default, new NoDailDealConverter());

                        var rsbuttonPrice = new Label
                        {
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            FontAttributes = FontAttributes.Bold,
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))

                        };

                        // Formats the price with a rupee sign. For example, a Price of 499 shows
                        // as "₹ 499".
                        rsbuttonPrice.SetBinding(Label.TextProperty, "Price", converter: null, stringFormat: "₹ {0}");
                        price1.Children.Add(rsbuttonPrice);

                        var price2 = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Fill,
                            IsVisible = false
                        };

                        price2.SetBinding(StackLayout.IsVisibleProperty, "DealActive", BindingMode.Default, new DailDealConverter());

                        // The regular price is shown struck through beside DealPrice when the deal
                        // row is visible.
                        var actualPrice = new ExtendedLabel
                        {
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            FontAttributes = FontAttributes.Bold,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            IsStrikeThrough = true
                        };

                        actualPrice.SetBinding(Label.TextProperty, "Price", converter: null, stringFormat: "₹ {0}");

                        var dailDealPrice = new Label
                        {
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            FontAttributes = FontAttributes.Bold,
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                        };

                        dailDealPrice.SetBinding(Label.TextProperty, "DealPrice", converter: null, stringFormat: "₹ {0}");

                        price2.Children.Add(actualPrice);
                        price2.Children.Add(dailDealPrice);

                        // The cart icon has a fixed source. Only its tap gesture depends on the
                        // cell's product.
                        mycartImage = new CachedImage()
                        {
                            HeightRequest = 32,
                            HorizontalOptions = LayoutOptions.End,
                            RetryCount = 3,
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            DownsampleToViewSize = true,
                            Aspect = Aspect.AspectFit,
                            Source = (FileImageSource)(Device.OnPlatform("Icons/filledcart.png", "filledcart", "Icons/filledcart.png")),
                            VerticalOptions = LayoutOptions.Center
                        };

                        var addToCartGesture = new TapGestureRecognizer();
                        // Plays a short press animation. After that, a guest gets a login prompt,
                        // and a signed-in user starts the chain that fetches product details and
                        // then adds to the cart.
                        addToCartGesture.Tapped += async (sender, e) =>
                        {
                            await ((CachedImage)sender).ScaleTo(.95, 50, Easing.BounceOut);
                            await ((CachedImage)sender).ScaleTo(1, 50, Easing.BounceIn);
                            // An empty UserID means nobody is signed in. Confirming swaps the main
                            // page for Login1, and PopAsync runs whichever button is pressed.
                            if (appConfig.GetSetting("UserID").ToString() == "")
                            {
                                UserDialogs.Instance.HideLoading();
                                UserDialogs.Instance.Confirm(new ConfirmConfig
                                {
                                    CancelText = "Cancel",
                                    Title = "Alert",
                                    Message = "Please LogIn",
                                    OkText = "Ok",
                                    OnAction = (b) => { if (b) { App.Current.MainPage = new Login1(); Login1.IsGest = false; } this.Navigation.PopAsync(); }
                                });
                            }
                            else
                            {
                                // The loading dialog stays up until an error path, the attribute
                                // popup or the add-to-cart completion hides it.
                                UserDialogs.Instance.ShowLoading("Loading..");
                                try
                                {
                                    var product = (sender as CachedImage).BindingContext as ProductData;

                                    if (product == null)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        return;
                                    }

                                    ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                    // This request uses App.GetAppToken(), whereas the order calls
                                    // pass the TokenID setting.
                                    client.GetProductDetailsAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), product.ProductId, appConfig.GetSetting("LocationID").ToString(), App.GetAppToken());

                                    client.GetProductDetailsCompleted += (o, es) =>
                                    {
                                        try
                                        {
                                            (o as ProductClient)?.CloseAsync();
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
                                                        // Stored in the shared field so that addToCart() and
                                                        // the "SendAttributes" handler work on this product.
                                                        productDetails = es.Result;
                                                        if (productDetails.Attributes == null || productDetails.Attributes.Count == 0)
                                                        {
                                                            if (productDetails.Attributes == null || productDetails.Attributes.Count <= 0)
                                                            {
                                                                // This path does not consult OrderId. It requests an
                                                                // order id on every add and caches the result.
                                                                OrderClient serviceClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                                                                serviceClient.AddOrderAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                                                                serviceClient.AddOrderCompleted += (s, args) =>
                                                                {
                                                                    (s as OrderClient)?.CloseAsync();
                                                                    Device.BeginInvokeOnMainThread(async () =>
                                                                    {
                                                                        // Only Error is checked here. A cancelled call falls
                                                                        // through to the Result check.
                                                                        if (args.Error != null)
                                                                        {
                                                                            UserDialogs.Instance.HideLoading();
                                                                            await DisplayAlert("Oops!", "Unable to add product in cart", "Ok");
                                                                            return;
                                                                        }
                                                                        // An empty order id only hides the loading dialog,
                                                                        // and no message is shown.
                                                                        if (!string.IsNullOrWhiteSpace(args.Result))
                                                                        {
                                                                            OrderId = args.Result;

                                                                            // Adds a one-unit line with no attributes, built
                                                                            // from productDetails.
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
                                                            // A product with attributes needs a selection first.
                                                            // The attribute popup opens with the fetched
                                                            // details, and no order call is made on this path.
                                                            await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new PopupOfProductAttributeList(productDetails), true);
                                                            UserDialogs.Instance.HideLoading();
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

                        mycartImage.GestureRecognizers.Add(addToCartGesture);

                        StackLayout7.Children.Add(price1);
                        StackLayout7.Children.Add(price2);
                        StackLayout7.Children.Add(mycartImage);


                        // Five read-only stars. Device.OnPlatform takes iOS, Android and Windows
                        // values in that order, so the star size is 15 on iOS and Android and 20
                        // on Windows.
                        SfRating SfRetingMycart = new SfRating
                        {
                            ItemCount = 5,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            ItemSize = Convert.ToInt32(Device.OnPlatform("15", "15", "20")),
                            Margin = new Thickness(10, 0),
                            ReadOnly = true
                        };
                        SfRetingMycart.SetBinding(SfRating.ValueProperty, "Rating");

                        productMainLayout.Children.Add(StackLayout4);
                        productMainLayout.Children.Add(mainProductImage);
                        productMainLayout.Children.Add(StackLayout7);
                        // The rating control is built in every case, but it is only added when the
                        // rating setting is on.
                        if (AppSettings.AppRatingList)
                        {
                            productMainLayout.Children.Add(SfRetingMycart);
                        }

                        var frames = new Frame
                        {
                            Padding = new Thickness((int)2),
                            HasShadow = true,
                            CornerRadius = 10f,
                            Margin = new Thickness(4),
                            BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                            Content = productMainLayout
                        };
                        // Each template result is wrapped in a ViewCell holding the framed card.
                        return new ViewCell
                        {
                            View = frames,
                        };
                    })

                };

                // Every call returns the same Indicator instance, which the load methods start and
                // stop.
                ListViewOfStore.FooterTemplate = new DataTemplate(() =>
                {
                    return Indicator;
                });
                // Reads the list's internal VisualContainer and its ScrollRows through reflection.
                // If either property is missing, First throws, the catch swallows it, and Content
                // is never set.
                visualContainer = ListViewOfStore.GetType().GetRuntimeProperties().First(p => p.Name == "VisualContainer").GetValue(ListViewOfStore) as VisualContainer;
                scrollRows = visualContainer.GetType().GetRuntimeProperties().First(p => p.Name == "ScrollRows").GetValue(visualContainer) as ScrollAxisBase;
                scrollRows.Changed += ScrollRows_Changed;

                // Starts with two columns, which matches IsGrid being false.
                ListViewOfStore.LayoutManager = new GridLayout()
                {
                    SpanCount = 2
                };
                // Cell size follows the same width threshold as the image height: 250 up to a
                // width of 350, and 290 above it.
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
                // Initial binding. The first-page completion replaces it with the service's
                // collection.
                ListViewOfStore.ItemsSource = ListOfMostPurchased;
                mainScrollviewStackLayout.Children.Add(CategoryStackLayout);
                mainScrollviewStackLayout.Children.Add(ListViewOfStore);

                Content = mainScrollviewStackLayout;
                // The "SendAttributes" handler compares the message sender against this instance.
                SlideMenu = new PopupOfAttribute();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Adds the product in productDetails as a single unit with no attributes, to the order
        /// held in OrderId. The completion hides the loading dialog and reports the outcome with an
        /// alert or a toast.
        /// </summary>
        public void addToCart()
        {
            try
            {
                OrderClient client = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);

                // This local has the same name as the field, so the orderProduct field is left
                // unchanged.
                var orderProduct = new OrderProduct();

                orderProduct.ProductId = productDetails.ProductId;
                // Uses the deal price while a deal is active. For example, Price 100 and
                // SpecialPrice 80 with DealActive true gives 80.
                orderProduct.Price = productDetails.DealActive ? productDetails.SpecialPrice : productDetails.Price;
                orderProduct.ProductSku = productDetails.ProductSku;
                orderProduct.Quantity = 1;
                orderProduct.Title = productDetails.Title;
                orderProduct.OrderProductAttributes = new ObservableCollection<OrderProductAttribute>();

                client.AddOrderItemAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, orderProduct, appConfig.GetSetting("TokenID").ToString());

                client.AddOrderItemCompleted += (o, args) =>
                {
                    (o as OrderClient)?.CloseAsync();
                    Device.BeginInvokeOnMainThread(async () =>
                    {

                        // Every outcome hides the loading dialog first.
                        UserDialogs.Instance.HideLoading();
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
                            await DisplayAlert("Info", error, "OK");
                        }
                        else
                        {
                            var result = args.Result;

                            // A null result counts as a failure even when no error was reported.
                            if (args.Result == null)
                            {
                                UserDialogs.Instance.Toast("Problem adding product in cart!!");
                                UserDialogs.Instance.HideLoading();
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading(); UserDialogs.Instance.Toast("Item add in cart successfully..");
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

        /// <summary>
        /// Loads the next page when scrolling reaches the middle row. With two columns, the row
        /// count is about half the count of scrollable lines.
        /// </summary>
        void ScrollRows_Changed(object sender, ScrollChangedEventArgs e)
        {
            int bodyVisibleLine = scrollRows.LastBodyVisibleLineIndex;
            // A header or footer that does not stick scrolls with the items, so each one adds a
            // line to the count.
            int headercount = (ListViewOfStore.HeaderTemplate != null && !ListViewOfStore.IsStickyHeader) ? 1 : 0;
            int footercount = (ListViewOfStore.FooterTemplate != null && !ListViewOfStore.IsStickyFooter) ? 1 : 0;
            int scrollableCount = ListViewOfStore.DataSource.DisplayItems.Count + headercount + footercount;

            // For example, 10 items plus a scrolling footer give 11, and 11 / 2 - 1 = 4. The check
            // fires when row index 4 is the last one visible. It tests for equality, so rows that
            // scroll past this index do not fire it.
            if (bodyVisibleLine == (scrollableCount / 2 - 1))
            {
                if (!isBusy)
                {
                    isBusy = true;
                    // Only the total count is compared. Paging stops here only while the whole
                    // list holds fewer than 10 items.
                    if (ListOfMostPurchased.Count < pagesizes)
                    {
                        isBusy = false;
                        return;
                    }
                    MostPurchasedProduct();
                }

            }
        }



        /// <summary>
        /// Requests page `page` of `pagesizes` products. The filter shape is chosen in this order:
        /// productfilterOption when it is set, otherwise selectedCategory when it is set, otherwise
        /// the most-purchased sort. Results arrive in ProductClient_GetProductsCompleted.
        /// </summary>
        void MostPurchasedProduct()
        {
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                // Cleared by the completion handler after a success or an error.
                isBusy = true;

                Indicator.Color = Color.FromHex(AppSettings.DailyDealBackgroundColor);
                Indicator.IsRunning = true;
                ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);

                var Categories = new ObservableCollection<string>();

                // Tapping a category is the only place in this file that sets productfilterOption
                // to null, which is what enables the category branch.
                if (productfilterOption != null)
                {
                    // A new options object carries the current Page and PageSize, so the stored
                    // filter is never changed by paging.
                    client.GetProductsAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), new ProductFilterOptions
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


                    }, appConfig.GetSetting("LocationID").ToString(), App.GetAppToken());
                }
                else if (!string.IsNullOrWhiteSpace(selectedCategory))
                {
                    // The service takes a list of categories, so the single selection is wrapped
                    // in one.
                    Categories.Add(selectedCategory);
                    client.GetProductsAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), new ProductFilterOptions
                    {
                        Page = page,
                        PageSize = pagesizes,
                        Categories = Categories

                    }, appConfig.GetSetting("LocationID").ToString(), App.GetAppToken());
                }
                else
                {
                    // Used when no filter object and no category are set. It asks for the
                    // most-purchased sort with an empty category list.
                    client.GetProductsAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), new ProductFilterOptions
                    {
                        SortMostPurchasedProducts = true,
                        Page = page,
                        PageSize = pagesizes,
                        Categories = Categories

                    }, appConfig.GetSetting("LocationID").ToString(), App.GetAppToken());
                }

                client.GetProductsCompleted += ProductClient_GetProductsCompleted;
            }

            else
            {
                // With no connection, the method only shows an alert and makes no request.
                UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                return;
            }
        }

        /// <summary>
        /// Handles one page of products. An error stops the spinner. A null result reports the end
        /// of the list. Any other result either replaces the list or is appended to it, and page
        /// then advances.
        /// </summary>
        void ProductClient_GetProductsCompleted(object sender, GetProductsCompletedEventArgs e)
        {
            
                try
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
                        // Clears the busy flag and shows the message. page is not advanced, so the
                        // next attempt asks for the same page.
                        if (!string.IsNullOrEmpty(error))
                        {
                            isBusy = false;
                            Indicator.IsRunning = false;
                            await DisplayAlert("Info", error, "OK");
                        }
                        else if (e.Result == null)
                        {
                            // isBusy is left as it is here. ScrollRows_Changed therefore asks for
                            // no further pages until a later request succeeds or fails.
                            Indicator.IsRunning = false;
                            if (ListOfMostPurchased.Count == 0)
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
                            var list = e.Result;
                            // An empty list means this is the first page. The returned collection
                            // becomes the bound source and is rebound, while later pages are
                            // appended so the list view updates in place.
                            if (ListOfMostPurchased.Count == 0)
                            {
                                foreach (var product in list)
                                {
                                    if (string.IsNullOrEmpty(product.ThumbnailImage))
                                    {
                                        // Products without a thumbnail get a local placeholder
                                        // image.
                                        product.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage.png", "Icons/noimage.png");
                                    }
                                }
                                // From here on, ListOfMostPurchased is the collection the service
                                // returned, and the Clear() calls elsewhere act on that
                                // collection.
                                ListOfMostPurchased = list;
                                ListViewOfStore.ItemsSource = ListOfMostPurchased;
                            }
                            else
                            {
                                foreach (var product in list)
                                {
                                    if (string.IsNullOrEmpty(product.ThumbnailImage))
                                    {
                                        product.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage.png", "Icons/noimage.png");
                                    }

                                    ListOfMostPurchased.Add(product);
                                }
                            }
                            // The page index advances only after a non-null result has been
                            // stored.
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
        /// Closes the client and plays a short animation on the last tapped heart. Errors are shown
        /// in an alert. On success nothing changes, because the heart was already flipped when it
        /// was tapped.
        /// </summary>
        async void ProductClientOnRemoveFromWishlistCompleted(object sender, RemoveFromWishlistCompletedEventArgs e)
        {
            (sender as ProductClient)?.CloseAsync();
            await myWishListImage.ScaleTo(.9, 50, Easing.BounceOut);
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
        /// Mirror of the removal handler for adding to the wishlist. It plays the same animation
        /// and shows errors the same way.
        /// </summary>
        async void ProductClientOnAddToWishlistCompleted(object sender, AddToWishlistCompletedEventArgs e)
        {
            (sender as ProductClient)?.CloseAsync();
            await myWishListImage.ScaleTo(.9, 50, Easing.BounceOut);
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
        /// Requests one page of categories, page `pages` with size `pagesizes`. No further category
        /// pages are requested.
        /// </summary>
        public void Category()
        {
            ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
            client.GetCategoriesAsync(App.GetAppID(), pages, pagesizes, App.GetAppToken());
            client.GetCategoriesCompleted += ProductClient_GetAllCategoriesCompleted;
        }
        /// <summary>
        /// Builds one tappable label cell for each category returned and sets the filled row as the
        /// content of the horizontal scroll view.
        /// </summary>
        void ProductClient_GetAllCategoriesCompleted(object sender, GetCategoriesCompletedEventArgs e)
        {
            try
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
                        await DisplayAlert("Info", error, "OK");
                    }
                    else if (e.Result != null)
                    {
                        // Replaces the field with the service's collection. The cells are bound to
                        // its items.
                        Categories = e.Result;
                        foreach (var category in Categories)
                        {
                            // This local has the same name as the field, so the field keeps
                            // pointing at the strip's outer container.
                            var CategoryStackLayout = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                Padding = new Thickness(0, 5),
                                Spacing = 0,
                                BackgroundColor = Color.Transparent,
                                BindingContext = category
                            };

                            var productCategoryName = new Label
                            {
                                HorizontalOptions = LayoutOptions.Center,

                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                TextColor = Color.Black,
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions = LayoutOptions.Center,
                                Margin = new Thickness(10, 5)
                            };
                            productCategoryName.SetBinding(Label.TextProperty, "Name");

                            var tapGest = new TapGestureRecognizer();
                            // Selects a category. It drops productfilterOption so the next request
                            // uses selectedCategory, highlights the tapped label, and reloads from
                            // page 0.
                            tapGest.Tapped += async (s, et) =>
                            {
                                if (isSeeAll)
                                {
                                    return;
                                }

                                isSeeAll = true;
                                productfilterOption = null;

                                var stacklayout = s as StackLayout;

                                if (stacklayout == null)
                                {
                                    return;
                                }

                                // Removes the highlight colour from the previously selected label
                                // before switching to the new one.
                                CategoryName.TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor);
                                // Child 0 is the name label added to the cell further below.
                                CategoryName = stacklayout.Children[0] as Label;

                                await CategoryName.ScaleTo(.95, 50, Easing.BounceOut);
                                await CategoryName.ScaleTo(1, 50, Easing.BounceIn);

                                CategoryName.TextColor = Color.FromHex(AppSettings.DailyDealBackgroundColor);

                                var opt = stacklayout.BindingContext as ProductCategory;

                                // Read by MostPurchasedProduct's category branch.
                                selectedCategory = opt.Id;

                                ListViewOfStore.ClearValue(ItemsView<Cell>.ItemsSourceProperty);
                                ListOfMostPurchased.Clear();

                                page = 0;
                                MostPurchasedProduct();
                                // MostPurchasedProduct returns as soon as the request starts. The
                                // guard therefore covers the animation and the reset, not the
                                // network load.
                                isSeeAll = false;
                            };

                            CategoryStackLayout.Children.Add(productCategoryName);
                            CategoryStackLayout.GestureRecognizers.Add(tapGest);

                            CategoryScollviewStackLayout.Children.Add(CategoryStackLayout);
                        }

                        // The row becomes the scroll view's content once, after every cell has
                        // been added.
                        CategoryScollView.Content = CategoryScollviewStackLayout;
                    }
                });
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Result handling like ProductClient_GetProductsCompleted, except that it neither touches
        /// Indicator nor closes the client. Its finally block hides the loading dialog as soon as
        /// the work has been queued to the main thread, which is before that work runs.
        /// </summary>
        void ProductClient_GetProductsCompleted1(object sender, GetProductsCompletedEventArgs e)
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
                    else if (e.Result != null)
                    {
                        var list = e.Result;
                        // Same rule as the main handler: the first page replaces the bound
                        // collection, and later pages are appended.
                        if (ListOfMostPurchased.Count == 0)
                        {
                            foreach (var product in list)
                            {
                                if (string.IsNullOrEmpty(product.ThumbnailImage))
                                {
                                    product.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                                }
                            }
                            ListOfMostPurchased = list;
                            ListViewOfStore.ItemsSource = ListOfMostPurchased;
                        }
                        else
                        {
                            foreach (var product in list)
                            {
                                if (string.IsNullOrEmpty(product.ThumbnailImage))
                                {
                                    product.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                                }
                                ListOfMostPurchased.Add(product);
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
        /// <summary>
        /// Builds orderProduct from productDetails and the selected attribute keys. The price is
        /// the base or deal price plus the prices of the selected keys, multiplied by Quantity. It
        /// returns false after an alert when a required attribute has no selection, and leaves
        /// orderProduct partly built.
        /// </summary>
        private async Task<bool> ValidateAttributes()
        {
            orderProduct.ProductId = productDetails.ProductId;
            // Same deal rule as addToCart(): SpecialPrice while a deal is active, Price otherwise.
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

            // Loops over every attribute, collecting the selected keys of each one along with the
            // sum of their prices.
            foreach (var attribute in productDetails.Attributes)
            {
                var OrderPrtoductAttribute = new OrderProductAttribute();

                OrderPrtoductAttribute.AttributeId = attribute.Id;
                OrderPrtoductAttribute.AttributeKey = new ObservableCollection<OrderProductAttributeKey>();

                foreach (var attributeData in attribute.AttributeData)
                {
                    if (attributeData.Selected)
                    {
                        var orderAttributeKey = new OrderProductAttributeKey();
                        orderAttributeKey.AttributeKeyId = attributeData.KeyId;
                        orderAttributeKey.Price = attributeData.Price;
                        // The attribute's price starts at its default value and grows by each
                        // selected key. For example, keys priced 5 and 10 give 15.
                        OrderPrtoductAttribute.Price += orderAttributeKey.Price;
                        OrderPrtoductAttribute.AttributeKey.Add(orderAttributeKey);
                    }
                }

                // An attribute with at least one selected key adds its sum to the line price. For
                // example, base 100, Size +20 and Colour +15 give 135. An optional attribute with
                // nothing selected is left out.
                if (OrderPrtoductAttribute.AttributeKey.Count > 0)
                {
                    orderProduct.Price += OrderPrtoductAttribute.Price;
                    orderProduct.OrderProductAttributes.Add(OrderPrtoductAttribute);
                }
                else if (attribute.ValidationRequired)
                {
                    await DisplayAlert("Oops!!", "Please select " + attribute.DisplayName + " before proceeding", "Ok");
                    UserDialogs.Instance.HideLoading();
                    return false;
                }
            }
            // Quantity is always 1 here, so the price is unchanged. For example, 135 × 1 = 135.
            orderProduct.Price = orderProduct.Price * orderProduct.Quantity;
            return true;
        }
        /// <summary>
        /// Sends the orderProduct field prepared by ValidateAttributes to the order in OrderId. The
        /// caller argument is not read. The finally block hides the loading dialog right after the
        /// call starts, before its completion arrives.
        /// </summary>
        public void addToCart(string caller)
        {
            try
            {
                OrderClient client = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                client.AddOrderItemAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, orderProduct, appConfig.GetSetting("TokenID").ToString());

                client.AddOrderItemCompleted += (o, args) =>
                {
                    (o as OrderClient)?.CloseAsync();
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
                            await DisplayAlert("Info", error, "OK");
                        }
                        else
                        {
                            var result = args.Result;

                            // A null result counts as a failure. Success and failure both show a
                            // toast, while errors show an alert.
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

            }
            finally
            {
                UserDialogs.Instance.HideLoading();
            }
        }
    }
}
