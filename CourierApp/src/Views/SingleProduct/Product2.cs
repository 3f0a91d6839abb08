/*
 * Shows one product's page: fetches the product from the product service, lets the user pick a
 * quantity and attribute values, and sends the configured item to an order through the order
 * service. The constructor builds the whole layout, subscribes to "AttributeList" messages that
 * bring an edited attribute back from the selection page, and calls GetProductDetails last, whose
 * callback fills the labels, custom fields and attribute rows. Both buttons run ValidateAttributes
 * to turn productDetails, the quantity label and the selected keys into orderProduct. They then
 * create an order when OrderId is still empty and call addToCart, whose caller string picks the
 * follow-up. The IsBuyNow flag is shared by both buttons.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Acr.UserDialogs;
using CarouselView.FormsPlugin.Abstractions;
using CourierApp.AppData;
using CourierApp.CustomRenders;
using CourierApp.ProductService;
using CourierApp.OrderService;
using FFImageLoading.Forms;
using Xamarin.Forms;
using MelteRia.Security;
using SlideOverKit;

namespace CourierApp.Views.SingleProduct
{
    public class Product2 : ContentPage
    {
        /// <summary>
        /// Settings source read throughout the page for "DeviceWidth", "UserID", "LocationID" and
        /// "TokenID"; every service call takes its user and location values from here at call time.
        /// </summary>
        AppConfig appConfig;
        /// <summary>
        /// Bound to the fetched product's Images once GetProductDetails succeeds; before that it
        /// has no items.
        /// </summary>
        CarouselViewControl productImageCarousel;
        CachedImage productDetailsImage;
        /// <summary>
        /// Filled by the constructor and later by the details callback. attributesLabel and
        /// attributesPriceLabel are reassigned for every attribute row, so afterwards they refer to
        /// the last row built.
        /// </summary>
        Label productTitleLabel, productQuentityLabel, addtoCartLabel, buyNowLabel, productDescriptionLabel, productPriceLabel, productSpecialPriceLabel, productAtrributePriceLabel, productCostPriceLabel, quantityLabel, attributesLabel, attributesPriceLabel;
        /// <summary>
        /// lbl and price begin as detached labels, so a message arriving before any attribute row
        /// is tapped writes into labels that are not on screen. An attribute-row tap replaces them
        /// with that row's second and third children, and the "AttributeList" handler writes the
        /// selected names and the attribute's price into whichever row was tapped last.
        /// </summary>
        Label lbl = new Label { HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand }, price = new Label { HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };
        StackLayout priceStackLayout, subMainStackLayout, mainAttributeStackLayout, MainCustmizationLayout, quantityStacklayout;
        /// <summary>
        /// Product key passed to the constructor; sent to GetProductDetailsAsync and handed to the
        /// ProductView page opened from a carousel image tap.
        /// </summary>
        string ProductId;
        /// <summary>
        /// Empty until the first AddOrder call returns a result. From then on both buttons skip
        /// order creation and go straight to addToCart with this id.
        /// </summary>
        string OrderId = "";
        /// <summary>
        /// Device width from settings, used only to size the carousel and its images at widths /
        /// 1.3; for example a width of 390 gives a height of 300.
        /// </summary>
        double widths;
        /// <summary>
        /// Placeholder until the details callback replaces it with the service result. The message
        /// handler and ValidateAttributes read its Attributes, prices and DealActive flag.
        /// </summary>
        ProductDetails productDetails = new ProductDetails();
        /// <summary>
        /// Single instance that ValidateAttributes rewrites on every tap and addToCart sends as the
        /// order item.
        /// </summary>
        OrderProduct orderProduct = new OrderProduct();
        OrderProductAttribute orderProductAttribute = new OrderProductAttribute();
        /// <summary>
        /// Filled during the details load with every key of every attribute. The message handler
        /// clears it and refills it with the keys of the attribute that was just edited.
        /// </summary>
        public ObservableCollection<AttributeKeys> ListOfProductAttributes = new ObservableCollection<AttributeKeys>();
        public ObservableCollection<ProductAttribute> ListOfProductAttribute = new ObservableCollection<ProductAttribute>();
        /// <summary>
        /// Guard shared by both buttons. A tap that finds it true does nothing, so a second tap is
        /// ignored while another tap's handler is still awaiting.
        /// </summary>
        bool IsBuyNow;

        /// <summary>
        /// Builds the complete page, wires all gesture handlers, then starts the product fetch. The
        /// page reference is the subscriber for the "AttributeList" message.
        /// </summary>
        public Product2(string productId)
        {
            appConfig = new AppConfig();
            this.ProductId = productId;
            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());
            // Receives the ProductAttribute edited on the selection page and recomputes the shown
            // prices. An exception anywhere in the body is swallowed by the empty catch, which
            // leaves the labels partly updated.
            MessagingCenter.Subscribe<object, ProductAttribute>(this, "AttributeList", (sender, selectedAttribute) =>
            {
                try
                {
                    // Clears the tapped row's label first so that the loop below can rebuild it
                    // from the selected key names only.
                    lbl.Text = "";
                    var AttributePrice = 0.0;
                    this.productAtrributePriceLabel.Text = "";
                    // Writes the returned attribute over its own entry, so the grand total below
                    // and ValidateAttributes both see the new selection.
                    productDetails.Attributes[productDetails.Attributes.IndexOf(selectedAttribute)] = selectedAttribute;

                    // Refills the shared key list with the keys of this attribute only, replacing
                    // the full list built during the details load.
                    ListOfProductAttributes.Clear();
                    // Appends each selected key name followed by ", " and sums the key prices. For
                    // example, keys Red (10, selected), Blue (5, selected) and Green (8, not
                    // selected) give lbl "Red, Blue, " and price "15".
                    foreach (var item in selectedAttribute.AttributeData)
                    {
                        ListOfProductAttributes.Add(item);

                        if (item.Selected == true)
                        {
                            lbl.Text = lbl.Text + item.Name + ", ";
                            AttributePrice = AttributePrice + item.Price;
                        }
                    }
                    // Shows this attribute's own selected-key sum in the tapped row's price label.
                    price.Text = AttributePrice.ToString();

                    // Resets the total and sums the selected keys across every attribute. For
                    // example, 15 from one attribute and 20 from another give 35.
                    AttributePrice = 0.0;
                    foreach (var item in productDetails.Attributes)
                    {
                        foreach (var item1 in item.AttributeData)
                        {
                            if (item1.Selected)
                            {
                                AttributePrice = AttributePrice + item1.Price;
                            }
                        }
                    }
                    // Updates only the label that GetProductDetails filled for this pricing mode.
                    // With Price 500, no deal and a total of 35, productPriceLabel becomes "₹
                    // 535". With a deal and SpecialPrice 450, productSpecialPriceLabel becomes "₹
                    // 485".
                    if (productDetails.DealActive)
                        productSpecialPriceLabel.Text = "₹ " + (productDetails.SpecialPrice + AttributePrice).ToString();
                    else
                        productPriceLabel.Text = "₹ " + (productDetails.Price + AttributePrice).ToString();
                }
                catch (Exception)
                {

                }
            });
            #region TopBarItem
            // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order, so
            // Android loads the "carttab" resource and the other platforms load the Icons path.
            ToolbarItem tempToolbar = new ToolbarItem { Icon = (FileImageSource)Device.OnPlatform("Icons/carttab.png", "carttab", "Icons/carttab.png") };
            // Opens the cart page on top of this page.
            tempToolbar.Clicked += async (s, e) =>
            {
                await Navigation.PushAsync(new CourierApp.Views.Order.MyCart());
            };
            this.ToolbarItems.Add(tempToolbar);
            #endregion
            ProductClient productClient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
            try
            {
                #region Parent Grid & Stack Layout
                var parentGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowSpacing = 0.0,
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                    RowDefinitions = new RowDefinitionCollection()
                        {
                            new RowDefinition{ Height=new GridLength(150,GridUnitType.Absolute) },
                            new RowDefinition { Height=new GridLength(1,GridUnitType.Star) },
                        }
                };
                // Colored band placed behind the top of the content; its height matches the first
                // grid row.
                var parentStackLayoutBlue = new StackLayout
                {
                    BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                    HeightRequest = 150
                };
                // Holds the scrolling content and the fixed button bar. The side margins of 20
                // inset the card from the screen edges and from the band behind it.
                var parentStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                    Padding = new Thickness(0), Margin = new Thickness(20, 20, 20, 0), Spacing = 0
                };
                // Vertical stack inside the ScrollView, holding the carousel, the details card,
                // the custom fields and the attributes, in that order.
                subMainStackLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                #endregion
                #region PRoudct
                // One page per item of the ItemsSource. Both the carousel and each image are
                // widths / 1.3 high, and the negative margin widens the carousel by 10 on each
                // side.
                productImageCarousel = new CarouselViewControl()
                {
                    InterPageSpacing = 10, AnimateTransition = true,
                    VerticalOptions = LayoutOptions.Fill,
                    HeightRequest = widths / 1.3,
                    CurrentPageIndicatorTintColor = Color.Red,
                    Margin = new Thickness(-10, -5),
                    ShowIndicators = true,
                    ItemTemplate = new DataTemplate(() =>
                    {
                        // Created anew for every carousel item, so this field ends up holding
                        // whichever image the template built last.
                        productDetailsImage = new CachedImage
                        {
                            Aspect = Aspect.AspectFit, DownsampleToViewSize = true, HeightRequest = widths / 1.3, Margin = new Thickness(0, 15, 0, 0),
                            HorizontalOptions = LayoutOptions.Center, BackgroundColor = Color.Transparent,
                            RetryCount = 3, RetryDelay = 250, TransparencyEnabled = false,
                            VerticalOptions = LayoutOptions.Start,
                            LoadingPlaceholder = (FileImageSource)Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                            ErrorPlaceholder = (FileImageSource)Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),
                        };
                        // Each item of e.Result.Images supplies the image URL through its MediaURL
                        // property.
                        productDetailsImage.SetBinding(CachedImage.SourceProperty, new Binding("MediaURL"));
                        // Tapping any image opens ProductView for the same ProductId.
                        var dTapGestureRecognizer = new TapGestureRecognizer();
                        dTapGestureRecognizer.Tapped += (sender, e) =>
                        {
                            try
                            {
                                // PushAsync is not awaited, so this try only catches exceptions
                                // thrown before the navigation task starts.
                                Navigation.PushAsync(new CourierApp.Views.ProductView.ProductView(ProductId));
                            }
                            catch (Exception) { }
                        };
                        productDetailsImage.GestureRecognizers.Add(dTapGestureRecognizer);
                        return productDetailsImage;
                    })
                };
                // Gray card holding the title, prices, quantity row and description.
                StackLayout productDetailsLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Margin = new Thickness(10, 0), Padding = new Thickness(0, 10),
                    Opacity = 0.9, BackgroundColor = Color.FromHex("#ebebeb")
                };
                productTitleLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Margin = new Thickness(10, 0, 0, 0),
                    LineBreakMode = LineBreakMode.NoWrap,
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor)
                };
                // Starts with productPriceLabel only. For a deal, GetProductDetails adds the
                // struck-out cost label and the special-price label after it, and
                // productPriceLabel stays empty.
                priceStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 15,
                    Padding = new Thickness(10, 0, 0, 0)
                };
                // Holds the regular price text when there is no deal, and the recomputed total
                // when the message handler runs without a deal.
                productPriceLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    FontAttributes = FontAttributes.Bold
                };
                // Added to the price row only when DealActive is true, and then shows the special
                // price plus any selected attribute prices.
                productSpecialPriceLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    FontAttributes = FontAttributes.Bold
                };
                // ExtendedLabel with IsStrikeThrough set, used to show the original price crossed
                // out beside a deal price.
                productCostPriceLabel = new ExtendedLabel
                {
                    HorizontalOptions = LayoutOptions.Start,
                    IsStrikeThrough = true,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    TextColor = Color.Gray
                };
                priceStackLayout.Children.Add(productPriceLabel);
                productAtrributePriceLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    FontAttributes = FontAttributes.Bold

                };
                // Filled with the product description from the service result.
                productDescriptionLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    Margin = new Thickness(10, 0, 0, 0)
                };
                var boxview = new BoxView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 0.5,
                    Color = Color.Silver,
                    Margin = new Thickness(-20, 0)
                };
                // Static caption above the minus/quantity/plus row.
                productQuentityLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Margin = new Thickness(10, 0, 0, 0),
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    Text="Quantity"
                };
                quantityStacklayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Fill,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 10,
                    Padding = 5
                };

                var plusImage = new CachedImage()
                {
                    Aspect = Aspect.AspectFit, DownsampleToViewSize = true,
                    HeightRequest = 24, HorizontalOptions = LayoutOptions.Center,
                    RetryCount = 3, RetryDelay = 250, TransparencyEnabled = false,
                    VerticalOptions = LayoutOptions.Center,
                    LoadingPlaceholder = (FileImageSource)Device.OnPlatform("Icons/plusQuentity.png", "plusQuentity", "Icons/plusQuentity.png"),
                    ErrorPlaceholder = (FileImageSource)Device.OnPlatform("Icons/plusQuentity.png", "plusQuentity", "Icons/plusQuentity.png"),
                    Source = (FileImageSource)Device.OnPlatform("Icons/plusQuentity.png", "plusQuentity", "Icons/plusQuentity.png"),
                };
                // Plays a short press animation, then reads the count, adds one and writes it
                // back. There is no upper limit.
                var plustapGestureRecognizer = new TapGestureRecognizer();
                plustapGestureRecognizer.Tapped += async (s, args) =>
                {
                    await plusImage.ScaleTo(0.95, 50, Easing.BounceOut);
                    await plusImage.ScaleTo(1, 50, Easing.BounceIn);

                    // The label text is only ever written by these handlers and by its initial
                    // "1", so it always parses as an integer.
                    int q = Convert.ToInt32(quantityLabel.Text);
                    q = q + 1;
                    quantityLabel.Text = "";
                    quantityLabel.Text = q.ToString();
                };
                plusImage.GestureRecognizers.Add(plustapGestureRecognizer);
                // Minus button; it uses the same icon for loading, error and the source.
                var minusImage = new CachedImage()
                {
                    Aspect = Aspect.AspectFit, DownsampleToViewSize = true,
                    HeightRequest = 24, HorizontalOptions = LayoutOptions.Center,
                    RetryCount = 3, RetryDelay = 250, TransparencyEnabled = false,
                    VerticalOptions = LayoutOptions.Center,
                    LoadingPlaceholder = (FileImageSource)Device.OnPlatform("Icons/minusQuentity.png", "minusQuentity", "Icons/minusQuentity.png"),
                    ErrorPlaceholder = (FileImageSource)Device.OnPlatform("Icons/minusQuentity.png", "minusQuentity", "Icons/minusQuentity.png"),
                    Source = (FileImageSource)Device.OnPlatform("Icons/minusQuentity.png", "minusQuentity", "Icons/minusQuentity.png"),
                };
                var minustapGestureRecognizer = new TapGestureRecognizer();
                // Same press animation as plus, then lowers the count by one.
                minustapGestureRecognizer.Tapped += async (s, args) =>
                {
                    await minusImage.ScaleTo(0.95, 50, Easing.BounceOut);
                    await minusImage.ScaleTo(1, 50, Easing.BounceIn);

                    // A count of 1 returns without change, so the quantity never drops below 1.
                    int q = Convert.ToInt32(quantityLabel.Text);
                    if (q == 1)
                    {
                        return;
                    }

                    q = q - 1;
                    quantityLabel.Text = q.ToString();

                };
                minusImage.GestureRecognizers.Add(minustapGestureRecognizer);
                // Created after both handlers that use it. This is fine because the handlers read
                // the field only when tapped, which is after the constructor has assigned it.
                quantityLabel = new Label {
                    HorizontalOptions = LayoutOptions.Start,
                    Margin = new Thickness(10, 0, 0, 0),
                    VerticalOptions = LayoutOptions.Center, FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    Text = "1",
                    TextColor = Color.Black
                };
                quantityStacklayout.Children.Add(minusImage);
                quantityStacklayout.Children.Add(quantityLabel);
                quantityStacklayout.Children.Add(plusImage);

                // The card order is title, price row, quantity caption, quantity row and
                // description.
                productDetailsLayout.Children.Add(productTitleLabel);
                productDetailsLayout.Children.Add(priceStackLayout);
                productDetailsLayout.Children.Add(productQuentityLabel);
                productDetailsLayout.Children.Add(quantityStacklayout);

                productDetailsLayout.Children.Add(productDescriptionLabel);

                #endregion
                #region Add To Cart
                var buttonsGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowSpacing = 0.0, BackgroundColor = Color.White,
                    ColumnSpacing = 0.0,
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    ColumnDefinitions = new ColumnDefinitionCollection()
                        {
                            new ColumnDefinition{Width=new GridLength(5,GridUnitType.Star)},
                            new ColumnDefinition{ Width=new GridLength(5,GridUnitType.Star)}
                        },
                    RowDefinitions = new RowDefinitionCollection()
                        {
                            new RowDefinition { Height=new GridLength(50,GridUnitType.Absolute) },
                        }
                };
                var addToCartLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White
                };
                // White button caption. The tap recognizer is attached to its surrounding layout,
                // so the whole cell responds to taps.
                addtoCartLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center,
                    Text = "ADD TO CART",
                    TextColor = Color.Black,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                };
                addToCartLayout.Children.Add(addtoCartLabel);
                var addToCartTap = new TapGestureRecognizer();
                // Add-to-cart flow: check the connection, claim the IsBuyNow guard, show loading,
                // animate, and build orderProduct. The order is created when none exists yet, and
                // the item is then sent with caller "addToCart", which ends in a toast.
                addToCartTap.Tapped += async (s, e) =>
                {
                    // INetworkManager is resolved from DependencyService, so the connectivity
                    // check comes from the platform implementation.
                    if(DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                    {
                        // While another tap from either button holds the guard, this tap is
                        // dropped without feedback.
                        if (IsBuyNow == false)
                        {
                            // Loading is shown before validation. ValidateAttributes hides it
                            // itself when a required attribute is missing, and the callbacks hide
                            // it in every reply branch.
                            UserDialogs.Instance.ShowLoading("Loading..");
                            IsBuyNow = true;
                            await addtoCartLabel.ScaleTo(0.95, 50, Easing.BounceOut);
                            await addtoCartLabel.ScaleTo(1, 50, Easing.BounceIn);
                            try
                            {
                                // Rebuilds orderProduct from current selections. A false result
                                // means the user has already been alerted, and nothing is sent.
                                if (await ValidateAttributes())
                                {
                                    // First purchase from this page: an order must be created
                                    // before an item can be added to it.
                                    if (string.IsNullOrWhiteSpace(OrderId))
                                    {
                                        // Checks the connection again because the validation
                                        // dialog may have been on screen for a while.
                                        if(DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                                        {
                                            // A fresh client per tap; its AddOrderCompleted
                                            // subscription lives only on this instance.
                                            OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                                            // Sends the app id plus the user, location and token
                                            // settings. The returned string becomes OrderId.
                                            orderClient.AddOrderAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                                            orderClient.AddOrderCompleted += (o, args) =>
                                            {
                                                // The completion event may not be raised on the UI
                                                // thread, so all dialog and label work is posted to
                                                // the main thread.
                                                Device.BeginInvokeOnMainThread(async () =>
                                                {
                                                    string errorMessage = null;
                                                    // A transport error takes precedence over
                                                    // cancellation, and either one is shown as a plain
                                                    // alert.
                                                    if (args.Error != null)
                                                    {
                                                        errorMessage = args.Error.Message;
                                                    }
                                                    else if (args.Cancelled)
                                                    {
                                                        errorMessage = "Cancelled";
                                                    }

                                                    // Any error ends the flow here with the spinner
                                                    // hidden; OrderId stays empty, so the next tap tries
                                                    // to create the order again.
                                                    if (!string.IsNullOrEmpty(errorMessage))
                                                    {
                                                        UserDialogs.Instance.HideLoading();
                                                        await DisplayAlert("Info", errorMessage, "OK");

                                                    }
                                                    else
                                                    {
                                                        // A null result with an empty UserID is treated as a
                                                        // guest and leads to the login prompt; with a UserID
                                                        // it is reported as a cart failure.
                                                        if (args.Result == null)
                                                        {
                                                            if (appConfig.GetSetting("UserID").ToString() == "")
                                                            {
                                                                UserDialogs.Instance.HideLoading();
                                                                // Confirm dialog: OK replaces the whole main page,
                                                                // Cancel leaves the user on this page.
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
                                                                            // Assigning MainPage discards the current navigation
                                                                            // stack and shows StartPage. Login1.IsGest is then
                                                                            // set to false.
                                                                            Application.Current.MainPage = new CourierApp.Views.User.StartPage();
                                                                            CourierApp.Views.User.Login1.IsGest = false;
                                                                        }
                                                                    }
                                                                });
                                                            }
                                                            else
                                                            {
                                                                UserDialogs.Instance.Toast("Unable to get cart");
                                                                UserDialogs.Instance.HideLoading();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Stored so that later taps reuse this order, then
                                                            // the item is sent with caller "addToCart".
                                                            OrderId = args.Result;
                                                            // addToCart starts another request, and its callback
                                                            // hides the spinner and shows the toast.
                                                            addToCart("addToCart");
                                                        }
                                                    }
                                                });
                                            };
                                        }
                                        else
                                        {
                                            // Offline at the second check: the guard is released
                                            // here before returning, because the return skips the
                                            // reset at the end of the handler.
                                            UserDialogs.Instance.HideLoading();
                                            IsBuyNow = false;
                                            UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // An order already exists, so the item goes straight to
                                        // it.
                                        addToCart("addToCart");
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Errors thrown synchronously by validation or by starting the
                                // requests land here. The inner exception's message is preferred
                                // when there is one.
                                UserDialogs.Instance.HideLoading();
                                UserDialogs.Instance.Alert((ex.InnerException ?? ex).Message, "Info", "Ok");
                            }
                            // Reached as soon as the requests have been started, so the guard is
                            // released before the service replies arrive through their callbacks.
                            IsBuyNow = false;
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                    }
                };
                addToCartLayout.GestureRecognizers.Add(addToCartTap);
                // Black cell holding the white "BUY NOW" caption; its tap recognizer is on the
                // cell.
                var buyNowLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.Black
                };
                buyNowLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.White,
                    Text = "BUY NOW",
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                };
                var buyNowTap = new TapGestureRecognizer();
                // Same flow as add to cart, except that loading is shown after the animation,
                // inside the try, and the item is sent with caller "addToBuyNow", which opens the
                // cart when the reply succeeds.
                buyNowTap.Tapped += async (s, e) =>
                {
                    // The connectivity check comes first; when offline, the guard is never
                    // claimed.
                    if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                    {
                        if (IsBuyNow == false)
                        {
                            // Claims the shared guard before the awaits below, so a second tap on
                            // either button during the animation is ignored.
                            IsBuyNow = true;
                            await buyNowLabel.ScaleTo(0.95, 50, Easing.BounceOut);
                            await buyNowLabel.ScaleTo(1, 50, Easing.BounceIn);
                            try
                            {
                                // Shown inside the try, so a failure in ShowLoading itself also
                                // ends in the catch alert.
                                UserDialogs.Instance.ShowLoading("Loading..");
                                // Uses the same validation as add to cart, which fixes price,
                                // quantity and keys in orderProduct.
                                if (await ValidateAttributes())
                                {
                                    if (string.IsNullOrWhiteSpace(OrderId))
                                    {
                                        if(DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                                        {
                                            OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                                            orderClient.AddOrderAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                                            orderClient.AddOrderCompleted += (o, args) =>
                                            {
                                                Device.BeginInvokeOnMainThread(async () =>
                                                {
                                                    string errorMessage = null;
                                                    if (args.Error != null)
                                                    {
                                                        errorMessage = args.Error.Message;
                                                    }
                                                    else if (args.Cancelled)
                                                    {
                                                        errorMessage = "Cancelled";
                                                    }

                                                    if (!string.IsNullOrEmpty(errorMessage))
                                                    {
                                                        // Clears the page's IsBusy property alongside hiding
                                                        // the spinner on the error path.
                                                        IsBusy = false;
                                                        UserDialogs.Instance.HideLoading();
                                                        await DisplayAlert("Info", errorMessage, "OK");

                                                    }
                                                    else
                                                    {
                                                        // Same guest-versus-failure split as the add-to-cart
                                                        // callback.
                                                        if (args.Result == null)
                                                        {
                                                            if (appConfig.GetSetting("UserID").ToString() == "")
                                                            {
                                                                UserDialogs.Instance.HideLoading();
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
                                                                            Application.Current.MainPage = new CourierApp.Views.User.StartPage();
                                                                            CourierApp.Views.User.Login1.IsGest = false;
                                                                        }
                                                                    }
                                                                });
                                                            }
                                                            else
                                                            {
                                                                UserDialogs.Instance.Toast("Unable to get cart");
                                                                UserDialogs.Instance.HideLoading();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Keeps the new order id for later taps, then adds
                                                            // the item with the buy-now follow-up.
                                                            OrderId = args.Result;
                                                            addToCart("addToBuyNow");
                                                        }
                                                    }
                                                });
                                            };
                                        }
                                        else
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            IsBuyNow = false;
                                            UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // An existing order receives the item directly and the
                                        // page then navigates to the cart on success.
                                        addToCart("addToBuyNow");
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Synchronous failures show the innermost available message.
                                UserDialogs.Instance.HideLoading();
                                UserDialogs.Instance.Alert((ex.InnerException ?? ex).Message, "Info", "Ok");
                            }
                            // Released once the requests have started, before their replies
                            // arrive.
                            IsBuyNow = false;
                        }
                    }
                    else
                    {
                        // When offline, only an alert is shown and no state changes.
                        UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                    }
                };
                buyNowLayout.Children.Add(buyNowLabel);
                buyNowLayout.GestureRecognizers.Add(buyNowTap);
                #endregion
                #region attribute
                mainAttributeStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Opacity = 0.9, BackgroundColor = Color.FromHex("#ebebeb"),
                    IsVisible=false,
                    Margin= new Thickness(10)
                };
                #endregion
                #region Customization

                // Always visible; the custom-field stack placed inside it stays hidden when the
                // product has no custom fields.
                MainCustmizationLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Opacity = 0.9, BackgroundColor = Color.FromHex("#ebebeb"),
                    Margin = new Thickness(10)
                };
                #endregion
                // Button cells go into column 0 and column 1 of the single button row.
                buttonsGrid.Children.Add(addToCartLayout, 0, 0);
                buttonsGrid.Children.Add(buyNowLayout, 1, 0);
                // Content order inside the scroll: images, details card, custom fields, then
                // attributes.
                subMainStackLayout.Children.Add(productImageCarousel);
                subMainStackLayout.Children.Add(productDetailsLayout);
                subMainStackLayout.Children.Add(MainCustmizationLayout);
                subMainStackLayout.Children.Add(mainAttributeStackLayout);
                // Only the content scrolls; the button bar added after it stays at the bottom of
                // the card.
                var subMainScrollView = new ScrollView();
                subMainScrollView.Content = subMainStackLayout;
                parentStackLayout.Children.Add(subMainScrollView);
                parentStackLayout.Children.Add(buttonsGrid);
                // The band and the content share cell (0,0); the content is added second, so it is
                // drawn on top.
                parentGrid.Children.Add(parentStackLayoutBlue, 0, 0);
                parentGrid.Children.Add(parentStackLayout, 0, 0);
                // Spanning both rows lets the content start at the top over the band and fill the
                // rest of the page.
                Grid.SetRowSpan(parentStackLayout, 2);
                Content = parentGrid;
                // Called last so that every label and layout the callback writes to already
                // exists. A failure anywhere above skips it, because the empty catch swallows
                // construction errors.
                GetProductDetails();

            }
            catch (Exception ex)
            {

            }
        }
        #region Methods
        /// <summary>
        /// Starts the product details request and registers a callback that fills the page. When
        /// offline, it only alerts. It is only called once, from the constructor.
        /// </summary>
        public void GetProductDetails()
        {
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                try
                {
                    UserDialogs.Instance.ShowLoading("Loading....");
                    ProductClient productClient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                    // Arguments are the app id, user id, product id, location id and app token.
                    productClient.GetProductDetailsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), ProductId, appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());
                    // Fires once for this client instance; the UI work inside is posted to the
                    // main thread.
                    productClient.GetProductDetailsCompleted += (object o, GetProductDetailsCompletedEventArgs e) =>
                    {
                        try
                        {
                            // Everything that touches views runs on the main thread. The
                            // surrounding try only covers posting the work, not the work itself.
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                string errorMessage = null;
                                if (e.Error != null)
                                {
                                    errorMessage = e.Error.Message;
                                }
                                else if (e.Cancelled)
                                {
                                    errorMessage = "Cancelled";
                                }

                                // An error or cancellation shows an alert and leaves the page
                                // empty.
                                if (!(string.IsNullOrEmpty(errorMessage)))
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await DisplayAlert("Info", errorMessage, "OK");
                                }
                                else
                                {
                                    if (e.Result != null)
                                    {
                                        // From here on, the message handler and ValidateAttributes
                                        // work on this fetched product.
                                        productDetails = e.Result;
                                        // Each image entry becomes one carousel page through the
                                        // MediaURL binding.
                                        productImageCarousel.ItemsSource = e.Result.Images;
                                        productTitleLabel.Text = e.Result.Title;
                                        productDescriptionLabel.Text = e.Result.Description;


                                        // Deal mode shows the original price struck out and the
                                        // special price next to it. For example, Price 500 and
                                        // SpecialPrice 450 give "₹ 500" crossed out and "₹ 450".
                                        if (productDetails.DealActive)
                                        {
                                            productSpecialPriceLabel.Text = "₹ " + e.Result.SpecialPrice.ToString();
                                            productCostPriceLabel.Text = "₹ " + e.Result.Price.ToString();
                                            priceStackLayout.Children.Add(productCostPriceLabel);
                                            priceStackLayout.Children.Add(productSpecialPriceLabel);
                                        }
                                        else
                                        {
                                            // Without a deal, only the regular price label is
                                            // filled; the cost and special labels are never added.
                                            productPriceLabel.Text = "₹ " + e.Result.Price.ToString();
                                        }

                                        // Stays hidden unless the loop below runs at least once.
                                        var CustomFieldStackLayout = new StackLayout
                                        {
                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                            VerticalOptions = LayoutOptions.Fill,
                                            BackgroundColor = Color.Transparent,
                                            Margin = new Thickness(5), IsVisible = false
                                        };
                                        // Each custom field becomes a row of "FieldName : " with a
                                        // fixed width of 100, followed by its value, then a thin
                                        // divider.
                                        foreach (var cstmList in productDetails.CustomFields)
                                        {
                                            CustomFieldStackLayout.IsVisible = true;
                                            var rowStackLayout = new StackLayout
                                            {
                                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                                VerticalOptions = LayoutOptions.Fill,
                                                Orientation = StackOrientation.Horizontal,
                                                Padding = new Thickness(5, 2), Spacing = 5
                                            };
                                            // The fixed width aligns the values into a column
                                            // across rows.
                                            var nameLabel = new Label
                                            {
                                                TextColor = Color.Black, FontAttributes = FontAttributes.Bold,
                                                WidthRequest = 100, HorizontalOptions = LayoutOptions.Start,
                                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                Text = cstmList.FieldName+" : ",
                                            };
                                            var valueLabel = new Label
                                            {
                                                TextColor = Color.Black,
                                                HorizontalOptions = LayoutOptions.Start,
                                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                Text = cstmList.FieldValue

                                            };
                                            var boxview = new BoxView
                                            {
                                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                                HeightRequest = 0.5,
                                                Color = Color.LightGray
                                            };

                                            rowStackLayout.Children.Add(nameLabel);
                                            rowStackLayout.Children.Add(valueLabel);
                                            // Row and divider are added as a pair, so the stack
                                            // alternates row, line, row, line.
                                            CustomFieldStackLayout.Children.Add(rowStackLayout);
                                            CustomFieldStackLayout.Children.Add(boxview);
                                        }
                                        // Added even when empty; the stack's IsVisible then keeps
                                        // it hidden.
                                        MainCustmizationLayout.Children.Add(CustomFieldStackLayout);

                                        // Gathers one tappable block per attribute and is added to
                                        // mainAttributeStackLayout after the loop.
                                        var AttributesStackLayout = new StackLayout
                                        {
                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                            VerticalOptions = LayoutOptions.Fill,
                                            Margin = new Thickness(5), BackgroundColor = Color.Transparent
                                        };
                                        // Each attribute becomes a block of name, "Select <name>"
                                        // caption, an initially empty price label and a divider.
                                        foreach (var item in productDetails.Attributes)
                                        {
                                            // Set inside the loop, so the section only appears
                                            // when there is at least one attribute.
                                            mainAttributeStackLayout.IsVisible = true;
                                            var attributeStackLayout = new StackLayout
                                            {
                                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                                VerticalOptions = LayoutOptions.Fill,
                                                Padding = new Thickness(5, 10), BackgroundColor = Color.Transparent
                                            };
                                            var attributeNameLabel = new Label
                                            {
                                                TextColor = Color.Black, FontAttributes = FontAttributes.Bold,
                                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), HorizontalOptions = LayoutOptions.CenterAndExpand,
                                                Text = item.DisplayName
                                            };
                                            // This caption is later overwritten with the selected
                                            // key names by the message handler after this block is
                                            // tapped.
                                            attributesLabel = new Label
                                            {
                                                TextColor = Color.Black,
                                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                HorizontalOptions = LayoutOptions.CenterAndExpand, Text = "Select "+item.DisplayName,
                                            };
                                            attributesPriceLabel = new Label
                                            {
                                                TextColor = Color.Black, FontAttributes = FontAttributes.Bold,
                                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                HorizontalOptions = LayoutOptions.CenterAndExpand
                                            };
                                            var boxview2 = new BoxView
                                            {
                                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                                HeightRequest = 0.5,
                                                Color = Color.Silver
                                            };
                                            // Appends every key of every attribute, so the shared
                                            // list holds all keys until the first message replaces
                                            // it.
                                            foreach(var vars in item.AttributeData)
                                            {
                                                ListOfProductAttributes.Add(vars);
                                            }
                                            attributeStackLayout.Children.Add(attributeNameLabel);
                                            attributeStackLayout.Children.Add(attributesLabel);
                                            attributeStackLayout.Children.Add(attributesPriceLabel);
                                            attributeStackLayout.Children.Add(boxview2);
                                            AttributesStackLayout.Children.Add(attributeStackLayout);
                                            // Child order matters: the handler reads Children[1]
                                            // and Children[2], which are the caption and the price
                                            // label.
                                            var tapgr = new TapGestureRecognizer();
                                            attributeStackLayout.GestureRecognizers.Add(tapgr);
                                            // Points lbl and price at this block's caption and
                                            // price label, then opens the selection page with this
                                            // attribute. Its edited copy comes back through the
                                            // "AttributeList" message.
                                            tapgr.Tapped += (object ob, EventArgs args) =>
                                            {
                                                // The recognizer is attached to the block, so the
                                                // sender is that StackLayout.
                                                var realSender = ob as StackLayout;
                                                lbl = realSender.Children[1] as Label;
                                                price = realSender.Children[2] as Label;
                                                // Either cast yielding null stops the tap before
                                                // navigation.
                                                if (lbl == null) return;
                                                if (price == null) return;
                                                // item is the foreach variable, and each block's
                                                // handler captures its own attribute.
                                                Navigation.PushAsync(new CourierApp.Views.ProductView.PopupMultiSelectionAttributeList(item));
                                            };
                                        }
                                        // Added once after all the blocks have been built.
                                        mainAttributeStackLayout.Children.Add(AttributesStackLayout);
                                    }
                                }
                            });
                        }
                        catch (Exception ex)
                        {

                        }
                        // Runs right after the UI work has been queued, not after it completes, so
                        // the spinner can close before the page is filled.
                        UserDialogs.Instance.HideLoading();
                    };
                }
                catch (Exception ex)
                {

                }
            }
            else
            {
                // No request is made while offline, and the page keeps its empty layout.
                UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
            }

        }
        /// <summary>
        /// Sends the current orderProduct to the order in OrderId. On success, caller "addToBuyNow"
        /// opens the cart and any other value shows a toast. Every reply branch hides the spinner.
        /// </summary>
        public void addToCart(string caller)
        {
            try
            {
                // A new client per call; its completion subscription belongs to this instance
                // only.
                OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                // Arguments are the app id, user id, the order id, the item built by
                // ValidateAttributes, and the token.
                orderClient.AddOrderItemAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, orderProduct, appConfig.GetSetting("TokenID").ToString());
                // Reply handling is posted to the main thread because it shows dialogs and may
                // navigate.
                orderClient.AddOrderItemCompleted += (object o, AddOrderItemCompletedEventArgs args) =>
                {

                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        string errorMessage = null;
                        if (args.Error != null)
                        {
                            errorMessage = args.Error.Message;
                        }
                        else if (args.Cancelled)
                        {
                            errorMessage = "Cancelled";
                        }

                        // Error or cancellation: clear IsBusy, hide the spinner and show the
                        // message.
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            IsBusy = false;
                            UserDialogs.Instance.HideLoading();
                            await DisplayAlert("Info", errorMessage, "OK");

                        }
                        else
                        {
                            // A null result is treated as a failed add and is reported with a
                            // toast.
                            if (args.Result == null)
                            {
                                UserDialogs.Instance.HideLoading();
                                UserDialogs.Instance.Toast("Problem adding product in cart!!");
                            }
                            else
                            {
                                // Exact string match; only "addToBuyNow" navigates, and the toast
                                // covers "addToCart" and anything else.
                                if(caller== "addToBuyNow")
                                {
                                    await Navigation.PushAsync(new CourierApp.Views.Order.MyCart());
                                }
                                else
                                {
                                    UserDialogs.Instance.Toast("Item add in cart successfully..");
                                }
                                
                                // Reached on success in both modes, after the navigation or the
                                // toast.
                                IsBusy = false;
                                UserDialogs.Instance.HideLoading();
                            }
                        }
                    });
                };

            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Copies the product id and base price into orderProduct, adds the prices of the selected
        /// keys, and multiplies by the quantity. An attribute without a selected key is skipped
        /// unless ValidationRequired is set, which ends with an alert and false. A false return can
        /// leave orderProduct partly rebuilt.
        /// </summary>
        async Task<bool> ValidateAttributes()
        {
            orderProduct.ProductId = productDetails.ProductId;
            // The base price is the special price during a deal and the regular price otherwise.
            if (productDetails.DealActive)
            {
                orderProduct.Price = productDetails.SpecialPrice;
            }
            else
            {
                orderProduct.Price = productDetails.Price;
            }
            // Read from the quantity label, which the plus and minus handlers keep at 1 or above.
            orderProduct.Quantity = Convert.ToInt32(quantityLabel.Text);
            // A new collection on each call, so attributes from an earlier tap are not carried
            // over.
            orderProduct.OrderProductAttributes = new ObservableCollection<OrderProductAttribute>();
            foreach (var productAttribute in productDetails.Attributes)
            {
                // One order attribute per product attribute; its Price starts at its default and
                // accumulates the selected keys.
                var orderAttribute = new OrderProductAttribute { AttributeId = productAttribute.Id };
                orderAttribute.AttributeKey = new ObservableCollection<OrderProductAttributeKey>();

                foreach (var key in productAttribute.AttributeData)
                {
                    // Only keys marked Selected are sent; their prices come from the fetched or
                    // message-updated attribute data.
                    if (key.Selected)
                    {
                        var orderKey = new OrderProductAttributeKey { AttributeKeyId = key.KeyId, Price = key.Price };
                        orderAttribute.Price = orderAttribute.Price + orderKey.Price;
                        orderAttribute.AttributeKey.Add(orderKey);
                    }
                }
                // Attributes with no selected key are left out of the order item.
                if (orderAttribute.AttributeKey.Count > 0)
                {
                    // Adds this attribute's key total to the unit price. For example, base 500
                    // plus a 50 key gives 550.
                    orderProduct.Price = orderProduct.Price + orderAttribute.Price;
                    orderProduct.OrderProductAttributes.Add(orderAttribute);
                }
                else
                { 
                    // Stops at the first required attribute that has nothing selected, hiding the
                    // spinner before the alert.
                    if (productAttribute.ValidationRequired)
                    {
                        UserDialogs.Instance.HideLoading();
                        await DisplayAlert("Oops!!", "Please select " + productAttribute.DisplayName + " before proceeding", "Ok");
                        return false;
                    }
                }
            }
            // Converts the unit price into a line total. Continuing the example, 550 with a
            // quantity of 2 gives 1100.
            orderProduct.Price = orderProduct.Price * orderProduct.Quantity;
            return true;
        }
        #endregion
        /// <summary>
        /// Completion handler with the GetProductDetailsCompleted signature. It fills the page in a
        /// way different from GetProductDetails: it always shows Price in productPriceLabel and
        /// writes the attribute blocks directly into mainAttributeStackLayout, without changing its
        /// visibility.
        /// </summary>
        private void ProductClientOnGetProductDetailsCompleted(
            object sender, GetProductDetailsCompletedEventArgs e)
        {
            try
            {
                UserDialogs.Instance.ShowLoading("Loading....");
                // View updates are posted to the main thread; exceptions thrown inside the posted
                // work do not reach this method's catch.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    string errorMessage = null;
                    if (e.Error != null)
                    {
                        errorMessage = e.Error.Message;
                    }
                    else if (e.Cancelled)
                    {
                        errorMessage = "Cancelled";
                    }

                    // Unlike GetProductDetails, the error branch here does not hide the spinner
                    // itself.
                    if (!(string.IsNullOrEmpty(errorMessage)))
                    {
                        await DisplayAlert("Info", errorMessage, "OK");
                    }
                    else
                    {
                        // A null result leaves the page as it was.
                        if (e.Result != null)
                        {
                            productDetails = e.Result;
                            productImageCarousel.ItemsSource = e.Result.Images;
                            productTitleLabel.Text = e.Result.Title;
                            productDescriptionLabel.Text = e.Result.Description;
                            // The regular price is always filled here, whatever the deal state.
                            productPriceLabel.Text = "₹ " + e.Result.Price.ToString();
                            // Compares the text form of SpecialPrice with "0". A special price of
                            // 0 skips adding the struck-out label, and any other value adds it.
                            if ((e.Result.SpecialPrice.ToString()) != "0")
                            {
                                priceStackLayout.Children.Add(productCostPriceLabel);
                            }
                            // The struck-out label receives the special price text even when it
                            // was not added to the row.
                            productCostPriceLabel.Text = "₹ " + e.Result.SpecialPrice.ToString();
                            foreach (var item in productDetails.Attributes)
                            {

                                // Block of name, caption, price label and divider; the tap handler
                                // below relies on that child order.
                                var stackLayout = new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.Fill,
                                    Padding = new Thickness(5, 10)

                                };
                                var label1 = new Label
                                {
                                    TextColor = Color.Black, FontAttributes = FontAttributes.Bold,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), HorizontalOptions = LayoutOptions.CenterAndExpand,
                                    Text = item.DisplayName
                                };
                                attributesLabel = new Label
                                {
                                    TextColor = Color.Black,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                    HorizontalOptions = LayoutOptions.CenterAndExpand
                                };
                                attributesLabel.Text = "Select " + item.DisplayName;
                                attributesPriceLabel = new Label
                                {
                                    TextColor = Color.Black, FontAttributes = FontAttributes.Bold,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                    HorizontalOptions = LayoutOptions.CenterAndExpand
                                };

                                // The negative horizontal margin stretches the divider 20 past
                                // each side of its block.
                                var boxview2 = new BoxView
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    HeightRequest = 0.5,
                                    Color = Color.Silver,
                                    Margin = new Thickness(-20, 0)
                                };
                                // Adds every key of this attribute to the shared key list.
                                foreach(var vars in item.AttributeData)
                                {
                                    ListOfProductAttributes.Add(vars);
                                }
                                stackLayout.Children.Add(label1);
                                stackLayout.Children.Add(attributesLabel);
                                stackLayout.Children.Add(attributesPriceLabel);
                                stackLayout.Children.Add(boxview2);
                                // Each block is added straight to the attribute section rather
                                // than to a wrapper stack.
                                mainAttributeStackLayout.Children.Add(stackLayout);
                                var tapgr = new TapGestureRecognizer();
                                stackLayout.GestureRecognizers.Add(tapgr);
                                // Same behavior as the tap in GetProductDetails: it targets this
                                // block's caption and price label, then opens the selection page
                                // for this attribute.
                                tapgr.Tapped += (object o, EventArgs args) =>
                                    {
                                        var realSender = o as StackLayout;
                                    lbl = realSender.Children[1] as Label;
                                        price = realSender.Children[2] as Label;
                                        if (lbl == null) return;
                                        if (price == null) return;
                                        // Navigation is not awaited; the edited attribute returns
                                        // through the "AttributeList" message.
                                        Navigation.PushAsync(new CourierApp.Views.ProductView.PopupMultiSelectionAttributeList(item));
                                    };
                            }
                        }
                    }
                });
                // Runs before the posted UI work, so the spinner closes while the page is still
                // being filled.
                UserDialogs.Instance.HideLoading();
            }
            catch (Exception ex)
            {
                // Any exception raised while queuing the work still closes the spinner.
                UserDialogs.Instance.HideLoading();
            }
        }
    }
}
