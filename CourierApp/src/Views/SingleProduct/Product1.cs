/*
 * Builds a product detail page entirely in code: an image carousel, title, read-only rating, price
 * row, description, custom fields, a quantity stepper and tappable attribute rows, with Add to
 * Cart and Buy Now buttons fixed below a scroll view. The constructor builds the layout and then
 * calls GetProductDetails, whose completion handler fills the labels and creates one row per
 * product attribute. Tapping a row pushes a selection page, and the constructor's "AttributeList"
 * message handler writes the chosen keys and recomputed price back into the page. Both buttons
 * call ValidateAttributes to fill orderProduct from the current selections and quantity, ask the
 * order service for an order ID if none is held yet, then call addToCart. The IsBuyNow flag is
 * shared by both buttons so a second tap is turned away while one tap's animation and validation
 * are being awaited.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CarouselView.FormsPlugin.Abstractions;
using System.Collections.ObjectModel;
using Acr.UserDialogs;
using CourierApp.AppData;
using CourierApp.CustomRenders;
using CourierApp.OrderService;
using CourierApp.ProductService;
using CourierApp.Views.Order;
using CourierApp.Views.ProductView;
using CourierApp.Views.User;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using FFImageLoading.Work;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using MelteRia.Security;
using SlideOverKit;
using Syncfusion.SfRating.XForms;
using Xamarin.Forms;

namespace CourierApp.Views.SingleProduct
{
    /// <summary>
    /// Page for one product, identified by the ID passed to the constructor; all state below lives
    /// for the lifetime of this page instance.
    /// </summary>
    public class Product1 : ContentPage
    {
        /// <summary>
        /// Source of the DeviceWidth, UserID, LocationID and TokenID settings read throughout the
        /// page.
        /// </summary>
        AppConfig appConfig = new AppConfig();
        CarouselViewControl productImageCarousel;
        CachedImage productDetailsImage;
        Label productTitleLabel, productQuentityLabel, addtoCartLabel, buyNowLabel, productDescriptionLabel, productPriceLabel, productSpecialPriceLabel, productAtrributePriceLabel, productCostPriceLabel, quantityLabel, attributesLabel, attributesPriceLabel;
        /// <summary>
        /// lbl and price start as detached labels so the message handler has something to write to
        /// even before any attribute row is tapped; a row tap repoints them at that row's "Select
        /// ..." label and price label.
        /// </summary>
        Label lbl = new Label() { HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand }, price = new Label() { HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };
        StackLayout priceStackLayout, subMainStackLayout, mainAttributeStackLayout, MainCustmizationLayout, quantityStacklayout;
        SfRating rating;
        /// <summary>
        /// Product ID sent to the details service in GetProductDetails; the carousel tap handler
        /// uses the constructor argument directly instead.
        /// </summary>
        string ProductId;
        /// <summary>
        /// Stays empty until the first AddOrder reply returns a non-null ID; once set, later taps
        /// on either button skip the AddOrder call and go straight to addToCart with this ID.
        /// </summary>
        string OrderId="";
        /// <summary>
        /// Device width read from settings; the carousel and its images are sized from it, e.g. a
        /// width of 390 gives a height of 390 / 1.3 = 300.
        /// </summary>
        double widths;
        /// <summary>
        /// Replaced by the service result when details load; the message handler then edits its
        /// Attributes list in place and ValidateAttributes reads it to build the order line.
        /// </summary>
        ProductDetails productDetails = new ProductDetails();
        /// <summary>
        /// One order line object reused across taps; ValidateAttributes overwrites its product ID,
        /// price, quantity and attribute list each time before addToCart sends it.
        /// </summary>
        OrderProduct orderProduct = new OrderProduct();
        OrderProductAttribute orderProductAttribute = new OrderProductAttribute();
        /// <summary>
        /// Filled with every key of every attribute when details load, then cleared and refilled
        /// with only the latest selected attribute's keys each time a selection message arrives.
        /// </summary>
        public ObservableCollection<AttributeKeys> ListOfProductAttributes = new ObservableCollection<AttributeKeys>();
        public ObservableCollection<ProductAttribute> ListOfProductAttribute = new ObservableCollection<ProductAttribute>();
        /// <summary>
        /// Tap guard shared by both bottom buttons: set before awaiting the press animation and
        /// validation, cleared afterwards, and checked on entry so overlapping taps are ignored.
        /// </summary>
        bool IsBuyNow;

        /// <summary>
        /// Order matters here: the message subscription and toolbar come first, then the layout is
        /// built, the button handlers are attached, Content is set, and only then does
        /// GetProductDetails start the load that fills the already-placed controls.
        /// </summary>
        public Product1(string productId)
        {
            ProductId = productId;
            // This conversion runs before the try block, so a missing or non-numeric DeviceWidth
            // setting makes the constructor itself throw instead of being swallowed.
            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());
            // Any sender that publishes "AttributeList" with a ProductAttribute payload reaches
            // this handler; it updates the last tapped attribute row through lbl and price and
            // recomputes the headline price from all attributes.
            MessagingCenter.Subscribe<Object, ProductAttribute>(this, "AttributeList", (sender, selectedAttribute) =>
            {
                try
                {
                    // Clears the row text and the attribute price label first, so a selection with
                    // no chosen keys leaves them blank.
                    lbl.Text = "";
                    double attributesPrice = 0;
                    productAtrributePriceLabel.Text = "";
                    // The received attribute replaces the matching entry so ValidateAttributes
                    // later sees its Selected flags; if IndexOf returns -1 the indexer throws, the
                    // empty catch swallows it, and the labels stay as just cleared.
                    productDetails.Attributes[productDetails.Attributes.IndexOf(selectedAttribute)] = selectedAttribute;
                    ListOfProductAttributes.Clear();
                    // Builds the row text from the selected keys, each followed by ", ", e.g.
                    // "Red, Large, ", and sums only this attribute's selected prices.
                    foreach (var item in selectedAttribute.AttributeData)
                    {
                        ListOfProductAttributes.Add(item);
                        if (item.Selected)
                        {
                            lbl.Text += item.Name + ", ";
                            attributesPrice += item.Price;
                        }
                    }
                    // Shows the sum for this one attribute, e.g. selected keys priced 20 and 30
                    // give "50".
                    price.Text = attributesPrice.ToString();
                    // Resets the sum so it can be recomputed over every attribute, not only the
                    // one just changed.
                    attributesPrice = 0;
                    // Totals selected key prices across all attributes; e.g. SpecialPrice 500 with
                    // selected extras 50 and 20 on a deal product gives "₹ 570".
                    foreach (ProductAttribute productAttribute in productDetails.Attributes)
                    {
                        foreach (var item in productAttribute.AttributeData)
                        {
                            if (item.Selected)
                            {
                                attributesPrice += item.Price;
                            }
                        }
                    }
                    // Updates whichever price label was filled at load time: the special price
                    // label for deals, otherwise the normal price label.
                    if (productDetails.DealActive)
                        productSpecialPriceLabel.Text = "₹ " + (productDetails.SpecialPrice + attributesPrice);
                    else
                        productPriceLabel.Text = "₹ " + (productDetails.Price + attributesPrice);
                }
                catch (Exception)
                {
                }
            });
            // Toolbar cart icon; Device.OnPlatform picks the iOS, Android and Windows Phone image
            // path in that order.
            var tool = new ToolbarItem { Icon = Device.OnPlatform<FileImageSource>("Icons/carttab.png", "carttab", "Icons/carttab.png") };
            tool.Clicked += async (s, e) =>
            {
                await Navigation.PushAsync(new MyCart());
            };
            ToolbarItems.Add(tool);

            var client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
            // If anything in the layout construction throws, the empty catch at the end of the
            // constructor swallows it and Content is never set.
            try
            {
                subMainStackLayout = new StackLayout() { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };
                // Swipeable image gallery at the top; its items come from the product's Images
                // list once details load, and each item is rendered by the template below.
                productImageCarousel = new CarouselViewControl()
                {
                    InterPageSpacing = 10,
                    AnimateTransition = true,
                    VerticalOptions = LayoutOptions.Fill,
                    HeightRequest = widths /1.3,
                    CurrentPageIndicatorTintColor = Xamarin.Forms.Color.Red,
                    Margin = new Xamarin.Forms.Thickness(-10,-5),
                    ShowIndicators=true,
                    ItemTemplate = new DataTemplate(() =>
                    {
                        // The template runs once per carousel item, so this field is overwritten
                        // each time and ends up holding whichever image was created last.
                        productDetailsImage = new CachedImage()
                        {
                            Aspect = Aspect.AspectFit,
                            DownsampleToViewSize = true,
                            HeightRequest=widths/1.3,                            
                            Margin = new Thickness(0, 15,0,0),
                            HorizontalOptions = LayoutOptions.Center,
                            BackgroundColor =Xamarin.Forms.Color.FromHex("#ebebeb"),
                            RetryCount = 3,
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            VerticalOptions = LayoutOptions.Start,
                            LoadingPlaceholder = Device.OnPlatform<string>("Icons/loading.png", "loading", "Icons/loading.png"),
                            ErrorPlaceholder = Device.OnPlatform<string>("Icons/error.png", "error", "Icons/error.png")
                        };
                        // Each image takes its source from the MediaURL of its carousel item;
                        // failed loads retry three times 250 ms apart before the error placeholder
                        // shows.
                        productDetailsImage.SetBinding(CachedImage.SourceProperty, new Binding("MediaURL"));
                        var imageTapped = new TapGestureRecognizer();
                        // Every carousel image opens the same ProductView page for this product,
                        // whichever image was tapped.
                        imageTapped.Tapped += (sender, e) =>
                        {
                            try
                            {
                                Navigation.PushAsync(new ProductView.ProductView(productId));
                            }
                            catch (Exception)
                            {
                            }
                        };
                        productDetailsImage.GestureRecognizers.Add(imageTapped);
                        return productDetailsImage;
                    })
                };
                var separatorline1 = new BoxView { HorizontalOptions = LayoutOptions.FillAndExpand, HeightRequest = 0.5, Color = Color.Silver, Margin = new Thickness(-20, 0) };
                // Heart image drawn as a circle with a black 3-unit border; the negative top
                // margin lifts it 30 units up toward the carousel.
                var productwishlistImage = new CachedImage() { Aspect = Aspect.AspectFit, DownsampleToViewSize = true, HeightRequest = 40, Margin = new Thickness(-25,-30,25,30), BackgroundColor = Xamarin.Forms.Color.Accent, HorizontalOptions = LayoutOptions.End, RetryCount = 3, RetryDelay = 250, TransparencyEnabled = false, VerticalOptions = LayoutOptions.FillAndExpand, Transformations = new List<ITransformation>() { new CircleTransformation() { BorderHexColor = "#000000", BorderSize = 3 } }, LoadingPlaceholder = Device.OnPlatform<string>("Icons/filledheart.png", "filledheart", "Icons/filledheart.png"), ErrorPlaceholder = Device.OnPlatform<string>("Icons/filledheart.png", "filledheart", "Icons/filledheart.png"), Source = Device.OnPlatform<string>("Icons/filledheart.png", "filledheart.png", "Icons/filledheart.png") };
                // Product title, filled from the service result's Title.
                productTitleLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Margin = new Thickness(10, 0,0,0),                    
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontAttributes = FontAttributes.Bold,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    TextColor=Color.Black,
                  
                };
                // Five read-only stars; item size is parsed from a string, 15 on iOS and Android
                // and 20 on other platforms.
                rating = new SfRating() { HorizontalOptions = LayoutOptions.StartAndExpand, ItemCount = 5, Margin = new Thickness(10, 0), ReadOnly = true, VerticalOptions = LayoutOptions.Center, ItemSize = Convert.ToInt32(Device.OnPlatform<string>("15", "15", "20")) };
                // Horizontal price row; it starts with the normal price label, and for deal
                // products the struck-through original price and the special price are appended
                // after load.
                priceStackLayout = new StackLayout() { HorizontalOptions = LayoutOptions.Start, Orientation = StackOrientation.Horizontal, Spacing = 15, Padding = new Thickness(10, 0, 0, 0) };
                productPriceLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    FontAttributes = FontAttributes.Bold
                };
                productSpecialPriceLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    FontAttributes = FontAttributes.Bold
                };
                // ExtendedLabel from the app's custom renderers supplies IsStrikeThrough, used
                // here to show the original price crossed out when a deal is active.
                productCostPriceLabel = new ExtendedLabel()
                {
                    HorizontalOptions = LayoutOptions.Start,
                    IsStrikeThrough=true,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    TextColor = Color.Gray
                };

                // This label stays in the row for deal products too, but then it keeps no text
                // because only the cost and special price labels are filled.
                priceStackLayout.Children.Add(productPriceLabel);
                // Attribute price line under the price row; the selection message handler clears
                // it on each update.
                productAtrributePriceLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    FontAttributes = FontAttributes.Bold
                };
                productDescriptionLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    Margin = new Thickness(10, 0, 10, 0)
                };
                var separatorline2 = new BoxView { HorizontalOptions = LayoutOptions.FillAndExpand, HeightRequest = 0.5, Color = Color.Silver, Margin = new Thickness(-20, 0) };
                // Static "Quantity" heading above the stepper.
                productQuentityLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Margin = new Thickness(10, 0, 0, 0),
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    Text = "Quantity"
                };
                // Stepper laid out as minus, value, plus from left to right.
                quantityStacklayout = new StackLayout() { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Fill, Orientation = StackOrientation.Horizontal, Spacing = 10, Padding = 5 };
                var plusImage = new CachedImage() { Aspect = Aspect.AspectFit, DownsampleToViewSize = true, HeightRequest = 24, HorizontalOptions = LayoutOptions.Center, RetryCount = 3, RetryDelay = 250, TransparencyEnabled = false, VerticalOptions = LayoutOptions.Center,LoadingPlaceholder = Device.OnPlatform<string>("Icons/plusQuentity.png", "plusQuentity", "Icons/plusQuentity.png"), ErrorPlaceholder = Device.OnPlatform<string>("Icons/plusQuentity.png", "plusQuentity", "Icons/plusQuentity.png"), Source = Device.OnPlatform<string>("Icons/plusQuentity.png", "plusQuentity", "Icons/plusQuentity.png") };
                var plusRecognizer = new TapGestureRecognizer();
                // The press animation is awaited before the count changes, so the value updates
                // about 100 ms after the tap.
                plusRecognizer.Tapped += async (s, args) =>
                {
                    await plusImage.ScaleTo(0.95, 50, Easing.BounceOut);
                    await plusImage.ScaleTo(1, 50, Easing.BounceIn);
                    // quantityLabel is assigned further down in the constructor, but this handler
                    // only runs after construction has finished, so the field is set by then.
                    int quentity = Convert.ToInt32(quantityLabel.Text);
                    quentity++;
                    quantityLabel.Text = "";
                    // The label text is the stored quantity; e.g. "3" becomes "4", and
                    // ValidateAttributes later parses it into orderProduct.Quantity.
                    quantityLabel.Text = quentity.ToString();
                };
                plusImage.GestureRecognizers.Add(plusRecognizer);
                var minusImage = new CachedImage() { Aspect = Aspect.AspectFit, DownsampleToViewSize = true, HeightRequest = 24, HorizontalOptions = LayoutOptions.Center, RetryCount = 3, RetryDelay = 250, TransparencyEnabled = false, VerticalOptions = LayoutOptions.Center,LoadingPlaceholder = Device.OnPlatform<string>("Icons/minusQuentity.png", "minusQuentity", "Icons/minusQuentity.png"), ErrorPlaceholder = Device.OnPlatform<string>("Icons/minusQuentity.png", "minusQuentity", "Icons/minusQuentity.png"), Source = Device.OnPlatform<string>("Icons/minusQuentity.png", "minusQuentity", "Icons/minusQuentity.png") };
                var minusRecognizer = new TapGestureRecognizer();
                // Decrements the displayed quantity after the press animation.
                minusRecognizer.Tapped += async (s, args) =>
                {
                    await minusImage.ScaleTo(0.95, 50, Easing.BounceOut);
                    await minusImage.ScaleTo(1, 50, Easing.BounceIn);
                    int quentity = Convert.ToInt32(quantityLabel.Text);
                    // Floors the quantity at 1: a tap at 1 returns without change, so the value
                    // never drops to 0.
                    if (quentity == 1)
                        return;
                    quentity--;
                    quantityLabel.Text = quentity.ToString();
                };
                minusImage.GestureRecognizers.Add(minusRecognizer);
                // Holds the current quantity as text, starting at "1"; both stepper handlers and
                // ValidateAttributes parse it with Convert.ToInt32.
                quantityLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Margin = new Thickness(10, 0, 0, 0),
                    VerticalOptions = LayoutOptions.Center,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    Text = "1",
                    TextColor=Color.Black
                };
                quantityStacklayout.Children.Add(minusImage);
                quantityStacklayout.Children.Add(quantityLabel);
                quantityStacklayout.Children.Add(plusImage);
                var separatorline3 = new BoxView { HorizontalOptions = LayoutOptions.FillAndExpand, HeightRequest = 0.5, Color = Color.Silver, Margin = new Thickness(-10, 0) };
                // Bottom bar with two equal star columns (5:5) in one 50-unit row: white Add to
                // Cart on the left, black Buy Now on the right.
                var cartLabel = new Grid()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand
                    ,
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    BackgroundColor = Color.White,
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition {Width = new GridLength(5, GridUnitType.Star)},
                        new ColumnDefinition {Width = new GridLength(5, GridUnitType.Star)}
                    },

                    RowDefinitions =
                    {
                        new RowDefinition {Height = new GridLength(50)}
                    }
                };
                var categoryStackLayout = new StackLayout() { HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.White };
                addtoCartLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    Text = "ADD TO CART",
                    TextColor = Color.Black,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                };
                categoryStackLayout.Children.Add(addtoCartLabel);
                // The recognizer is attached now, but its Tapped handler is added further down
                // once the whole layout exists, since the handler uses addtoCartLabel.
                var addToCartTapGestureRecognizer = new TapGestureRecognizer();
                categoryStackLayout.GestureRecognizers.Add(addToCartTapGestureRecognizer);
                var buyNowStackLayout = new StackLayout() { HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.Black };
                buyNowLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.White,
                    Text = "BUY NOW",
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                };
                // Same pattern as Add to Cart: the handler is wired further down after the layout
                // is assembled.
                var buyNowTapGestureRecognizer = new TapGestureRecognizer();
                buyNowStackLayout.GestureRecognizers.Add(buyNowTapGestureRecognizer);
                buyNowStackLayout.Children.Add(buyNowLabel);
                // Both containers start empty; the load completion adds the custom-field block to
                // MainCustmizationLayout and the attribute rows to mainAttributeStackLayout.
                MainCustmizationLayout = new StackLayout() { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Fill, BackgroundColor = Color.FromHex("#ebebeb") };
                mainAttributeStackLayout = new StackLayout() { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Fill, BackgroundColor = Color.FromHex("#ebebeb")};
                cartLabel.Children.Add(categoryStackLayout, 0, 0);
                cartLabel.Children.Add(buyNowStackLayout, 1, 0);

                // The order of these adds sets the vertical order on screen, so the attribute rows
                // appear below the quantity stepper.
                subMainStackLayout.Children.Add(productImageCarousel);
                subMainStackLayout.Children.Add(separatorline1);
                subMainStackLayout.Children.Add(productwishlistImage);
                subMainStackLayout.Children.Add(productTitleLabel);
                subMainStackLayout.Children.Add(rating);
                subMainStackLayout.Children.Add(priceStackLayout);
                subMainStackLayout.Children.Add(productAtrributePriceLabel);
                subMainStackLayout.Children.Add(productDescriptionLabel);
                subMainStackLayout.Children.Add(MainCustmizationLayout);
                subMainStackLayout.Children.Add(productQuentityLabel);
                subMainStackLayout.Children.Add(quantityStacklayout);
                subMainStackLayout.Children.Add(mainAttributeStackLayout);
                // Only the product content scrolls; the button bar is a sibling below the scroll
                // view in mainStackLayout, so it stays visible.
                var subMainScrollView = new ScrollView { Content = subMainStackLayout };
                StackLayout mainStackLayout = new StackLayout() { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor), Padding = new Thickness(0), Spacing = 0 };
                mainStackLayout.Children.Add(subMainScrollView);
                mainStackLayout.Children.Add(cartLabel);
                var topCategoryLayout = new StackLayout { BackgroundColor = Color.Transparent, Opacity = .7, HeightRequest = 50, Orientation = StackOrientation.Horizontal };
                var homeImage = new CachedImage() { Aspect = Aspect.AspectFit, DownsampleToViewSize = true, HeightRequest = 50, BackgroundColor = Xamarin.Forms.Color.Accent, Margin = new Thickness(20, 0), HorizontalOptions = LayoutOptions.StartAndExpand, RetryCount = 3, RetryDelay = 250, TransparencyEnabled = false, VerticalOptions = LayoutOptions.FillAndExpand, LoadingPlaceholder = Device.OnPlatform<string>("Icons/back.png", "back", "Icons/back.png"), ErrorPlaceholder = Device.OnPlatform<string>("Icons/back.png", "back", "Icons/back.png"), Source = Device.OnPlatform<string>("Icons/back.png", "back.png", "Icons/back.png") };
                var cartImage = new CachedImage() { Aspect = Aspect.AspectFill, DownsampleToViewSize = true, HeightRequest = 50, BackgroundColor = Xamarin.Forms.Color.Accent, Margin = new Thickness(20, 0), HorizontalOptions = LayoutOptions.End, RetryCount = 3, RetryDelay = 250, TransparencyEnabled = false, VerticalOptions = LayoutOptions.FillAndExpand, LoadingPlaceholder = Device.OnPlatform<string>("Icons/carttab.png", "carttab", "Icons/carttab.png"), ErrorPlaceholder = Device.OnPlatform<string>("Icons/carttab.png", "carttab", "Icons/carttab.png"), Source = Device.OnPlatform<string>("Icons/carttab.png", "carttab.png", "Icons/carttab.png") };
                topCategoryLayout.Children.Add(homeImage);
                topCategoryLayout.Children.Add(cartImage);
                // Add to Cart flow: connectivity check, tap guard, loading overlay, validation,
                // then either creating an order first or adding straight to the held order.
                addToCartTapGestureRecognizer.Tapped += async (s, args) =>
                {
                    try
                    {
                        // Offline taps only animate and alert; IsBuyNow is not touched, so the
                        // next tap is accepted.
                        if (!DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                        {
                            await addtoCartLabel.ScaleTo(0.95, 50, Easing.BounceOut);
                            await addtoCartLabel.ScaleTo(1, 50, Easing.BounceIn);
                            UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                            return;
                        }
                        // Ignores the tap while another Add to Cart or Buy Now tap is between
                        // setting and clearing the flag.
                        if (IsBuyNow)
                            return;
                        // Once the loading overlay is up, each exit path has to hide it:
                        // ValidateAttributes hides it on failure, the catch below hides it on
                        // exceptions, and the service callbacks hide it when replies arrive.
                        UserDialogs.Instance.ShowLoading("Loading", MaskType.Black);
                        IsBuyNow = true;
                        await addtoCartLabel.ScaleTo(0.95, 50, Easing.BounceOut);
                        await addtoCartLabel.ScaleTo(1, 50, Easing.BounceIn);
                        try
                        {
                            // A false result returns silently here because ValidateAttributes has
                            // already hidden the loading overlay and shown which attribute is
                            // missing.
                            if (await ValidateAttributes())
                            {

                                // No order ID yet, so one is requested first and the item is added
                                // from the reply; with an ID already held the item is added
                                // directly.
                                if (String.IsNullOrWhiteSpace(OrderId))
                                {
                                    // Connectivity is checked again because validation may have
                                    // awaited an alert in between.
                                    if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                                    {
                                        var cartClient = new OrderService.OrderClient(OrderService.OrderClient.EndpointConfiguration.wsHttpEndpoint);
                                        // Requests an order ID using the app ID plus the UserID,
                                        // LocationID and TokenID settings; the reply arrives
                                        // through AddOrderCompleted.
                                        cartClient.AddOrderAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                                        cartClient.AddOrderCompleted += (o, orderArgs) =>
                                        {
                                            // The reply is handled on the main thread because it
                                            // touches dialogs, labels and navigation.
                                            Device.BeginInvokeOnMainThread(async () =>
                                            {
                                                string error = null;
                                                // Error is checked before Cancelled, and both before
                                                // Result, because reading Result on a failed call
                                                // throws in generated service proxies.
                                                if (orderArgs.Error != null)
                                                {
                                                    error = orderArgs.Error.Message;
                                                }
                                                else if (orderArgs.Cancelled)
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
                                                    string orderId = orderArgs.Result;
                                                    // A null order ID with an empty UserID setting is
                                                    // treated as a guest user and offers a login prompt;
                                                    // with a UserID it only shows a toast.
                                                    if (orderId == null)
                                                    {
                                                        if (appConfig.GetSetting("UserID").ToString() == "")
                                                        {
                                                            UserDialogs.Instance.HideLoading();
                                                            UserDialogs.Instance.Confirm(new Acr.UserDialogs.ConfirmConfig()
                                                            {
                                                                CancelText = "Cancel",
                                                                Title = "Alert",
                                                                Message = "Please LogIn",
                                                                OkText = "Ok",
                                                                OnAction = (b) =>
                                                                {
                                                                    if (b)
                                                                    {
                                                                        // Confirming replaces the whole navigation stack
                                                                        // with StartPage and sets Login1.IsGest to false;
                                                                        // cancelling leaves the user on this page.
                                                                        Application.Current.MainPage = new StartPage();
                                                                        Login1.IsGest = false;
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
                                                        // Keeps the order ID so later taps skip this
                                                        // request, then adds the validated item.
                                                        OrderId = orderArgs.Result;
                                                        addToCart("addToCart");
                                                    }
                                                }

                                            });
                                        };
                                    }
                                    else
                                    {
                                        // Offline at this point: hides the overlay, clears the tap
                                        // guard so the user can retry, and alerts.
                                        UserDialogs.Instance.HideLoading();
                                        IsBuyNow = false;
                                        UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                                        return;
                                    }
                                }
                                else
                                    addToCart("addToCart");

                            }
                        }
                        catch (Exception ex)
                        {
                            // Shows the inner exception's message when there is one, otherwise the
                            // exception's own message, after hiding the overlay.
                            UserDialogs.Instance.HideLoading();
                            UserDialogs.Instance.Alert((ex.InnerException ?? ex).Message, "Info", "Ok");
                        }
                        // The guard is cleared once validation and the start of the service call
                        // are done, not when the service replies.
                        IsBuyNow = false;
                    }
                    catch (Exception e)
                    {

                    }
                };
                // Buy Now repeats the Add to Cart flow but passes "addToBuyNow", so a successful
                // add opens MyCart instead of showing a toast.
                buyNowTapGestureRecognizer.Tapped += async (s, args) =>
                {
                    try
                    {

                        if (!DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                        {
                            await buyNowLabel.ScaleTo(0.95, 50, Easing.BounceOut);
                            await buyNowLabel.ScaleTo(1, 50, Easing.BounceIn);
                            UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                            return;
                        }
                        // When another tap is already in progress this branch shows the
                        // connectivity alert text instead of returning silently.
                        if (!IsBuyNow)
                        {
                            IsBuyNow = true;
                            await buyNowLabel.ScaleTo(0.95, 50, Easing.BounceOut);
                            await buyNowLabel.ScaleTo(1, 50, Easing.BounceIn);
                            try
                            {
                                // Unlike Add to Cart, the loading overlay is shown after the press
                                // animation, inside the inner try.
                                UserDialogs.Instance.ShowLoading("Loading", MaskType.Black);
                                if (await ValidateAttributes())
                                {

                                    if (String.IsNullOrWhiteSpace(OrderId))
                                    {
                                        if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                                        {

                                            var cartClient = new OrderService.OrderClient(OrderService.OrderClient.EndpointConfiguration.wsHttpEndpoint);
                                            cartClient.AddOrderAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                                            // Same reply handling as Add to Cart, apart from the
                                            // caller string passed to addToCart.
                                            cartClient.AddOrderCompleted += (o, orderArgs) =>
                                            {
                                                Device.BeginInvokeOnMainThread(async () =>
                                                 {
                                                     string error = null;
                                                     if (orderArgs.Error != null)
                                                     {
                                                         error = orderArgs.Error.Message;
                                                     }
                                                     else if (orderArgs.Cancelled)
                                                     {
                                                         error = "Cancelled";
                                                     }

                                                     if (!String.IsNullOrEmpty(error))
                                                     {
                                                         IsBusy = false;
                                                         UserDialogs.Instance.HideLoading();
                                                         await DisplayAlert("Info", error, "OK");
                                                     }
                                                     else
                                                     {
                                                         string orderId = orderArgs.Result;
                                                         // Null order ID: the login prompt for an empty
                                                         // UserID, otherwise a toast.
                                                         if (orderId == null)
                                                         {
                                                             if (appConfig.GetSetting("UserID").ToString() == "")
                                                             {
                                                                 UserDialogs.Instance.HideLoading();
                                                                 UserDialogs.Instance.Confirm(new Acr.UserDialogs.ConfirmConfig()
                                                                 {
                                                                     CancelText = "Cancel",
                                                                     Title = "Alert",
                                                                     Message = "Please LogIn",
                                                                     OkText = "Ok",
                                                                     OnAction = (b) =>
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
                                                                 UserDialogs.Instance.HideLoading();
                                                             }
                                                         }
                                                         else
                                                         {
                                                             // Keeps the order ID for later taps, then adds the
                                                             // item and navigates to the cart on success.
                                                             OrderId = orderArgs.Result;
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
                                        addToCart("addToBuyNow");


                                }
                                else
                                {
                                    // Validation failed; ValidateAttributes has already hidden the
                                    // overlay and alerted, and this hides it again.
                                    UserDialogs.Instance.HideLoading();

                                }
                            }
                            catch (Exception ex)
                            {
                                // Exceptions from validation or from starting the order call end
                                // up here with the overlay hidden and the message shown.
                                UserDialogs.Instance.HideLoading();
                                UserDialogs.Instance.Alert((ex.InnerException ?? ex).Message, "Info", "Ok");
                            }

                            // Clears the guard after this tap's validation and service start, the
                            // same point as in Add to Cart.
                            IsBuyNow = false;
                        }
                        else
                        {
                            UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");                          
                        }
                    }

                    catch (Exception ex)
                    {

                    }


                };
                // The page is shown with empty labels first; GetProductDetails fills them in when
                // the service replies.
                Content = mainStackLayout;
                // Starts the asynchronous details load; the constructor returns before any data
                // arrives.
                GetProductDetails();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the product from the service and builds the data-dependent parts of the page:
        /// prices, custom-field rows and attribute rows. Without a connection it only alerts,
        /// leaving the page empty.
        /// </summary>
        public void GetProductDetails()
        {
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                try
                {
                    // The overlay is hidden on an error reply and also at the end of the
                    // completion handler.
                    UserDialogs.Instance.ShowLoading("Loading....");
                    var client = new ProductService.ProductClient(ProductService.ProductClient.EndpointConfiguration.wsHttpEndpoint);
                    // Passes the app ID, UserID setting, product ID, LocationID setting and the
                    // app token; the reply arrives through GetProductDetailsCompleted.
                    client.GetProductDetailsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), ProductId, appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());
                    client.GetProductDetailsCompleted += (o, e) =>
                    {
                        try
                        {
                            // UI updates are queued to the main thread; the HideLoading after this
                            // call runs as soon as the work is queued, which can be before it
                            // executes.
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
                                    UserDialogs.Instance.HideLoading();
                                    await DisplayAlert("Info", error, "OK");
                                    return;
                                }
                                else if (e.Result != null)
                                {
                                    // From here on productDetails is the service object, so the
                                    // message handler and ValidateAttributes work on this
                                    // instance's Attributes list.
                                    productDetails = e.Result;
                                    productImageCarousel.ItemsSource = e.Result.Images;
                                    productTitleLabel.Text = e.Result.Title;
                                    rating.Value = e.Result.Rating;
                                    productDescriptionLabel.Text = e.Result.Description;
                                    // Deal products show the original price struck through
                                    // followed by the special price, e.g. Price 999 and
                                    // SpecialPrice 799 show "₹ 999" crossed out then "₹ 799";
                                    // other products fill only the normal price label.
                                    if(productDetails.DealActive)
                                    {
                                        productSpecialPriceLabel.Text = "₹ " + e.Result.SpecialPrice;
                                        productCostPriceLabel.Text = "₹ " + e.Result.Price;
                                        priceStackLayout.Children.Add(productCostPriceLabel);
                                        priceStackLayout.Children.Add(productSpecialPriceLabel);
                                    }
                                   else
                                    {
                                        productPriceLabel.Text = "₹ " + e.Result.Price;
                                    }                                   
                                    // One block holds a row per custom field as "Name : value"
                                    // with a light separator under each; an empty CustomFields
                                    // list still adds the empty block.
                                    StackLayout customFieldsMainLayout = new StackLayout() { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Fill, BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor), Margin = 5 };
                                    StackLayout attributesMainLayout;
                                    foreach (var items in productDetails.CustomFields)
                                    {
                                        StackLayout customFields = new StackLayout() { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Fill, Orientation = StackOrientation.Horizontal, Padding = new Thickness(5,2), Spacing = 5 };
                                        // Fixed 100-unit width keeps the field names aligned in a
                                        // column.
                                        Label fieldLabel = new Label()
                                        {  WidthRequest=100,
                                            TextColor = Color.Black,
                                            HorizontalOptions = LayoutOptions.Start,
                                            FontAttributes = FontAttributes.Bold,
                                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                                        };
                                        fieldLabel.Text = items.FieldName+" : ";
                                        Label fieldValue = new Label() { TextColor = Color.Black,
                                            HorizontalOptions = LayoutOptions.Start,
                                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                                        };
                                        fieldValue.Text = items.FieldValue;
                                        var separatorline = new BoxView { HorizontalOptions = LayoutOptions.FillAndExpand, HeightRequest = 0.5, Color = Color.LightGray };
                                        customFields.Children.Add(fieldLabel);
                                        customFields.Children.Add(fieldValue);
                                        customFieldsMainLayout.Children.Add(customFields);
                                        customFieldsMainLayout.Children.Add(separatorline);
                                    }
                                    MainCustmizationLayout.Children.Add(customFieldsMainLayout);

                                    // Container for one tappable row per product attribute, added
                                    // under the quantity stepper.
                                    attributesMainLayout = new StackLayout() { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Fill, Margin = 5,BackgroundColor =Color.FromHex(AppSettings.AppPrimaryBackgroundColor) };
                                    // Each row's children are, in order, the bold display name,
                                    // the "Select ..." label, the price label and a separator; the
                                    // tap handler depends on the second and third positions.
                                    foreach (var item in productDetails.Attributes)
                                    {
                                        StackLayout mainattributesLayout = new StackLayout() { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Fill ,Padding=new Thickness(5,10) };
                                        var displayNameLabel = new Label()
                                        {
                                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                                            TextColor = Color.Black,
                                            FontAttributes = FontAttributes.Bold,
                                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                                        };
                                        displayNameLabel.Text = item.DisplayName;
                                        // These fields are overwritten on each pass, so afterwards
                                        // they refer to the last row's labels; the tap handler
                                        // reaches each row's labels through its children instead.
                                        attributesLabel = new Label()
                                        {
                                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                                            TextColor = Color.Black,
                                         
                                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                                        };
                                        attributesLabel.Text = "Select " + item.DisplayName;
                                        attributesPriceLabel = new Label()
                                        {
                                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                                            TextColor = Color.Black,
                                            FontAttributes = FontAttributes.Bold,
                                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                                            
                                        };
                                        
                                        // Flattens every attribute's keys into
                                        // ListOfProductAttributes.
                                        foreach (var attributList in item.AttributeData)
                                        {
                                            ListOfProductAttributes.Add(attributList);
                                        }
                                        var separatorline = new BoxView { HorizontalOptions = LayoutOptions.FillAndExpand, HeightRequest = 0.5, Color = Color.Silver };

                                        mainattributesLayout.Children.Add(displayNameLabel);
                                        mainattributesLayout.Children.Add(attributesLabel);
                                        mainattributesLayout.Children.Add(attributesPriceLabel);
                                        mainattributesLayout.Children.Add(separatorline);
                                        attributesMainLayout.Children.Add(mainattributesLayout);
                                        var attributeOptions = new TapGestureRecognizer();
                                        mainattributesLayout.GestureRecognizers.Add(attributeOptions);
                                        // The sender is the row StackLayout that owns the
                                        // recognizer.
                                        attributeOptions.Tapped += (ob, args) =>
                                        {
                                            var productAttributesStackLayout = ob as StackLayout;
                                            // Points lbl and price at this row's labels, so the
                                            // constructor's "AttributeList" handler writes its
                                            // selection text and price into this row.
                                            lbl = productAttributesStackLayout.Children[1] as Label;
                                            price = productAttributesStackLayout.Children[2] as Label;
                                            // Rows whose second or third child is not a Label do
                                            // not open the selection page.
                                            if (lbl == null) return;
                                            if (price == null) return;
                                            // Opens the selection page for the attribute captured
                                            // by this loop pass, so each row opens its own
                                            // attribute.
                                            Navigation.PushAsync(new PopupMultiSelectionAttributeList(item));

                                        };
                                    }
                                    mainAttributeStackLayout.Children.Add(attributesMainLayout);
                                }
                            });
                        }
                        catch (Exception)
                        {
                        }
                        // Runs right after the UI work is queued, and also after an error reply
                        // where the overlay was already hidden.
                        UserDialogs.Instance.HideLoading();
                    };
                }
                catch (Exception)
                {
                }
            }
            else
            {
                UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
            }
        }

        /// <summary>
        /// Sends the current orderProduct as an item of the order in OrderId; the caller string
        /// picks the outcome: "addToBuyNow" opens MyCart, any other value shows a success toast.
        /// </summary>
        public void addToCart(string caller)
        {
            try
            {
                var client = new OrderService.OrderClient(OrderService.OrderClient.EndpointConfiguration.wsHttpEndpoint);
                // orderProduct must already be filled by ValidateAttributes, so its price includes
                // selected extras multiplied by quantity.
                client.AddOrderItemAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, orderProduct, appConfig.GetSetting("TokenID").ToString());
                client.AddOrderItemCompleted += (o, args) =>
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
                        // Service errors and cancellation hide the overlay and show the message.
                        if (!String.IsNullOrEmpty(error))
                        {
                            IsBusy = false;
                            UserDialogs.Instance.HideLoading();
                            await DisplayAlert("Info", error, "OK");
                        }
                        else
                        {
                            var productsStatus = args.Result;
                            // A null result counts as a failed add: toast, hide the overlay, stop.
                            if (productsStatus == null)
                            {
                                UserDialogs.Instance.Toast("Problem adding product in cart!!");
                                UserDialogs.Instance.HideLoading();
                                return;
                            }
                            else
                            {
                                // Buy Now continues to the cart page; Add to Cart stays on this
                                // page.
                                if (caller == "addToBuyNow")
                                {
                                    await Navigation.PushAsync(new MyCart());
                                }
                                else
                                    UserDialogs.Instance.Toast("Item add in cart successfully..");
                            }
                            IsBusy = false;
                            UserDialogs.Instance.HideLoading();
                        }
                    });
                };
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fills orderProduct from the loaded product, the quantity label and the selected
        /// attribute keys, and returns false with an alert when a required attribute has nothing
        /// selected.
        /// </summary>
        async Task<bool> ValidateAttributes()
        {
            // Price and attribute list are reset at the start of each call, so a repeat tap builds
            // from scratch instead of adding to the previous totals.
            orderProduct.ProductId = productDetails.ProductId;
            if (productDetails.DealActive)
            {
                orderProduct.Price = productDetails.SpecialPrice;
            }
            else
            {
                orderProduct.Price = productDetails.Price;
            }
            // Quantity comes from the stepper label, which starts at "1" and never goes below 1.
            orderProduct.Quantity = Convert.ToInt32(quantityLabel.Text);
            // A fresh list each call, so attributes selected on an earlier tap do not linger.
            orderProduct.OrderProductAttributes = new ObservableCollection<OrderProductAttribute>();
            foreach (ProductAttribute productAttribute in productDetails.Attributes)
            {
                OrderProductAttribute attribute = new OrderProductAttribute();
                attribute.AttributeId = productAttribute.Id;
                attribute.AttributeKey = new ObservableCollection<OrderService.OrderProductAttributeKey>();
                // Collects the selected keys of one attribute with their prices and sums them into
                // that attribute's Price.
                foreach (var items in productAttribute.AttributeData)
                {
                    if (items.Selected)
                    {
                        OrderService.OrderProductAttributeKey attributeKey = new OrderService.OrderProductAttributeKey();
                        attributeKey.AttributeKeyId = items.KeyId;
                        attributeKey.Price = items.Price;
                        attribute.Price += attributeKey.Price;
                        attribute.AttributeKey.Add(attributeKey);
                    }
                }
                // Attributes with no selected key are left out of the order line; if the attribute
                // requires a selection the method hides the overlay, alerts and stops.
                if (attribute.AttributeKey.Count > 0)
                {
                    orderProduct.Price += attribute.Price;
                    orderProduct.OrderProductAttributes.Add(attribute);
                }
                else if (productAttribute.ValidationRequired)
                {
                    UserDialogs.Instance.HideLoading();
                    await DisplayAlert("Oops!!", "Please select " + productAttribute.DisplayName + " before proceeding", "Ok");
                    // Returning here leaves orderProduct partly filled and its price not yet
                    // multiplied by quantity.
                    return false;
                }


            }

            // Unit price including extras times quantity, e.g. base 500 plus extras 50 and 20
            // gives 570, and quantity 2 gives 1140.
            orderProduct.Price = orderProduct.Price * orderProduct.Quantity;
            return true;
        }

        /// <summary>
        /// Completion handler with the GetProductDetailsCompleted signature; it differs from the
        /// inline handler in GetProductDetails by always filling the normal price label, putting
        /// the special price into the struck-through label, adding no custom fields and placing
        /// attribute rows straight into mainAttributeStackLayout.
        /// </summary>
        private void ProductClientOnGetProductDetailsCompleted(object sender, GetProductDetailsCompletedEventArgs e)
        {
            try
            {
                // The overlay shown here is hidden after the UI work is queued, which can be
                // before that work runs.
                UserDialogs.Instance.ShowLoading("Loading....");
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

                    // On an error reply only the alert is shown; the overlay is hidden after the
                    // queued work is scheduled.
                    if (!String.IsNullOrEmpty(error))
                    {
                        await DisplayAlert("Info", error, "OK");
                        return;
                    }
                    else if (e.Result != null)
                    {
                        productDetails = e.Result;
                        productImageCarousel.ItemsSource = e.Result.Images;
                        productTitleLabel.Text = e.Result.Title;
                        productDescriptionLabel.Text = e.Result.Description;
                        productPriceLabel.Text = "₹ " + e.Result.Price;
                        // The struck-through label joins the price row only when SpecialPrice does
                        // not print as "0"; its text is set to the special price either way.
                        if (e.Result.SpecialPrice.ToString() != "0")
                        {
                            priceStackLayout.Children.Add(productCostPriceLabel);
                        }
                        productCostPriceLabel.Text = "₹ " + e.Result.SpecialPrice;
                        // Builds one tappable row per attribute with the same child order as in
                        // GetProductDetails, so the tap handler's positions 1 and 2 match.
                        foreach (var item in productDetails.Attributes)
                        {
                            StackLayout productAttributesStackLayout = new StackLayout() { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Fill, Padding = new Thickness(5, 10) };
                            var displayNameLabel = new Label()
                            {
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                TextColor = Color.Black,
                                FontAttributes = FontAttributes.Bold,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))

                            };
                            displayNameLabel.Text = item.DisplayName;
                            attributesLabel = new Label()
                            {
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                TextColor = Color.Black,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                            };
                            attributesLabel.Text = "Select " + item.DisplayName;
                            attributesPriceLabel = new Label()
                            {
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                TextColor = Color.Black,
                                FontAttributes = FontAttributes.Bold,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                            };
                            // Adds every key of this attribute to ListOfProductAttributes.
                            foreach (var attributList in item.AttributeData)
                            {
                                ListOfProductAttributes.Add(attributList);
                            }
                            // The negative horizontal margin stretches the separator 20 units past
                            // the row on each side.
                            var separatorline = new BoxView { HorizontalOptions = LayoutOptions.FillAndExpand, HeightRequest = 0.5, Color = Color.Silver,Margin=new Thickness (-20,0) };
                            productAttributesStackLayout.Children.Add(displayNameLabel);
                            productAttributesStackLayout.Children.Add(attributesLabel);
                            productAttributesStackLayout.Children.Add(attributesPriceLabel);
                            productAttributesStackLayout.Children.Add(separatorline);
                            mainAttributeStackLayout.Children.Add(productAttributesStackLayout);
                            var attributeOptions = new TapGestureRecognizer();
                            productAttributesStackLayout.GestureRecognizers.Add(attributeOptions);
                            // Same as the row handler in GetProductDetails: repoints lbl and price
                            // at this row's labels before opening the selection page.
                            attributeOptions.Tapped += (o, args) =>
                            {
                                var tappedLayout = o as StackLayout;
                                lbl = tappedLayout.Children[1] as Label;
                                price = tappedLayout.Children[2] as Label;
                                if (lbl == null) return;
                                if (price == null) return;
                                Navigation.PushAsync(new PopupMultiSelectionAttributeList(item));

                            };
                        }
                    }
                });
                UserDialogs.Instance.HideLoading();
            }
            catch (Exception)
            { UserDialogs.Instance.HideLoading(); }
        }
    }
}
