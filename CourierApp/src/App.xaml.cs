/*
 * Starts the app: initializes OneSignal push handling, records the device's player id and picks
 * the first page. A received notification whose "key" is "1" goes to the front of
 * NotificationTabbedPage.ListOfNotifications. Opening a key 1 notification pushes
 * SingleOrderDetail for its event_id onto the MenuPage's detail navigation stack. setMainPage
 * swaps in a CarouselPage whose first child decides whether sign-up or login shows. Login sends
 * the saved user name and password with PlayerId and a device identifier to the UserClient
 * service, and on success stores UserID, TokenID and Validity and shows MenuPage.
 */
using CourierApp.AppData;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Com.OneSignal;
using Com.OneSignal.Abstractions;
using CourierApp.Notificationservice;
using Acr.UserDialogs;
using CourierApp.Views.TabbedPage;
using CourierApp.Views.Menu;
using CourierApp.Views.User;
using CourierApp.Views.Location;
using CourierApp.UserService;
using MelteRia.Security;
using CourierApp.Views.Order;

namespace CourierApp
{
    public partial class App : Application
    {
        /// <summary>
        /// Filled by IdsAvailable when OneSignal reports the device id; Login sends whatever value
        /// it holds at that moment, so it stays empty if the callback has not fired yet.
        /// </summary>
        public static string PlayerId = "";
        /// <summary>
        /// Settings store shared by the constructor and Login; UserID, Validity, UserName,
        /// UserPassword and TokenID are read or written through it.
        /// </summary>
        AppConfig appConfig = new AppConfig();
        public App()
        {
            try
            {
                // Both handlers are static; InFocusDisplaying None keeps OneSignal from showing
                // its own alert while the app is in the foreground.
                OneSignal.Current.StartInit("YOUR_ONESIGNAL_APP_ID")
              .HandleNotificationReceived(HandleNotificationReceived)
              .HandleNotificationOpened(HandleNotificationOpened)
              .InFocusDisplaying(OSInFocusDisplayOption.None)
              .EndInit();
                OneSignal.Current.IdsAvailable(IdsAvailable); 


                // An empty UserID means no saved session, so all stored settings are cleared
                // before the location start page opens in login mode.
                if (appConfig.GetSetting("UserID").ToString() == "")
                {
                    appConfig.ClearSettings();
                    MainPage = new LocationStartPage("LogIn");
                }
                else if (Convert.ToDateTime(appConfig.GetSetting("Validity").ToString()) > DateTime.Now)
                    MainPage = new LocationStartPage("LogIn");
                else
                {
                    MainPage = new LocationStartPage("LogIn");
                }

            }
            catch (
                Exception ex)
            {
                // Any failure during setup, such as a Validity value that cannot be converted to a
                // date, still lands on the same login start page.
                MainPage = new LocationStartPage("LogIn");
            }

        }
        /// <summary>
        /// Both branches build a CarouselPage holding SignUp1 and Login1 and differ only in order;
        /// the first child is the page shown. "SignUp" opens sign-up first, and any other value,
        /// including the default empty string, opens login first.
        /// </summary>
        public static void setMainPage(string str="")
        {
            try
            {
                if (str == "SignUp")
                {
                    var vp = new CarouselPage();
                    vp.Children.Add(new SignUp1());
                    vp.Children.Add(new Login1());
                    cp1 = vp;
                    Current.MainPage = cp1;
                }
                else
                {
                    var vp = new CarouselPage();
                    vp.Children.Add(new Login1());
                    vp.Children.Add(new SignUp1());
                    cp1 = vp;
                    Current.MainPage = cp1;

                }
            }
            catch (Exception er)
            {

            }
        }
        public static CarouselPage cp1;
        /// <summary>
        /// Pages inside namespace CourierApp call App.GetAppID()/App.GetAppToken(), which bind to
        /// this class; both hand on to MelteRia.Security.App.
        /// </summary>
        public static string GetAppID() { return MelteRia.Security.App.GetAppID(); }
        public static string GetAppToken() { return MelteRia.Security.App.GetAppToken(); }
        private static void HandleNotificationReceived(OSNotification notification)
        {
 
            try
            {
                var additionalData = notification.payload.additionalData;
                // Payloads without additional data are ignored; those with data must carry "key",
                // and also "event_id" when key is "1".
                if (additionalData.Count > 0)
                {
                    // A non-numeric key makes this parse throw, and the catch below swallows it,
                    // so such a notification is dropped.
                    int i = int.Parse(additionalData["key"].ToString());
                    var app = new AppConfig();
                    if (additionalData["key"].ToString() == "1")
                    {
                        // Inserting at index 0 keeps the list newest first, with the arrival time
                        // stamped here rather than taken from the payload.
                        NotificationTabbedPage.ListOfNotifications.Insert(0
                            , new NotificationData
                            {
                                Key = (ModuleType)i
                                ,
                                Message = notification.payload.body
                                , NotificationTime = DateTime.Now
                                , EventId = additionalData["event_id"].ToString()
                            });
                    }

                }

            }
            catch (Exception ex)
            {

            }
        }


