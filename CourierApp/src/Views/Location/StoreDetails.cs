/*
 * Shows one store's details page and lets the user start ordering from that store. The constructor
 * subscribes to a "DeliveryCharges" message and starts a GetStoreDetails request. It then builds
 * the layout, whose labels the request's completion callback later fills with the name, address,
 * weekly hours, open or closed status and delivery radius. ORDER NOW saves the current AreaID
 * setting, subscribes to "DeliveryArea" and opens a popup; when that message arrives,
 * FunctionLocationId saves this store as LocationID and, for a signed-in user, creates an order,
 * reads its details and either opens the menu or asks before moving the cart here. Every step
 * shares the appConfig settings LocationID, AreaID, UserID and TokenID.
 */
using System;
using Xamarin.Forms;
using Acr.UserDialogs;
using System.Threading.Tasks;
using CourierApp.LocationServices;
using CourierApp.Views.Menu;
using System.Collections.ObjectModel;
using CourierApp.OrderService;
using System.Runtime.Serialization.Json;
using CourierApp.AppData;
using CourierApp.Views.PopUp;
using Rg.Plugins.Popup.Services;
using MelteRia.Security;

namespace CourierApp.Views.Location
{
    /// <summary>
    /// Page for a single StoreLocation. Its controls are built once in ShowDetaisUI, and the
    /// service callbacks change them afterwards on the main thread.
    /// </summary>
    public class StoreDetails : ContentPage
    {
        #region Fields

        /// <summary>
        /// These labels start with placeholder or empty text in ShowDetaisUI and get their real
        /// values in LocationClient_GetStoreDetailsCompleted once the store details arrive.
        /// </summary>
        private Label LableRestaurentName;
        private Label LableLocation;
        private Label LableRestaurentCurrentStatus;
        private Label LableStreet;
        private Label LableCity;
        private Label LablePincode;
        private Label LabelFromOpningTime;
        private Label LableDistence;
        private double widths;
        private double km;
        private double dr;
        private double result;
        /// <summary>
        /// Replaced with a new row for each working day in the details callback, so after the loop
        /// it refers only to the last row added.
        /// </summary>
        private StackLayout HorizontalStackLayoutHours;
        private ListView ListViewOfWorkingDays;
        /// <summary>
        /// Holds the "Open Hours" header first; the details callback then appends one row per
        /// working day under it.
        /// </summary>
        private StackLayout HorizontalStackLayoutRestaurentWeeklyStatus;
        private StackLayout StackLayoutRestaurentName;
        private StackLayout StackLayoutCurrentStatus;
        /// <summary>
        /// The store this page was opened for. It supplies the page title, the LocationID sent to
        /// every service call, and the latitude and longitude used for the details request and the
        /// map link.
        /// </summary>
        private StoreLocation StoreLocationID;
        /// <summary>
        /// The details callback adds every working day from the result to this collection, in the
        /// order the service returns them.
        /// </summary>
        public ObservableCollection<StoreWorkingDay> listOfWorkindDays = new ObservableCollection<StoreWorkingDay>();
        public ActivityIndicator Indicator = new ActivityIndicator();
        /// <summary>
        /// Settings store that the order flow reads and writes under the keys LocationID, AreaID,
        /// UserID and TokenID.
        /// </summary>
        AppConfig appConfig = new AppConfig();
        /// <summary>
        /// Copy of the AreaID setting taken when ORDER NOW is clicked. If the user declines to
        /// switch stores, it is written back so AreaID matches the store the cart still belongs to.
        /// </summary>
        string areaID;
        #endregion

        #region Constructors

