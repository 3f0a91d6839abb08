/*
 * Loads the signed-in user's orders from the order service one page at a time. Each order is
 * listed with its date, state and amount, and a running sum is kept in the header label. The
 * constructor builds the view and starts GetOrders. Each successful reply appends its orders, adds
 * their amounts to TotalSpent, raises page and calls GetOrders again, so the fetches run one after
 * another until a reply is empty or fails. Selecting a row pushes that order's detail page.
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
    /// "MY WALLET": the shop keeps no wallet of its own, so this shows the money side of the
    /// user's orders: each order's date, state and amount, and the sum of them all. Choosing an
    /// order opens its details.
    /// </summary>
    public class Wallet : ContentPage
    {
        ListView ListViewOfPayments;
        /// <summary>
        /// Bound as the list's ItemsSource, so rows appear as each page's orders are added; the
        /// shown code only ever appends to it.
        /// </summary>
        ObservableCollection<OrderData> ListOfOrders = new ObservableCollection<OrderData>();
        AppConfig appConfig = new AppConfig();
        /// <summary>
        /// Index of the next page to request; starts at 0 and is raised only after a page has been
        /// added.
        /// </summary>
        int page;
        /// <summary>
        /// Sum of TotalAmount over every order added so far; it only grows.
        /// </summary>
        double TotalSpent;
        Label LabelTotalSpent;

        public Wallet()
        {
            Title = "My Wallet";

            LabelTotalSpent = new Label
            {
                Text = "₹ 0",
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                HorizontalOptions = LayoutOptions.Center
            };

            ListViewOfPayments = new ListView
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
                    // Shows OrderDate as the day, the short month name and a four-digit year.
                    LabelDate.SetBinding(Label.TextProperty, new Binding("OrderDate", stringFormat: "{0:dd MMM yyyy}"));
                    Label LabelState = new Label { HorizontalOptions = LayoutOptions.Start, TextColor = Color.Gray, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
                    LabelState.SetBinding(Label.TextProperty, "State");
                    Label LabelAmount = new Label { HorizontalOptions = LayoutOptions.End, TextColor = Color.Black, FontAttributes = FontAttributes.Bold, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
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
            ListViewOfPayments.ItemSelected += ListViewOfPayments_ItemSelected;

            Content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex("#ebebeb"),
                Children =
                {
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(10),
                        BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                        Children =
                        {
                            new Label { Text = "Spent on orders", TextColor = Color.White, HorizontalOptions = LayoutOptions.Center, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) },
                            LabelTotalSpent
                        }
                    },
                    ListViewOfPayments
                }
            };

            // Starts the first fetch with page still 0; every later page is requested from the
            // reply handler.
            GetOrders();
        }

        // Asks page after page until an empty one, so the sum covers every order.
        void GetOrders()
        {
            // Checked before every page, so losing the connection part-way leaves the list and
            // total holding only the pages already loaded.
            if (!DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                return;
            }
            OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
            orderClient.GetOrdersAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), page, appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
            orderClient.GetOrdersCompleted += (o, e) =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // An error shows its message and ends the chain; page keeps its value.
                    if (e.Error != null)
                    {
                        await DisplayAlert("Info", e.Error.Message, "OK");
                        return;
                    }
                    // An empty, missing or cancelled page ends the chain: nothing is added and no
                    // further request is made.
                    if (e.Cancelled || e.Result == null || e.Result.Count == 0)
                    {
                        return;
                    }
                    foreach (var order in e.Result)
                    {
                        ListOfOrders.Add(order);
                        TotalSpent += order.TotalAmount;
                    }
                    // Uses the double's default text, e.g. orders of 120.5 and 79.5 give "₹ 200".
                    LabelTotalSpent.Text = "₹ " + TotalSpent;
                    page++;
                    // Asks for the next page only after the list and label have been updated on
                    // the main thread.
                    GetOrders();
                });
            };
        }

        void ListViewOfPayments_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var order = e.SelectedItem as OrderData;
            if (order == null)
            {
                return;
            }
            // Clearing the selection lets the same row be chosen again; this raises ItemSelected
            // again with null, which the check above ignores.
            ListViewOfPayments.SelectedItem = null;
            Navigation.PushAsync(new SingleOrderDetail(order.OrderId));
        }
    }
}
