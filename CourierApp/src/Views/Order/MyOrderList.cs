/*
 * A Xamarin.Forms page shows the signed-in user's orders as a scrolling list of cards, fetched
 * page by page from an OrderClient service. The constructor builds the list and its card template,
 * then requests the first page. GetMyOrderLists sends the current page number with app settings,
 * and its completion handler, run on the main thread, appends the results to ListOfOrderList and
 * advances page. Scrolling to the last card asks for the next page; pull-to-refresh resets page
 * and bumps loadVersion so replies from before the refresh are dropped. An empty first result
 * swaps the list for a blank-page layout, and tapping a card opens SingleOrderDetail.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using CourierApp.Converters;
using MelteRia.Security;
using CourierApp.OrderService;
using Acr.UserDialogs;
using CourierApp.AppData;


namespace CourierApp.Views.Order
{
    class MyOrderList : ContentPage
    {
        ListView ListViewOfMyOrder;
        // Activity Loader
        public ActivityIndicator Indicator = new ActivityIndicator();
        AppConfig appConfig = new AppConfig();
        /// <summary>
        /// LabelAddress and LabelDateAndTime are reassigned each time the template builds a cell,
        /// so they only ever refer to the labels of the most recently created cell.
        /// </summary>
        Label LabelAddress, LabelPickupAddresss;

        StackLayout MainStackLayoutForBlankPage;
        /// <summary>
        /// Holds every order received since the last refresh and is the list's ItemsSource; pages
        /// are appended to it in arrival order.
        /// </summary>
        public ObservableCollection<OrderData> ListOfOrderList = new ObservableCollection<OrderData>();
        /// <summary>
        /// Zero-based index of the next page to request. It is advanced only when a reply has a
        /// non-null result and is reset to 0 on refresh, so after two successful replies it is 2.
        /// </summary>
        int page;
        /// <summary>
        /// Generation counter: each request captures its value, and a refresh increments it, so a
        /// reply whose captured value no longer matches is ignored.
        /// </summary>
        int loadVersion;
        Label LabelDateAndTime;
        StackLayout StackLayoutOrderDetail;

        OrderData orderData = new OrderData();

        double widths;
        public MyOrderList()
        {
            Title = "My Orders";
            // Exceptions while building the UI are swallowed; the first page is still requested
            // afterwards.
            try
            {
                StackLayout StackLayoutMain = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                    Padding = new Thickness(5)
                };
                ListViewOfMyOrder = new ListView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    SeparatorVisibility = SeparatorVisibility.None,
                    HasUnevenRows = true,
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                    IsPullToRefreshEnabled = true,
                    Margin = new Thickness(0, 5, 0, 5)
                };
                // The template runs once per created cell, and each cell's binding context is an
                // OrderData item from ListOfOrderList.
                ListViewOfMyOrder.ItemTemplate = new DataTemplate(() =>
                {
                    Frame frameMain = new Frame
                    {
                        Padding = new Thickness(5),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        CornerRadius = 5,
                        HasShadow = true,
                        Opacity = 7,
                        OutlineColor = Color.Orange,
                        Margin = new Thickness(5)
                    };
                    Grid gridMain = new Grid
                    {
                        Margin = new Thickness(0, 5, 0, 5),
                        Padding = new Thickness(5),
                        ColumnSpacing = 5,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        RowSpacing = 0,
                        BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                        ColumnDefinitions = new ColumnDefinitionCollection
                        {
                            new ColumnDefinition{Width=new GridLength(6, GridUnitType.Star)},
                            new ColumnDefinition{Width=new GridLength(150) }
                        },
                        RowDefinitions = {
                            new RowDefinition{Height=GridLength.Auto},
                        }
                    };
                    StackLayout orderAddressAndAmountLayouts = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Fill
                    };

                    LabelAddress = new Label
                    {
                        HorizontalOptions = LayoutOptions.Start,
                        TextColor = Color.Black,
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        FontAttributes = FontAttributes.Bold,
                        LineBreakMode = LineBreakMode.TailTruncation
                    };
                    // Binding to "." hands the whole OrderData to the converter, so the address
                    // text is built from the object rather than a single property.
                    LabelAddress.SetBinding(Label.TextProperty, new Binding(".", converter: new OrdersAddressConvrter()));
                    Label itemStatus = new Label
                    {
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Fill,
                        TextColor = Color.Gray,
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        FontAttributes = FontAttributes.Bold
                    };
                    // The status is set when the binding context changes, because cells are reused
                    // for different orders. The colour is green for State "New" and orange
                    // otherwise. The text comes from the State binding, so State New shows "New
                    // Order ".
                    itemStatus.BindingContextChanged += (s, a) =>
                    {
                        var detailsAddress = itemStatus.BindingContext as OrderData;
                        if (detailsAddress == null) return;
                        // Comparing through ToString works whether State is a string or an enum.
                        if (detailsAddress.State.ToString() == "New")
                        {
                            itemStatus.Text = "NEW ORDER";
                            itemStatus.TextColor = Color.Green;
                            itemStatus.SetBinding(Label.TextProperty, new Binding("State", stringFormat: "{0} Order "));
                        }
                        else
                        {
                            itemStatus.Text = "PROCESSTING ORDER";
                            itemStatus.TextColor = Color.Orange;
                            itemStatus.SetBinding(Label.TextProperty, new Binding("State", stringFormat: "{0} Order "));
                        }

                    };

                    orderAddressAndAmountLayouts.Children.Add(LabelAddress);
                    orderAddressAndAmountLayouts.Children.Add(itemStatus);


                    StackLayout EditLayouts = new StackLayout
                    {
                       
                        HorizontalOptions = LayoutOptions.End,
                        VerticalOptions = LayoutOptions.Fill
                    };

                    LabelDateAndTime = new Label
                    {
                        TextColor = Color.Gray,
                        FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        VerticalOptions = LayoutOptions.Fill
                    };
                    // Shows OrderDate exactly as the bound value formats itself.
                    LabelDateAndTime.SetBinding(Label.TextProperty, new Binding("OrderDate"));

                    Label Totel_Amount = new Label
                    {
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        TextColor = Color.Black,
                        VerticalOptions = LayoutOptions.End,
                        FontAttributes = FontAttributes.Bold,
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                    };

                    // For example, a TotalAmount of 250 is shown as "₹ 250".
                    Totel_Amount.SetBinding(Label.TextProperty, new Binding("TotalAmount", stringFormat: "₹ {0}"));

                    EditLayouts.Children.Add(LabelDateAndTime);
                    EditLayouts.Children.Add(Totel_Amount);

                    gridMain.Children.Add(orderAddressAndAmountLayouts, 0, 0);
                    gridMain.Children.Add(EditLayouts, 1, 0);

                    frameMain.Content = gridMain;
                    return new ViewCell { View = frameMain };
                });
                // Placing the indicator in the footer shows the loading spinner under the last
                // card while a page is being fetched.
                ListViewOfMyOrder.Footer = Indicator;
                ListViewOfMyOrder.ItemAppearing += ListViewOfMyOrder_ItemAppearing;
                ListViewOfMyOrder.ItemSelected += ListViewOfMyOrder_ItemSelected;
                //Pull to refresh
                ListViewOfMyOrder.RefreshCommand = new Command(() =>
                {
                    // Refresh detaches and clears the list, restarts from page 0 and bumps
                    // loadVersion before requesting. The request is asynchronous, so the source is
                    // reattached and the spinner stopped at once; new rows appear as the reply
                    // fills the same collection.
                    ListViewOfMyOrder.ClearValue(ListView.ItemsSourceProperty);
                    ListOfOrderList.Clear();
                    page = 0;
                    loadVersion++;
                    GetMyOrderLists();
               
                    ListViewOfMyOrder.ItemsSource = ListOfOrderList;
                    ListViewOfMyOrder.IsRefreshing = false;
                });
                StackLayoutMain.Children.Add(ListViewOfMyOrder);
                Content = StackLayoutMain;
            }
            catch (Exception)
            {
            }
            // Requests page 0 once the UI exists.
            GetMyOrderLists();
        }


        /// <summary>
        /// Replaces the whole page content, so the list is no longer shown. The button pops this
        /// page off the navigation stack.
        /// </summary>
        public void MyOrderListBlankPageUiDesign()
        {
            

            MainStackLayoutForBlankPage = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.FromHex("#FAFAFA"),
                Padding = new Thickness(5)
            };

            Image emptyImages = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 200,
                WidthRequest = 200,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Source = Device.OnPlatform("Icons/thankyou.png", "thankyou.png", "Icons/thankyou.png"),
            };

            Label emptyOrderLables = new Label
            {
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Text = "No Orders here",
                LineBreakMode = LineBreakMode.TailTruncation
            };

            Button BtnBackNow = new Button
            {
                Text = "ORDER NOW",
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)),
                TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(30, 0, 30, 0),
            };
            BtnBackNow.Clicked += (object sender, EventArgs args) =>
            {
                Navigation.PopAsync();
            };

            MainStackLayoutForBlankPage.Children.Add(emptyImages);
            MainStackLayoutForBlankPage.Children.Add(emptyOrderLables);
            MainStackLayoutForBlankPage.Children.Add(BtnBackNow);

            Content = MainStackLayoutForBlankPage;
        }

        //Infinate Api Calling
        void ListViewOfMyOrder_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            try
            {
                // A new page is requested only when no refresh or request is in progress and at
                // least one order is loaded. The appearing item must then be the same object as
                // the last loaded order. For example, with 10 orders loaded, the item at index 9
                // appearing triggers the next request.
                if (ListViewOfMyOrder.IsRefreshing == false && Indicator.IsRunning == false && ListOfOrderList.Count > 0)
                    if (e.Item == ListOfOrderList[ListOfOrderList.Count - 1])
                    {
                        GetMyOrderLists();
                    }
            }
            catch { }
        }
        //Get Lists of Order
        public void GetMyOrderLists()
        {
            try
            {
                // The connectivity check comes from a platform service; when offline, the user is
                // alerted and no request is made.
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                    try
                    {
                        Indicator.Color = Color.FromHex (AppSettings.DailyDealBackgroundColor);
                        Indicator.IsRunning = true;
                        // Captures the generation so the reply can tell whether a refresh happened
                        // while it was in flight.
                        int version = loadVersion;
                        OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);

                        // The request carries the app id, the stored user, location and token
                        // settings, and the current page index.
                        orderClient.GetOrdersAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), page, appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                        // The handler is attached to a new client created for this call, so it
                        // handles only this request's reply.
                        orderClient.GetOrdersCompleted += ((obj, e) =>
                        {
                            // The client is closed as soon as its single reply has arrived.
                            orderClient.CloseAsync();
                            // UI and collection updates are marshalled to the main thread.
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                // A stale reply returns without touching the indicator or page,
                                // since a newer request now owns them.
                                if (version != loadVersion) return;
                                string error = null;

                                // A transport error takes precedence over cancellation; either one
                                // becomes the alert text.
                                if (e.Error != null) { error = e.Error.Message; }
                                else if (e.Cancelled) { error = "Cancelled"; }

                                if (string.IsNullOrEmpty(error) == false)

                                {
                                    // On error, page is not advanced, so the next scroll to the
                                    // bottom retries the same page.
                                    Indicator.IsRunning = false;
                                    await DisplayAlert("Info", error, "OK");

                                    return;
                                }
                                // A null result stops the spinner without advancing page. The
                                // blank layout appears only if nothing has been loaded yet.
                                if(e.Result == null)
                                {
                                    Indicator.IsRunning = false;
                                    if (ListOfOrderList.Count == 0)
                                    {
                                        MyOrderListBlankPageUiDesign();
                                    }
                                }

                                if (e.Result != null)
                                {
                                    
                                    // An empty page still advances page. For example, after pages
                                    // 0 and 1 have returned orders, an empty page 2 leaves the
                                    // list unchanged and sets page to 3.
                                    if (e.Result.Count == 0)
                                    {
                                        if (ListOfOrderList.Count == 0)
                                        {
                                            MyOrderListBlankPageUiDesign();
                                        }
                                    }
                                    else
                                    {

                                        foreach (var orderList in e.Result)
                                        {
                                            ListOfOrderList.Add(orderList);
                                        }
                                        // Reassigns the same collection; the rows already update
                                        // through its change notifications.
                                        ListViewOfMyOrder.ItemsSource = ListOfOrderList;
                                    }
                                    Indicator.IsRunning = false;
                                    page = page + 1;
                                }
                            });
                        });
                    }
                    catch (Exception)
                    {
                        // Covers failures while reading settings or starting the call. The spinner
                        // is reset so later scrolls can try again.
                        Indicator.IsRunning = false;
                        Acr.UserDialogs.UserDialogs.Instance.Alert("Unable to load orders", "Info", "Ok");
                        return;
                    }
                }
                else
                {
                    Acr.UserDialogs.UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                }
            }
            catch (Exception)
            {
                // Any failure outside the inner request block, such as resolving the network
                // service, is swallowed silently.
                return;
            }
        }

        //Pass order id to View order detail page
        void ListViewOfMyOrder_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                // Clearing the selection raises ItemSelected again with a null item, which this
                // check ignores. Clearing it also lets the same card be tapped again.
                if (ListViewOfMyOrder.SelectedItem != null)
                {
                    var OrderData = e.SelectedItem as OrderData;
                    // Only the order's id is passed; the detail page loads the rest itself.
                    Navigation.PushAsync(new SingleOrderDetail(OrderData.OrderId));
                    ListViewOfMyOrder.SelectedItem = null;
                }
            }
            catch (Exception)
            {
               
            }
            // Also clears the selection when navigation throws, so the card does not stay
            // highlighted.
            ListViewOfMyOrder.SelectedItem = null;
        }
    }

}
