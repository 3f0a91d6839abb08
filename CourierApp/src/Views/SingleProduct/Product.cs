/*
 * Builds a product detail page in code: an image carousel with a wishlist heart, title, deal and
 * price labels, a quantity stepper with an ADD button, and collapsible Description and Details
 * panels. The constructor lays out the controls and then calls GetProductDetails, whose service
 * callback fills them in and adds the price row's controls and the Details panel. The ADD button
 * takes one of two paths. With no attributes, it creates an order and then calls addToCart.
 * Otherwise it opens an attribute popup. Selections that arrive on the "AttributeList" message
 * update the price label. A one-second timer, started in OnAppearing and stopped through a
 * generation counter in OnDisappearing, cycles a slide position.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FFImageLoading.Forms;

using CarouselView.FormsPlugin.Abstractions;

using Acr.UserDialogs;

using CourierApp.ProductService;
using CourierApp.AppData;
using CourierApp.OrderService;
using CourierApp.Views.ProductView;
using CourierApp.Views.Order;
using CourierApp.Views.PopUp;
using CourierApp.CustomRenders;
using CourierApp.Views.User;

using MelteRia;

namespace CourierApp.Views.SingleProduct
{
    /// <summary>
    /// A page for one product. Its constructor sets up all controls, the toolbar and the message
    /// subscription before any data arrives, so every handler below may run while productDetails
    /// still holds its empty default instance.
    /// </summary>
    public class Product : ContentPage
    {
        /// <summary>
        /// Reads stored settings such as DeviceWidth, UserID, TokenID and LocationID. Several
        /// handlers call ToString on the result, so each of these settings must exist when it is
        /// read.
        /// </summary>
        AppConfig appConfig = new AppConfig();

        CarouselViewControl productImageCarousel;
        CachedImage productDetailsImage;
        Label productTitleLabel;
        Label LabelProductDescription;
        Label productPriceLabel, productSpecialPriceLabel;
        Image ImageDec, ImageInc;
        Label LabelQty;
        /// <summary>
        /// Public static flag; this class never reads or writes it.
        /// </summary>
        public static bool IsGest;
        /// <summary>
        /// Quantity chosen with the stepper. It starts at 1 and the minus handler never takes it
        /// below 1. addToCart multiplies the unit price by it, and the attribute path copies it
        /// onto productDetails.
        /// </summary>
        int OrderQuantity = 1;
        Label productAtrributePriceLabel;
        Label productCostPriceLabel;


        Image ImageDesctiptionDownArrow, ImageDetailDownArrow;
        Frame FrameDetail;

        /// <summary>
        /// Set from the AddOrder result in ButtonAdd_Clicked, then read by addToCart when it adds
        /// the line item to that order.
        /// </summary>
        string OrderId = "";
        /// <summary>
        /// Rebuilt by the "AttributeList" handler as a comma list of the selected option names, for
        /// example "Cheese, Olives, ".
        /// </summary>
        Label lbl = new Label { HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };
        /// <summary>
        /// Rebuilt by the "AttributeList" handler with the summed price of the selected options in
        /// the attribute that was just changed.
        /// </summary>
        Label price = new Label { HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };
        Button ButtonAdd;
        CachedImage myWishListImage;
        StackLayout StackLayoutPrice, StackLayoutForProductDetail, mainAttributeStackLayout, MainCustmizationLayout, StackLayoutDailyDeals, StackLayoutDetailOfProduct, StackLayoutIncDec;
        /// <summary>
        /// Expanded state of the Description and Details panels. Each panel has two tap handlers,
        /// one on the arrow and one on the header row, and both flip the same flag, so the two
        /// entry points stay in step.
        /// </summary>
        bool VisibleDescription = false, VisibleDetail = false;
        /// <summary>
        /// Holds the custom-field rows. It is created only in the GetProductDetails callback, and
        /// the Details frame that opens it is added to the page in that same step.
        /// </summary>
        StackLayout subMainCustom;
        Label LabelDeals, LabelTimeFormat;
        Image ImageEggMark;
        StackLayout StackLayoutProductDescription;
        Label LabelEggMark, LabelViews;

        /// <summary>
        /// Product key passed to GetProductDetailsAsync. It is also copied into productData so the
        /// wishlist tap can send it.
        /// </summary>
        string ProductId;

        /// <summary>
        /// Device width in layout units, read once in the constructor. The carousel and its images
        /// use widths / 1.3 as their height, so 390 gives 300.
        /// </summary>
        double widths;

        /// <summary>
        /// Starts as an empty instance and is replaced by the service result in GetProductDetails.
        /// The attribute handler, ButtonAdd_Clicked and addToCart all read whichever instance is
        /// current.
        /// </summary>
        ProductDetails productDetails = new ProductDetails();
        /// <summary>
        /// BindingContext of the wishlist heart. Its InWishList value drives the two data triggers
        /// that swap the heart image.
        /// </summary>
        ProductData productData = new ProductData();

        OrderProductAttribute orderProductAttribute = new OrderProductAttribute();

        /// <summary>
        /// Refilled on every "AttributeList" message with the option entries of the attribute that
        /// was just changed.
        /// </summary>
        public ObservableCollection<AttributeKeys> ListOfProductAttributes = new ObservableCollection<AttributeKeys>();

        /// <summary>
        /// A client created once with the page; the service calls below each create their own
        /// client.
        /// </summary>
        ProductClient productClient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);

        /// <summary>
        /// Source for the slide timer. The tick only counts positions when this collection has
        /// items.
        /// </summary>
        public ObservableCollection<ProductDetails> time =
    new ObservableCollection<ProductDetails>();
        /// <summary>
        /// Current slide index, kept in the range 0 to time.Count - 1 by the tick.
        /// </summary>
        int SlidePosition = 0;
        /// <summary>
        /// Work done on each timer tick. It always returns true, so the generation check in
        /// OnAppearing is the only thing that stops a timer.
        /// </summary>
        Func<bool> slideTimerTick;
        /// <summary>
        /// Incremented each time the page appears or disappears. A timer keeps running only while
        /// the value it captured still equals this field.
        /// </summary>
        int slideTimerGeneration;

        /// <summary>
        /// Stores the product id, sets the title and wires the timer, the message and the toolbar.
        /// It builds the layout tree and ends by starting the details request. Any exception while
        /// building is caught, and the page is then left with whatever content was set.
        /// </summary>
        public Product(string productId, string name)
        {
            ProductId = productId;
            productData.ProductId = productId;

            this.Title = name;

            // With an empty collection the tick returns true without changing anything, so the
            // timer keeps polling until items appear.
            slideTimerTick = () => {

                if (time.Count == 0)
                {
                    return true;
                }
                // Advances and wraps the index. With three items the label shows 1, 2, 0, 1 and so
                // on, one value per second.
                SlidePosition = SlidePosition + 1;
                if (SlidePosition == time.Count)
                {
                    SlidePosition = 0;
                }
                // Shares LabelTimeFormat with the deal end time set in GetProductDetails. Whenever
                // time has items, this write replaces that text.
                LabelTimeFormat.Text = SlidePosition.ToString();

                return true;
            };

            // Parses the stored DeviceWidth setting. A missing or non-numeric value throws here,
            // before the try block below, so construction fails.
            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());


            // Receives an updated attribute from any sender on "AttributeList". It writes the
            // attribute back into productDetails, then recomputes the displayed total from every
            // selected option across all attributes.
            MessagingCenter.Subscribe<object, ProductAttribute>(this, "AttributeList", (s, selectedAttribute) =>
            {
                try
                {
                    // Clears the option summary and the attribute price label first, so a failure
                    // further down leaves them empty.
                    lbl.Text = "";
                    double pricess = 0;
                    productAtrributePriceLabel.Text = "";
                    // Replaces the stored attribute at the position IndexOf finds, which depends
                    // on the attribute type's equality. If nothing matches, IndexOf returns -1,
                    // the indexer throws, and the catch below drops the update.
                    productDetails.Attributes[productDetails.Attributes.IndexOf(selectedAttribute)] = selectedAttribute;

                    ListOfProductAttributes.Clear();
                    // One pass both refills the list and builds the name summary and price sum for
                    // this one attribute only.
                    foreach (var item in selectedAttribute.AttributeData)
                    {
                        ListOfProductAttributes.Add(item);

                        if (item.Selected == true)
                        {
                            lbl.Text = lbl.Text + item.Name + ", ";
                            pricess = pricess + item.Price;
                        }
                    }
                    // At this point the sum holds only the changed attribute's selected options,
                    // for example 20 + 15 gives "35".
                    price.Text = pricess.ToString();

                    // Reset before the second pass, which totals the selected options across all
                    // attributes, not just the changed one.
                    pricess = 0;
                    foreach (var item in productDetails.Attributes)
                    {
                        foreach (var item1 in item.AttributeData)
                        {
                            if (item1.Selected == true)
                            {
                                pricess = pricess + item1.Price;
                            }
                        }
                    }


                    // Base price plus all selected option prices. With a price of 100 and selected
                    // options costing 20, 15 and 10, the label shows "₹ 145".
                    productPriceLabel.Text = "₹ " + (productDetails.Price + pricess);
                }
                catch (Exception ex)
                {
                }
            });

            // Device.OnPlatform takes iOS, Android and Windows Phone values in that order. Android
            // uses a resource name, while the other two use file paths under Icons.
            var CartButton = new ToolbarItem
            {
                Icon = (FileImageSource)Device.OnPlatform("Icons/carttab.png", "carttab", "Icons/carttab.png")
            };

            // Opens the cart page on top of this one.
            CartButton.Clicked += async (s, e) => {
                await this.Navigation.PushAsync(new MyCart());
            };

            var FilterButton = new ToolbarItem
            {
                Icon = (FileImageSource)Device.OnPlatform("Icons/filter.png", "filter", "Icons/filter.png")
            };
            FilterButton.Clicked += async (s, e) => {
                return;
            };
            // The cart item is added to the toolbar before the body is built, so it appears even
            // if the layout code below throws.
            this.ToolbarItems.Add(CartButton);

            new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
            try
            {
                // Root container; its only child is the ScrollView that wraps
                // StackLayoutForProductDetail.
                StackLayout MainStackLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                    Padding = new Thickness(0),
                    Spacing = 0
                };
                // Vertical stack inside the ScrollView. Its order is the image grid, the detail
                // block, the attribute price label and the Description frame. The Details frame is
                // appended only after custom fields load.
                StackLayoutForProductDetail = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };


                #region Create ImageWithShareIcon

                // A one-cell grid, so the carousel and the heart row are layered in the same cell,
                // with the heart row on top because it is added second.
                var bodyStackLayout = new Grid()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    ColumnDefinitions =
                    {
                       new ColumnDefinition{Width = new GridLength(1,GridUnitType.Star)},
                    },
                    RowDefinitions =
                    {
                       new RowDefinition{ Height =  new GridLength(1,GridUnitType.Auto)},
                    },
                    RowSpacing = 0,
                    Margin = new Thickness(-5, 0)
                };
                StackLayoutForProductDetail.Children.Add(bodyStackLayout);

                #region CreateImageCarousel


                // The carousel's ItemsSource is set only in GetProductDetails. Until then it shows
                // no pages.
                productImageCarousel = new CarouselViewControl
                {
                    InterPageSpacing = 10,
                    AnimateTransition = true,
                    VerticalOptions = LayoutOptions.Fill,
                    HeightRequest = widths / 1.3,
                    CurrentPageIndicatorTintColor = Color.Red,
                    Margin = new Thickness(-10, -5),
                    ShowIndicators = true,
                    ItemTemplate = new DataTemplate(() =>
                    {
                        productDetailsImage = new CachedImage
                        {
                            Aspect = Aspect.AspectFit,
                            DownsampleToViewSize = true,
                            HeightRequest = widths / 1.3,
                            Margin = new Thickness(0, 15, 0, 0),
                            HorizontalOptions = LayoutOptions.Center,
                            BackgroundColor = Color.Transparent,
                            RetryCount = 3,
                            RetryDelay = 250,
                            VerticalOptions = LayoutOptions.Start,
                            LoadingPlaceholder = (FileImageSource)Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                            ErrorPlaceholder = (FileImageSource)Device.OnPlatform("Icons/error.png", "error", "Icons/error.png")
                        };
                        // Binds each page image to the item's MediaURL property.
                        productDetailsImage.SetBinding(CachedImage.SourceProperty, new Binding("MediaURL"));

                        // A tap on any carousel image opens the full image view for this product,
                        // but only once the loaded details report at least one image.
                        var tap = new TapGestureRecognizer();
                        tap.Tapped += (sender, e) =>
                        {
                            if (productDetails.Images != null && productDetails.Images.Count > 0)
                            {
                                try
                                {
                                    // PushAsync is not awaited, so the try block only catches
                                    // exceptions thrown before the navigation's first await.
                                    this.Navigation.PushAsync(new ProductView.ProductView(productId));
                                }
                                catch (Exception ex)
                                {

                                }
                            }

                        };
                        productDetailsImage.GestureRecognizers.Add(tap);
                        return productDetailsImage;
                    })
                };

                // Placed in cell 0,0; the heart row is added to the same cell next.
                bodyStackLayout.Children.Add(productImageCarousel, 0, 0);

                #endregion

                #region WishList Button

                // Right-aligned horizontal row that holds the wishlist heart over the image.
                var HeaderStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.End,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.Transparent,
                    Margin = new Thickness(0, 0, 8, 0),

                };

                // Shares cell 0,0 with the carousel, so this row draws over the top-right of the
                // image.
                bodyStackLayout.Children.Add(HeaderStackLayout, 0, 0);

                // Created and styled, but never added to a layout in this class.
                LabelViews = new Label
                {
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.End,
                    FontAttributes = FontAttributes.Bold,
                    Margin = new Thickness(0,20,0,0)
                };



                // The heart has no Source of its own; the two data triggers below set it from
                // productData.InWishList.
                myWishListImage = new CachedImage()
                {
                    BindingContext = productData,
Aspect = Aspect.AspectFit,
                    DownsampleToViewSize = true,
                    HeightRequest = 28,
                    HorizontalOptions = LayoutOptions.End,

                    RetryCount = 3,
                    RetryDelay = 250,
                    VerticalOptions = LayoutOptions.End
                };

                // When InWishList is true, this trigger sets the filled heart image.
                DataTrigger trigger = new DataTrigger(typeof(CachedImage))
                {
                    Value = true
                };
               

                trigger.Setters.Add(new Setter
                {
                    Property = CachedImage.SourceProperty,
                    Value = Device.OnPlatform("Icons/filledheart.png", "filledheart.png", "Icons/filledheart.png")
                });
                trigger.Binding = new Binding("InWishList");
                myWishListImage.Triggers.Add(trigger);

                //False
                trigger = new DataTrigger(typeof(CachedImage))
                {
                    Value = false
                };

                // The second trigger sets the outline heart when InWishList is false, so each
                // boolean value maps to one of the two images.
                trigger.Setters.Add(new Setter
                {
                    Property = CachedImage.SourceProperty,
                    Value = Device.OnPlatform("Icons/unfilledheart.png", "unfilledheart", "Icons/unfilledheart.png")
                });

                trigger.Binding = new Binding("InWishList");
                myWishListImage.Triggers.Add(trigger);

                // Toggles the wishlist state for the product bound to the tapped heart and sends
                // the matching add or remove call to the service.
                var myWishListTap = new TapGestureRecognizer();

                myWishListTap.Tapped += (sender, e) =>
                {
                    try
                    {
                        // Reads the product from the tapped image's BindingContext, which is
                        // productData, so the tap acts on this page's product.
                        ProductData tappedProduct = ((CachedImage)sender).BindingContext as ProductData;

                        if (tappedProduct != null)
                        {

                            // Chooses the call from the state before the toggle. A heart that was
                            // in the wishlist sends a remove, and one that was not sends an add.
                            if (tappedProduct.InWishList == true)
                            {
                                // The flag flips before the service replies, so the triggers swap
                                // the heart at once. The completed handlers only show a message
                                // and do not reset the flag.
                                tappedProduct.InWishList = !tappedProduct.InWishList;

                                ProductClient productclient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                // Sends the app id, the stored user id and token, and the product
                                // id.
                                productclient.RemoveFromWishlistAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), tappedProduct.ProductId, appConfig.GetSetting("TokenID").ToString());
                                // Each tap uses its own client with its own completed handler, so
                                // replies from different taps run separate handlers.
                                productclient.RemoveFromWishlistCompleted += Productclient_RemoveFromWishlistCompleted;
                            }
                            else
                            {
                                tappedProduct.InWishList = !tappedProduct.InWishList;

                                ProductClient productclient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                                productclient.AddToWishlistAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), tappedProduct.ProductId, appConfig.GetSetting("TokenID").ToString());
                                productclient.AddToWishlistCompleted += Productclient_AddToWishlistCompleted;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }

                };
                // The tap recognizer goes on the heart image itself, which is also why the sender
                // can be cast to CachedImage above.
                myWishListImage.GestureRecognizers.Add(myWishListTap);
                HeaderStackLayout.Children.Add(myWishListImage);

                #endregion

                #endregion

                #region CreateProductDetailsStackLayout

                // Holds the deal row, the title and the price row, with 15-unit side margins.
                StackLayoutDetailOfProduct = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(15, 5, 15, 0)
                };


                // Deal row; LabelDeals stretches on the left and LabelTimeFormat sits beside it.
                // Both stay empty unless the loaded product has an active deal.
                StackLayoutDailyDeals = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                };
                StackLayoutDetailOfProduct.Children.Add(StackLayoutDailyDeals);

                LabelDeals = new Label
                {
                    TextColor = Color.White,
                    BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontAttributes = FontAttributes.Bold,
                };
                StackLayoutDailyDeals.Children.Add(LabelDeals);

                // Shows the deal end time after loading, and also receives the slide position from
                // the timer tick.
                LabelTimeFormat = new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor)
                };
                StackLayoutDailyDeals.Children.Add(LabelTimeFormat);
                #endregion
                #region Product TitleLabel

                // Single line; long titles are cut at the end.
                productTitleLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    LineBreakMode = Xamarin.Forms.LineBreakMode.TailTruncation,
                    FontSize = 17,
                    TextColor = Color.Gray,
                    FontAttributes = FontAttributes.Bold
                };

                StackLayoutDetailOfProduct.Children.Add(productTitleLabel);



                // Row holding the diet icon and its text. The callback fills both, but this row is
                // not added to a parent in this class.
                StackLayout egg = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                };

                ImageEggMark = new Image
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 15,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(3, 0, 0, 0)
                };

                egg.Children.Add(ImageEggMark);

                LabelEggMark = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Margin = new Thickness(5, 0, 0, 0),
                    LineBreakMode = Xamarin.Forms.LineBreakMode.TailTruncation,
                    FontSize = 17,
                    TextColor = Color.Silver,
                    VerticalOptions = LayoutOptions.Center
                };

                egg.Children.Add(LabelEggMark);


                // Price row. It starts with only productPriceLabel. GetProductDetails later
                // appends the deal price labels, the quantity stepper and the ADD button, in that
                // order.
                StackLayoutPrice = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Start,
                    Margin = new Thickness(0, -10, 0, 0)
                };



                // Shows the regular price when there is no active deal, and shows the base price
                // plus options after an "AttributeList" message.
                productPriceLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    VerticalOptions = LayoutOptions.Center,
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    FontAttributes = FontAttributes.Bold,
                };

                // Shows the special price; it is added to the row only when a deal is active.
                productSpecialPriceLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    VerticalOptions = LayoutOptions.Center,
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    FontAttributes = FontAttributes.Bold,
                };

                // Struck-through label that shows the regular price next to the special price
                // during a deal.
                productCostPriceLabel = new ExtendedLabel
                {
                    HorizontalOptions = LayoutOptions.Start,
                    IsStrikeThrough = true,
                    VerticalOptions = LayoutOptions.Center,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    TextColor = Color.Gray,
                };

                StackLayoutPrice.Children.Add(productPriceLabel);


                // Emptied by the "AttributeList" handler; it sits below the price row in the outer
                // stack.
                productAtrributePriceLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    VerticalOptions = LayoutOptions.Center,
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    FontAttributes = FontAttributes.Bold,
                };

                #endregion

                #region IncDecStackLayout

                // Minus, count and plus; this group goes into the price row only after details
                // load.
                StackLayoutIncDec = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.EndAndExpand
                };

                // Windows Phone uses minus.png here, while iOS uses minusicon.png.
                ImageDec = new Image
                {
                    HeightRequest = 24,
                    HorizontalOptions = LayoutOptions.Start,
                    Source = (FileImageSource)Device.OnPlatform("Icons/minusicon.png", "minusicon", "Icons/minus.png")
                };

                var tapGestureRecognizerDec = new TapGestureRecognizer();
                tapGestureRecognizerDec.Tapped += ImageDecTapGesture_Tapped;

                ImageDec.GestureRecognizers.Add(tapGestureRecognizerDec);
                StackLayoutIncDec.Children.Add(ImageDec);

                // Starts at "1" to match the initial OrderQuantity; both step handlers write the
                // new value here.
                LabelQty = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    TextColor = Color.Black,
                    VerticalOptions = LayoutOptions.Center,
                    Text = "1"
                };
                StackLayoutIncDec.Children.Add(LabelQty);

                ImageInc = new Image
                {
                    HeightRequest = 24,
                    HorizontalOptions = LayoutOptions.Start,
                    Source = (FileImageSource)Device.OnPlatform("Icons/plusicon.png", "plusicon", "Icons/plusicon.png")
                };

                var tapGestureRecognizerInc = new TapGestureRecognizer();
                tapGestureRecognizerInc.Tapped += ImageIncTapGesture_Tapped;
                ImageInc.GestureRecognizers.Add(tapGestureRecognizerInc);
                StackLayoutIncDec.Children.Add(ImageInc);

                // Appended to the price row after details load. Its handler decides between a
                // direct cart add and the attribute popup.
                ButtonAdd = new Button
                {
                    Text = "ADD",
                    HorizontalOptions = LayoutOptions.End,
                    WidthRequest = 60,
                    VerticalOptions = LayoutOptions.Center,
                    BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                    TextColor = Color.FromHex("#ffffff")
                };
                ButtonAdd.Clicked += ButtonAdd_Clicked;


                #endregion

                #region Descriptions

                // Rounded, shadowed card for the collapsible description; its negative top margin
                // pulls it up toward the price row.
                Frame FrameDescription = new Frame()
                {
                    Padding = new Thickness(2),
                    HasShadow = true,
                    CornerRadius = 10,
                    Margin = new Thickness(8, -8, 8, 5),
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                };

                // Card body: the tappable header row first, then the hidden description block.
                StackLayout stackLayoutMain = new StackLayout()
                {

                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Padding = 5
                };

                // Header row; a tap anywhere on it toggles the description, the same as tapping
                // the arrow.
                StackLayout StackLayoutMain = new StackLayout()
                {

                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    Padding = 10,
                };

                var tapGestureRecognizerDescription = new TapGestureRecognizer();
                tapGestureRecognizerDescription.Tapped += StackLayoutDescriptionTapGesture_Tapped;
                StackLayoutMain.GestureRecognizers.Add(tapGestureRecognizerDescription);

                Label labelmain = new Label
                {
                    Text = "Description",
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    FontAttributes = FontAttributes.Bold,

                    VerticalOptions = LayoutOptions.Center
                };

                StackLayoutMain.Children.Add(labelmain);

                // Left-pointing arrow means collapsed; the toggles swap it for the down arrow when
                // the panel opens.
                ImageDesctiptionDownArrow = new Image
                {
                    Source = (FileImageSource)Device.OnPlatform("Icons/dropleft.png", "dropleft", "Icons/dropleft.png"),
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    IsVisible = true,
                    HeightRequest = 30
                };
                var tapGestureOpneDemoMenu = new TapGestureRecognizer();
                tapGestureOpneDemoMenu.Tapped += ImageDesctiptionDownArrowTapGesture_Tapped;

                ImageDesctiptionDownArrow.GestureRecognizers.Add(tapGestureOpneDemoMenu);
                StackLayoutMain.Children.Add(ImageDesctiptionDownArrow);



                // Starts hidden, matching VisibleDescription = false.
                StackLayoutProductDescription = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    IsVisible = false,
                    Margin = new Thickness(15, 0)
                };

                LabelProductDescription = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    VerticalOptions = LayoutOptions.Center
                };
                StackLayoutProductDescription.Children.Add(LabelProductDescription);

                stackLayoutMain.Children.Add(StackLayoutMain);
                stackLayoutMain.Children.Add(StackLayoutProductDescription);

                FrameDescription.Content = stackLayoutMain;


                #region Other Details

                // Details card. It is added to the page only when the loaded product has custom
                // fields.
                FrameDetail = new Frame()
                {

                    Padding = new Thickness(2),
                    HasShadow = true,
                    CornerRadius = 10,
                    Margin = new Thickness(8, 0, 8, 5),
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                };

                // Card body: the header row and then MainCustmizationLayout, which later receives
                // subMainCustom.
                StackLayout stackLayoutDetial = new StackLayout()
                {

                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Padding = 5
                };


                // Header row; a tap on it toggles the details panel, like the arrow does.
                StackLayout StackLayoutDetail = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    Padding = 10,
                };

                var tapGestureRecognizerDetail = new TapGestureRecognizer();
                tapGestureRecognizerDetail.Tapped += StackLayoutDetailTapGesture_Tapped;

                StackLayoutDetail.GestureRecognizers.Add(tapGestureRecognizerDetail);

                Label labelP = new Label
                {
                    Text = "Details",
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    FontAttributes = FontAttributes.Bold,
                    VerticalOptions = LayoutOptions.Center
                };
                StackLayoutDetail.Children.Add(labelP);

                // Same collapsed and expanded icons as the description arrow.
                ImageDetailDownArrow = new Image
                {
                    Source = (FileImageSource)Device.OnPlatform("Icons/dropleft.png", "dropleft", "Icons/dropleft.png"),
                    HeightRequest = 30,
                    IsVisible = true,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Center
                };
                var tapGestureOpneDetail = new TapGestureRecognizer();
                tapGestureOpneDetail.Tapped += ImageDetailDownArrowTapGesture_Tapped;

                ImageDetailDownArrow.GestureRecognizers.Add(tapGestureOpneDetail);
                StackLayoutDetail.Children.Add(ImageDetailDownArrow);

                stackLayoutDetial.Children.Add(StackLayoutDetail);

                // The card's content is ready now, but the card stays off the page until custom
                // fields load.
                FrameDetail.Content = stackLayoutDetial;

                #endregion

                // Light grey container that the load callback appends a blank inner stack to.
                mainAttributeStackLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    BackgroundColor = Color.FromHex("#ebebeb")

                };

                // Holder for subMainCustom; it is placed inside the Details card below.
                MainCustmizationLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,

                };

                #endregion

                // The detail block follows the image grid in the scrolling stack.
                StackLayoutForProductDetail.Children.Add(StackLayoutDetailOfProduct);

                // Adds the price row after the deal row and title, at the end of the detail block.
                StackLayoutDetailOfProduct.Children.Add(StackLayoutPrice);

                StackLayoutForProductDetail.Children.Add(productAtrributePriceLabel);

                StackLayoutForProductDetail.Children.Add(FrameDescription);


                // Adds the holder for custom-field rows below the Details header.
                stackLayoutDetial.Children.Add(MainCustmizationLayout);

                // Wraps the entire detail stack so long descriptions and field lists can scroll.
                ScrollView ScrollView = new ScrollView();
                ScrollView.Content = StackLayoutForProductDetail;


                MainStackLayout.Children.Add(ScrollView);

                // The page shows the empty layout at once; GetProductDetails fills it in when the
                // service replies.
                this.Content = MainStackLayout;

                // Starts the request last, after every control its callback writes to has been
                // created.
                GetProductDetails();
            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// Starts a fresh one-second timer each time the page appears, tagged with a new generation
        /// number.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Captures the incremented value. A timer from an earlier appearance now fails the
            // comparison and stops on its next tick.
            int generation = ++slideTimerGeneration;
            // The && short-circuits: a stale timer returns false without running the tick, and
            // Device.StartTimer stops on false. A current timer returns the tick's true and keeps
            // running.
            Device.StartTimer(TimeSpan.FromSeconds(1), () => generation == slideTimerGeneration && slideTimerTick());
        }

        /// <summary>
        /// Invalidates the running timer, so it stops within one second of the page disappearing.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            slideTimerGeneration++;
        }

        /// <summary>
        /// No upper bound is applied; each tap adds one and updates the label.
        /// </summary>
        private void ImageIncTapGesture_Tapped(object sender, EventArgs e)
        {
            OrderQuantity++;
            LabelQty.Text = OrderQuantity.ToString();
        }

        /// <summary>
        /// Keeps the quantity at 1 or more; a tap at 1 does nothing.
        /// </summary>
        private void ImageDecTapGesture_Tapped(object sender, EventArgs e)
        {
            if (OrderQuantity > 1)
            {
                OrderQuantity--;
                LabelQty.Text = OrderQuantity.ToString();
            }
        }

        /// <summary>
        /// Shows or hides the custom-field rows and swaps the arrow icon. It depends on
        /// subMainCustom, which exists once the Details card is on screen.
        /// </summary>
        private void ImageDetailDownArrowTapGesture_Tapped(object sender, EventArgs e)
        {
            if (VisibleDetail == true)
            {
                VisibleDetail = false;
                subMainCustom.IsVisible = false;
                ImageDetailDownArrow.Source = (FileImageSource)Device.OnPlatform("Icons/dropleft.png", "dropleft", "Icons/dropleft.png");

            }
            else
            {
                VisibleDetail = true;
                subMainCustom.IsVisible = true;
                ImageDetailDownArrow.Source = (FileImageSource)Device.OnPlatform("Icons/dropdown.png", "dropdown", "Icons/dropdown.png");

            }
        }

        /// <summary>
        /// Shows or hides the description block and swaps the arrow icon; it shares
        /// VisibleDescription with the header-row handler.
        /// </summary>
        private void ImageDesctiptionDownArrowTapGesture_Tapped(object sender, EventArgs e)
        {
            if (VisibleDescription == true)
            {
                VisibleDescription = false;
                StackLayoutProductDescription.IsVisible = false;
                ImageDesctiptionDownArrow.Source = (FileImageSource)Device.OnPlatform("Icons/dropleft.png", "dropleft", "Icons/dropleft.png");

            }
            else
            {
                VisibleDescription = true;
                StackLayoutProductDescription.IsVisible = true;
                ImageDesctiptionDownArrow.Source = (FileImageSource)Device.OnPlatform("Icons/dropdown.png", "dropdown", "Icons/dropdown.png");

            }
        }

        /// <summary>
        /// Pulses the heart after the add call finishes, then shows an alert only if the call
        /// failed or was cancelled. Success shows nothing.
        /// </summary>
        private async void Productclient_AddToWishlistCompleted(object sender, AddToWishlistCompletedEventArgs e)
        {
            // Two 50 ms scale steps: shrink to 0.9, then return to full size.
            await myWishListImage.ScaleTo(0.9, 50, Easing.BounceOut);
            await myWishListImage.ScaleTo(1, 50, Easing.BounceIn);

            // Moves the alert to the main thread, because the completed event may be raised
            // elsewhere.
            Device.BeginInvokeOnMainThread(async () =>
            {
                string msg = null;
                // An error takes priority over cancellation; with neither, msg stays null and no
                // alert appears.
                if (e.Error != null)
                {
                    msg = e.Error.Message;
                }
                else if (e.Cancelled)
                {
                    msg = "Cancelled";
                }

                if (!string.IsNullOrEmpty(msg))
                {
                    await DisplayAlert("Info", msg, "OK");
                    return;
                }
            });
        }
        /// <summary>
        /// Mirrors the add handler for a remove call: a pulse, then an alert only on error or
        /// cancellation.
        /// </summary>
        private async void Productclient_RemoveFromWishlistCompleted(object sender, RemoveFromWishlistCompletedEventArgs e)
        {
            await myWishListImage.ScaleTo(0.9, 50, Easing.BounceOut);
            await myWishListImage.ScaleTo(1, 50, Easing.BounceIn);

            Device.BeginInvokeOnMainThread(async () =>
            {
                string msg = null;
                if (e.Error != null)
                {
                    msg = e.Error.Message;
                }
                else if (e.Cancelled)
                {
                    msg = "Cancelled";
                }

                if (!string.IsNullOrEmpty(msg))
                {
                    await DisplayAlert("Info", msg, "OK");
                    return;
                }
            });
        }

        /// <summary>
        /// Header-row version of the description toggle. It flips the same flag and updates the
        /// same controls as the arrow handler.
        /// </summary>
        private void StackLayoutDescriptionTapGesture_Tapped(object sender, EventArgs e)
        {
            if (VisibleDescription == true)
            {
                VisibleDescription = false;
                StackLayoutProductDescription.IsVisible = false;
                ImageDesctiptionDownArrow.Source = (FileImageSource)Device.OnPlatform("Icons/dropleft.png", "dropleft", "Icons/dropleft.png");
            }
            else
            {
                VisibleDescription = true;
                StackLayoutProductDescription.IsVisible = true;
                ImageDesctiptionDownArrow.Source = (FileImageSource)Device.OnPlatform("Icons/dropdown.png", "dropdown", "Icons/dropdown.png");
            }
        }

        /// <summary>
        /// Header-row version of the details toggle. It uses the same flag, panel and arrow as the
        /// arrow handler.
        /// </summary>
        private void StackLayoutDetailTapGesture_Tapped(object sender, EventArgs e)
        {
            if (VisibleDetail == true)
            {
                VisibleDetail = false;
                subMainCustom.IsVisible = false;
                ImageDetailDownArrow.Source = (FileImageSource)Device.OnPlatform("Icons/dropleft.png", "dropleft", "Icons/dropleft.png");
            }
            else
            {
                VisibleDetail = true;
                subMainCustom.IsVisible = true;
                ImageDetailDownArrow.Source = (FileImageSource)Device.OnPlatform("Icons/dropdown.png", "dropdown", "Icons/dropdown.png");
            }
        }

        /// <summary>
        /// Requires a stored user id. With one, a product without attributes is added through a new
        /// order, and a product with attributes opens a popup to pick options.
        /// </summary>
        private async void ButtonAdd_Clicked(object sender, EventArgs e)
        {
            // An empty UserID string means no one is signed in; only then is the login prompt
            // shown.
            if (appConfig.GetSetting("UserID").ToString() == "")
            {
                // The confirm dialog is not awaited; its OnAction callback runs when the user
                // chooses.
                UserDialogs.Instance.Confirm(new ConfirmConfig
                {
                    CancelText = "Cancel",
                    Title = "Alert",
                    Message = "Please LogIn",
                    OkText = "Ok",
                    OnAction = (bool b) =>
                    {
                        // Ok replaces the whole main page with the login page and clears its
                        // IsGest flag.
                        if (b)
                        {
                            Application.Current.MainPage = new Login1();
                            Login1.IsGest = false;
                        }
                        // Runs for both choices, so Cancel also leaves this product page.
                        this.Navigation.PopAsync();
                    }
                });
            }
            else
            {
                if (productDetails != null)
                {
                    #region IfProductHaveNotNavigateToAttributeController
                    // A null or empty attribute list means there is nothing to choose, so the
                    // product goes straight to the cart.
                    if (productDetails.Attributes == null || productDetails.Attributes.Count <= 0)

                    {
                        OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                        // Creates an order for the user at the stored location. The returned id is
                        // then needed by addToCart.
                        orderClient.AddOrderAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());

                        // The handler is attached after the call starts and runs when AddOrder
                        // finishes.
                        orderClient.AddOrderCompleted += (object o, AddOrderCompletedEventArgs args) =>
                        {
                            // Switches to the main thread before any alert is shown or addToCart
                            // is called.
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                if (args.Error != null)
                                {
                                    await DisplayAlert("Oops!", "Unable to add product in cart", "Ok");
                                    return;
                                }
                                else
                                {
                                    // A blank order id ends the flow silently. Only a non-blank
                                    // one is stored and used to add the item.
                                    if (!string.IsNullOrWhiteSpace(args.Result))
                                    {
                                        OrderId = args.Result;
                                        addToCart();
                                    }
                                }
                            });
                        };
                    }
                    else
                    {
                        // Passes the chosen quantity on the details object that the popup
                        // receives.
                        productDetails.Quantity = OrderQuantity;
                        // Opens the attribute popup over this page with animation, passing the
                        // full product details.
                        await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new PopupOfProductAttributeList(productDetails), true);
                    }

                    #endregion

                }

            }
        }
        /// <summary>
        /// Adds the current product to OrderId as one line item. Its price is the unit price times
        /// OrderQuantity, and its attribute list is empty. It reports the result with an alert or a
        /// toast.
        /// </summary>
        public void addToCart()
        {
            try
            {
                OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                // Copies id, SKU, title and quantity from the loaded details. Price is set again
                // below.
                OrderProduct orderProduct = new OrderProduct()
                {
                    ProductId = productDetails.ProductId,
                    Price = productDetails.Price,
                    ProductSku = productDetails.ProductSku,
                    Quantity = OrderQuantity,
                    Title = productDetails.Title,
                    OrderProductAttributes = new ObservableCollection<OrderProductAttribute>()
                };

                #region DailyDeal
                // During an active deal the special price replaces the regular price.
                if (productDetails.DealActive == true)
                {
                    orderProduct.Price = productDetails.SpecialPrice;
                }
                else
                {
                    orderProduct.Price = productDetails.Price;
                }
                #endregion
                // Stores the line total, not the unit price. A special price of 80 with a quantity
                // of 3 sends 240.
                orderProduct.Price = orderProduct.Price * orderProduct.Quantity;

                // Sends the app id, user id, the order id from AddOrder, the line item and the
                // token.
                orderClient.AddOrderItemAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, orderProduct, appConfig.GetSetting("TokenID").ToString());

                // Runs after the add call finishes and switches to the main thread for the
                // dialogs.
                orderClient.AddOrderItemCompleted += (object o, AddOrderItemCompletedEventArgs args) =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // Dismisses any loading indicator before the result is shown.
                        UserDialogs.Instance.HideLoading();

                        string msg = null;
                        if (args.Error != null)
                        {
                            msg = args.Error.Message;
                        }
                        else if (args.Cancelled)
                        {
                            msg = "Cancelled";
                        }

                        if (!string.IsNullOrEmpty(msg))
                        {
                            await DisplayAlert("Info", msg, "OK");
                            return;
                        }

                        // A null result shows a failure toast; any other result shows the success
                        // toast.
                        if (args.Result == null)
                        {
                            UserDialogs.Instance.Toast("Problem adding product in cart!!");
                        }
                        else
                        {
                            UserDialogs.Instance.Toast("Item add in cart successfully..");
                        }
                    });
                };
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Requests this product's details if the device is online, otherwise it shows a connection
        /// alert. The completion callback fills every product control, adds the price row's
        /// buttons, and builds the custom-field panel.
        /// </summary>
        public void GetProductDetails()
        {
            // The network check comes from the platform's registered INetworkManager; when
            // offline, no request is sent.
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                try
                {
                    ProductClient productclient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                    // Sends the app id, user id, product id and location id, and authenticates
                    // with the app token rather than the user token.
                    productclient.GetProductDetailsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), ProductId, appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());

                    // The handler is attached after the request starts and is called once the
                    // details call finishes.
                    productclient.GetProductDetailsCompleted += (object o, GetProductDetailsCompletedEventArgs e) =>
                    {
                        try
                        {
                            // All control updates run on the main thread.
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                string msg = null;
                                if (e.Error != null)
                                {
                                    msg = e.Error.Message;
                                }
                                else if (e.Cancelled)
                                {
                                    msg = "Cancelled";
                                }

                                // On an error or cancellation the page keeps its empty defaults
                                // and the user sees the message.
                                if (!string.IsNullOrEmpty(msg))
                                {
                                    UserDialogs.Instance.HideLoading();

                                    await DisplayAlert("Info", msg, "OK");
                                    return;
                                }

                                if (e.Result != null)
                                {
                                    // Replaces the page's details object, so later taps on ADD and
                                    // later attribute messages work with the loaded product.
                                    productDetails = e.Result;


                                    #region setdata
                                    // Uses the product's images when there are any. Otherwise it
                                    // shows a single placeholder Media item so the carousel is not
                                    // empty.
                                    if (productDetails.Images != null && productDetails.Images.Count > 0)
                                    {
                                        productImageCarousel.ItemsSource = e.Result.Images;
                                    }
                                    else
                                    {
                                        // The placeholder sets ThumbnailURL, while the page
                                        // template binds MediaURL.
                                        ObservableCollection<Media> items = new ObservableCollection<Media>();
                                        items.Add(new Media()
                                        {
                                            ThumbnailURL = Device.OnPlatform("Icons/noimage.png", "noimage.png", "Icons/noimage.png")
                                        });
                                        productImageCarousel.ItemsSource = items;
                                    }
                                    productTitleLabel.Text = e.Result.Title;

                                    #region Show Eggmark
                                    // productDetails is e.Result at this point, so both checks
                                    // test the same value. A product without the diet mark skips
                                    // the block.
                                    if (productDetails.ShowEggmark == true)
                                    {

                                        if (e.Result.ShowEggmark == true)
                                        {
                                            // True selects the Nonveg icon and text; false selects
                                            // the Veg pair.
                                            if (e.Result.Eggmark == true)
                                            {
                                                ImageEggMark.Source = (FileImageSource)Device.OnPlatform("Icons/Nonveg.png", "Nonveg.png", "Icons/Nonveg.png");
                                                LabelEggMark.Text = "Nonveg";
                                            }
                                            else
                                            {
                                                ImageEggMark.Source = (FileImageSource)Device.OnPlatform("Icons/VegSymbol.png", "VegSymbol.png", "Icons/VegSymbol.png");
                                                LabelEggMark.Text = "Veg";
                                            }
                                        }
                                        else
                                        {
                                            return;
                                        }

                                    }

                                    #endregion

                                    #region DailyDeals

                                    // With an active deal, the strike-through regular price and
                                    // the special price are added to the price row. Without one,
                                    // productPriceLabel shows the regular price.
                                    if (productDetails.DealActive == true)
                                    {
                                        if (e.Result.DealActive == true)
                                        {
                                            LabelDeals.Text = "Daily Deals";
                                            // Shows the deal end value formatted with hh:mm:ss.
                                            // The timer tick overwrites this label whenever the
                                            // time collection has items.
                                            LabelTimeFormat.Text = e.Result.DealEndingOn.ToString("hh:mm:ss");
                                        }
                                        else
                                        {
                                            LabelDeals.Text = "New Product";
                                        }

                                        // Both prices get the rupee sign prefix, the same as
                                        // productPriceLabel.
                                        productCostPriceLabel.Text = "₹ " + e.Result.Price;
                                        productSpecialPriceLabel.Text = "₹ " + e.Result.SpecialPrice;

                                        // These go after productPriceLabel, which stays in the row
                                        // with its empty text.
                                        StackLayoutPrice.Children.Add(productCostPriceLabel);
                                        StackLayoutPrice.Children.Add(productSpecialPriceLabel);
                                    }
                                    else
                                    {
                                        // The regular price without any options; the attribute
                                        // handler later replaces it with base plus options.
                                        productPriceLabel.Text = "₹ " + e.Result.Price;
                                    }

                                    // Added for every product, after any deal labels, so the
                                    // stepper and ADD appear only once details have loaded.
                                    StackLayoutPrice.Children.Add(StackLayoutIncDec);
                                    StackLayoutPrice.Children.Add(ButtonAdd);

                                    #endregion
                                    // Sets the description text whether or not the panel is open.
                                    LabelProductDescription.Text = e.Result.Description;

                                    // Created hidden to match VisibleDetail = false. The details
                                    // toggles flip its visibility.
                                    subMainCustom = new StackLayout()
                                    {
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        VerticalOptions = LayoutOptions.Fill,
                                        IsVisible = false,
                                        Margin = new Thickness(15, 0)
                                    };

                                    // Each custom field becomes a row with a bold name label 100
                                    // units wide, followed by the value.
                                    if (productDetails.CustomFields != null && productDetails.CustomFields.Count > 0)
                                    {
                                        foreach (var item in productDetails.CustomFields)
                                        {
                                            StackLayout StackLayoutCheckBoxItemList = new StackLayout()
                                            {
                                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                                VerticalOptions = LayoutOptions.Fill,
                                                Orientation = StackOrientation.Horizontal,
                                                Spacing = 5
                                            };

                                            Label lblCheckBont = new Label
                                            {
                                                TextColor = Color.Black,
                                                FontAttributes = FontAttributes.Bold,
                                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                HorizontalOptions = LayoutOptions.Start,
                                                WidthRequest = 100,
                                            };
                                            // Shows the field name followed by " : ", for example
                                            // "Weight : ".
                                            lblCheckBont.Text = item.FieldName + " : ";

                                            Label lblList = new Label
                                            {
                                                TextColor = Color.Black,
                                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                HorizontalOptions = LayoutOptions.Start,
                                            };
                                            lblList.Text = item.FieldValue;

                                            StackLayoutCheckBoxItemList.Children.Add(lblCheckBont);
                                            StackLayoutCheckBoxItemList.Children.Add(lblList);

                                            // Rows are added in the order the service lists the
                                            // fields.
                                            subMainCustom.Children.Add(StackLayoutCheckBoxItemList);
                                        }

                                        // The Details card joins the page only here, so its
                                        // toggles can run only after subMainCustom exists.
                                        StackLayoutForProductDetail.Children.Add(FrameDetail);
                                        MainCustmizationLayout.Children.Add(subMainCustom);
                                    }
                                    else
                                    {
                                        // Without custom fields the callback ends here, with no
                                        // Details card and no inner attribute stack.
                                        return;
                                    }


                                    // A blank inner stack with the page background, appended to
                                    // the grey attribute container.
                                    StackLayout StackLayoutMain = new StackLayout()
                                    {

                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        VerticalOptions = LayoutOptions.Fill,
                                        Margin = new Thickness(5),
                                        BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor)
                                    };

                                    mainAttributeStackLayout.Children.Add(StackLayoutMain);

                                    // Hides any loading indicator once all details are shown.
                                    UserDialogs.Instance.HideLoading();
                                    #endregion
                                }
                            });
                        }
                        catch (Exception ex)
                        {
                            UserDialogs.Instance.HideLoading();
                        }
                        // Runs right after the main-thread work is queued, so the loading
                        // indicator is hidden on every path, including the early returns above.
                        UserDialogs.Instance.HideLoading();

                    };
                }
                catch (Exception ex)
                {
                    // Only exceptions thrown while creating the client or sending the request
                    // reach this catch.
                    UserDialogs.Instance.HideLoading();
                }
            }
            else
            {
                // Offline: an alert is shown, and the page keeps its empty controls without
                // retrying.
                UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
            }
        }
    }
}
