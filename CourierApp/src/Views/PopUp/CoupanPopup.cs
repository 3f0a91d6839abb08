/*
 * Shows a promo code popup for one cart order. At construction it fetches the store's delivery
 * charge; on APPLY it sends the trimmed code to the order service. A successful reply writes the
 * discounted subtotal, tax and total straight into MyCart's static labels, stores "True" under
 * CoupanStatus, messages MyCart the new button text and closes the popup. A failed or rejected
 * apply leaves the popup open with an alert or toast, and the cancel image closes it without
 * applying anything.
 */
using System;
using Acr.UserDialogs;
using CourierApp.AppData;
using CourierApp.LocationServices;
using CourierApp.OrderService;
using CourierApp.Views.Order;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace CourierApp.Views.PopUp
{
    /// <summary>
    /// MyCart's promo code popup: applies the typed coupon to the cart order, shows the discounted
    /// amounts in MyCart's labels, sets "CoupanStatus" to "True" (MyCart then offers to remove it)
    /// and sends MyCart the button's new text through "FilterCoupan".
    /// </summary>
    public class CoupanPopup : PopupPage
    {
        /// <summary>
        /// The order the coupon is applied to; set once in the constructor.
        /// </summary>
        string OrderId;
        Entry CoupanEntry;
        AppConfig appConfig = new AppConfig();
        /// <summary>
        /// Delivery charge added into the total; stays 0 until GetDeliveryCharges' reply arrives,
        /// and also when that call fails or the device is offline.
        /// </summary>
        double DeliveryCharges;

        public CoupanPopup(string orderId)
        {
            OrderId = orderId;

            var imageBackTapGesture = new TapGestureRecognizer();
            imageBackTapGesture.Tapped += ImageBackToPreviousPageTapGesture_Tapped;

            CoupanEntry = new Entry
            {
                Placeholder = "Enter Promo Code",
                PlaceholderColor = Color.Gray,
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10, 10)
            };

            Button ButtonApply = new Button
            {
                Text = "APPLY",
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(10, 0, 10, 10)
            };
            ButtonApply.Clicked += ButtonApply_Clicked;

            this.Content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, BackgroundColor = Color.White, Margin = new Thickness(10, 0, 10, 0),
                Children =
                {
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal, VerticalOptions = LayoutOptions.Start, BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                        Children =
                        {
                            new Label{Text = "Promo Code", TextColor = Color.White, FontSize = 18, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.Start, FontAttributes = FontAttributes.Bold},
                            new Image
                            {
                                Source = "cancel.png", HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start, HeightRequest = 31, Margin = new Thickness(5, 0, 0, 0),
                                GestureRecognizers =
                                {
                                    imageBackTapGesture
                                },
                            }
                        }
                    },
                    CoupanEntry,
                    ButtonApply
                }
            };

            GetDeliveryCharges();
        }

        // The total MyCart shows includes the store's delivery charge: asked for as MyCart asks.
        void GetDeliveryCharges()
        {
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                LocationClient locationClient = new LocationClient(LocationClient.EndpointConfiguration.wsHttpEndpoint);
                locationClient.GetDeliveryChargeAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("AreaID").ToString(), MelteRia.Security.App.GetAppToken());
                locationClient.GetDeliveryChargeCompleted += (sender, e) =>
                {
                    // Errors and cancellation are not shown; DeliveryCharges simply keeps its
                    // previous value.
                    if (e.Error == null && !e.Cancelled)
                    {
                        DeliveryCharges = e.Result;
                    }
                };
            }
        }

        private void ButtonApply_Clicked(object sender, EventArgs e)
        {
            // Blank or whitespace-only input is refused with a toast before any network check or
            // request.
            if (string.IsNullOrWhiteSpace(CoupanEntry.Text))
            {
                UserDialogs.Instance.Toast("Please enter promo code");
                return;
            }
            if (!DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                return;
            }
            // The loading overlay is hidden first thing in the reply handler, whatever the
            // outcome.
            UserDialogs.Instance.ShowLoading("Loading..");
            OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
            // The code is trimmed, so spaces around it are not sent to the service.
            orderClient.ApplyCouponAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, CoupanEntry.Text.Trim(), appConfig.GetSetting("TokenID").ToString());
            orderClient.ApplyCouponCompleted += (o, args) =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    UserDialogs.Instance.HideLoading();
                    string error = null;
                    if (args.Error != null)
                    {
                        error = args.Error.Message;
                    }
                    else if (args.Cancelled)
                    {
                        error = "Cancelled";
                    }
                    // Transport errors and cancellation show an alert and return, leaving the
                    // popup open for another try.
                    if (!string.IsNullOrEmpty(error))
                    {
                        await DisplayAlert("Info", error, "OK");
                        return;
                    }
                    // Status must be true; a null result and a false status both fall through to
                    // the toast below.
                    if (args.Result != null && args.Result.Status)
                    {
                        appConfig.SetSetting("CoupanStatus", "True");
                        MyCart.showSubtotalLabel.Text = "₹" + args.Result.Amount;
                        MyCart.showTaxLabel.Text = "₹" + args.Result.TaxAmount;
                        // Total = Amount + TaxAmount + DeliveryCharges, e.g. 450 + 22.5 + 30 gives
                        // "Total: ₹502.5"; if the delivery reply has not arrived yet, the 30 is
                        // missing from the sum.
                        MyCart.totalLabel.Text = "Total: ₹" + (args.Result.Amount + args.Result.TaxAmount + DeliveryCharges);
                        // MyCart's promo button: the text it shows while a coupon is applied.
                        MessagingCenter.Send<object, string>(new object(), "FilterCoupan", " Remove Coupan ");
                        // Pops only after the labels are written and the message is sent, so
                        // MyCart already has the new figures when it is visible again.
                        await PopupNavigation.PopAsync(true);
                    }
                    else
                    {
                        // A rejected code keeps the popup open, so another code can be typed and
                        // applied.
                        UserDialogs.Instance.Toast("Coupon not applied..");
                    }
                });
            };
        }

        private void ImageBackToPreviousPageTapGesture_Tapped(object sender, EventArgs e)
        {
            PopupNavigation.PopAsync(true);
        }
    }
}