        /// <summary>
        /// The subscription comes first so that a "DeliveryCharges" message is caught for as long
        /// as the page exists. The details request starts before the layout is built.
        /// </summary>
        public StoreDetails(StoreLocation storeID)
        {
            StoreLocationID = storeID;

            // The handler runs this store through FunctionLocationId, then unsubscribes and
            // replaces the main page with the menu. A second message is therefore ignored unless
            // the page subscribes again.
            MessagingCenter.Subscribe<object, DeliveryArea>(this, "DeliveryCharges", (ss, deliverycharges) =>
            {
                try
                {
                    if (deliverycharges == null)
                    {
                        // switch store
                        FunctionLocationId(StoreLocationID.LocationID);
                    }
                    else
                    {
                        FunctionLocationId(StoreLocationID.LocationID);
                    }
                }
                catch (Exception)
                {
                    UserDialogs.Instance.Toast("Some error");
                }
                MessagingCenter.Unsubscribe<object, DeliveryArea>(this, "DeliveryCharges");
                // The menu replaces the main page as soon as FunctionLocationId returns.
                // FunctionLocationId has only started its service calls by then, so their
                // callbacks finish after this switch.
                Application.Current.MainPage = new Menu.MenuPage();
            });
            // The title comes from the StoreLocation passed in, so it shows before the service
            // sends back the full details.
            this.Title = StoreLocationID.LocaionName;
            ToolbarItem BUttonCouter = new ToolbarItem();
            BUttonCouter.Clicked += async (s, e) =>
             {

             };
            this.ToolbarItems.Add(BUttonCouter);
            // The request starts before the labels exist. Its completion posts its UI work to the
            // main thread, and the constructor is running on that thread, so the labels created by
            // ShowDetaisUI exist by the time that work runs.
            GetLocationDetails();
            ShowDetaisUI();
        }
        /// <summary>
        /// Builds the whole page tree once, in this order: the name, street and status block; the
        /// address column beside the map link; the open-hours list; the delivery-radius row; and
        /// the ORDER NOW button. All of it sits inside a ScrollView.
        /// </summary>
        private void ShowDetaisUI()
        {
            try
            {
                // The indicator takes the app's theme color from AppSettings, like the status
                // text, the map caption and the order button.
                Indicator.Color = Color.FromHex(AppSettings.DailyDealBackgroundColor);
                Indicator.IsRunning = true;
                Indicator.HorizontalOptions = LayoutOptions.Center;
                Indicator.VerticalOptions = LayoutOptions.Center;
                this.StackLayoutRestaurentName = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    BackgroundColor = Color.FromHex("#ffffff"),
                    Padding = 10,
                };
                // The placeholder text stays on screen until the details callback puts the store's
                // LocaionName here.
                this.LableRestaurentName = new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Fill,
                    Text = "LableRestaurentName",
                    TextColor = Color.FromHex("#000000"),
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    FontAttributes = FontAttributes.Bold
                };
                // The small grey line under the name. The details callback sets it to the store's
                // street.
                this.LableLocation = new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Fill,
                    Text = "LableLocation",
                    TextColor = Color.FromHex("#394c6b"),
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                };
                this.StackLayoutCurrentStatus = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Fill,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.FromHex("#ffffff"),
                };
                // Has no text at first. The details callback sets both its text and its color to
                // show OPEN NOW in green or CLOSED NOW in red.
                this.LableRestaurentCurrentStatus = new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Fill,
                    TextColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    FontAttributes = FontAttributes.Bold
                };

                // Name, street and status are stacked vertically in the white header block, in
                // that order.
                this.StackLayoutRestaurentName.Children.Add(LableRestaurentName);

                this.StackLayoutRestaurentName.Children.Add(LableLocation);
                this.StackLayoutRestaurentName.Children.Add(LableRestaurentCurrentStatus);


                // A horizontal row with the address column on the left and the map link on the
                // right.
                StackLayout stackLayoutCurrentStatus = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.FromHex("#ffffff"),
                    Padding = 10,
                };
                StackLayout addressstauts = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Orientation = StackOrientation.Vertical,
                    BackgroundColor = Color.FromHex("#ffffff"),

                };
                Label addressStatutsLable = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Text = "Address",
                    TextColor = Color.FromHex("#000000"),
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    FontAttributes = FontAttributes.Bold

                };
                // Placeholder text. The callback puts the street here and turns on word wrap so
                // long streets break over several lines.
                this.LableStreet = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Text = "123",
                    TextColor = Color.FromHex("#394c6b"),
                    LineBreakMode = LineBreakMode.WordWrap,
                    HorizontalTextAlignment = TextAlignment.Start,
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    FontAttributes = FontAttributes.Bold

                };
                // Placeholder text, later replaced with "City ,  State".
                this.LableCity = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Text = "456",
                    TextColor = Color.FromHex("#394c6b"),
                    HorizontalTextAlignment = TextAlignment.Start,
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    FontAttributes = FontAttributes.Bold
                };
                // Placeholder text, later replaced with the pin code and the country in upper
                // case.
                this.LablePincode = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Text = "456",
                    TextColor = Color.FromHex("#394c6b"),
                    HorizontalTextAlignment = TextAlignment.Start,
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    FontAttributes = FontAttributes.Bold
                };
                addressstauts.Children.Add(addressStatutsLable);
                addressstauts.Children.Add(LableStreet);
                addressstauts.Children.Add(LableCity);
                addressstauts.Children.Add(LablePincode);


                StackLayout StackLayoutMapview = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Orientation = StackOrientation.Vertical,
                    BackgroundColor = Color.FromHex("#ffffff"),

                };
                // Device.OnPlatform takes its values in the order iOS, Android, Windows Phone.
                // Android therefore loads the resource named "google", and the other two load
                // Icons/map.png.
                Image Mapimage = new Image
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Source = Device.OnPlatform<String>("Icons/map.png", "google", "Icons/map.png"),
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 60,

                };

                Label ImageLable = new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Fill,
                    Text = "View Map",
                    TextColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    FontAttributes = FontAttributes.Bold,
                };
                // One recognizer is attached to the container, the image and the caption, so a tap
                // on any of them opens the same map link.
                var tapGestureRecognizerLocaiton = new TapGestureRecognizer();
                tapGestureRecognizerLocaiton.Tapped += async (object sender, EventArgs args) =>
                {
                    var url = "https://www.google.com/maps?q=" + StoreLocationID.Latitude + "," + StoreLocationID.Longitude + "";
                    // PushAsync needs this page to sit inside a NavigationPage. The map page is
                    // pushed on top of this one, so back returns here.
                    await Navigation.PushAsync(new GoogleMapweb(url));
                };
                StackLayoutMapview.GestureRecognizers.Add(tapGestureRecognizerLocaiton);
                Mapimage.GestureRecognizers.Add(tapGestureRecognizerLocaiton);
                ImageLable.GestureRecognizers.Add(tapGestureRecognizerLocaiton);

                StackLayoutMapview.Children.Add(Mapimage);
                StackLayoutMapview.Children.Add(ImageLable);
                stackLayoutCurrentStatus.Children.Add(addressstauts);
                stackLayoutCurrentStatus.Children.Add(StackLayoutMapview);
                // The day rows are not added here. They come later, because the working days are
                // known only once the details response arrives.
                HorizontalStackLayoutRestaurentWeeklyStatus = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Orientation = StackOrientation.Vertical,
                    BackgroundColor = Color.FromHex("#ffffff"),
                    Padding = 10,
                };
                var TimesLable = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Text = "Open Hours",
                    TextColor = Color.FromHex("#000000"),
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    FontAttributes = FontAttributes.Bold
                };
                HorizontalStackLayoutRestaurentWeeklyStatus.Children.Add(TimesLable);

                StackLayout stackLayoutradius = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.FromHex("#ffffff"),
                    Padding = 10,
                };

                var lableDileveryRadius = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    Text = "Delivery Radius",
                    TextColor = Color.FromHex("#000000"),
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    FontAttributes = FontAttributes.Bold
                };
                // Stays empty unless the store has a non-zero delivery radius, because the
                // callback sets it only in that case.
                this.LableDistence = new Label
                {
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    TextColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    FontAttributes = FontAttributes.Bold
                };
                stackLayoutradius.Children.Add(lableDileveryRadius);
                stackLayoutradius.Children.Add(LableDistence);

                // The only button on the page. ButtonOrder_Clicked starts the delivery-area popup
                // and the order flow from it.
                Button ButtonOrder = new Button
                {
                    VerticalOptions = LayoutOptions.End,
                    Margin = new Thickness(15, 0),
                    Text = "ORDER NOW",
                    TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                    BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                };
                ButtonOrder.Clicked += ButtonOrder_Clicked;
                // Grey background with spacing 10, so the white sections above appear as separated
                // cards.
                StackLayout ContantStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    BackgroundColor = Color.FromHex("#ebebeb"),
                    Spacing = 10,
                    Margin = new Thickness(0, 0),


                };
                ContantStackLayout.Children.Add(StackLayoutRestaurentName);
                ContantStackLayout.Children.Add(stackLayoutCurrentStatus);
                ContantStackLayout.Children.Add(HorizontalStackLayoutRestaurentWeeklyStatus);
                ContantStackLayout.Children.Add(stackLayoutradius);
                ContantStackLayout.Children.Add(ButtonOrder);
                // The ScrollView lets the page scroll when the day rows make the content taller
                // than the screen.
                ScrollView scrollView = new ScrollView();
                scrollView.Content = ContantStackLayout;
                this.Content = scrollView;

            }
            catch (Exception)
            {

            }

        }
        /// <summary>
        /// Shows a loading dialog that stays up until one of the FunctionLocationId paths or
        /// service callbacks hides it. It then waits for the popup to answer with a "DeliveryArea"
        /// message.
        /// </summary>
        private void ButtonOrder_Clicked(object sender, EventArgs e)
        {
            UserDialogs.Instance.ShowLoading("");
            // The AreaID setting is read at click time, before the popup opens, so this value can
            // be restored if the user refuses to switch stores.
            areaID = appConfig.GetSetting("AreaID").ToString();
            // The subscription is made before the popup is pushed so its reply is not missed. The
            // handler unsubscribes after one run, so each click handles exactly one reply.
            MessagingCenter.Subscribe<object, string>(this, "DeliveryArea", (ss, deliveryarea) =>
            {
                try
                {
                    if (deliveryarea == "No")
                    {
                        // switch store
                        FunctionLocationId(StoreLocationID.LocationID);
                    }
                    else
                    {
                        FunctionLocationId(StoreLocationID.LocationID);
                    }
                }
                catch (Exception)
                {
                    UserDialogs.Instance.Toast("Some error");
                }
                MessagingCenter.Unsubscribe<object, string>(this, "DeliveryArea");
            });

            // The push is not awaited, so the click handler returns while the popup is still
            // opening.
            PopupNavigation.PushAsync(new PopupDeliveryArea(StoreLocationID.LocationID));
        }
        private async Task<bool> getdeliveryCharges()
        {
            try
            {
                if (Xamarin.Forms.DependencyService.Get<INetworkManager>().IsConnectedToInternet())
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

        void LocationClient_GetDeliveryChargeCompleted(object sender, GetDeliveryChargeCompletedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                //  fault handling for service
                String message = null;
                if (e.Error != null)
                {
                    message = e.Error.Message;
                }
                else if (e.Cancelled)
                {
                    message = "Cancelled";
                }

                if (!String.IsNullOrEmpty(message))
                {
                    await DisplayAlert("Info", message, "OK");
                    UserDialogs.Instance.HideLoading();
                    return;
                }

                Application.Current.MainPage = new Menu.MenuPage();
                UserDialogs.Instance.HideLoading();

            });
        }
        /// <summary>
        /// Saves locationID as the current LocationID and then settles the user's open order
        /// against it. A guest goes straight to the menu. A signed-in user goes through AddOrder,
        /// then GetOrderDetails on the returned order id; the menu opens at once if the cart is
        /// empty or already at this store, and otherwise the user is asked before the order is
        /// moved.
        /// </summary>
        public void FunctionLocationId(string locationID)
        {
            // The setting is written before anything else, so the guest path also keeps the chosen
            // store. The later check against the order's location reads this new value.
            appConfig.SetSetting("LocationID", locationID);
            try
            {
                // An empty UserID means no one is signed in. With no order to reconcile, the menu
                // opens directly.
                if (appConfig.GetSetting("UserID").ToString() == "")
                {
                    Application.Current.MainPage = new Menu.MenuPage();
                    UserDialogs.Instance.HideLoading();
                }
                else
                {
                    if (Xamarin.Forms.DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                    {
                        OrderClient orderClient = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                        // The result of AddOrder is used as the order id for GetOrderDetails and,
                        // if the user agrees, for UpdateOrderLocation on the same client.
                        orderClient.AddOrderAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());
                        orderClient.AddOrderCompleted += (o, args) =>
                        {
                            // Service completions can arrive off the main thread, so the alerts
                            // and page changes are posted to it.
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                //  fault handling for service
                                String message = null;
                                // An Error takes precedence over Cancelled. Either one produces a
                                // message, an alert, and an early return with the loading dialog
                                // hidden.
                                if (args.Error != null)
                                {
                                    message = args.Error.Message;
                                }
                                else if (args.Cancelled)
                                {
                                    message = "Cancelled";
                                }
                                if (!String.IsNullOrEmpty(message))
                                {
                                    await DisplayAlert("Info", message, "OK");
                                    UserDialogs.Instance.HideLoading();
                                    return;
                                }
                                else if (args.Result != null)
                                {
                                    var OrderId = args.Result;
                                    orderClient.GetOrderDetailsAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, appConfig.GetSetting("TokenID").ToString());
                                    orderClient.GetOrderDetailsCompleted += (sender, e) =>
                                    {
                                        try
                                        {
                                            Device.BeginInvokeOnMainThread(async () =>
                                            {
                                                // A failed or empty details reply opens the menu
                                                // without asking, because there is no cart to check.
                                                if (e.Error != null || e.Result == null)
                                                {
                                                    Application.Current.MainPage = new Menu.MenuPage();
                                                    UserDialogs.Instance.HideLoading();
                                                }
                                                else
                                                {
                                                    if (e.Result != null)
                                                    {
                                                        // If the order has no items, nothing would be lost
                                                        // by switching, so the menu opens without a prompt.
                                                        if (e.Result.Items == null || e.Result.Items.Count == 0)
                                                        {
                                                            UserDialogs.Instance.HideLoading();
                                                            Application.Current.MainPage = new Menu.MenuPage();
                                                        }
                                                        else if (e.Result.OrderLocation.LocationID == appConfig.GetSetting("LocationID").ToString())
                                                        {
                                                            // The order already belongs to the store just saved
                                                            // as LocationID, so no switch is needed.
                                                            Application.Current.MainPage = new Menu.MenuPage();
                                                            UserDialogs.Instance.HideLoading();
                                                        }
                                                        else
                                                        {
                                                            // The order belongs to a different store and has
                                                            // items, so the user is asked before the cart is
                                                            // moved.
                                                            UserDialogs.Instance.Confirm(new ConfirmConfig
                                                            {
                                                                CancelText = "Cancel",
                                                                Title = "Alert",
                                                                Message = "If there is any product in your cart that would be empty by switching the location.Are you sure you want to switch the location?",
                                                                OkText = "Ok",
                                                                OnAction = (Sucess) =>
                                                                {
                                                                    if (Sucess)
                                                                    {
                                                                        // Ok moves the existing order to locationID.
                                                                        // Order_UpdateOrderLocationCompleted decides whether
                                                                        // the menu opens.
                                                                        orderClient.UpdateOrderLocationAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, locationID, appConfig.GetSetting("TokenID").ToString());
                                                                        orderClient.UpdateOrderLocationCompleted += Order_UpdateOrderLocationCompleted;
                                                                    }
                                                                    else
                                                                    {
                                                                        // Cancel puts LocationID back to the order's store
                                                                        // and AreaID back to the value saved in
                                                                        // ButtonOrder_Clicked, so the settings match the
                                                                        // cart that is kept.
                                                                        appConfig.SetSetting("LocationID", e.Result.OrderLocation.LocationID);
                                                                        appConfig.SetSetting("AreaID", areaID);
                                                                        Application.Current.MainPage = new Menu.MenuPage();
                                                                    }
                                                                    // This runs for both answers, right after the update
                                                                    // request starts. The loading dialog is therefore
                                                                    // hidden before UpdateOrderLocation completes.
                                                                    UserDialogs.Instance.HideLoading();
                                                                }
                                                            });
                                                        }

                                                    }
                                                }

                                            });
                                        }
                                        catch (Exception)
                                        {
                                            UserDialogs.Instance.HideLoading();
                                        }
                                    };

                                }
                                else
                                {
                                    // AddOrder returned no id and no error. The loading dialog is
                                    // hidden and the current page stays.
                                    UserDialogs.Instance.HideLoading();
                                }

                            });
                        };
                    }
                    else
                    {
                        // With no connection the order flow is skipped. LocationID has already
                        // been saved at the top of the method.
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");

                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Finishes the move to the new store. An error or cancellation shows an alert. A true
        /// result opens the menu with the relocated order. A false result only hides the loading
        /// dialog and leaves the user on the current page.
        /// </summary>
        void Order_UpdateOrderLocationCompleted(object ss, UpdateOrderLocationCompletedEventArgs ee)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    //  fault handling for service
                    String message1 = null;
                    if (ee.Error != null)
                    {
                        message1 = ee.Error.Message;
                    }
                    else if (ee.Cancelled)
                    {
                        message1 = "Cancelled";
                    }
                    if (!String.IsNullOrEmpty(message1))
                    {
                        await DisplayAlert("Info", message1, "OK");
                        UserDialogs.Instance.HideLoading();
                        return;
                    }
                    else
                    {
                        if (ee.Result)
                        {
                            Application.Current.MainPage = new Menu.MenuPage();
                            UserDialogs.Instance.HideLoading();
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                        }

                    }
                }
                catch (Exception)
                {

                }
            });
        }
        private void ListViewOfWorkingDays_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {

        }

        private void ListViewOfWorkingDays_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {

        }
        /// <summary>
        /// Starts the store-details request for StoreLocationID. IsBusy blocks re-entry only while
        /// this method runs, because it is cleared again once the request has started. The
        /// completion callback hides the loading dialog shown here.
        /// </summary>
        private void GetLocationDetails()
        {
            if (IsBusy)
            {
                return;
            }
            IsBusy = true;
            UserDialogs.Instance.ShowLoading("Loading..");
            LocationClient locationClient = new LocationClient(LocationClient.EndpointConfiguration.wsHttpEndpoint);
            var appconfig = new AppConfig();            
                // The request carries the store's LocationID and coordinates along with the app id
                // and token.
                locationClient.GetStoreDetailsAsync(App.GetAppID(), StoreLocationID.LocationID.ToString(), StoreLocationID.Latitude, StoreLocationID.Longitude, App.GetAppToken());
                locationClient.GetStoreDetailsCompleted += LocationClient_GetStoreDetailsCompleted;
            
            IsBusy = false;
        }
        /// <summary>
        /// Fills the page from the details response. Network, error, cancellation and null results
        /// each end with the loading dialog hidden. A valid result builds the hour rows, sets the
        /// name, status, address and radius labels, and then clears the busy state.
        /// </summary>
        void LocationClient_GetStoreDetailsCompleted(object sender, GetStoreDetailsCompletedEventArgs args)
        {
            try
            {
                // Connectivity is checked again when the reply arrives. If the device is offline
                // at that point, the reply is not processed and an alert is shown instead.
                if (Xamarin.Forms.DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        //  fault handling for service
                        String message = null;
                        if (args.Error != null)
                        {
                            message = args.Error.Message;
                        }
                        else if (args.Cancelled)
                        {
                            message = "Cancelled";
                        }

                        // Busy state, indicator and loading dialog are reset before the alert is
                        // awaited, so the page does not stay blocked behind the dialog.
                        if (!String.IsNullOrEmpty(message))
                        {
                            IsBusy = false;
                            Indicator.IsRunning = false;
                            UserDialogs.Instance.HideLoading();
                            await DisplayAlert("Info", message, "OK");
                            return;
                        }
                        else
                        {
                            if (args.Result == null)
                            {
                                UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                                UserDialogs.Instance.HideLoading();
                            }

                            if (args.Result != null)
                            {

                                // Each working day adds one row: the day name on the left and its
                                // hours on the right. For example, FromTime 09:00 and ToTime 17:30
                                // produce "09:00 AM  To  05:30 PM". The "tt" designator follows
                                // the current culture.
                                foreach (var a in args.Result.WorkingDays)
                                {
                                    listOfWorkindDays.Add(a);
                                    HorizontalStackLayoutHours = new StackLayout
                                    {
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        VerticalOptions = LayoutOptions.Fill,
                                        Orientation = StackOrientation.Horizontal,
                                        BackgroundColor = Color.FromHex("#ffffff"),
                                        Spacing = 10,
                                    };

                                    Label LableOfday = new Label
                                    {
                                        HorizontalOptions = LayoutOptions.StartAndExpand,
                                        VerticalOptions = LayoutOptions.Fill,
                                        Text = a.WorkingDay.ToString(),
                                        TextColor = Color.FromHex("#394c6b"),
                                        HorizontalTextAlignment = TextAlignment.Center,
                                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),

                                    };
                                    this.LabelFromOpningTime = new Label
                                    {
                                        HorizontalOptions = LayoutOptions.Start,
                                        VerticalOptions = LayoutOptions.Fill,
                                        TextColor = Color.FromHex("#394c6b"),
                                        HorizontalTextAlignment = TextAlignment.Center,
                                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                    };
                                    // The label is new, so its Text starts empty and this +=
                                    // amounts to a plain assignment of the time range.
                                    LabelFromOpningTime.Text += a.FromTime.ToString("hh:mm tt") + "  To  " + a.ToTime.ToString("hh:mm tt");
                                    HorizontalStackLayoutHours.Children.Add(LableOfday);
                                    HorizontalStackLayoutHours.Children.Add(LabelFromOpningTime);
                                    HorizontalStackLayoutRestaurentWeeklyStatus.Children.Add(HorizontalStackLayoutHours);
                                }
                                LableRestaurentName.Text = args.Result.LocaionName;
                                LableLocation.Text = args.Result.Street;
                                


                                // For an active store, the first working day that is today and
                                // whose time window contains the current time sets OPEN and stops
                                // the loop. Every other entry sets CLOSED. For example, with Mon
                                // 09:00–17:00 and Tue 09:00–17:00, Monday at 10:00 gives OPEN and
                                // Tuesday at 18:00 gives CLOSED. An empty WorkingDays list leaves
                                // the status blank.
                                if (args.Result.Active == true)
                                {
                                    foreach (var a in args.Result.WorkingDays)
                                    {
                                        if (a.WorkingDay == DateTime.Now.DayOfWeek)
                                        {
                                            // Only the time of day is compared, and both ends
                                            // count as inside the window. A store with 09:00–17:00
                                            // shows OPEN at exactly 17:00.
                                            if (a.FromTime.TimeOfDay <= DateTime.Now.TimeOfDay && a.ToTime.TimeOfDay >= DateTime.Now.TimeOfDay)
                                            {
                                                LableRestaurentCurrentStatus.TextColor = Color.Green;
                                                LableRestaurentCurrentStatus.Text = "OPEN NOW (" + a.FromTime.ToString("hh:mm tt") + " - " + a.ToTime.ToString("hh:mm tt") + ")";
                                                break;
                                            }
                                            else
                                            {
                                                LableRestaurentCurrentStatus.Text = "CLOSED NOW";
                                                LableRestaurentCurrentStatus.TextColor = Color.Red;
                                            }

                                        }
                                        else
                                        {
                                            LableRestaurentCurrentStatus.Text = "CLOSED NOW";
                                            LableRestaurentCurrentStatus.TextColor = Color.Red;
                                        }
                                    }
                                }
                                else
                                {
                                    // An inactive store always shows closed, whatever its hours
                                    // say.
                                    LableRestaurentCurrentStatus.Text = "CLOSED NOW ";
                                    LableRestaurentCurrentStatus.TextColor = Color.Red;
                                }



                                LableStreet.Text = args.Result.Street;
                                LableCity.Text = args.Result.City + " ,  " + args.Result.State;
                                // Produces text like "Pin Code - 560001 ,  INDIA". The country is
                                // upper-cased with the invariant culture so the result does not
                                // depend on the device language.
                                LablePincode.Text = "Pin Code - " + args.Result.Pincode + " ,  " + args.Result.Country.ToUpperInvariant();
                                // Convert.ToBoolean on a number is true exactly when it is
                                // non-zero, so both tests pass only for a non-zero radius. A zero
                                // radius leaves LableDistence empty.
                                if (Convert.ToBoolean(args.Result.DeliveryRadius) && args.Result.DeliveryRadius != 0)
                                {
                                    // The radius is divided by 1000 before " km" is appended. The
                                    // division overwrites the field on the result object itself.
                                    args.Result.DeliveryRadius = (args.Result.DeliveryRadius / 1000);
                                    // The invariant culture guarantees a "." decimal separator,
                                    // which the truncation below depends on.
                                    string valueToCut = args.Result.DeliveryRadius.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                    if (valueToCut.Contains("."))
                                    {
                                        // Keeps the integer part plus the dot and at most two
                                        // digits, cutting off rather than rounding. For example,
                                        // 2.567 becomes "2.56", and 1.5 stays "1.5" because only
                                        // two characters remain from the dot.
                                        valueToCut = valueToCut.Substring(0, valueToCut.IndexOf(".")) + valueToCut.Substring(valueToCut.IndexOf("."), Math.Min(3, valueToCut.Length - valueToCut.IndexOf(".")));
                                    }
                                    else
                                    {
                                        // A whole number gets ".00", so 3 is shown as "3.00 km".
                                        valueToCut = valueToCut + ".00";
                                    }

                                    LableDistence.Text = valueToCut + " km";
                                }
                                // The busy state and indicator are reset only on this success path
                                // and on the error path above.
                                IsBusy = false;
                                Indicator.IsRunning = false;
                                UserDialogs.Instance.HideLoading();
                            }
                        }

                    });

                }
                else
                {

                    // The reply arrived while offline, so the user is told to check the connection
                    // and the busy state is cleared.
                    UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                    UserDialogs.Instance.HideLoading();
                    IsBusy = false;
                }

            }
            catch (Exception)
            {

                // Any exception while checking the reply still hides the loading dialog, so the
                // page is not left blocked.
                UserDialogs.Instance.HideLoading();
            }
        }
        #endregion

    }
}
