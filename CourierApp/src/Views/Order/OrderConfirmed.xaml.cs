/*
 * Shows an order confirmation screen and fills in its order number from the order web service. The
 * constructor stores the order id and builds the layout, keeping references to the order-number
 * label and the continue button. It then starts getOderDetails without awaiting it. That method
 * checks connectivity, shows a loading dialog and starts the service call. CompletedOrderDetails
 * later runs on the main thread, writes the returned order number into the label and hides the
 * dialog. Both the continue button and the hardware back button return to the root page.
 */
using CourierApp.AppData;
using CourierApp.CustomRenders;
using CourierApp.OrderService;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using System;
using System.Threading.Tasks;
using MelteRia.Security;
using System.ServiceModel;

namespace CourierApp.Views.Order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderConfirmed : ContentPage
    {
    	/// <summary>
    	/// Kept as a field because the click handler animates it; it is assigned inside the layout
    	/// initializer.
    	/// </summary>
    	private Xamarin.Forms.Button backtoHomeButton;
        private double widths;

        private string OrderID;
        private string Caller;

        /// <summary>
        /// Filled by CompletedOrderDetails with the returned order number; it stays empty until a
        /// result arrives.
        /// </summary>
        private Xamarin.Forms.Label LabelOderNumber;

        private OrderDetails orderDetails = new OrderDetails();
        /// <summary>
        /// Used by getOderDetails to read the user and token settings. The constructor declares a
        /// local of the same name, which hides this field there.
        /// </summary>
        AppConfig appConfig = new AppConfig();

        /// <summary>
        /// orderId is passed unchanged to the service request, so the empty default sends an empty
        /// id.
        /// </summary>
        public OrderConfirmed(string orderId = "", string caller = "")
        {
            AppConfig appConfig = new AppConfig();
            Caller = caller;
            OrderID = orderId;
            Title = "Order";

            // The parsed width scales the thank-you image: a width of 360 gives 360 / 2.7 ≈ 133.3
            // units of height.
            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());

            // With the navigation bar hidden, the only ways off the page are the continue button
            // and the hardware back button handled below.
            NavigationPage.SetHasNavigationBar(this, false);

            InitializeComponent();


            var layout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor =Color.White
            };

            var confrimedLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions=LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.Transparent,
                Children=
                {
                    new CachedImage
                    {
                        Aspect = Aspect.AspectFit,
                        DownsampleToViewSize = true,
                        HeightRequest = widths/2.7,
                        HorizontalOptions = LayoutOptions.Center,
                        RetryCount = 3,
                        RetryDelay = 250,
                        TransparencyEnabled = false,
                        VerticalOptions = LayoutOptions.Start,

                        Source = Device.OnPlatform($"Icons/thankyou.png", $"{"thankyou"}", $"Icons/thankyou.png"),
                        LoadingPlaceholder = Device.OnPlatform($"Icons/loading.png", $"{"loading"}", $"Icons/loading.png"),
                        ErrorPlaceholder = Device.OnPlatform($"Icons/error.png", $"{"error"}", $"Icons/error.png")
                    },
                    new Label
                    {
                        HorizontalOptions =LayoutOptions.Center,
                        VerticalOptions=LayoutOptions.Start,
                        TextColor=Color.FromHex(AppSettings.AppSecondaryTextColor),
                        Text="Your Order has been confirmed",
                        Margin=new Thickness(0,15,0,0),
                        FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                        FontAttributes=FontAttributes.Bold
                    },
                    new StackLayout {
                        HorizontalOptions =LayoutOptions.CenterAndExpand,
                        VerticalOptions=LayoutOptions.Fill,
                        Orientation=StackOrientation.Horizontal,
                        Padding=new Thickness(5),
                        Children =
                        {
                            new Label
                            {
                                HorizontalOptions =LayoutOptions.Center,
                                VerticalOptions=LayoutOptions.Start,
                                TextColor=Color.Black,
                                Text="Your Order No.",
                                FontSize= Device.GetNamedSize(NamedSize.Medium, typeof(Label))
                            },
                            (LabelOderNumber =new Label
                            {
                                HorizontalOptions =LayoutOptions.Center,
                                VerticalOptions=LayoutOptions.Start,
                                TextColor=Color.FromHex(AppSettings.DailyDealBackgroundColor),
                                FontAttributes=FontAttributes.Bold,
                                FontSize= Device.GetNamedSize(NamedSize.Medium, typeof(Label))
                            })
                        }
                    },
                    new Label
                    {
                        HorizontalOptions =LayoutOptions.CenterAndExpand,
                        VerticalOptions=LayoutOptions.Start,
                        Margin=new Thickness(10,0),
                        LineBreakMode=LineBreakMode.WordWrap,
                        FontSize= Device.GetNamedSize(NamedSize.Small, typeof(Label))
                    },
                    (backtoHomeButton = new Button
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Start,
                        Margin=new Thickness(15),
                        Text = "CONTINUE SHOPPING",
                        TextColor = Color.White,
                        BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor)
                    })
                }
            };

            // Subscribing here works because backtoHomeButton was assigned while confrimedLayout
            // was built above.
            backtoHomeButton.Clicked += BacktoHomeButtonOnClicked;

            layout.Children.Add(confrimedLayout);



            Content = layout;
            // Not awaited: the constructor returns while the request runs, and the order number
            // appears when the service completes.
            getOderDetails();
        }

        /// <summary>
        /// Shrinks the button to 95% and back over two 50 ms steps as press feedback, then pops
        /// every page above the root.
        /// </summary>
        private async void BacktoHomeButtonOnClicked(object sender, EventArgs eventArgs)
        {
            await backtoHomeButton.ScaleTo(0.95, 50, Easing.SpringOut);
            await backtoHomeButton.ScaleTo(1, 50, Easing.SpringIn);
            await Navigation.PopToRootAsync();
        }

        /// <summary>
        /// Returning true consumes the hardware back press; the pop to root is started but not
        /// awaited.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Navigation.PopToRootAsync();

            return true;
        }



        /// <summary>
        /// Returns true on every path. Outcomes are reported through the offline alert or through
        /// the completion handler.
        /// </summary>
        private async Task<bool> getOderDetails()
        {
            try
            {
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                // This dialog is hidden in CompletedOrderDetails, on each of its exit paths.
                UserDialogs.Instance.ShowLoading("Loading");
                        // GetOrderDetailsAsync starts the call and returns at once, and the
                        // outcome arrives through the GetOrderDetailsCompleted event. It sends the
                        // app id, the stored user id, the order id and the stored token.
                        OrderClient Serviceclient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                        Serviceclient.GetOrderDetailsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderID,appConfig.GetSetting("TokenID").ToString());
                        Serviceclient.GetOrderDetailsCompleted += CompletedOrderDetails;
                }
                else
                {
                   
                    // When offline, only an alert is shown; no loading dialog or request is
                    // started.
                    UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");

                    return true;
                }
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                UserDialogs.Instance.Alert(ex.Message, "Info", "Ok");
            }

            return true;
        }
       
            

        /// <summary>
        /// The completion event can be raised off the UI thread, so all UI work is posted to the
        /// main thread.
        /// </summary>
        private void CompletedOrderDetails(object sender, OrderService.GetOrderDetailsCompletedEventArgs e)
        {
            try
            {
                (sender as ICommunicationObject)?.Abort();
                Device.BeginInvokeOnMainThread(async () =>
                {
                    string error = null;

                    // Error is checked before Cancelled, so a failed call reports the exception
                    // message. In either case the dialog is hidden before the alert, and the label
                    // is left unchanged.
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

                    // A null result without an error just hides the dialog and leaves the
                    // order-number label empty.
                    if (e.Result != null)
                    {

                        var data = e.Result;
                        LabelOderNumber.Text = e.Result.OrderNumber;


                    }
                    UserDialogs.Instance.HideLoading();
                });



            }
            catch (Exception ex)
            {
                // Hides the dialog if an exception is thrown while posting the work to the main
                // thread.
                UserDialogs.Instance.HideLoading();
            }
        }



    }
}
