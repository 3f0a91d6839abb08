/*
 * Shows a read-only summary of one order and sends the user on to payment. The constructor builds
 * the whole layout but leaves the delivery address block and the tax, discount, delivery and total
 * rows detached. Each time the page appears, it clears the item list and starts an order-details
 * request to the order service. The completion handler runs its work on the main thread: it fills
 * the labels, attaches only the rows that apply, computes the total and binds the items to the
 * list. The delivery charge comes from the caller, not from the service result, and is passed on
 * to the payment page.
 */
using Acr.UserDialogs;
using CourierApp;
using CourierApp.AppData;
using CourierApp.CustomRenders;
using CourierApp.OrderService;
using CourierApp.Views;
using MelteRia.Security;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace CourierApp.Views.Order
{
    /// <summary>
    /// Order summary page whose fields keep the views that the service callback fills in after the
    /// constructor has created them.
    /// </summary>
    public class CheckOut : ContentPage
    {
        /// <summary>
        /// Order identifier given by the caller; it is sent with every details request and
        /// forwarded to the payment page.
        /// </summary>
        private string OrderId;

        /// <summary>
        /// Backing collection for OrderList. OnAppearing clears it, and the completion handler
        /// refills it from the result before assigning it as the list's ItemsSource.
        /// </summary>
        public ObservableCollection<OrderProduct> CartLists = new ObservableCollection<OrderProduct>();

        private ListView OrderList;

        private AppConfig appConfig = new AppConfig();

        /// <summary>
        /// RemarksEditor is a Label, so remarks are only displayed here and cannot be edited.
        /// </summary>
        private Label StreetLabel, StateLabel, TotalAmount, RemarksEditor;

        /// <summary>
        /// These layouts are fields so the completion handler can attach them later. Of the amount
        /// rows, the constructor attaches only the subtotal row.
        /// </summary>
        private StackLayout  RemarksStackLayout, stackLayouDelivery, stackLayouDiscount, StackLayoutTax, StackLayoutOfAmount, stackLayouTotalAmount;
        private int TimeSlab;
        /// <summary>
        /// Device width read from app settings; list heights derive from it, e.g. a width of 360
        /// gives a container of 180 and a list of about 171.4.
        /// </summary>
        private double widths;
       
        private Label colorLabel = new Label();
     
        /// <summary>
        /// Value labels whose Text is set in the completion handler; LabelDelivery starts as
        /// "Delivery" and is rewritten to match the order's delivery type.
        /// </summary>
        private Label    LabelDeliveryPrice = null, LabelSubPrice = null, LabelTaxPrice = null, LabelDiscountPrice = null, LabelDateTime = null,LabelDelivery=null;
        OrderDetails orderDetails = new OrderDetails();
        OrderProduct orderProduct = new OrderProduct();
        /// <summary>
        /// Reassigned every time the item template builds a cell, so it refers to the label of the
        /// most recently created cell only.
        /// </summary>
        private Label  LabelQuantityPrice;
   
        string message;
        /// <summary>
        /// Delivery charge supplied by the caller. It decides whether the delivery row appears, is
        /// added into the displayed total, and is passed to PaymentType.
        /// </summary>
        private double DeliveryCharges;
        private StackLayout stackLayoutForFrame;
        /// <summary>
        /// Address block that is built in the constructor but inserted into the frame only for
        /// orders whose type is Delivery.
        /// </summary>
        private StackLayout DeliverAddressStacklayout;

        /// <summary>
        /// Builds the views only; no data is loaded here, because loading happens in OnAppearing
        /// each time the page is shown.
        /// </summary>
        public CheckOut(string Orderid, double deliveryCharges)
        {
            this.Title = "Order Summary";
            this.OrderId = Orderid;
            this.DeliveryCharges = deliveryCharges;
            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());

            #region Memeber Lists
            // Root stack, which holds in order the header frame, the item list section, the
            // amounts section, the remarks section and the proceed button. A ScrollView wraps it
            // at the end of the constructor.
            StackLayout stackLayoutVerticalMain = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(5),
                BackgroundColor = Color.White
            };

            // Frame around the order type header and, for delivery orders, the address block added
            // later.
            Frame frame = new Frame()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(5),
            };
            stackLayoutVerticalMain.Children.Add(frame);
            // Kept as a field because the completion handler appends DeliverAddressStacklayout to
            // it.
            stackLayoutForFrame = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            frame.Content = stackLayoutForFrame;
            // Header row for the order type caption.
            StackLayout stackLayoutTitleHorizontal1 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,

            };
            stackLayoutForFrame.Children.Add(stackLayoutTitleHorizontal1);
            var typeOfOder = new Label { Text = "ORDER TYPE", HorizontalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Gray , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))};
            stackLayoutTitleHorizontal1.Children.Add(typeOfOder);
            var orderTime = new Label { Text = "SCHEDULE DATE&TIME", HorizontalOptions = LayoutOptions.End, TextColor = Color.Gray, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))}; 
            StackLayout stackLayoutTitleHorizontal2 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,

            };
            // Second row holds the order type value under the caption.
            stackLayoutForFrame.Children.Add(stackLayoutTitleHorizontal2);
            // Default text and colour; the completion handler overwrites both for each delivery
            // type it recognises.
            LabelDelivery = new Label { Text = "Delivery", HorizontalOptions = LayoutOptions.StartAndExpand,TextColor =Color.ForestGreen,FontAttributes=FontAttributes.Bold,FontSize=16};
            stackLayoutTitleHorizontal2.Children.Add(LabelDelivery);
            LabelDateTime = new Label { Text = "", HorizontalOptions = LayoutOptions.End, TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };

            // Not attached here, so non-delivery orders never show an address section.
            DeliverAddressStacklayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
            };
            
            ExtendedLabel DeliveryAddress = new ExtendedLabel()
            {
                Text = "DELIVERY ADDRESS",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Start,
                TextColor = Color.Gray,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                IsUnderline = true
            };


            DeliverAddressStacklayout.Children.Add(DeliveryAddress);

            StackLayout stackLayoutTitleHorizontal3 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,

            };
            DeliverAddressStacklayout.Children.Add(stackLayoutTitleHorizontal3);
            // Street and pincode go here as "street-pincode", and StateLabel next to it gets
            // "city,state,country".
            StreetLabel = new Label()
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                TextColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
            };
            StateLabel = new Label()
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                TextColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            stackLayoutTitleHorizontal3.Children.Add(StreetLabel);
            stackLayoutTitleHorizontal3.Children.Add(StateLabel);



            // Container for the item caption and list, with a height of half the device width.
            StackLayout stackLayoutlist = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = this.widths / 2
            };
            stackLayoutVerticalMain.Children.Add(stackLayoutlist);

            ExtendedLabel orderItem = new ExtendedLabel()
            {
                Text = "ORDER ITEM",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Start,
                TextColor = Color.Gray,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                IsUnderline = true
            };

            // Item list with uneven rows. Its height of width/2.1 is a little below the
            // container's width/2, which leaves room for the caption above it.
            OrderList = new ListView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                SeparatorColor = Color.Silver,
                SeparatorVisibility = SeparatorVisibility.Default,


                HasUnevenRows = true,
                HeightRequest = this.widths / 2.1,
                ItemTemplate = new DataTemplate(() =>
                {
                    Grid grid = new Grid
                    {
                        Margin = new Thickness(0),
                        Padding = new Thickness(5),
                        ColumnSpacing = 10,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        RowSpacing = 0,
                        BackgroundColor = Color.White
                    };
                    // Column 0 is the only star column, so it takes all the width left after the
                    // fixed 90-unit price column; its 5.5 factor has no relative effect.
                    grid.ColumnDefinitions = new ColumnDefinitionCollection
                    {
                         new ColumnDefinition
                         {
                             Width = new GridLength(5.5, GridUnitType.Star)
                         },
                         new ColumnDefinition
                         {
                             Width = new GridLength(90, GridUnitType.Absolute),
                         },

                    };
                    var stackLayoutVerticaProductlItemDetails1 = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        Padding = new Thickness(0, 3),

                    };


                    // Product title bound to the item's Title property and truncated at the tail
                    // to stay on one line.
                    var ProductName = new Label
                    {
                        TextColor = Color.Black,
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        LineBreakMode = LineBreakMode.TailTruncation
                    };
                    ProductName.SetBinding(Label.TextProperty, "Title");
                    stackLayoutVerticaProductlItemDetails1.Children.Add(ProductName);
                    

                    // Horizontal row under the title that shows the quantity next to the unit
                    // price.
                    var stackLayoutVerticaProductlItemDetails2 = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        Orientation = StackOrientation.Horizontal
                    };
                    stackLayoutVerticaProductlItemDetails1.Children.Add(stackLayoutVerticaProductlItemDetails2);

                    Label Qty = new Label
                    {
                        TextColor = Color.Black,
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        HorizontalOptions = LayoutOptions.Start,
                        BackgroundColor = Color.Silver
                    };
                    // Quantity shown as plain text on a silver background.
                    Qty.SetBinding(Label.TextProperty, new Binding("Quantity", stringFormat: "{0}"));
                    stackLayoutVerticaProductlItemDetails2.Children.Add(Qty);


                    LabelQuantityPrice = new Label
                    {
                        TextColor = Color.Black,
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Fill,
                        LineBreakMode = LineBreakMode.TailTruncation,
                    };

                    // Price shown with a rupee prefix; the same Price property is bound again in
                    // the right-hand column.
                    LabelQuantityPrice.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "₹ {0}"));
                    stackLayoutVerticaProductlItemDetails2.Children.Add(LabelQuantityPrice);

                    StackLayout stackLayoutVerticaRight = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        Spacing = 5,
                        VerticalOptions = LayoutOptions.End
                    };

                    // Right-column price in the primary text colour, bold and aligned to the
                    // bottom of the cell.
                    var ProductPrice = new Label
                    {
                        HorizontalOptions = LayoutOptions.End,
                        TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                        Margin = new Thickness(0,5),
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        FontAttributes = FontAttributes.Bold,
                        VerticalOptions = LayoutOptions.End,
                    };

                    ProductPrice.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "₹ {0}"));
                    stackLayoutVerticaRight.Children.Add(ProductPrice);
                    // Grid.Children.Add(view, column, row) places the details in column 0 and the
                    // price in column 1, both in row 0.
                    grid.Children.Add(stackLayoutVerticaProductlItemDetails1, 0, 0);
                    grid.Children.Add(stackLayoutVerticaRight, 1, 0);

                    try
                    {

                        return new ViewCell
                        {
                            View = grid,
                        };
                    }
                    catch (Exception)
                    {

                        throw;
                    }

                }),
            };
            stackLayoutlist.Children.Add(orderItem);

            stackLayoutlist.Children.Add(OrderList);
            #endregion

            // Amounts section. The subtotal row is added now; the completion handler appends tax,
            // discount, delivery and total rows in that order, and only the rows that apply.
            StackLayoutOfAmount = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End
            };
            stackLayoutVerticalMain.Children.Add(StackLayoutOfAmount);
            StackLayout stackLayoutTitleHorizontal4 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
            };
            StackLayoutOfAmount.Children.Add(stackLayoutTitleHorizontal4);
            Label labelSubTotal = new Label
            {
                Text = "SubTotal",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            LabelSubPrice = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                TextColor = Color.Black,
               
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            stackLayoutTitleHorizontal4.Children.Add(labelSubTotal);
            stackLayoutTitleHorizontal4.Children.Add(LabelSubPrice);

            // Tax row, left detached until an order with nonzero tax is loaded.
            StackLayoutTax = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
            };

            Label labelTax = new Label
            {
                Text = "Tax",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            LabelTaxPrice = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                TextColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            StackLayoutTax.Children.Add(labelTax);
            StackLayoutTax.Children.Add(LabelTaxPrice);

            // Discount row in green, left detached until an order has a nonzero discount.
            stackLayouDiscount = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
            };
            Label labelDiscount = new Label
            {
                Text = "Discount",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.ForestGreen,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            LabelDiscountPrice = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                TextColor = Color.ForestGreen,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            stackLayouDiscount.Children.Add(labelDiscount);
            stackLayouDiscount.Children.Add(LabelDiscountPrice);

            // Delivery charge row, attached only when the caller passed a nonzero charge.
            stackLayouDelivery = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
            };
            var labelTypeName = new Label
            {
                Text = "Delivery Charge",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            LabelDeliveryPrice = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                TextColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            stackLayouDelivery.Children.Add(labelTypeName);
          
            stackLayouDelivery.Children.Add(LabelDeliveryPrice);

            // Total row on a light grey background; it is always appended last so it sits below
            // the other amount rows.
            stackLayouTotalAmount = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.FromHex("#ebebeb")
            };
            Label labelTotal = new Label
            {
                Text = "Total",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
            };
            TotalAmount = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.Black,
            };

            stackLayouTotalAmount.Children.Add(labelTotal);
            stackLayouTotalAmount.Children.Add(TotalAmount);
            

            // Remarks section; the completion handler hides it when the order has no remarks.
            RemarksStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Margin = new Thickness(5, 0, 0, 0)
            };
            Label LabelRemarks = new Label
            {
                Text = "REMARKS",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.Silver,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };

            RemarksStackLayout.Children.Add(LabelRemarks);

            // Fixed 70-unit box that shows the remarks text.
            RemarksEditor = new Label
            {
                HeightRequest = 70,
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                TextColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            RemarksStackLayout.Children.Add(RemarksEditor);

            // Button that leads to the payment page; its handler needs only OrderId and
            // DeliveryCharges, not the loaded details.
            Button ProceedButton = new Button
            {
                Margin = new Thickness(10, 0),
                Text = "PROCEED TO PAY",
                TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),
                HeightRequest = 65,
                VerticalOptions = LayoutOptions.End
            };
            ProceedButton.Clicked += ProceedButton_Clicked;
            stackLayoutVerticalMain.Children.Add(RemarksStackLayout);
            stackLayoutVerticalMain.Children.Add(ProceedButton);


            // Scroll view so the whole summary remains reachable on short screens.
            var scrollView = new ScrollView();
            scrollView.Content = stackLayoutVerticalMain;
            this.Content = scrollView;
        }



        /// <summary>
        /// Pushes the payment page without awaiting the navigation, passing the order id, true and
        /// the caller's delivery charge.
        /// </summary>
        private void ProceedButton_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new PaymentType(OrderId,true,DeliveryCharges));
        }



        /// <summary>
        /// Runs every time the page is shown, including on return from a pushed page, so the order
        /// details are fetched again each time.
        /// </summary>
        protected override void OnAppearing()
        {
            
          // Unbinds the list; the completion handler binds CartLists again once it has been
          // refilled.
          OrderList.ClearValue(ListView.ItemsSourceProperty);

            CartLists.Clear();
            // Called without awaiting. It returns after the request has been started, and the data
            // arrives later in getOderDetails_Completed.
            getOderDetails();


        }


        /// <summary>
        /// for getting order details
        /// </summary>
        private async Task<bool> getOderDetails()
        {
            // The method contains no await, so it runs synchronously. It returns true on every
            // path, and any exception is swallowed by the empty catch.
            try
            {
                // Asks the platform network service whether a connection exists. If offline, it
                // sends no request, so the list stays empty.
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                    // The loading indicator shown here is hidden by the completion handler on each
                    // of its paths.
                    UserDialogs.Instance.ShowLoading("Loading");
                    // A new client is created for each load, and the completion handler is
                    // attached to this instance only.
                    OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                    // Event-based async call with the app ID, the stored user ID, the order ID and
                    // the stored token. It returns at once, and the outcome is delivered through
                    // GetOrderDetailsCompleted.
                    orderClient.GetOrderDetailsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, appConfig.GetSetting("TokenID").ToString());
                    orderClient.GetOrderDetailsCompleted += getOderDetails_Completed;

                }
                else
                {
                    // Offline case: tells the user and ends without showing a loading indicator.
                    UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");

                    return true;
                }
            }
            catch (Exception)
            {


            }

            return true;
        }

        /// <summary>
        /// Completion handler for the details request; its event args carry Error, Cancelled and
        /// Result.
        /// </summary>
        private void getOderDetails_Completed(object sender, GetOrderDetailsCompletedEventArgs e)
        {
            try
            {
                // All view updates are queued onto the main thread. The surrounding try covers
                // only the queueing, so exceptions thrown later inside the lambda are not caught
                // by it.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // This local message shadows the field of the same name.
                    string message = null;
                    // Error takes precedence over cancellation; either one produces the message
                    // for the alert.
                    if (e.Error != null)
                    {
                        message = e.Error.Message;
                    }
                    else if (e.Cancelled)
                    {
                        message = "Cancelled";
                    }


                    // Failure path: it hides the loader, shows the message and returns without
                    // touching any view.
                    if (!string.IsNullOrEmpty(message))
                    {
                        UserDialogs.Instance.HideLoading();
                        await DisplayAlert("Info", message, "OK");
                        return;
                    }

                    // With a null result nothing is filled in; the loader is hidden here when the
                    // cart is empty, and again by the final HideLoading call.
                    if (e.Result == null)
                    {
                        if (CartLists.Count == 0)
                        {
                            UserDialogs.Instance.HideLoading();
                        }
                    }
                    else
                    {
                        if (e.Result != null)
                        {
                            var orderDetails = e.Result;
                            // Only a null value hides remarks; an empty string still shows the
                            // section, with a blank box.
                            if (orderDetails.DeliveryDetails.Remarks == null)
                            {
                                RemarksStackLayout.IsVisible = false;
                            }
                            else
                            {
                                RemarksStackLayout.IsVisible = true;
                                RemarksEditor.Text = orderDetails.DeliveryDetails.Remarks;
                            }
                           
                            // Formats the schedule as a two-digit day, an abbreviated month, a
                            // four-digit year and a 12-hour time with AM/PM.
                            LabelDateTime.Text = e.Result.ScheduledOn.ToString("dd MMM yyyy h:mm tt");
                            // Delivery orders also attach the address block to the frame, below
                            // the order type rows.
                            if (e.Result.OrderDeliveryType == DeliveryType.Delivery)
                            {
                                LabelDelivery.Text = "Delivery";
                                LabelDelivery.TextColor = Color.ForestGreen;
                                stackLayoutForFrame.Children.Add(DeliverAddressStacklayout);

                                // Builds the address lines, e.g. street "MG Road" and pincode
                                // 560001 give "MG Road-560001".
                                StreetLabel.Text = e.Result.Address.Street + "-" + e.Result.Address.Pincode;
                                StateLabel.Text = e.Result.Address.City + "," + e.Result.Address.State + "," + e.Result.Address.Country;
                            }
                            // Pickup and Store orders change only the type label; no address is
                            // shown for them.
                            if (e.Result.OrderDeliveryType == DeliveryType.Pickup)
                            {
                                LabelDelivery.Text = "Pickup";
                                LabelDelivery.TextColor = Color.ForestGreen;
                            }
                            if (e.Result.OrderDeliveryType == DeliveryType.Store)
                            {
                                LabelDelivery.Text = "Store";
                                LabelDelivery.TextColor = Color.ForestGreen;
                            }
                            // The subtotal shows the service's TotalAmount with a rupee sign and
                            // default ToString formatting, so no fixed number of decimals is
                            // forced.
                            LabelSubPrice.Text = "₹" +e.Result.TotalAmount.ToString();
                            var tax = orderDetails.TotalTax;
                            // A tax of zero leaves the tax row detached instead of showing ₹0.
                            if(orderDetails.TotalTax!=0)
                            {
                                LabelTaxPrice.Text = "₹" + e.Result.TotalTax.ToString();
                                StackLayoutOfAmount.Children.Add(StackLayoutTax);
                            }
                           
                            var DiscountAmount = orderDetails.DiscountAmount;
                            // The discount row is attached only for a nonzero discount and shows
                            // the amount as a positive figure.
                            if (orderDetails.DiscountAmount != 0)
                            {
                                LabelDiscountPrice.Text = "₹" + e.Result.DiscountAmount.ToString();
                                StackLayoutOfAmount.Children.Add(stackLayouDiscount);
                            }
                            var delivercharge = DeliveryCharges;
                            // Uses the caller's charge, not a value from the result; a charge of
                            // zero hides the row.
                            if (DeliveryCharges!=0)
                            {
                                LabelDeliveryPrice.Text = "₹" + DeliveryCharges;
                                StackLayoutOfAmount.Children.Add(stackLayouDelivery);

                            }
                              
                            // Total = subtotal + tax − discount + delivery, e.g. 500 + 25 − 50 +
                            // 40 = 515. A hidden row contributes zero, because rows are hidden
                            // only for zero values.
                            TotalAmount.Text = "₹" + (e.Result.TotalAmount + e.Result.TotalTax - e.Result.DiscountAmount + DeliveryCharges);
                            // Appended after the optional rows so the total always appears at the
                            // bottom of the amounts section.
                            StackLayoutOfAmount.Children.Add(stackLayouTotalAmount);
                            // Copies each result item into the observable collection that backs
                            // the list.
                            foreach (OrderProduct item in e.Result.Items)
                            {
                                CartLists.Add(item);
                            }
                            // Rebinds the list that OnAppearing unbound, now that the collection
                            // holds the items for this order.
                            OrderList.ItemsSource = CartLists;
                        }
                    }

                    // Reached on the null-result and success paths; the error path has already
                    // hidden the loader and returned.
                    UserDialogs.Instance.HideLoading();


                });
            }
            catch (Exception)
            {
                // Hides the loader if queueing the main-thread work throws.
                UserDialogs.Instance.HideLoading();

            }

        }

    }
}