        private static void HandleNotificationOpened(OSNotificationOpenedResult result)
        {
            var additionalData = result.notification.payload.additionalData;

            if (additionalData.Count > 0)
            {
                int i = int.Parse(additionalData["key"].ToString());
                var app = new AppConfig();

                // Key 1 marks an order alert. The order page is pushed onto the NavigationPage
                // inside MenuPage.Detail; while another page is the main page (the login start
                // page, the sign-in carousel), the tap opens nothing.
                if (i == 1)
                {
                    NotificationData model = new NotificationData();
                    model.Key = ModuleType.Order;
                    model.EventId = additionalData["event_id"].ToString();
                    ((Application.Current.MainPage as MenuPage)?.Detail as NavigationPage)?.Navigation.PushAsync(new SingleOrderDetail(model.EventId));

                }


            }
        }
        /// <summary>
        /// Only the OneSignal user id is kept; the push token is not stored.
        /// </summary>
        private void IdsAvailable(string userID, string pushToken)
        {
            PlayerId =  userID;
           
        }
        /// <summary>
        /// Signs in with the credentials saved under UserName and UserPassword; the service call is
        /// asynchronous and its outcome is handled in the LoginCompleted callback.
        /// </summary>
        public void Login()
        {
            // Check Connection
            try
            {
                
                    if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {

                    UserDialogs.Instance.ShowLoading("Loading..");

                    // Get Device Info
                    var deviceInfo =
                        DependencyService.Get<IDevice>()
                            .GetIdentifier();

                    var client = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);
                    client.LoginAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserName").ToString(),
                        appConfig.GetSetting("UserPassword").ToString(), PlayerId, deviceInfo,
                        MelteRia.Security.App.GetAppToken());
                    client.LoginCompleted += (object o, LoginCompletedEventArgs args) =>
                    {
                        // The completion event may arrive off the UI thread, so dialogs and the
                        // page switch are marshalled to the main thread.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            string message = null;
                            if (args.Error != null)
                            {
                                message = args.Error.Message;
                            }
                            else if (args.Cancelled)
                            {
                                message = "Cancelled";
                            }

                            // If an error exists, display an alert to the user
                            if (!string.IsNullOrEmpty(message))
                            {
                                UserDialogs.Instance.HideLoading();
                                await UserDialogs.Instance.AlertAsync(message,"Info","Ok");
                                return;
                            }


                            var result = args.Result;
                            // A null result with no error or cancellation is treated as rejected
                            // credentials.
                            if (args.Result == null)
                            {
                                UserDialogs.Instance.HideLoading();
                                UserDialogs.Instance.Toast("Please check login id & password");
                                return;
                            }
                            // UserID and Validity saved here are what the constructor reads on the
                            // next start.
                            appConfig.SetSetting("UserID", result.UserId);
                            appConfig.SetSetting("TokenID", result.Token);
                            appConfig.SetSetting("Validity", result.Validity);
                            MainPage = new MenuPage(null);
                            UserDialogs.Instance.HideLoading();
                        });
                    };
                }
                else
                {
                    UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                }
            }
            catch (Exception er)
            {
                // Shows the inner exception's message when there is one, otherwise the exception's
                // own message.
                UserDialogs.Instance.Alert((er.InnerException ?? er).Message, "Info", "Ok");
            }
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
