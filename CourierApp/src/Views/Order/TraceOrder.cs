/*
 * Lists the signed-in user's orders page by page. When one is chosen, it asks the order service
 * for that order's details and shows them in a panel above the list. GetOrders runs once from the
 * constructor and again each time the last loaded order scrolls into view. Each successful,
 * non-empty page is appended and moves page on. The detail panel stays hidden until the first
 * details response arrives, then is reused, with its labels overwritten for each order chosen.
 */
using System;
using System.Collections.ObjectModel;
using Acr.UserDialogs;
using CourierApp.AppData;
using CourierApp.OrderService;
using Xamarin.Forms;

namespace CourierApp.Views.Order
{
    /// <summary>
    /// "Track Order" from MyOrder: lists the user's orders with their state; choosing one asks the
    /// order's details and shows where it stands (number, status, delivery type, date and
    /// schedule) above the list.
    /// </summary>
    public class TraceOrder : ContentPage
    {
        ListView ListViewOfOrders;
        ObservableCollection<OrderData> ListOfOrders = new ObservableCollection<OrderData>();
        AppConfig appConfig = new AppConfig();
        /// <summary>
        /// Page index for the next GetOrders request, starting at 0.
        /// </summary>
        int page;
        /// <summary>
        /// Hidden until the details of a chosen order arrive; after that it stays visible.
        /// </summary>
        StackLayout StackLayoutStatus;
        Label LabelOrderNumber, LabelStatus, LabelDeliveryType, LabelOrderDate, LabelScheduledOn;

        public TraceOrder()
        {
            Title = "Track Order";

            LabelOrderNumber = new Label { TextColor = Color.Black, FontAttributes = FontAttributes.Bold, FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) };
            LabelStatus = new Label { TextColor = Color.ForestGreen, FontAttributes = FontAttributes.Bold, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
            LabelDeliveryType = new Label { TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
            LabelOrderDate = new Label { TextColor = Color.Gray, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
            LabelScheduledOn = new Label { TextColor = Color.Gray, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
            StackLayoutStatus = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10),
                BackgroundColor = Color.White,
                IsVisible = false,
                Children = { LabelOrderNumber, LabelStatus, LabelDeliveryType, LabelOrderDate, LabelScheduledOn }
            };

            ListViewOfOrders = new ListView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasUnevenRows = true,
                SeparatorColor = Color.Silver,
                BackgroundColor = Color.White,
                ItemsSource = ListOfOrders,
                ItemTemplate = new DataTemplate(() =>
                {
                    Label LabelDate = new Label { HorizontalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
                    // Shows the day, short month name, four-digit year and 12-hour time with AM or
                    // PM.
                    LabelDate.SetBinding(Label.TextProperty, new Binding("OrderDate", stringFormat: "{0:dd MMM yyyy h:mm tt}"));
                    Label LabelState = new Label { HorizontalOptions = LayoutOptions.Start, TextColor = Color.ForestGreen, FontAttributes = FontAttributes.Bold, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
                    LabelState.SetBinding(Label.TextProperty, new Binding("State", stringFormat: "{0} Order "));
                    Label LabelAmount = new Label { HorizontalOptions = LayoutOptions.End, TextColor = Color.Black, FontAttributes = FontAttributes.Bold, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
                    // The amount is shown after the rupee sign, as the service returns it.
                    LabelAmount.SetBinding(Label.TextProperty, new Binding("TotalAmount", stringFormat: "₹ {0}"));
                    return new ViewCell
                    {
                        View = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            Padding = new Thickness(10, 5),
                            Children = { LabelDate, LabelState, LabelAmount }
                        }
                    };
                })
            };
            ListViewOfOrders.ItemSelected += ListViewOfOrders_ItemSelected;
            ListViewOfOrders.ItemAppearing += ListViewOfOrders_ItemAppearing;

            Content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex("#ebebeb"),
                Padding = new Thickness(5),
                Children =
                {
                    StackLayoutStatus,
                    new Label { Text = "Choose an order to track", TextColor = Color.Gray, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), Margin = new Thickness(5) },
                    ListViewOfOrders
                }
            };

            GetOrders();
        }

        void GetOrders()
        {
            if (!DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                return;
            }
            // A new client per request; its handler is attached to that client only.
            OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
            orderClient.GetOrdersAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), page, appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
            orderClient.GetOrdersCompleted += (o, e) =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    if (e.Error != null)
                    {
                        await DisplayAlert("Info", e.Error.Message, "OK");
                        return;
                    }
                    // A cancelled call or an empty or null page ends quietly without moving page,
                    // so the same page is asked for again the next time the last row appears.
                    if (e.Cancelled || e.Result == null || e.Result.Count == 0)
                    {
                        return;
                    }
                    foreach (var order in e.Result)
                    {
                        ListOfOrders.Add(order);
                    }
                    // Advanced on the main thread after the rows are added, so a later request
                    // asks for the following page.
                    page++;
                });
            };
        }

        // The next page is asked for when the last order comes into view.
        void ListViewOfOrders_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            // The count check comes first so indexing never runs on an empty list.
            if (ListOfOrders.Count > 0 && e.Item == ListOfOrders[ListOfOrders.Count - 1])
            {
                GetOrders();
            }
        }

        void ListViewOfOrders_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var order = e.SelectedItem as OrderData;
            if (order == null)
            {
                return;
            }
            // Clearing the selection raises ItemSelected with null, which the check above returns
            // from, and lets the same order be chosen again.
            ListViewOfOrders.SelectedItem = null;
            if (!DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                return;
            }
            UserDialogs.Instance.ShowLoading("Loading..");
            OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
            orderClient.GetOrderDetailsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), order.OrderId, appConfig.GetSetting("TokenID").ToString());
            orderClient.GetOrderDetailsCompleted += (o, args) =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Hidden before any message, so the loading dialog never sits over the alert.
                    UserDialogs.Instance.HideLoading();
                    // An error, a cancellation and a missing result all give the same alert, and
                    // the panel keeps whatever it showed before.
                    if (args.Error != null || args.Cancelled || args.Result == null)
                    {
                        await DisplayAlert("Oops!", "Unable to get order details, please check your internet connection", "Ok");
                        return;
                    }
                    LabelOrderNumber.Text = "OrderNo: " + args.Result.OrderNumber;
                    LabelStatus.Text = "Status: " + args.Result.Status;
                    LabelDeliveryType.Text = "Order type: " + args.Result.OrderDeliveryType;
                    LabelOrderDate.Text = "Ordered on " + args.Result.OrderDate.ToString("dd MMM yyyy h:mm tt");
                    LabelScheduledOn.Text = "Scheduled for " + args.Result.ScheduledOn.ToString("dd MMM yyyy h:mm tt");
                    // Shown only after all five labels are filled, so it never appears half empty.
                    StackLayoutStatus.IsVisible = true;
                });
            };
        }
    }
}
