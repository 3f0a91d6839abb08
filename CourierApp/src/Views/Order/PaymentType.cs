/*
 * Shows a payment-mode page for one order and, when the cash-on-delivery row is tapped and
 * confirmed, submits that order to the order web service. The constructor builds the layout and
 * wires the tap handler. The handler checks connectivity, sends the delivery charges through
 * AddShippingAmountAsync, and only when that returns true starts InitiateTransactionAsync, whose
 * completion pushes an OrderConfirmed page. When the page appears with the constructor flag false,
 * it instead fetches the order details and pops back with a message chosen by the order's status.
 * Each service callback moves its alerts and navigation onto the main thread with
 * Device.BeginInvokeOnMainThread.
 */
using Acr.UserDialogs;
using CourierApp.AppData;
using CourierApp.OrderService;
using MelteRia.Security;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace CourierApp.Views.Order
{
    /// <summary>
    /// The order id and the flag given to the constructor decide both what a tap submits and what
    /// OnAppearing does.
    /// </summary>
    class PaymentType: ContentPage
    {
        /// <summary>
        /// Every service call reads the UserID and TokenID settings here through
        /// GetSetting(...).ToString(); the transaction call also reads LocationID.
        /// </summary>
        AppConfig appConfig = new AppConfig();
        /// <summary>
        /// Sent with every service call and passed on to OrderConfirmed after a successful
        /// transaction.
        /// </summary>
        string OrderId;
        /// <summary>
        /// When false, OnAppearing loads the order details each time the page is shown; when true,
        /// nothing is loaded on appearing.
        /// </summary>
        bool forword;
        /// <summary>
        /// Kept as a field so the tap handler can animate the row it is attached to.
        /// </summary>
        StackLayout StackLayoutForCOD;
        /// <summary>
        /// Starts at zero and is overwritten by the constructor argument.
        /// </summary>
        double DeliveryCharges = 0.0;
        public PaymentType(string orderNo, bool On, double deliveryCharges)
        {
            DeliveryCharges = deliveryCharges;
            Title = "Payment Mode";
            OrderId = orderNo;
            forword = On;

            // Outer container: light gray background with 15 units of padding, filling the whole
            // page.
            StackLayout stackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,

                BackgroundColor = Color.FromHex("#ebebeb"),
                Padding = 15,
            };
            // Vertical column that holds the heading and, below it, the payment rows.
            StackLayout stackLayoutMainLable = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,

                BackgroundColor = Color.Transparent,
            };
            var Paymentmode = new Label
            {
                Text = "SELECT PAYMENT MODE",                
                TextColor = Color.Gray,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
            };
            Paymentmode.HorizontalOptions = LayoutOptions.StartAndExpand;
            Paymentmode.VerticalOptions = LayoutOptions.Fill;
            Paymentmode.Margin = new Thickness(5, 5, 0, 0);

            stackLayoutMainLable.Children.Add(Paymentmode);

            //horizontal
            StackLayout stackLayoutForPayumoney = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Fill,
                Padding =new Thickness(5,20,0,0),
            };

            // Picks the icon per platform: iOS and Android use the file under Icons, Windows Phone
            // uses the bare resource name.
            Image imageForPayumoney = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Fill,
                Source = Device.OnPlatform<string>("Icons/payumoney.png",
              WinPhone: "payumoney", Android: "Icons/payumoney.png"),
                Aspect = Aspect.AspectFill,
                Margin = new Thickness(0, 0, 30, 0)
            };
            var labelForPayumoney = new Label
            {
                Text = "PayU Money",
                FontAttributes=FontAttributes.Bold,
                TextColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
            };
            labelForPayumoney.HorizontalOptions = LayoutOptions.Start;
            labelForPayumoney.VerticalOptions = LayoutOptions.Fill;

            StackLayoutForCOD = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Fill,
                Padding = new Thickness(5, 15, 0, 0),
            };

            Image imageForCod = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Fill,
                Source = Device.OnPlatform<string>("Icons/cashondelivery.png",
              WinPhone: "cashondelivery", Android: "Icons/cashondelivery.png"),
                Aspect = Aspect.AspectFill,
                Margin = new Thickness(0,0,30,0)
            };
            // Tapping anywhere in the cash-on-delivery row, image or label, starts the
            // confirm-and-submit flow.
            TapGestureRecognizer tapGestureRecognizerOnCOD = new TapGestureRecognizer();
            tapGestureRecognizerOnCOD.Tapped += async (s, e) =>
            {
                // Shrinks the row to 95% and back to full size, 50 ms each way, as tap feedback
                // before the dialog opens.
                await StackLayoutForCOD.ScaleTo(0.95, 50, Easing.BounceOut);
                await StackLayoutForCOD.ScaleTo(1, 50, Easing.BounceIn);
                // The dialog is callback based: OnAction receives true for "Ok" and false for
                // "Cancel", and the submission runs inside it.
                Acr.UserDialogs.UserDialogs.Instance.Confirm(new ConfirmConfig
                {
                    Message = "Are you sure, you want to place an order?",
                    OnAction = b =>
                    {
                        if (b)
                        {
                            try
                            {
                                // Connectivity is checked through the platform service from
                                // DependencyService; when offline only an alert is shown and
                                // nothing is sent.
                                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                                {
                                    // A new client is created for each confirmed tap and is closed
                                    // on a shipping error, on a false shipping result, or in
                                    // OrderClient_InitiateTransactionCompleted.
                                    OrderClient client = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                                    // Sends the deliveryCharges argument captured from the
                                    // constructor; the outcome arrives through
                                    // AddShippingAmountCompleted below.
                                    client.AddShippingAmountAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(),OrderId,deliveryCharges, appConfig.GetSetting("TokenID").ToString());
                                    client.AddShippingAmountCompleted += (o, es) =>
                                    {
                                        // Alerts and navigation must run on the main thread, so
                                        // the whole result handling is queued there.
                                        Device.BeginInvokeOnMainThread(async () =>
                                        {
                                            string error = null;
                                            // A transport error takes precedence and its message
                                            // is shown; otherwise a cancellation is reported as
                                            // "Cancelled".
                                            if (es.Error != null) { error = es.Error.Message; }
                                            else if (es.Cancelled) { error = "Cancelled"; }

                                            if (!string.IsNullOrEmpty(error))
                                            {
                                                await DisplayAlert("Info", error, "OK");
                                                UserDialogs.Instance.HideLoading();
                                                client.CloseAsync();
                                                return;
                                            }
                                            else
                                            {
                                                // Only a true result moves on to creating the
                                                // transaction; false closes the client and asks the
                                                // user to retry.
                                                if (es.Result==true)
                                                {
                                                    // Starts the cash-on-delivery transaction with the
                                                    // device identifier from IDevice; the same client is
                                                    // reused and its completion is handled by
                                                    // OrderClient_InitiateTransactionCompleted.
                                                    client.InitiateTransactionAsync(App.GetAppID(),appConfig.GetSetting("UserID").ToString(), OrderId, PaymentMode.CashOnDelivery,
                                                     DependencyService.Get<IDevice>().GetIdentifier(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                                                     client.InitiateTransactionCompleted += OrderClient_InitiateTransactionCompleted;
                                                }
                                                else
                                                {
                                                    client.CloseAsync();
                                                    await DisplayAlert("Info", "Sorry your order is not process please try again", "Ok");
                                                }
                                               
                                            }
                                        });
                                    };
                                }
                                else
                                {
                                    UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                                }
                            }
                            catch (Exception ex)
                            {
                                // Catches exceptions raised while setting up the calls; failures
                                // reported by the service arrive through the Completed handlers
                                // instead.
                                UserDialogs.Instance.Alert(ex.Message, "Info", "Ok");
                            }
                        }
                        else
                        {
                            // Cancelling the confirm dialog leaves this page by popping it off the
                            // navigation stack.
                            Navigation.PopAsync();
                            UserDialogs.Instance.HideLoading();
                            return;
                        }
                    },
                    OkText = "Ok",
                    CancelText = "Cancel"
                });
            };
            StackLayoutForCOD.GestureRecognizers.Add(tapGestureRecognizerOnCOD);
            var labelForCod = new Label
            {
                Text = "Cash On Delivery",
                FontAttributes=FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                TextColor = Color.Black
            };
            labelForCod.HorizontalOptions = LayoutOptions.Start;
            labelForCod.VerticalOptions = LayoutOptions.Center;

            StackLayoutForCOD.Children.Add(imageForCod);
            StackLayoutForCOD.Children.Add(labelForCod);
            stackLayoutForPayumoney.Children.Add(imageForPayumoney);
            stackLayoutForPayumoney.Children.Add(labelForPayumoney);

            // The heading and the cash-on-delivery row stack vertically inside the column, which
            // sits in the padded outer layout.
            stackLayoutMainLable.Children.Add(StackLayoutForCOD);
            stackLayout.Children.Add(stackLayoutMainLable);

            Content = stackLayout;
        }

        /// <summary>
        /// Closes the client first, then on the main thread either shows the error, or for a
        /// non-empty result string hides the loading indicator and opens OrderConfirmed marked
        /// "ONLINE". A null or empty result changes nothing on screen.
        /// </summary>
        private void OrderClient_InitiateTransactionCompleted(object sender, InitiateTransactionCompletedEventArgs e)
        {
            (sender as OrderClient)?.CloseAsync();
            Device.BeginInvokeOnMainThread(async () =>
            {
                string error = null;
                if (e.Error != null) { error = e.Error.Message; }
                else if (e.Cancelled) { error = "Cancelled"; }

                if (!string.IsNullOrEmpty(error))
                {
                    await DisplayAlert("Info", error, "OK");
                    return;
                }
                else
                {
                if (!string.IsNullOrEmpty(e.Result))
                    {
                        UserDialogs.Instance.HideLoading();
                        await Navigation.PushAsync(new OrderConfirmed(OrderId,"ONLINE"));
                    }
                }
            });
        }
        /// <summary>
        /// Runs every time the page becomes visible, including when returning to it from a pushed
        /// page.
        /// </summary>
        protected override void OnAppearing()
        {
            if (!forword) {
                // Not awaited; the method handles its own exceptions and its returned value is
                // ignored.
                getOderDetails();
            }
        }
        /// <summary>
        /// Shows a loading indicator and starts the details request; the result is handled in
        /// downloadUserFollowingSetsCompleted. Returns true on every path, so the result carries no
        /// meaning.
        /// </summary>
        private async Task<bool> getOderDetails()
        {
            try
            {
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                    UserDialogs.Instance.ShowLoading("Loading");
                    OrderClient client = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                    client.GetOrderDetailsAsync(App.GetAppID(), OrderId, appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("TokenID").ToString());
                    client.GetOrderDetailsCompleted += downloadUserFollowingSetsCompleted;
                }
                else
                {
                    UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Hides the indicator shown above, since no completion handler will run to hide
                // it.
                UserDialogs.Instance.HideLoading();
                UserDialogs.Instance.Alert(ex.Message, "Info", "Ok");
            }

            return true;
        }
        /// <summary>
        /// Closes the client, then on the main thread: an error hides the indicator and shows the
        /// message; a status of "NEW" shows success and pops the page; any other status shows a
        /// retry message and pops; a null result only hides the indicator.
        /// </summary>
        private void downloadUserFollowingSetsCompleted(object sender, GetOrderDetailsCompletedEventArgs e)
        {
            (sender as OrderClient)?.CloseAsync();
            // The try surrounds only the queuing call; the lambda itself runs later on the main
            // thread.
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    string error = null;
                    if (e.Error != null) { error = e.Error.Message; }
                    else if (e.Cancelled) { error = "Cancelled"; }

                    if (!string.IsNullOrEmpty(error))
                    {
                        UserDialogs.Instance.HideLoading();
                        await DisplayAlert("Info", error, "OK");
                        return;
                    }
                    else
                    {
                        if (e.Result != null)
                        {
                            OrderDetails orderDetals = e.Result;
                            if (orderDetals != null)
                            {
                                // An exact, case-sensitive comparison, so any other spelling of
                                // the status counts as a failed order.
                                if (e.Result.Status == "NEW")
                                {
                                    await DisplayAlert("Info", "Your Order is Proceed Successfully", "Ok");
                                    await Navigation.PopAsync();
                                }
                                else
                                {
                                    await DisplayAlert("Info", "Sorry your order is not process please try again", "Ok");
                                    await Navigation.PopAsync();
                                }


                            }
                        }
                        // Runs after the pop as well, so the indicator is hidden on every
                        // non-error path.
                        UserDialogs.Instance.HideLoading();
                    }
                });
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
            }
        }

    }
}
