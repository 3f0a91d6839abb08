/*
 * Builds a two-column product search page in code, loads products from the product service ten at
 * a time, and lets the user sort, wishlist and add items to a cart. SearchingProduct builds its
 * request from the Caller and search-bar state, or from productfilterOption once a sort or filter
 * popup has replied. ProductClient_GetProductsCompleted replaces or extends ListOfDailyDeal and
 * advances page, and ScrollRows_Changed asks for the next page when the last row comes into view.
 * Adding to the cart fetches product details, then either goes straight to ValidateAttributes and
 * addToCart or passes through the attribute slide menu and the SendAttributes message; the first
 * add creates an order whose id is kept in OrderId. Service replies come through Completed events
 * and are moved to the main thread before touching the UI.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Acr.UserDialogs;
using CourierApp.CustomRenders;
using CourierApp.OrderService;
using CourierApp.ProductService;
using CourierApp.Views.PopUp;
using CourierApp.Views.User;
using Rg.Plugins.Popup.Extensions;
using MelteRia.Security;
using Syncfusion.GridCommon.ScrollAxis;
using Syncfusion.ListView.XForms;
using Syncfusion.SfRating.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CourierApp.Converters;
using CourierApp.AppData;
using CourierApp.Views.SingleProduct;
using CourierApp.Views.Order;
using CourierApp.Model;
using System.ComponentModel;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using SlideOverKit;



namespace CourierApp.Views.Store
{
    /// <summary>
    /// The constructor builds the whole view tree in code. SlideMenu, ShowMenu and HideMenu, used
    /// below, come from SlideOverKit's MenuContainerPage.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public class SearchProduct : MenuContainerPage
    {
        /// <summary>
        /// Created in the constructor and bound to ListOfDailyDeal; ItemsSource is bound again
        /// whenever a first page of results replaces that collection.
        /// </summary>
        private SfListView ListViewOfStore;
        /// <summary>
        /// Each item cell the template builds overwrites these, so they point at the last cell
        /// created. The heart's tap handler points myWishListImage at the tapped icon so that the
        /// wishlist completion handlers animate that icon.
        /// </summary>
        private CachedImage mycartImage, myWishListImage;
        /// <summary>
        /// A single instance that the list's footer template returns; SearchingProduct starts it
        /// and the products completion handler stops it.
        /// </summary>
        public ActivityIndicator Indicator = new ActivityIndicator();

        /// <summary>
        /// Caller picks the default product set in SearchingProduct and becomes MostViewed when
        /// empty. OrderId starts empty; the first successful AddOrder reply stores the new order id
        /// here, and each later add-to-cart from this page reuses it.
        /// </summary>
        private string Caller, OrderId = "";
        /// <summary>
        /// Read only when Caller is OtherCategory, as the single category sent to the service.
        /// </summary>
        private string Category;
        public ObservableCollection<Model.ModelCart> ListOfStoreItems { get; set; }
        AppConfig appConfig = new AppConfig();

        /// <summary>
        /// Backing list for the grid. The first page of a search replaces this reference with the
        /// collection the service returned, and later pages are appended to it.
        /// </summary>
        public ObservableCollection<ProductData> ListOfDailyDeal = new ObservableCollection<ProductData>();
        /// <summary>
        /// Reused for every add-to-cart: ValidateAttributes overwrites its product id, price,
        /// quantity and attributes, then addToCart sends it.
        /// </summary>
        private OrderProduct orderProduct = new OrderProduct();
        /// <summary>
        /// Zero-based page index sent with each request. It is reset to 0 before a fresh search and
        /// incremented only after a non-empty page arrives.
        /// </summary>
        private int page;
        /// <summary>
        /// Device width taken from the DeviceWidth setting; 350 or less selects the smaller image
        /// height and item size.
        /// </summary>
        double widths;
        private SearchBar productSearchBar;
        /// <summary>
        /// Row scroll axis of the list, reached by reflection in the constructor; its Changed event
        /// drives paging.
        /// </summary>
        ScrollAxisBase scrollRows;
        private VisualContainer visualContainer;
        private StackLayout searchStackLayout;
        /// <summary>
        /// Set while a product page push is awaited, so repeated taps on an image don't push
        /// several pages.
        /// </summary>
        private bool productImageTapped;
        /// <summary>
        /// isBusy stops ScrollRows_Changed from requesting another page while one is loading.
        /// SearchingProduct sets the other flags from Caller.
        /// </summary>
        private bool isBusy, IsSearch, DailyDeal, NewProduct, MostViewed, MostPurchased;
        /// <summary>
        /// Holds the last details fetched by the cart button; the SendAttributes handler updates
        /// its attributes and ValidateAttributes reads it.
        /// </summary>
        private ProductDetails productDetails = new ProductDetails();
        /// <summary>
        /// Title entered in the search bar; it is sent only while productfilterOption is null.
        /// </summary>
        private string productTitle;
        private StackLayout mainStackLayout, mainStack;
        private ObservableCollection<string> listofCategory;
        /// <summary>
        /// Stays null until a sort or filter popup replies. From then on SearchingProduct builds
        /// its request from this object instead of from Caller and the search bar.
        /// </summary>
        private ProductFilterOptions productfilterOption;

        /// <summary>
        /// The caller string chooses the initial product set (DailyDeal, MostPurchased, MostViewed,
        /// NewProduct or OtherCategory); category matters only with OtherCategory.
        /// </summary>
        public SearchProduct(string caller, string category = "")
        {
            this.Title = "Search";
            this.Caller = caller;
            this.Category = category;
            // Device.OnPlatform takes its arguments in iOS, Android, Windows Phone order, so the
            // middle value is the Android resource.
            ToolbarItem toolbarItem = new ToolbarItem { Icon = Device.OnPlatform("Icons/sort.png", "sort.png", "Icons/sort.png") };
            toolbarItem.Clicked += async (s, e) =>
            {
               

                // The subscription is registered before the popup opens and removed inside the
                // handler after a non-null reply, so one reply is handled once. On a null reply
                // the handler returns early: productfilterOption has already become a fresh
                // options object with default values, and the subscription stays registered.
                MessagingCenter.Subscribe<object, ProductFilterOptions>(this, "Sort", (ss, Sortkey) =>
                {
                    productfilterOption = new ProductFilterOptions();
                    if (Sortkey == null)
                    {
                        return;
                    }
                    // Resetting page to 0 starts the new search at the first page, and setting
                    // isBusy keeps the scroll handler from requesting a page of the old list in
                    // the meantime.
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
                    // Both the binding and the collection are cleared, so the grid empties at
                    // once. The completion handler finds ListOfDailyDeal empty, treats the reply
                    // as a first page and binds ItemsSource again.
                    ListViewOfStore.ClearValue(ItemsView<Cell>.ItemsSourceProperty);
                    ListOfDailyDeal.Clear();
                    SearchingProduct();
                    MessagingCenter.Unsubscribe<object, ProductFilterOptions>(this, "Sort");
                });

                await Navigation.PushPopupAsync(new PopupSort());
            };

            ToolbarItem toolbarItem2 = new ToolbarItem();
            toolbarItem2.Icon = Device.OnPlatform("Icons/filter.png", "filter.png", "Icons/filter.png");

            toolbarItem2.Clicked += async (s, e) =>
            {
                

                // Works like the sort subscription but copies only the filter fields into a new
                // options object, so sort choices such as price or title order from an earlier
                // sort are not in the next request.
                MessagingCenter.Subscribe<object, ProductFilterOptions>(this, "FilterPopUp", (sender, filter) =>
               {
                   productfilterOption = new ProductFilterOptions();
                   if (filter == null)
                   {
                       return;
                   }
                   page = 0;
                   isBusy = true;
                   productfilterOption.DailyDeals = filter.DailyDeals;
                   productfilterOption.Eggmark = filter.Eggmark;
                   productfilterOption.SortMostViewedProducts = filter.SortMostViewedProducts;
                   productfilterOption.SortMostPurchasedProducts = filter.SortMostPurchasedProducts;
                   productfilterOption.Categories = filter.Categories;
                   productfilterOption.ProductPriceTo = filter.ProductPriceTo;
                   productfilterOption.ProductTitle = filter.ProductTitle;
                   ListViewOfStore.ClearValue(ItemsView<Cell>.ItemsSourceProperty);
                   ListOfDailyDeal.Clear();
                   SearchingProduct();
                   MessagingCenter.Unsubscribe<object, ProductFilterOptions>(this, "FilterPopUp");
               });
                // Hands the current options object to the popup; it is null if no sort or filter
                // reply has arrived yet.
                await Navigation.PushPopupAsync(new FilterProductPopup(productfilterOption));
            };

            ToolbarItem toolbarItem3 = new ToolbarItem();
            toolbarItem3.Icon = Device.OnPlatform("Icons/carttab.png", "carttab", "Icons/carttab.png");
            // Opens the cart page on top of this one.
            toolbarItem3.Clicked += async (s, e) =>
            {
                await Navigation.PushAsync(new MyCart());
            };
            ToolbarItems.Add(toolbarItem);
            
            ToolbarItems.Add(toolbarItem3);

            // Receives the attribute choices from the slide menu, which the cart button opens for
            // a product that has attributes. Messages from any sender other than SlideMenu are
            // ignored.
            MessagingCenter.Subscribe<object, ObservableCollection<ProductAttribute>>(this, "SendAttributes", async (object sender, ObservableCollection<ProductAttribute> selectedAttribute) =>
           {
               if (sender != SlideMenu) return;
               try
               {
                   HideMenu();
                   // Compares attributes at the same index in both lists, copies over the first
                   // one whose Id matches, then stops.
                   for (int i = 0; i < productDetails.Attributes.Count; i++)
                   {
                       if (productDetails.Attributes[i].Id == selectedAttribute[i].Id)
                       {
                           productDetails.Attributes[i] = selectedAttribute[i];
                           break;
                       }
                   }
                   UserDialogs.Instance.ShowLoading("Loading..");
                   // ValidateAttributes rebuilds orderProduct from the updated details. If a
                   // required attribute has no selection it alerts, hides the loading dialog and
                   // returns false, and nothing is sent.
                   var validateAttribute = await ValidateAttributes();
                   if (validateAttribute)
                   {
                       // With no order id yet, an order is created first and the item is added
                       // only once its id comes back; with an id, the item goes straight into that
                       // order.
                       if (string.IsNullOrWhiteSpace(OrderId))
                       {
                           if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                           {
                               // A new service client is created for each request, and the reply
                               // arrives through its Completed event rather than through the call
                               // itself.
                               OrderClient client = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);

                               client.AddOrderAsync(App.GetAppID(),
                               appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(),appConfig.GetSetting("TokenID").ToString());

                               client.AddOrderCompleted += (ob, args) =>
                               {
                                   // Dialogs and navigation are run on the main thread because the
                                   // reply event may be raised elsewhere.
                                   Device.BeginInvokeOnMainThread(async () =>
                                   {
                                       string error = null;

                                       // An error takes precedence over cancellation; either one
                                       // becomes the alert text and stops the add.
                                       if (args.Error != null)
                                       {
                                           error = args.Error.Message;
                                       }
                                       else if (args.Cancelled)
                                       {
                                           error = "Cancelled";
                                       }
                                       if (!String.IsNullOrEmpty(error))
                                       {
                                           UserDialogs.Instance.HideLoading();
                                           await DisplayAlert("Info", error, "OK");
                                       }
                                       else if (args.Result != null)
                                       {
                                           // The id must be stored before addToCart runs, because
                                           // addToCart reads OrderId for the item request.
                                           OrderId = (string)args.Result;
                                           addToCart("addToCart");

                                       }
                                       else
                                       {
                                           // A reply with no error and a null result: an empty
                                           // UserID setting counts as not logged in and offers a
                                           // login; otherwise a toast says the cart could not be
                                           // obtained.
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


                                                           // Accepting replaces the app's root page with
                                                           // StartPage, discarding this navigation stack, and
                                                           // then clears Login1.IsGest.
                                                           Application.Current.MainPage = new StartPage();


                                                           Login1.IsGest = false;
                                                          
                                                       }
                                                   }
                                               });

                                               return;
                                           }
                                           UserDialogs.Instance.Toast("Unable to get cart");
                                       }
                                   });
                               };
                           }
                           else
                           {
                             
                               // Offline, the loading dialog is dismissed and no request is made.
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
               catch (Exception k)
               {
                   UserDialogs.Instance.HideLoading();
                   // Shows the inner exception's message when there is one, otherwise the
                   // exception's own message.
                   UserDialogs.Instance.Alert((k.InnerException ?? k).Message, "Info", "Ok");

               }
           });

            //=====Screen Width
            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());

            // Exceptions from here on are caught and ignored; if one happens before Content is
            // assigned, the page shows no content.
            try
            {
                mainStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                    Spacing = 0
                };
                searchStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                    Padding = new Thickness(3)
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
                // Clearing the text reloads the default list, and pressing search runs a title
                // search.
                productSearchBar.TextChanged += ProductSearchBar_TextChanged;
                productSearchBar.SearchButtonPressed += ProductSearchBar_SearchButtonPressed;
                searchStackLayout.Children.Add(productSearchBar);
                ListViewOfStore = new SfListView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                    ItemSpacing = new Thickness(2),
                    ItemTemplate = new DataTemplate(() =>
                    {

                        // The template runs once for each cell it creates, so each cell gets its
                        // own views and tap handlers, while the shared mycartImage and
                        // myWishListImage fields are overwritten each time.
                        StackLayout imagesStack = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(0, 2),
                            Spacing = 1
                        };

                        StackLayout HorizontalStack = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(5, 2)
                        };
                        Label productTitle = new Label
                        {
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            Margin = new Thickness(10, 0),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            LineBreakMode = LineBreakMode.WordWrap
                        };
                        // Bindings in this template resolve against the ProductData of each cell.
                        productTitle.SetBinding(Label.TextProperty, "ProductTitle");

                        myWishListImage = new CachedImage
                        {
                            HeightRequest = 32,
                            HorizontalOptions = LayoutOptions.End,
                            Aspect = Aspect.AspectFit,
                            Margin = new Thickness(0, 0, 5, 0),
                            DownsampleToViewSize = true,
                            RetryCount = 3,
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            VerticalOptions = LayoutOptions.Start,

                        };


                        // Two data triggers on InWishList swap the heart icon: true shows the
                        // filled heart and false the unfilled one.
                        DataTrigger trigger = new DataTrigger(typeof(CachedImage))
                        {
                            Value = true
                        };

                        var container9 = new DataTrigger(typeof(CachedImage))
                        {
                            Value = false
                        };
                        trigger.Setters.Add(new Setter
                        {

                            Property = CachedImage.SourceProperty,
                            Value = Device.OnPlatform("Icons/filledheart.png", "filledheart.png", "Icons/filledheart.png")
                        });

                        trigger.Binding = new Binding { Path = "InWishList", Mode = BindingMode.Default };

                        container9.Setters.Add(new Setter
                        {
                            Property = CachedImage.SourceProperty,
                            Value = Device.OnPlatform("Icons/unfilledheart.png", "unfilledheart", "Icons/unfilledheart.png")
                    });

                        container9.Binding = new Binding { Path = "InWishList", Mode = BindingMode.Default };

                        myWishListImage.Triggers.Add(trigger);
                        myWishListImage.Triggers.Add(container9);

                        var tapGesture6 = new TapGestureRecognizer();
                        // The flag on the item is flipped before the request goes out, so the icon
                        // changes on tap. A failed reply only shows an alert from the completion
                        // handler.
                        tapGesture6.Tapped += (sender, e) =>
                        {
                            try
                            {

                                // The tapped image's BindingContext is the cell's ProductData; a
                                // cast failure is swallowed by the empty catch below.
                                var data1 = (ProductData)((CachedImage)sender).BindingContext;
                                if (data1 == null)
                                    return;

                                // Pointing the field at the tapped icon lets the completion
                                // handler animate the right heart.
                                myWishListImage = (CachedImage)sender;
                                if (data1.InWishList)
                                {
                                    data1.InWishList = !data1.InWishList;
                                    // Removes the item if it was in the wishlist and adds it
                                    // otherwise; both requests send the product id together with
                                    // the UserID and TokenID settings.
                                    ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                    client.RemoveFromWishlistAsync(App.GetAppID(),
                                    appConfig.GetSetting("UserID").ToString(),data1.ProductId, appConfig.GetSetting("TokenID").ToString());
                                    client.RemoveFromWishlistCompleted += ProductClientOnRemoveFromWishlistCompleted;


                                }
                                else
                                {  

                                    data1.InWishList = !data1.InWishList;
                                  
                                    ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                    client.AddToWishlistAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(),data1.ProductId , appConfig.GetSetting("TokenID").ToString());
                                    client.AddToWishlistCompleted += ProductClientOnAddToWishlistCompleted;

                                }
                            }

                            catch (Exception)
                            {

                            }
                        };


                        myWishListImage.GestureRecognizers.Add(tapGesture6);
                        HorizontalStack.Children.Add(productTitle);


                        CachedImage ProductImage = new CachedImage
                        {
                            HorizontalOptions = LayoutOptions.Center,
                            VerticalOptions = LayoutOptions.Center,
                            Aspect = Aspect.AspectFill,
                            DownsampleToViewSize = true,
                            RetryCount = 3,
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                            ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png")
                        };
                        // Example: DeviceWidth 320 gives an image height of 123, and 411 gives
                        // 153.
                        if (widths <= 350)
                        {
                            ProductImage.HeightRequest = 123;
                        }
                        else if (widths > 350)
                        {
                            ProductImage.HeightRequest = 153;
                        }
                        ProductImage.SetBinding(CachedImage.SourceProperty, "ThumbnailImage");

                        var tapGesture2 = new TapGestureRecognizer();
                        // The guard flag is set before the push is awaited and cleared after it
                        // returns, so taps during navigation are ignored. The product page opens
                        // with the product id and an empty second argument.
                        tapGesture2.Tapped += async (sender, e) =>
                        {
                            try
                            {
                                if (productImageTapped)
                                    return;

                                productImageTapped = true;
                                var data1 = (ProductData)((CachedImage)sender).BindingContext;
                                if (data1 == null)
                                    return;


                                await Navigation.PushAsync(new Views.SingleProduct.Product(data1.ProductId, ""));

                                productImageTapped = false;
                            }
                            catch (Exception)
                            {

                            }
                        };

                        ProductImage.GestureRecognizers.Add(tapGesture2);

                        var container = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(10)
                        };



                        var container1 = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Fill,
                            IsVisible = true
                        };

                        // Plain price layout; its visibility comes from DealActive through
                        // NoDailDealConverter.
                        container1.SetBinding(StackLayout.IsVisibleProperty, new Binding("DealActive", converter: new NoDailDealConverter()));

                        var Price = new Label
                        {
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            FontAttributes = FontAttributes.Bold,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center
                        };
                        // Puts the value after the rupee sign, so a Price of 499 shows as "₹ 499".
                        Price.SetBinding(Label.TextProperty, "Price", stringFormat: "₹ {0}");
                        container1.Children.Add(Price);

                        var container2 = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Fill,
                            IsVisible = false
                        };
                        // Deal price layout with the regular Price struck through next to
                        // DealPrice; its visibility comes from DealActive through
                        // DailDealConverter.
                        container2.SetBinding(StackLayout.IsVisibleProperty, new Binding("DealActive", converter: new DailDealConverter()));
                        var OldPrice = new ExtendedLabel
                        {
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            FontAttributes = FontAttributes.Bold,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            IsStrikeThrough = true
                        };


                        OldPrice.SetBinding(Label.TextProperty, "Price", stringFormat: "₹ {0}");
                        var NewPrice = new Label
                        {
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            FontAttributes = FontAttributes.Bold,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center
                        };

                        NewPrice.SetBinding(Label.TextProperty, "DealPrice", stringFormat: "₹ {0}");

                        container2.Children.Add(OldPrice);
                        container2.Children.Add(NewPrice);
                        mycartImage = new CachedImage
                        {
                            HeightRequest = 32,
                            HorizontalOptions = LayoutOptions.End,
                            Aspect = Aspect.AspectFit,
                            DownsampleToViewSize = true,
                            RetryCount = 3,
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            VerticalOptions = LayoutOptions.Center,
                            Source = Device.OnPlatform("Icons/filledcart.png", "filledcart", "Icons/filledcart.png")
                        };
                        var tapGesture4 = new TapGestureRecognizer();
                        // The cart icon shrinks to 95% and back in two 50 ms steps before the work
                        // starts.
                        tapGesture4.Tapped += async (sender, e) =>
                        {
                            await ((CachedImage)sender).ScaleTo(0.95, 50, Easing.BounceOut);
                            await ((CachedImage)sender).ScaleTo(1, 50, Easing.BounceIn);

                            UserDialogs.Instance.ShowLoading("Loading..");

                            // An empty UserID setting counts as not logged in: the user is offered
                            // the Login1 page, which replaces the app's root page, and no details
                            // are fetched.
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
                                            UserDialogs.Instance.HideLoading();
                                        }
                                        else
                                        {
                                            UserDialogs.Instance.HideLoading();
                                        }
                                    }
                                });

                                return;
                            }

                            try
                            {
                                // If the cell has no ProductData, the tap ends here and the
                                // loading dialog is dismissed.
                                var data = (ProductData)((CachedImage)sender).BindingContext;

                                if (data == null)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    return;
                                }

                                // Details are fetched first because the attributes decide the
                                // route: a product with no attributes goes straight to validation
                                // and add-to-cart, and one with attributes opens the attribute
                                // slide menu.
                                ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                client.GetProductDetailsAsync(App.GetAppID(),
                                appConfig.GetSetting("UserID").ToString(), data.ProductId, appConfig.GetSetting("LocationID").ToString(),
                                 App.GetAppToken());

                                client.GetProductDetailsCompleted += (o, es) =>
                                {
                                    try
                                    {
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
                                            else if (es.Result != null)
                                            {
                                                // Stored in the field so that the SendAttributes
                                                // handler and ValidateAttributes later work on the
                                                // same details.
                                                this.productDetails = es.Result;
                                                if (productDetails.Attributes == null || productDetails.Attributes.Count == 0)
                                                {
                                                    try
                                                    {
                                                        // Same order-then-item sequence as the
                                                        // SendAttributes handler, used for products without
                                                        // attributes.
                                                        var validateAttribute = await ValidateAttributes();
                                                        if (validateAttribute)
                                                        {
                                                            if (string.IsNullOrWhiteSpace(OrderId))
                                                            {
                                                                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                                                                {
                                                                    OrderClient client1 = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);

                                                                    client1.AddOrderAsync(App.GetAppID(),
                                                                    appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(),
                                                                    appConfig.GetSetting("TokenID").ToString());


                                                                    client1.AddOrderCompleted += (ob, args) =>
                                                                    {
                                                                        Device.BeginInvokeOnMainThread(async () =>
                                                                        {

                                                                            // Reuses the error variable of the enclosing
                                                                            // handler. It is still null here, because this path
                                                                            // is reached only when the details call had no
                                                                            // error.
                                                                            if (args.Error != null)
                                                                            {
                                                                                error = args.Error.Message;
                                                                            }
                                                                            else if (args.Cancelled)
                                                                            {
                                                                                error = "Cancelled";
                                                                            }
                                                                            if (!String.IsNullOrEmpty(error))
                                                                            {
                                                                                UserDialogs.Instance.HideLoading();
                                                                                await DisplayAlert("Info", error, "OK");
                                                                            }
                                                                            else if (args.Result != null)
                                                                            {
                                                                                OrderId = (string)args.Result;

                                                                                addToCart("addToCart");
                                                                            }

                                                                            else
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
                                                                                                // Unlike the SendAttributes path, which goes to
                                                                                                // StartPage, accepting here makes Login1 the root
                                                                                                // page.
                                                                                                Application.Current.MainPage = new Login1();

                                                                                                Login1.IsGest = false;
                                                                                                UserDialogs.Instance.HideLoading();
                                                                                            }

                                                                                        }
                                                                                    });

                                                                                    return;
                                                                                }
                                                                                UserDialogs.Instance.HideLoading();
                                                                                UserDialogs.Instance.Toast("Unable to get cart");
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

                                                    catch (Exception k)
                                                    {
                                                       
                                                        UserDialogs.Instance.Alert((k.InnerException ?? k).Message, "Info", "Ok");
                                                    }
                                                }
                                                else
                                                {
                                                    // Publishes the details under SlideUpMenu and opens
                                                    // the slide menu, then hides the loading dialog
                                                    // while the user chooses. The choice comes back to
                                                    // the constructor's SendAttributes handler.
                                                    MessagingCenter.Send<object, ProductDetails>(this, "SlideUpMenu", productDetails);
                                                    ShowMenu();
                                                    UserDialogs.Instance.HideLoading();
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

                        mycartImage.GestureRecognizers.Add(tapGesture4);
                        container.Children.Add(container1);
                        container.Children.Add(container2);
                        container.Children.Add(mycartImage);



                        // Read-only five-star display bound to Rating; ItemSize parses "15" on iOS
                        // and Android and "20" on Windows Phone.
                        var myrating = new SfRating
                        {
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            ItemCount = 5,
                            ReadOnly = true,
                            ItemSize = Convert.ToInt32(Device.OnPlatform("15", "15", "20")),
                            Margin = new Thickness(10, 0)
                        };
                        myrating.SetBinding(SfRating.ValueProperty, "Rating");
                        // One star-width column and one auto-height row.
                        Grid gridView = new Grid
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            RowSpacing = 0,
                            BackgroundColor = Color.White,
                            ColumnDefinitions =
                                 {
                                    new ColumnDefinition
                                        {
                                            Width = new GridLength(1, GridUnitType.Star)
                                        }
                                },
                                 RowDefinitions =
                                 {
                                    new RowDefinition
                                        {
                                            Height = new GridLength(1, GridUnitType.Auto)
                                        }
                                }
                        };
                        // The image and the heart share cell (0,0), so the heart is drawn over the
                        // image.
                        gridView.Children.Add(ProductImage, 0, 0);
                        // The heart is added only when AppSettings.AppMyWhishList is on; the
                        // rating row likewise depends on AppRatingList.
                        if (AppSettings.AppMyWhishList)
                        {
                            gridView.Children.Add(myWishListImage, 0, 0);
                        }


                        imagesStack.Children.Add(HorizontalStack);
                        imagesStack.Children.Add(gridView);
                        imagesStack.Children.Add(container);

                        if (AppSettings.AppRatingList)
                        {
                            imagesStack.Children.Add(myrating);

                        }


                        // Each cell is a rounded, shadowed frame around the title, image, price
                        // row and optional rating.
                        Frame mframe = new Frame
                        {
                            Padding = new Thickness(2),
                            HasShadow = true,
                            CornerRadius = 10.0f,
                            Margin = new Thickness(4),
                            Content = imagesStack,
                            BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor)
                        };

                        return new ViewCell { View = mframe };
                    }),


                };
                // Reflection reads the list's VisualContainer property and then that container's
                // ScrollRows property by name. First throws if a name is missing, and the
                // surrounding catch swallows it, so paging would not be wired up.
                visualContainer = ListViewOfStore.GetType().GetRuntimeProperties().First(p => p.Name == "VisualContainer").GetValue(ListViewOfStore) as VisualContainer;
                scrollRows = visualContainer.GetType().GetRuntimeProperties().First(p => p.Name == "ScrollRows").GetValue(visualContainer) as ScrollAxisBase;
                scrollRows.Changed += ScrollRows_Changed;

                // Two items per row; ScrollRows_Changed halves the item count because of this.
                ListViewOfStore.LayoutManager = new GridLayout { SpanCount = 2 };
                // The item size is 250 for widths up to 350 and 290 above that.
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
                // The list starts bound to the empty collection; the first page of results binds
                // ItemsSource to the collection it receives.
                ListViewOfStore.ItemsSource = ListOfDailyDeal;

                // The footer is the shared Indicator, and ScrollRows_Changed counts it as one
                // extra line while the footer isn't sticky.
                ListViewOfStore.FooterTemplate = new DataTemplate(() =>
                {
                    return Indicator;
                });

                var stackbackground = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White
                };

                var mainStack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    BackgroundColor = Color.White
                };

                var img = new Image
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Aspect = Aspect.AspectFit,
                    Source = Device.OnPlatform("Icons/notificationIcon.png", "notificationIcon", "Icons/notificationIcon.png"),
                    Scale = 0.9
                };
                var label = new Label
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Text = "No product..",
                    TextColor = Color.Black,
                    FontSize = 15
                };
                mainStack.Children.Add(img);
                mainStack.Children.Add(label);
                stackbackground.Children.Add(mainStack);
                mainStackLayout.Children.Add(searchStackLayout);
                mainStackLayout.Children.Add(ListViewOfStore);

                // Only the search bar and the grid become the page content.
                Content = mainStackLayout;

                // The attribute popup becomes the slide menu, and the SendAttributes handler
                // compares the sender against this instance.
                SlideMenu = new PopupOfAttribute();
                // An empty caller falls back to MostViewed before the first search starts.
                if (string.IsNullOrEmpty(Caller))
                    Caller = "MostViewed";
                SearchingProduct();
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Only an empty box triggers anything: the title is dropped and page 0 is reloaded. Typing
        /// alone does not search.
        /// </summary>
        private void ProductSearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(productSearchBar.Text))
            {
                page = 0;
                ListOfDailyDeal.Clear();
                productTitle = "";
                SearchingProduct();
            }
        }

        /// <summary>
        /// Starts a fresh title search from page 0 with the trimmed text, and a null Text gives a
        /// null title. The title reaches the service only while productfilterOption is null.
        /// </summary>
        private void ProductSearchBar_SearchButtonPressed(object sender, EventArgs e)
        {
            this.page = 0;
            ListOfDailyDeal.Clear();
            productTitle = productSearchBar.Text?.Trim();
            SearchingProduct();
        }

        /// <summary>
        /// Sends one page request, whose reply lands in ProductClient_GetProductsCompleted. Fresh
        /// searches call it after resetting page and the list, and the scroll handler calls it for
        /// the next page. Offline it only shows an alert and leaves isBusy and page unchanged.
        /// </summary>
        public void SearchingProduct()
        {
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                isBusy = true;
                Indicator.Color = Color.FromHex(AppSettings.DailyDealBackgroundColor);
                Indicator.IsRunning = true;
                ProductClient client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                // Caller is assigned only in the constructor, so each call sets the same flag;
                // these flags are only ever set to true.
                if (Caller == "DailyDeal")
                {
                    DailyDeal = true;

                }
                if (Caller == "MostPurchased")
                {
                    MostPurchased = true;

                }
                if (Caller == "MostViewed")
                {
                    MostViewed = true;

                }
                if (Caller == "NewProduct")
                {
                    NewProduct = true;

                }

                if (Caller == "OtherCategory")
                {
                    this.listofCategory = new ObservableCollection<string> { this.Category };
                }

                // After any sort or filter reply, the request is built entirely from
                // productfilterOption plus the current page and a page size of 10. The Caller
                // flags, the category and the search-bar title are left out.
                if (productfilterOption != null)
                {
                    client.GetProductsAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), new ProductFilterOptions
                    {
                        Categories = productfilterOption.Categories,
                        DailyDeals = productfilterOption.DailyDeals,
                        Eggmark = productfilterOption.Eggmark,
                        Page = page,
                        PageSize = 10,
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
                else
                {
                    // Default request: flags from Caller, the single-category list (null unless
                    // Caller is OtherCategory) and the search-bar title.
                    client.GetProductsAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), new ProductFilterOptions
                    {
                        PageSize = 10,
                        Categories = listofCategory,
                        ProductTitle = productTitle,
                        DailyDeals = DailyDeal,
                        SortMostPurchasedProducts = MostPurchased,
                        SortMostViewedProducts = MostViewed,
                        Page = page

                    }, appConfig.GetSetting("LocationID").ToString(), App.GetAppToken());
                }
                client.GetProductsCompleted += ProductClient_GetProductsCompleted;
            }
            else
            {
             
                UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
            }

        }

        /// <summary>
        /// Loads the next page when the final row comes into view. Example: 10 items two to a row,
        /// a non-sticky footer and no header give totalCount 11, and 11 / 2 - 1 = 4 with integer
        /// division, so the request fires when row index 4 is the last visible row.
        /// </summary>
        private void ScrollRows_Changed(object sender, ScrollChangedEventArgs e)
        {

            int lastVisibleIndex = scrollRows.LastBodyVisibleLineIndex;
            int headerCount = ListViewOfStore.HeaderTemplate != null && !ListViewOfStore.IsStickyHeader ? 1 : 0;
            int footerCount = ListViewOfStore.FooterTemplate != null && !ListViewOfStore.IsStickyFooter ? 1 : 0;
            int totalCount = ListViewOfStore.DataSource.DisplayItems.Count + headerCount + footerCount;
            // isBusy is set before the count check so that further scroll events cannot start a
            // second request.
            if (lastVisibleIndex == (totalCount / 2) - 1 && !isBusy)
            {
                isBusy = true;
                // With fewer than 10 items loaded, the handler treats the list as complete and
                // requests nothing.
                if (ListOfDailyDeal.Count < 10)
                {
                    isBusy = false;
                    return;
                }
                SearchingProduct();
            }
        }

        /// <summary>
        /// Handles each page reply on the main thread. An error stops the indicator, clears isBusy
        /// and shows an alert. A null or empty result shows a toast and stops the indicator but
        /// leaves page alone and isBusy true, so the scroll handler makes no further requests.
        /// </summary>
        private void ProductClient_GetProductsCompleted(object sender, GetProductsCompletedEventArgs e)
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
                if (!String.IsNullOrEmpty(error))
                {
                    Indicator.IsRunning = false;
                    isBusy = false;
                    await DisplayAlert("Info", error, "OK");
                }
                else if (e.Result == null)
                {
                    if (ListOfDailyDeal.Count == 0)
                    {
                        UserDialogs.Instance.Toast("No Item Found.");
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
                    ObservableCollection<ProductData> productData = e.Result;
                    if (e.Result.Count == 0)
                    {
                        UserDialogs.Instance.Toast("No product...");
                        Indicator.IsRunning = false;

                        return;
                    }

                    // An empty list means this is the first page of a search: missing thumbnails
                    // get the no-image icon, and the returned collection replaces ListOfDailyDeal
                    // and is bound again. Later pages are appended item by item. In both cases
                    // page advances, for example from 0 to 1 after the first page.
                    if (ListOfDailyDeal.Count == 0)
                    {
                        foreach (ProductData item in productData)
                        {
                            if (string.IsNullOrEmpty(item.ThumbnailImage))
                            {
                                item.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                            }
                        }
                        ListOfDailyDeal = productData;
                        ListViewOfStore.ItemsSource = ListOfDailyDeal;
                        page++;
                        Indicator.IsRunning = false;
                        isBusy = false;

                    }
                    else
                    {
                        foreach (ProductData item in productData)
                        {
                            if (string.IsNullOrEmpty(item.ThumbnailImage))
                            {
                                item.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");
                            }
                            ListOfDailyDeal.Add(item);
                        }
                        page++;
                        Indicator.IsRunning = false;
                        isBusy = false;
                    }
                }
            });
        }

        /// <summary>
        /// Replaces the whole page content, search bar and grid included, with a centred icon and a
        /// "No product.." message.
        /// </summary>
        public void NotificationPageEmptyDesign()
        {

            var mainStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White
            };
            var stackbackground = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White
            };

            var img = new Image
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Aspect = Aspect.AspectFit,
                Source = Device.OnPlatform("Icons/notificationIcon.png", "notificationIcon", "Icons/notificationIcon.png"),
                Scale = 0.9
            };
            var label = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Text = "No product..",
                TextColor = Color.Black,
                FontSize = 15
            };
            stackbackground.Children.Add(img);
            stackbackground.Children.Add(label);
            mainStackLayout.Children.Add(stackbackground);
            Content = mainStackLayout;
        }

        /// <summary>
        /// Bounces the last tapped heart, then checks the reply on the main thread. An error or
        /// cancellation shows an alert, and success shows nothing.
        /// </summary>
        private async void ProductClientOnRemoveFromWishlistCompleted(object sender, RemoveFromWishlistCompletedEventArgs e)
        {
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
                if (!String.IsNullOrEmpty(error))
                {

                    await DisplayAlert("Info", error, "OK");
                }
                
                else
                {
                    var s = e.Result;
                }

            });
        }
        /// <summary>
        /// Same as the removal handler, for additions to the wishlist.
        /// </summary>
        private async void ProductClientOnAddToWishlistCompleted(object sender, AddToWishlistCompletedEventArgs e)
        {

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
                   if (!String.IsNullOrEmpty(error))
                   {

                       await DisplayAlert("Info", error, "OK");
                   }
                   
                   else
                   {
                       var s = e.Result;
                   }



               });
        }
        /// <summary>
        /// Builds orderProduct from productDetails and the attribute selections, and returns false
        /// if a required attribute has nothing selected. The price is SpecialPrice when DealActive
        /// is set, otherwise Price, plus the prices of all selected keys. Example: Price 100 with
        /// no deal, Size with a key of 20 selected, and Color with keys of 5 and 10 selected give
        /// attribute prices 20 and 15, so orderProduct.Price is 135, and 135 after multiplying by
        /// quantity 1.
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
            // A fresh attribute list is made on each call, so selections from an earlier product
            // are not carried over.
            orderProduct.OrderProductAttributes = new ObservableCollection<OrderProductAttribute>();

            foreach (ProductAttribute attributeGroup in productDetails.Attributes)
            {
                OrderProductAttribute attribute = new OrderProductAttribute();
                attribute.AttributeId = attributeGroup.Id;
                attribute.AttributeKey = new ObservableCollection<OrderProductAttributeKey>();
                foreach (AttributeKeys attributeData in attributeGroup.AttributeData)
                {
                    if (attributeData.Selected)
                    {
                        OrderProductAttributeKey key = new OrderProductAttributeKey();
                        key.AttributeKeyId = attributeData.KeyId;
                        key.Price = attributeData.Price;

                        attribute.Price += key.Price;
                        attribute.AttributeKey.Add(key);
                    }
                }

                // Groups with no selection are left out of the order. If such a group requires
                // validation, the method alerts with its DisplayName and stops, leaving
                // orderProduct partly built.
                if (attribute.AttributeKey.Count > 0)
                {
                    orderProduct.Price += attribute.Price;
                    orderProduct.OrderProductAttributes.Add(attribute);
                }
                else if (attributeGroup.ValidationRequired)
                {
                    await DisplayAlert("Oops!!", "Please select " + attributeGroup.DisplayName + " before proceeding", "Ok");
                    UserDialogs.Instance.HideLoading();
                    return false;
                }
            }
            // Quantity is 1 on this path, so the total stays equal to the unit price.
            orderProduct.Price = orderProduct.Price * orderProduct.Quantity;
            return true;
        }
        /// <summary>
        /// Sends orderProduct as an item of the order in OrderId, so ValidateAttributes must run
        /// first and OrderId must be set. An error shows an alert, a null result shows a failure
        /// toast and any other result shows a success toast; the loading dialog is hidden in each
        /// case.
        /// </summary>
        public void addToCart(string caller)
        {
            try
            {
                OrderClient client1 = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);

                client1.AddOrderItemAsync(App.GetAppID(),
                appConfig.GetSetting("UserID").ToString(), OrderId, orderProduct,appConfig.GetSetting("TokenID").ToString());

                client1.AddOrderItemCompleted += (o, args) =>
                {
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

                        if (!String.IsNullOrEmpty(error))
                        {
                            UserDialogs.Instance.HideLoading();
                            await DisplayAlert("Info", error, "OK");
                        }
                        else
                        {
                            var s = args.Result;
                            if (args.Result == null)
                            {
                                UserDialogs.Instance.HideLoading();
                                UserDialogs.Instance.Toast("Problem adding product in cart!!");
                                return;
                            }
                            else
                            {
                                
                                UserDialogs.Instance.Toast("Item add in cart successfully..");
                            }
                        }

                        UserDialogs.Instance.HideLoading();
                    });
                };
            }
            catch (Exception)
            {
                UserDialogs.Instance.HideLoading();
               
            }

        }

    }
}
