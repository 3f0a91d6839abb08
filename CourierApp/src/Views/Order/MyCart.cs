/*
 * Shows the signed-in user's cart as a Xamarin.Forms page and lets them change quantities, delete
 * items, apply or remove a coupon and start checkout. The constructor starts two server requests
 * without awaiting them: the delivery charge, and the cart's order ID through getOrderIdAsync,
 * which then calls getOderDetails. When the order details arrive, the page rebuilds its layout:
 * the empty-cart view if there are no items, otherwise MyCartPageUiDesign followed by the summary
 * rows. The item-template handlers, the service callbacks and the layout builders all read and
 * write the same fields: orderDetails for items and totals, DeliveryCharges, OrderId, and the
 * static summary labels. Every service call follows the same pattern: start the async request,
 * then handle its Completed event on the main thread.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using CourierApp.OrderService;
using Acr.UserDialogs;
using Rg.Plugins.Popup.Extensions;
using CourierApp.Views.PopUp;
using CourierApp.LocationServices;
using CourierApp.AppData;
using System.Threading.Tasks;
using MelteRia.Security;
using FFImageLoading.Forms;
using CourierApp.Views.User;
using CourierApp.Views.PopUp;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Extensions;

namespace CourierApp.Views.Order
{
    /// <summary>
    /// Page state lives in instance fields that the per-cell handlers, the service callbacks and
    /// the layout builders all share. The public static labels are shared by every instance, and
    /// each call to MyCartPageUiDesign replaces them.
    /// </summary>
    public class MyCart : ContentPage
    {
        /// <summary>
        /// Starts empty. getOderDetails replaces it with the server's copy, and the quantity and
        /// delete handlers change its TotalAmount, TotalTax and Items locally between reloads.
        /// </summary>
        OrderDetails orderDetails = new OrderDetails();
        public static string TextCoupan = "";
        object pickupObject;
        /// <summary>
        /// Key-value settings store. This page reads DeviceWidth, UserID, TokenID, LocationID,
        /// AreaID and CoupanStatus from it, each through ToString.
        /// </summary>
        AppConfig appConfig = new AppConfig();
        /// <summary>
        /// Built once in the constructor. The same instance is added to each new mainStackLayout
        /// that MyCartPageUiDesign creates.
        /// </summary>
        ListView ListViewOfCart;
        public static Label totalLabel;
        /// <summary>
        /// Stays empty until the AddOrder reply arrives. getOrderIdAsync checks it for null or
        /// whitespace to decide whether it must ask the server for the cart order first.
        /// </summary>
        string OrderId;
        StackLayout mainStackLayout;
        /// <summary>
        /// This field, priceLabel, quentityStacklayout, CustmizationLabel and deleteImage are
        /// reassigned every time the item template builds a cell, so each holds the view from the
        /// most recently built cell.
        /// </summary>
        Label quentityLabel;
        Label addressDetailsLabel;
        Label addressDetailsLabel1;
        public static Label showTaxLabel;
        StackLayout StackLayoutTaxAmount;
        public static Label showSubtotalLabel;
        CachedImage deleteImage;
        Label priceLabel;
        Label showShippingLabel;
        /// <summary>
        /// Device width read from settings. Only the empty-cart layout uses it, to size its image.
        /// </summary>
        double widths;
        Label EditLabel;
        Button haveaPromoCodeButton;
        /// <summary>
        /// Passed to PopupDeliveryType when checkout starts. The "delivery" message handlers
        /// declare a parameter with the same name, which hides this field inside them.
        /// </summary>
        DeliveryPopupObjectSender deliveryPopupObject = new DeliveryPopupObjectSender();
        StackLayout ShippingAmount;
        /// <summary>
        /// Guards the delete flow. A second tap while the confirmation dialog is open returns
        /// early, and the flag is cleared once the dialog flow ends.
        /// </summary>
        bool IsDelete = false;
        /// <summary>
        /// Guards the customization tap so that rapid taps do not push the attribute popup twice.
        /// </summary>
        bool IsCustimze = false;
        DeliveryType deliveryType;
        StackLayout totalAMountStackLayout;
        Button checkoutButton;
        StackLayout quentityStacklayout;
        Label CustmizationLabel;
        /// <summary>
        /// Stays 0 until the delivery-charge reply sets it. It is added into every displayed total
        /// and passed on to the address and checkout pages.
        /// </summary>
        double DeliveryCharges;
        /// <summary>
        /// Builds the list and its row template, then starts the delivery-charge and order-ID
        /// requests. Content is not set here; it appears once getOderDetails picks the filled or
        /// empty layout.
        /// </summary>
        public MyCart()
        {
            Title = "My Cart";
            // This conversion sits outside the try block, so a setting that cannot be converted to
            // a number throws out of the constructor.
            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());
            // Not awaited. The charge arrives later through
            // LocationClient_GetDeliveryChargeCompleted, which can run before or after the order
            // details are shown.
            getdeliveryCharges();
            try
            {
                
                // Pull-to-refresh is enabled, and its command is set below. HasUnevenRows lets
                // each cell take the height its grid needs.
                ListViewOfCart = new ListView()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    IsPullToRefreshEnabled = true,
                    SeparatorVisibility = SeparatorVisibility.None,
                    HasUnevenRows = true,
                    BackgroundColor = Color.FromHex("#FAFAFA"),
                    Margin = new Thickness(5, 0),
                    ItemTemplate = new DataTemplate(() =>
                        {
                            // Three columns: a fixed 90-unit image column, then the remaining
                            // width split 5.5 to 1.5. For example, with 280 units left, the info
                            // column gets 220 and the delete column gets 60. The two rows share
                            // the height equally.
                            Grid totalGrid = new Grid()
                            {
                                Margin = new Thickness(0,5),
                                Padding = new Thickness(5, 5),
                                ColumnSpacing = 5,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                RowSpacing = 0,
                                BackgroundColor = Color.White,
                                ColumnDefinitions =
                                {
                                    new ColumnDefinition { Width = new GridLength(90,GridUnitType.Absolute) },
                                    new ColumnDefinition { Width = new GridLength(5.5,GridUnitType.Star) },
                                    new ColumnDefinition { Width = new GridLength(1.5,GridUnitType.Star)},
                                },
                                RowDefinitions =
                                {
                                    new RowDefinition{ Height=new GridLength(1,GridUnitType.Star)},
                                    new RowDefinition{ Height=new GridLength(1,GridUnitType.Star)}
                                }
                                
                                
                            };
                            // The negative vertical margin lets the 90-unit-high image reach past
                            // its row bounds. It spans both rows (see the row span below).
                            // Device.OnPlatform takes the iOS, Android and Windows Phone values in
                            // that order, which is why the Android value is a bare resource name.
                            CachedImage itemIconImage = new CachedImage {
                                Aspect=Aspect.AspectFit,
                                DownsampleToViewSize=true,
                                HeightRequest=90,
                                HorizontalOptions=LayoutOptions.Center,
                                RetryCount=3,
                                RetryDelay=250,
                                Margin=new Thickness(0,-15),
                                TransparencyEnabled=false,
                                VerticalOptions=LayoutOptions.Center,
                                LoadingPlaceholder=Device.OnPlatform("Icons/loading.png","loading","Icons/loading.png"),
                                ErrorPlaceholder=Device.OnPlatform("Icons/error.png","error","Icons/error.png"),
                                
                            };
                            // Bound to the product's Image. getOderDetails puts the loading
                            // placeholder into any empty Image before it sets ItemsSource.
                            itemIconImage.SetBinding(CachedImage.SourceProperty, new Binding("Image"));
                            StackLayout totalInfoStackLayout = new StackLayout()
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.Fill,
                                Spacing = 0
                            };
                            Label itemName = new Label
                            {
                                LineBreakMode = LineBreakMode.WordWrap,
                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                HorizontalOptions = LayoutOptions.Start,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                            };
                            itemName.SetBinding(Label.TextProperty, new Binding("Title"));
                            priceLabel = new Label
                            {
                                HorizontalOptions = LayoutOptions.Start,
                                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                                Margin = new Thickness(0, 2),
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                            };
                            // The binding's string format adds the currency sign, so a Price of
                            // 120 shows as "₹ 120". Price holds the line total for the item, not
                            // the unit price.
                            priceLabel.SetBinding(Label.TextProperty, new Binding("Price", BindingMode.Default, null, null, "₹ {0}"));
                            quentityStacklayout = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.Fill,
                                Spacing = 5,
                                Margin = new Thickness(0, 4, 0, 4),
                                BackgroundColor = Color.Transparent,
                                Orientation = StackOrientation.Horizontal,
                            };
                            var plusIcon = new CachedImage {
                                Aspect=Aspect.AspectFit,
                                DownsampleToViewSize=true,
                                HeightRequest=21,
                                HorizontalOptions=LayoutOptions.End,
                                RetryCount=3,
                                RetryDelay=250,
                                TransparencyEnabled=false,
                                VerticalOptions=LayoutOptions.Center,
                                LoadingPlaceholder=Device.OnPlatform("Icons/plusicon.png","plusicon","Icons/plusicon.png"),
                                ErrorPlaceholder=Device.OnPlatform("Icons/plusicon.png","plusicon","Icons/plusicon.png"),
                                Source=Device.OnPlatform("Icons/plusicon.png","plusicon","Icons/plusicon.png")
                            };
                            var plusIconTap = new TapGestureRecognizer();
                            // Updates the totals locally before the server confirms. Price and Tax
                            // are line totals, so each is divided by Quantity to get the unit
                            // value and then multiplied by the new count. For example, Price 300
                            // with Quantity 2 gives a unit of 150 and a new Price of 450.
                            // TotalAmount loses 300 and gains 450, so it rises by 150. Tax changes
                            // the same way.
                            plusIconTap.Tapped += (sender, args) =>
                            {
                                try
                                {
                                    // The sender is the plus icon, whose BindingContext is the
                                    // cell's product. The "as" cast yields null for any other
                                    // context, and the handler then stops.
                                    var ss = ((sender as dynamic).BindingContext) as OrderProduct;
                                    if (ss == null) { return; }
                                    orderDetails.TotalAmount -= ss.Price;
                                    ss.Price = (ss.Price / ss.Quantity) * (ss.Quantity + 1);
                                    orderDetails.TotalAmount += ss.Price;
                                    orderDetails.TotalTax -= ss.Tax;
                                    ss.Tax = (ss.Tax / ss.Quantity) * (ss.Quantity + 1);
                                    orderDetails.TotalTax += ss.Tax;
                                    // Quantity is raised before ChangeItemQuantity runs, because
                                    // that method sends product.Quantity as the new value and
                                    // needs the previous count as its second argument to undo the
                                    // change if the server refuses.
                                    ss.Quantity++;
                                    ChangeItemQuantity(ss, (ss.Quantity - 1));
                                    showSubtotalLabel.Text = orderDetails.TotalAmount.ToString();
                                    showTaxLabel.Text = orderDetails.TotalTax.ToString();
                                    // The total shown here is subtotal plus tax plus
                                    // DeliveryCharges. Any exception in this handler, for example
                                    // from labels that are not yet built, is swallowed by the
                                    // empty catch.
                                    totalLabel.Text = "Total: " + (orderDetails.TotalAmount + orderDetails.TotalTax + DeliveryCharges).ToString();
                                }
                                catch (Exception)
                                {
                                }

                            };
                            plusIcon.GestureRecognizers.Add(plusIconTap);
                            var minusIcon = new CachedImage
                            {
                                Aspect=Aspect.AspectFit,
                                DownsampleToViewSize=true,
                                HeightRequest=21,
                                HorizontalOptions=LayoutOptions.End,
                                RetryCount=3,
                                RetryDelay=250,
                                TransparencyEnabled=false,
                                VerticalOptions=LayoutOptions.Center,
                                LoadingPlaceholder=Device.OnPlatform("Icons/minusicon.png","minusicon","Icons/minusicon.png"),
                                ErrorPlaceholder=Device.OnPlatform("Icons/minusicon.png","minusicon","Icons/minusicon.png"),
                                Source=Device.OnPlatform("Icons/minusicon.png","minusicon","Icons/minusicon.png")
                            };
                            var minusIconTapGestre = new TapGestureRecognizer();
                            minusIconTapGestre.Tapped += (sender, args) =>
                            {
                                try
                                {
                                    var ss = ((sender as dynamic).BindingContext) as OrderProduct;
                                    if (ss == null) { return; }
                                    // Quantity cannot drop below 1 here; removing an item goes
                                    // through the delete icon instead. Because of this check, the
                                    // division below never uses a Quantity of 1 going down to 0.
                                    if (ss.Quantity == 1) { return; }
                                    orderDetails.TotalAmount -= ss.Price;
                                    // Same unit-price step as the plus handler, but in the other
                                    // direction. For example, Price 450 with Quantity 3 gives a
                                    // unit of 150 and a new Price of 300.
                                    ss.Price = (ss.Price / ss.Quantity) * (ss.Quantity - 1);
                                    orderDetails.TotalAmount += ss.Price;
                                    orderDetails.TotalTax -= ss.Tax;
                                    ss.Tax = (ss.Tax / ss.Quantity) * (ss.Quantity - 1);
                                    orderDetails.TotalTax += ss.Tax;
                                    ss.Quantity--;
                                    // Quantity is lowered first, and the previous count (Quantity
                                    // + 1) is passed so that ChangeItemQuantity can restore it if
                                    // the server returns false.
                                    ChangeItemQuantity(ss, (ss.Quantity + 1));
                                    showSubtotalLabel.Text = orderDetails.TotalAmount.ToString();
                                    showTaxLabel.Text = orderDetails.TotalTax.ToString();
                                    totalLabel.Text = "Total: " + (orderDetails.TotalAmount + orderDetails.TotalTax + DeliveryCharges).ToString();
                                }
                                catch (Exception)
                                {
                                }
                            };
                            minusIcon.GestureRecognizers.Add(minusIconTapGestre);
                            // The "1" is only a starting value; the Quantity binding below
                            // replaces it.
                            quentityLabel = new Label
                            {



                                HorizontalOptions = LayoutOptions.End,
                                Text = "1",
                                TextColor = Color.Gray,
                                VerticalOptions = LayoutOptions.Center,
                                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                                WidthRequest = 25,
                                HorizontalTextAlignment = TextAlignment.Center,
                                
                            };
                            quentityLabel.SetBinding(Label.TextProperty, new Binding("Quantity"));
                            // Tapping this label opens the attribute popup for the cell's product.
                            CustmizationLabel = new Label {
                                
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                VerticalOptions = LayoutOptions.Fill,
                                TextColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                                Margin = new Thickness(0, 2),
                                LineBreakMode = LineBreakMode.WordWrap,
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                            };
                            var customizationLabelTap = new TapGestureRecognizer();
                            customizationLabelTap.Tapped += async (object sender, EventArgs args) => {
                                // A short press effect: the label scales down to 95% and back,
                                // over 50 ms each way, before the tap is handled.
                                await CustmizationLabel.ScaleTo(0.95, 50, Easing.BounceOut);
                                await CustmizationLabel.ScaleTo(1, 50, Easing.BounceIn);
                                try
                                {
                                    if(IsCustimze)
                                    {
                                        return;
                                    }
                                    IsCustimze = true;
                                    // Here the sender is the tapped label itself, so its
                                    // BindingContext is the product of this row.
                                    var sss = ((sender) as Label).BindingContext;
                                    var ss = sss as OrderProduct;
                                    if(ss == null) { return; }
                                    // IsCustimze is set back to false only after this await
                                    // returns. An exception on this path goes to the empty catch
                                    // and leaves the flag set.
                                    await Navigation.PushPopupAsync(new PopUpCartAttribute(ss));
                                    IsCustimze = false;
                                }
                                catch (Exception)
                                {
                                }
                            };
                            CustmizationLabel.GestureRecognizers.Add(customizationLabelTap);
                            quentityStacklayout.Children.Add(CustmizationLabel);
                            quentityStacklayout.Children.Add(minusIcon);
                            quentityStacklayout.Children.Add(quentityLabel);
                            quentityStacklayout.Children.Add(plusIcon);
                            totalInfoStackLayout.Children.Add(itemName);
                            totalInfoStackLayout.Children.Add(priceLabel);
                            // The tap recognizer is attached to this wrapper layout rather than to
                            // the image, so the whole delete cell responds to taps. Inside the
                            // handler the sender is this layout.
                            StackLayout deleteLayout = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                VerticalOptions = LayoutOptions.Center
                            };
                            deleteImage = new CachedImage
                            {
                                Aspect=Aspect.AspectFit,
                                DownsampleToViewSize=true,
                                HeightRequest=28,
                                HorizontalOptions=LayoutOptions.Center,
                                RetryCount=3,
                                RetryDelay=250,
                                TransparencyEnabled=false,
                                VerticalOptions=LayoutOptions.Center,
                                Source=Device.OnPlatform("Icons/delete.png", "delete.png", "Icons/delete.png"),
                                LoadingPlaceholder=Device.OnPlatform("Icons/delete.png", "delete.png" , "Icons/delete.png"),
                                ErrorPlaceholder=Device.OnPlatform("Icons/delete.png", "delete.png", "Icons/delete.png")
                            };
                            var imageDeleteTapGestreListView = new TapGestureRecognizer();
                            // Deletes one item. After the press effect and the IsDelete guard, it
                            // asks for confirmation and checks connectivity, then asks the server
                            // to delete the item. When the server confirms, the item's line totals
                            // are subtracted and the item is removed from Items.
                            imageDeleteTapGestreListView.Tapped += async (object sender, EventArgs args) =>
                            {
                                await deleteImage.ScaleTo(0.95, 50, Easing.BounceOut);
                                await deleteImage.ScaleTo(1, 50, Easing.BounceIn);
                                if (IsDelete) { return; }
                                IsDelete = true;

                                var s = ((sender as dynamic).BindingContext) as OrderProduct;
                                // A context that is not a product returns here, after IsDelete has
                                // already been set to true.
                                if (s == null) { return; }
                                if (await DisplayAlert("Info", "Do you want to delete product from cart", "Ok", "Cancel"))
                                {
                                    if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                                    {
                                        OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);

                                        // The delete request is keyed by user, order and the
                                        // item's OrderProductId. The outcome comes through
                                        // DeleteOrderItemCompleted, which hands the work to the
                                        // main thread before any views are touched.
                                        orderClient.DeleteOrderItemAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, s.OrderProductId, appConfig.GetSetting("TokenID").ToString());
                                        orderClient.DeleteOrderItemCompleted += (o, e) =>
                                        {
                                            Device.BeginInvokeOnMainThread(async () =>
                                            {
                                                // A transport error shows an alert. A false Result
                                                // with no error changes nothing, and the item stays
                                                // in the cart.
                                                if (e.Error != null)
                                                {
                                                    await DisplayAlert("Oops!!", "Unable to remove item from cart, Please try again", "Ok");

                                                }
                                                else if (e.Result)
                                                {
                                                    // Finds the item by OrderProductId rather than by
                                                    // reference, and leaves the index at -1 if it is
                                                    // missing. The return on -1 leaves both the totals
                                                    // and the list unchanged.
                                                    int iii = -1;
                                                    for (int j = 0; j < orderDetails.Items.Count; j++)
                                                    {
                                                        if (orderDetails.Items[j].OrderProductId == s.OrderProductId)
                                                        {
                                                            iii = j;
                                                            break;
                                                        }
                                                    }
                                                    if (iii < 0) { return; }
                                                    // The item's stored line totals are subtracted
                                                    // before it is removed, so the displayed sums match
                                                    // the remaining items.
                                                    orderDetails.TotalAmount -= orderDetails.Items[iii].Price;
                                                    orderDetails.TotalTax -= orderDetails.Items[iii].Tax;


                                                    totalLabel.Text = "Total: " + (orderDetails.TotalAmount + orderDetails.TotalTax + DeliveryCharges).ToString();
                                                    showSubtotalLabel.Text = orderDetails.TotalAmount.ToString();
                                                    showTaxLabel.Text = orderDetails.TotalTax.ToString();
                                                    orderDetails.Items.Remove(s);
                                                    // Removing the last item switches the page to the
                                                    // empty-cart layout.
                                                    if (orderDetails.Items.Count == 0)
                                                    {
                                                        MyCartBlankPageUiDesign();
                                                    }
                                                    else if (appConfig.GetSetting("CoupanStatus").ToString() == "True")
                                                    {
                                                        await getOderDetails();
                                                    }
                                                }
                                            });
                                        };
                                    }
                                    else
                                    {
                                        UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok"); ;
                                    }
                                }
                                // Runs as soon as the dialog flow ends, whether the user confirmed
                                // or cancelled. When a delete was requested, this happens before
                                // the server reply, because the request is not awaited.
                                IsDelete = false;
                            

                            };

                            deleteLayout.Children.Add(deleteImage);
                            deleteLayout.GestureRecognizers.Add(imageDeleteTapGestreListView);


                            // Layout: the image spans both rows of column 0, the title and price
                            // sit in row 0 of column 1, the quantity controls fill row 1 across
                            // columns 1 and 2, and the delete control sits in row 0 of column 2.
                            totalGrid.Children.Add(itemIconImage, 0, 0);
                            Grid.SetRowSpan(itemIconImage, 2);
                            totalGrid.Children.Add(totalInfoStackLayout,1, 0);
                            totalGrid.Children.Add(quentityStacklayout, 1, 1);
                            Grid.SetColumnSpan(quentityStacklayout, 2);
                            totalGrid.Children.Add(deleteLayout, 2, 0);
                            try
                            {
                                return new ViewCell { View = totalGrid };
                            }
                            catch (Exception)
                            {
                                throw;
                            }

                        })
                };
                // The handler only clears the selection, so rows do not stay highlighted.
                ListViewOfCart.ItemSelected += ListViewOfCartOnItemSelected;
                // The refresh starts getOrderIdAsync without awaiting it and rebinds the list to
                // the collection the page holds now. The refreshed collection replaces it later,
                // when getOderDetails finishes.
                ListViewOfCart.RefreshCommand = new Command(() =>
                {
                    ListViewOfCart.ClearValue(ListView.ItemsSourceProperty);
                    getOrderIdAsync();
                    ListViewOfCart.ItemsSource = orderDetails.Items;
                    ListViewOfCart.IsRefreshing = false;
                });

                // Starts the order-ID and details chain that eventually sets Content.
                getOrderIdAsync();

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Builds the filled-cart layout. Each call creates a new main layout and new summary
        /// labels, and points the static label fields at them. Only the list and the subtotal row
        /// are added here; getOderDetails appends the tax row, shipping row, total row and checkout
        /// button afterwards, so it must call this method before it sets any label text.
        /// </summary>
        public void MyCartPageUiDesign()
        {
            mainStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(5),
                Spacing = 0,
                BackgroundColor = Color.FromHex("#FAFAFA")
                
            };
            StackLayout StackLayoutSubAmount = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Padding = new Thickness(5, 0),
                Spacing = 0,
                Orientation = StackOrientation.Horizontal,

            };
            Label showSubtotalTitleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 5, 0),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                Text = "Sub Amount: ",
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor)
            };
            showSubtotalLabel = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 5, 0),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor)
            };

            StackLayoutSubAmount.Children.Add(showSubtotalTitleLabel);
            StackLayoutSubAmount.Children.Add(showSubtotalLabel);


            // Kept in a field because it is added to the layout only when the order has a non-zero
            // tax.
            StackLayoutTaxAmount = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Padding = new Thickness(5, 0),
                Orientation = StackOrientation.Horizontal,

            };
            Label showTaxTitleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 5, 0),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                Text = "Tax: ",
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor)
            };
            showTaxLabel = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 5, 0),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor)
            };

            StackLayoutTaxAmount.Children.Add(showTaxTitleLabel);
            StackLayoutTaxAmount.Children.Add(showTaxLabel);

            // Kept in a field because it is added to the layout only when DeliveryCharges is
            // non-zero.
            ShippingAmount = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Padding = new Thickness(5, 0),
                Orientation = StackOrientation.Horizontal,
            };
            var showShippingTitlelabel = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 5, 0),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                Text = "Delivery charges: ",
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor)
            };
            showShippingLabel = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 5, 0),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor)

            };
            ShippingAmount.Children.Add(showShippingTitlelabel);
            ShippingAmount.Children.Add(showShippingLabel);

            // Holds the promo-code button on the left and the total on the right.
            totalAMountStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(5, 0,5,3),
                Orientation = StackOrientation.Horizontal,
            };


            haveaPromoCodeButton = new Button
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.Black,
                BackgroundColor = Color.White,
                BorderColor = Color.Black,
                BorderWidth=2,

            };
            // The button's caption shows the current coupon state from settings. RemoveCoupan
            // writes "False" back and resets the caption.
            if(appConfig.GetSetting("CoupanStatus").ToString() == "True")
            {
                haveaPromoCodeButton.Text = " Remove Coupan ";
            }
            else
            {
                haveaPromoCodeButton.Text = " Have a Promo Code ";
            }
            // The same button toggles between two actions: it removes the applied coupon, or it
            // opens CoupanPopup for this order.
            haveaPromoCodeButton.Clicked += async (object sender, EventArgs args) =>
            {
                if (appConfig.GetSetting("CoupanStatus").ToString() == "True")
                {
                    RemoveCoupan();
                }
                else
                {
                    await Navigation.PushPopupAsync(new CoupanPopup(OrderId));
                }

            };

            totalLabel = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 10, 0),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor)
            };
            totalAMountStackLayout.Children.Add(haveaPromoCodeButton);
            totalAMountStackLayout.Children.Add(totalLabel);

            checkoutButton = new Button
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Black,
                TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                Text = "CHECKOUT",
                HeightRequest = 65,
                Margin = new Thickness(5, 0)
                

            };
            // Unsubscribes first, so repeated taps never leave more than one "delivery" handler
            // registered. It then subscribes and shows PopupDeliveryType. When a delivery choice
            // arrives, the handler records the delivery type on the server. If that succeeds, it
            // sends any remarks, sends the schedule and opens the next page.
            checkoutButton.Clicked += (object sender, EventArgs args) =>
            {
                MessagingCenter.Unsubscribe<object, DeliveryPopupObjectSender>(this, "delivery");
                // The deliveryPopupObject parameter is the message payload, not the field with the
                // same name.
                MessagingCenter.Subscribe<object, DeliveryPopupObjectSender>(this, "delivery", async (ss, deliveryPopupObject) =>
                {
                    // A null payload returns before the unsubscribe at the end, so the
                    // subscription stays registered.
                    if (deliveryPopupObject == null) { return; }
                    {
                        OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);

                        UserDialogs.Instance.ShowLoading("");
                        orderClient.AddOrderDeliveryTypeAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, deliveryPopupObject.DeliveryType, appConfig.GetSetting("TokenID").ToString());
                        orderClient.AddOrderDeliveryTypeCompleted += async (s, e) =>
                        {

                            try
                            {
                                Device.BeginInvokeOnMainThread(async () =>
                                {
                                    string error = null;
                                    // An error takes precedence over cancellation. Either one
                                    // hides the loader, shows the message, and stops the flow.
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
                                        UserDialogs.Instance.HideLoading();

                                        await DisplayAlert("Info", error, "OK");
                                        return;
                                    }


                                    // A false result only hides the loader, without any message.
                                    if (e.Result)
                                    {
                                        // Remarks are sent only when they contain non-whitespace
                                        // text. Their completion handler does nothing with the
                                        // reply.
                                        if (!string.IsNullOrWhiteSpace(deliveryPopupObject.Remarks))
                                        {
                                            orderClient.AddOrderRemarksAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, deliveryPopupObject.Remarks, appConfig.GetSetting("TokenID").ToString());
                                            orderClient.AddOrderRemarksCompleted += OrderClient_AddOrderRemarksCompleted;
                                        }
                                        // The schedule is sent whether or not there were remarks.
                                        // Navigation below does not wait for its reply.
                                        orderClient.ScheduleOrderAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, deliveryPopupObject.SchedulingTime, appConfig.GetSetting("TokenID").ToString());
                                        orderClient.ScheduleOrderCompleted += OrderClient_ScheduleOrderCompleted;
                                        // Delivery orders go to address selection first. Any other
                                        // type goes straight to CheckOut. Both receive OrderId and
                                        // the current DeliveryCharges.
                                        if (deliveryPopupObject.DeliveryType == DeliveryType.Delivery)
                                        {
                                            await Navigation.PushAsync(new ListOfAddresses(OrderId, DeliveryCharges));
                                        }
                                        else
                                        {
                                            await Navigation.PushAsync(new CheckOut(OrderId, DeliveryCharges));
                                        }
                                        UserDialogs.Instance.HideLoading();
                                    }
                                    else
                                    {
                                        UserDialogs.Instance.HideLoading();
                                    }
                                });

                            }
                            catch (Exception)
                            {
                                UserDialogs.Instance.HideLoading();

                            }
                        };
                    }
                    UserDialogs.Instance.HideLoading();
                    // Unsubscribes after the first non-null message, so a later message cannot
                    // start a second delivery-type update for this checkout.
                    MessagingCenter.Unsubscribe<object, DeliveryPopupObjectSender>(this, "delivery");
                });
                // Not awaited. The loader hide below runs right after the popup is pushed.
                Navigation.PushPopupAsync(new PopupDeliveryType(deliveryPopupObject));
                UserDialogs.Instance.HideLoading();
            };


            var addressFrame = new Frame
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Padding = new Thickness(5, 2),
                OutlineColor = Color.Black,
                CornerRadius = 10



            };

            var addressInFrameStacklayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Padding = new Thickness(0, 3),
                Spacing = 2
            };
            var stackLayoutHorizontal = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            var labelF = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                Text = "Delivery Address",
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            };

            EditLabel = new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                Text = "Edit",
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                FontAttributes = FontAttributes.Bold


            };
            stackLayoutHorizontal.Children.Add(labelF);
            stackLayoutHorizontal.Children.Add(EditLabel);
            addressDetailsLabel = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
            };
            addressDetailsLabel1 = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
            };
            var boxView = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 0.5,
                Color = Color.DodgerBlue

            };
            var changeAddress = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.DodgerBlue,
                FontAttributes = FontAttributes.Bold,
                Text = "Change Address",
                Margin = new Thickness(0, 5)
            };
            var changeAddressTap = new TapGestureRecognizer();
            changeAddressTap.Tapped += async (object sender, EventArgs args) =>
            {
                await EditLabel.ScaleTo(0.95, 50, Easing.BounceOut);
                await EditLabel.ScaleTo(1, 50, Easing.BounceIn);
            };
            EditLabel.GestureRecognizers.Add(changeAddressTap);
            addressInFrameStacklayout.Children.Add(stackLayoutHorizontal);
            addressInFrameStacklayout.Children.Add(addressDetailsLabel);
            addressInFrameStacklayout.Children.Add(addressDetailsLabel1);
            addressFrame.Content = addressInFrameStacklayout;

            // The list is added before the subtotal row, so the summary rows appended later by
            // getOderDetails appear under it.
            mainStackLayout.Children.Add(ListViewOfCart);

            mainStackLayout.Children.Add(StackLayoutSubAmount);
            

            // Replaces whatever layout the page showed before, including the empty-cart view.
            Content = mainStackLayout;
            // Unsubscribing first keeps one "FilterCoupan" handler even though this method runs
            // again on every details reload. A non-empty coupon string becomes the promo button's
            // caption.
            MessagingCenter.Unsubscribe<object, string>(this, "FilterCoupan");
            MessagingCenter.Subscribe<object, string>(this, "FilterCoupan", (sender, Coupan) =>
            {
                if (!string.IsNullOrEmpty(Coupan))
                {
                    haveaPromoCodeButton.Text = Coupan;
                }
                MessagingCenter.Unsubscribe<object, ProductService.ProductFilterOptions>(this, "FilterPopUp");
            });
        }

        /// <summary>
        /// Handles a store-status reply. If the store is closed, a confirmation offers to leave the
        /// page. If it is open, the handler runs the same delivery-type, remarks, schedule and
        /// navigation flow as the checkout button.
        /// </summary>
        private void LocationClient_GetStoreStatusCompleted(object sender, GetStoreStatusCompletedEventArgs args)
        {
            try
            {
                // Connectivity is checked when the reply arrives, before the result is looked at.
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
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
                        if (!string.IsNullOrEmpty(error))
                        {
                            await DisplayAlert("Info", error, "OK");
                            UserDialogs.Instance.HideLoading();
                            return;
                        }
                        // A closed store shows a confirmation. Choosing Ok pops this page; either
                        // choice hides the loader.
                        if (!args.Result)
                        {
                            UserDialogs.Instance.Confirm(new ConfirmConfig
                            {
                                CancelText = "Cancel",
                                Title = "Info",
                                Message = "Store is closed now, you will not be able to make an order",
                                OkText = "Ok",
                                OnAction = (b) =>
                                {
                                    if (b)
                                    {
                                        Navigation.PopAsync();
                                    }

                                    UserDialogs.Instance.HideLoading();
                                }
                            });
                        }
                        else if (args.Result)
                        {
                            // Unlike the checkout button, this subscribes without unsubscribing
                            // first. The handler unsubscribes itself after it handles a non-null
                            // payload.
                            MessagingCenter.Subscribe<object, DeliveryPopupObjectSender>(this, "delivery", async (ss, deliveryPopupObject) =>
                            {

                                if (deliveryPopupObject == null)
                                {
                                    return;
                                }
                                OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);

                                UserDialogs.Instance.ShowLoading("");
                                orderClient.AddOrderDeliveryTypeAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, deliveryPopupObject.DeliveryType, appConfig.GetSetting("TokenID").ToString());
                                orderClient.AddOrderDeliveryTypeCompleted += async (s, e) =>
                                {
                                    try
                                    {
                                        Device.BeginInvokeOnMainThread(async () =>
                                        {
                                            string errors = null;
                                            if (e.Error != null)
                                            {
                                                errors = e.Error.Message;
                                            }
                                            else if (e.Cancelled)
                                            {
                                                errors = "Cancelled";
                                            }
                                            if (!string.IsNullOrEmpty(errors))
                                            {
                                                UserDialogs.Instance.HideLoading();

                                                await DisplayAlert("Info", errors, "OK");
                                                return;
                                            }

                                            if (e.Result)
                                            {

                                                if (!string.IsNullOrWhiteSpace(deliveryPopupObject.Remarks))
                                                {
                                                    // The remarks and schedule calls here take the user
                                                    // and token from AppSettings.UserId and
                                                    // AppSettings.TokenId, while the delivery-type call
                                                    // above reads them from appConfig.
                                                    orderClient.AddOrderRemarksAsync(App.GetAppID(), AppSettings.UserId, OrderId, deliveryPopupObject.Remarks, AppSettings.TokenId);
                                                    orderClient.AddOrderRemarksCompleted += OrderClient_AddOrderRemarksCompleted;
                                                }

                                                orderClient.ScheduleOrderAsync(App.GetAppID(), AppSettings.UserId, OrderId, deliveryPopupObject.SchedulingTime, AppSettings.TokenId);
                                                orderClient.ScheduleOrderCompleted += OrderClient_ScheduleOrderCompleted;
                                                // Same routing as at checkout: Delivery opens the
                                                // address list, and any other type opens CheckOut,
                                                // both with OrderId and DeliveryCharges.
                                                if (deliveryPopupObject.DeliveryType == DeliveryType.Delivery)
                                                {
                                                    await Navigation.PushAsync(new ListOfAddresses(OrderId, DeliveryCharges));
                                                }
                                                else
                                                {
                                                    await Navigation.PushAsync(new CheckOut(OrderId, DeliveryCharges));
                                                }
                                            }
                                            UserDialogs.Instance.HideLoading();
                                        });

                                    }
                                    catch (Exception)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                    }
                                };


                                UserDialogs.Instance.HideLoading();
                                MessagingCenter.Unsubscribe<object, DeliveryPopupObjectSender>(this, "delivery");
                            });
                            // The popup is awaited here, and the loader is hidden after it has
                            // been pushed.
                            await Navigation.PushPopupAsync(new PopupDeliveryType(deliveryPopupObject));

                            UserDialogs.Instance.HideLoading();

                        }
                    });
                }
                else
                {
                    UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                    IsBusy = false;
                    UserDialogs.Instance.HideLoading();
                }
            }
            catch (Exception)
            {
                UserDialogs.Instance.HideLoading();
            }
        }
        /// <summary>
        /// Moves to the main thread and does nothing more, so the outcome of the remarks call never
        /// affects the page.
        /// </summary>
        private void OrderClient_AddOrderRemarksCompleted(object sender, AddOrderRemarksCompletedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
            });
        }

        /// <summary>
        /// Likewise, the scheduling reply is not inspected, and navigation does not depend on it.
        /// </summary>
        private void OrderClient_ScheduleOrderCompleted(object sender, ScheduleOrderCompletedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
            });
        }
        /// <summary>
        /// Replaces Content with an empty-cart message and a button that goes back. The cart list
        /// is not part of this layout, so the quantity and delete handlers have no visible rows.
        /// </summary>
        public void MyCartBlankPageUiDesign()
        {
            mainStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(5),
                BackgroundColor = Color.FromHex("#FAFAFA")
            };
            StackLayout BlankStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 10
            };

            // The height is tied to the device width. For example, a DeviceWidth of 360 gives an
            // image about 163.6 units high.
            CachedImage emptyBellImage = new CachedImage
            {
                Aspect=Aspect.AspectFit,
                DownsampleToViewSize=true,
                HeightRequest=widths/2.2,
                HorizontalOptions=LayoutOptions.Center,
                RetryCount=3,
                RetryDelay=250,
                TransparencyEnabled=false,
                VerticalOptions=LayoutOptions.Start,
                LoadingPlaceholder=Device.OnPlatform("Icons/loading.png","loading","Icons/loading.png"),
                ErrorPlaceholder=Device.OnPlatform("Icons/error.png","error","Icons/error.png"),
                Source=Device.OnPlatform("Icons/emptyBell.png","emptyBell","Icons/emptyBell.png")
            };
            Label NoItemsYetLabel = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                Text = "No Items Yet",
                LineBreakMode = LineBreakMode.WordWrap,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
            };
            Button addItemsButton = new Button
            {
                Text = "CONTINUE SHOPPING",
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Button)),
                BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor)
            };
            // Pops this page, returning to whatever page pushed the cart.
            addItemsButton.Clicked += (object sender, EventArgs args) =>
            {
                Navigation.PopAsync();
            };

            BlankStackLayout.Children.Add(emptyBellImage);
            BlankStackLayout.Children.Add(NoItemsYetLabel);
            BlankStackLayout.Children.Add(addItemsButton);
            mainStackLayout.Children.Add(BlankStackLayout);

            Content = mainStackLayout;
        }

        /// <summary>
        /// Clearing the selection keeps rows from staying highlighted, and lets the same row raise
        /// ItemSelected again on the next tap.
        /// </summary>
        async void ListViewOfCartOnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {


            ListViewOfCart.SelectedItem = null;

        }

        /// <summary>
        /// Sends the product's new quantity to the server after the tap handlers have already
        /// updated the totals locally. oldQuantity is the count before the tap. If the server
        /// returns false, the price, tax, quantity and totals are rebuilt from oldQuantity. An
        /// error or cancellation only shows the message, and the local figures keep the new
        /// quantity.
        /// </summary>
        void ChangeItemQuantity(OrderProduct product, double oldQuantity)
        {
            try
            {
                OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);

                // product.Quantity already holds the new count when this runs, because both tap
                // handlers change it before calling.
                orderClient.ChangeOrderItemQuantityAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, product.OrderProductId, product.Quantity, appConfig.GetSetting("TokenID").ToString());
                orderClient.ChangeOrderItemQuantityCompleted += (o, e) =>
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
                            return;
                        }
                        if (!e.Result)
                        {
                            orderDetails.TotalAmount -= product.Price;
                            // Undoes the change using the unit price. For example, after a plus
                            // tap Price is 450 with Quantity 3; with oldQuantity 2, the unit is
                            // 150 and Price goes back to 300. TotalAmount is adjusted by the same
                            // difference.
                            product.Price = (product.Price / product.Quantity) * oldQuantity;
                            orderDetails.TotalAmount += product.Price;
                            orderDetails.TotalTax -= product.Tax;
                            product.Tax = (product.Tax / product.Quantity) * oldQuantity;
                            orderDetails.TotalTax += product.Tax;
                            // Quantity is restored last, because the two divisions above need the
                            // changed count to find the unit values.
                            product.Quantity = oldQuantity;


                            showSubtotalLabel.Text = orderDetails.TotalAmount.ToString();
                            showTaxLabel.Text = orderDetails.TotalTax.ToString();
                            totalLabel.Text = "Total: " + (orderDetails.TotalAmount + orderDetails.TotalTax + DeliveryCharges).ToString();

                        }
                        // Runs after a successful change and after a refused one, so a page with a
                        // coupon reloads the order from the server after each quantity change.
                        if (appConfig.GetSetting("CoupanStatus").ToString() == "True")
                        {
                            await getOderDetails();
                        }


                    });
                };




            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Makes sure the page has a cart order ID and then loads its details. If OrderId is blank,
        /// it asks the server through AddOrderAsync for the user's order at the current location,
        /// and calls getOderDetails when the reply arrives. Otherwise it calls getOderDetails
        /// directly. The method returns as soon as the request starts, not when the reply comes
        /// back.
        /// </summary>
        public async Task getOrderIdAsync()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(OrderId))
                {
                    if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                    {
                        // getting cart id
                        UserDialogs.Instance.ShowLoading("Loading..");
                        OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);

                        // The request is keyed by app, user, location and token. The reply is
                        // handled in AddOrderCompleted on the main thread.
                        orderClient.AddOrderAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                        orderClient.AddOrderCompleted += (object o, AddOrderCompletedEventArgs args) =>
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
                                if (!string.IsNullOrEmpty(error))
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await DisplayAlert("Info", error, "OK");
                                    return;
                                }


                                // A null result with an empty UserID is treated as a guest who has
                                // not logged in. Any other null result shows "Unable to get cart"
                                // and leaves OrderId empty, so the next refresh asks again.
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
                                            OnAction = (b) =>
                                            {
                                                // Ok replaces the app's main page with Login1 and
                                                // sets its IsGest flag to false. The cart page is
                                                // popped whichever button is chosen.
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
                                    UserDialogs.Instance.HideLoading();
                                    return;
                                }
                                // get the order id if order already and getting order from the order ID
                                OrderId = args.Result.ToString();
                                await getOderDetails();
                            });
                        };
                    }
                    else
                    {
                        UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok"); ;
                    }
                }
                else
                {
                    // With an ID already known, only the details are fetched again. This is the
                    // path pull-to-refresh takes after the first load.
                    await getOderDetails();
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Starts the delivery-charge request for the stored location and area. The charge arrives
        /// later in LocationClient_GetDeliveryChargeCompleted. The method returns true on every
        /// path, and the loader hide in finally runs as soon as the request has started.
        /// </summary>
        async Task<bool> getdeliveryCharges()
        {

            try
            {
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                    LocationClient locationClient = new LocationClient(LocationClient.EndpointConfiguration.wsHttpEndpoint);
                    locationClient.GetDeliveryChargeAsync(App.GetAppID(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("AreaID").ToString(), App.GetAppToken());
                    locationClient.GetDeliveryChargeCompleted += LocationClient_GetDeliveryChargeCompleted;
                }


            }
            catch (Exception)
            {
            }
            finally
            {
                UserDialogs.Instance.HideLoading();
            }
            return true;
        }

        /// <summary>
        /// Stores the charge and, when it is non-zero and the filled layout already exists
        /// (showShippingLabel is only set by MyCartPageUiDesign), reloads the order so the shipping
        /// row and total include it. If the charge arrives before the layout exists, the first
        /// build reads it from the field. A charge of 0 adds no shipping row.
        /// </summary>
        private void LocationClient_GetDeliveryChargeCompleted(object sender, GetDeliveryChargeCompletedEventArgs e)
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
                    UserDialogs.Instance.HideLoading();
                    return;
                }

                DeliveryCharges = e.Result;

                UserDialogs.Instance.HideLoading();
                if (DeliveryCharges != 0 && showShippingLabel != null)
                {
                    await getOderDetails();
                }
            });
        }

        /// <summary>
        /// Fetches the order for OrderId, replaces orderDetails with the server's copy, and
        /// rebuilds the page to match. Like the other calls, it returns true once the request has
        /// started. Callers that await it finish before the details arrive.
        /// </summary>
        async Task<bool> getOderDetails()
        {


            try
            {
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                    OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);

                    orderClient.GetOrderDetailsAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, appConfig.GetSetting("TokenID").ToString());
                    orderClient.GetOrderDetailsCompleted += (sender, e) =>
                    {
                        try
                        {
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                // A missing result is treated like a transport error and shows the
                                // connection message. The page keeps whatever layout it had.
                                if (e.Error != null || e.Result == null)
                                {
                                    await DisplayAlert("Oops!", "Unable to get order details, please check your internet connection", "Ok");
                                }
                                else
                                {
                                    if (e.Result != null)
                                    {
                                        orderDetails = e.Result;
                                        if (e.Result.Items.Count == 0)
                                        {
                                            MyCartBlankPageUiDesign();
                                        }
                                        else
                                        {
                                            // The layout must be rebuilt before the label texts
                                            // below are set, because it creates new label objects
                                            // and points the static fields at them.
                                            MyCartPageUiDesign();
                                            // The subtotal shown is net of discount. For example,
                                            // TotalAmount 500 with DiscountAmount 50 shows "₹450".
                                            showSubtotalLabel.Text = "₹" + (e.Result.TotalAmount - e.Result.DiscountAmount);
                                            // The tax and shipping rows are appended only when
                                            // their amounts are non-zero. Because they are added
                                            // after the subtotal row, they always appear beneath
                                            // it.
                                            if (orderDetails.TotalTax != 0)
                                            {
                                                showTaxLabel.Text = "₹" + e.Result.TotalTax;
                                                mainStackLayout.Children.Add(StackLayoutTaxAmount);
                                            }
                                            if (DeliveryCharges != 0)
                                            {
                                                showShippingLabel.Text = "₹" + DeliveryCharges;
                                                mainStackLayout.Children.Add(ShippingAmount);
                                            }
                                            double shiiping = DeliveryCharges;
                                            // Worked example: TotalAmount 500, DiscountAmount 50,
                                            // TotalTax 45 and DeliveryCharges 30 give "Total:
                                            // ₹525".
                                            totalLabel.Text = "Total: ₹" + (orderDetails.TotalAmount - orderDetails.DiscountAmount + orderDetails.TotalTax + shiiping);
                                            mainStackLayout.Children.Add(totalAMountStackLayout);
                                            mainStackLayout.Children.Add(checkoutButton);
                                            // Gives rows with no image the loading placeholder
                                            // before the list binds to them.
                                            foreach (var item in orderDetails.Items)
                                            {
                                                if (string.IsNullOrEmpty(item.Image))
                                                {
                                                    item.Image = Device.OnPlatform("Icons/loading.png","loading","Icons/loading.png");
                                                }
                                            }
                                            // The list is bound last, after the layout and all the
                                            // summary rows exist.
                                            ListViewOfCart.ItemsSource = orderDetails.Items;
                                        }
                                    }
                                }
                            });
                        }
                        catch (Exception)
                        {
                            UserDialogs.Instance.HideLoading();
                        }
                        finally
                        {
                            UserDialogs.Instance.HideLoading();
                        }
                    };
                }
                else
                {
                    UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok"); ;
                    // Without a connection, the method only shows an alert. The current layout and
                    // totals stay as they are.
                    return true;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                UserDialogs.Instance.HideLoading();
            }
            return true;
        }

        /// <summary>
        /// Asks the server to remove the applied coupon. On success, it records CoupanStatus as
        /// "False", resets the promo button caption, shows the server's amounts, and then reloads
        /// the order, which rebuilds the layout with fresh figures.
        /// </summary>
        public void RemoveCoupan()
        {
          
            try
            {
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                    OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);

                    orderClient.RemoveCouponAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, appConfig.GetSetting("TokenID").ToString());
                    orderClient.RemoveCouponCompleted += (o, e) =>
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
                                return;
                            }
                            // Status true means the coupon was removed. Any reply that is neither
                            // an error nor a cancellation reaches this check.
                            if (e.Result.Status)
                            {
                                appConfig.SetSetting("CoupanStatus", "False");
                                haveaPromoCodeButton.Text = " Have a Promo Code ";
                                showSubtotalLabel.Text = e.Result.Amount.ToString();
                                showTaxLabel.Text = e.Result.TaxAmount.ToString();
                                // The interim total uses the amounts the server returned. For
                                // example, Amount 500, TaxAmount 45 and DeliveryCharges 30 give
                                // "Total: ₹575", until getOderDetails replaces it.
                                totalLabel.Text = "Total: ₹" + (e.Result.Amount + e.Result.TaxAmount + DeliveryCharges);
                                await getOderDetails();
                            }
                            else if (e.Error == null && e.Result.Status == false)
                            {
                                UserDialogs.Instance.Toast("Coupon not removed..");

                            }

                        });
                    };

                }
                else
                {
                    UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok"); ;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
