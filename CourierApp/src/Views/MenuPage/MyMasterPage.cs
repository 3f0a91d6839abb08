/*
 * Hosts the app's side menu and swaps the detail page when a menu row is chosen. An ordinary row
 * builds a new page from its target type. LOGOUT checks connectivity and calls the remote sign-out
 * service; on success it wipes the stored user settings and sends the app's root tabbed page back
 * to its first tab.
 */
using CourierApp.AppData;
using CourierApp.DataShareModel;
using CourierApp.UserService;
using MelteRia.Security;
using System;
using Xamarin.Forms;

namespace CourierApp.Views.MenuPage
{
    public partial class MyMasterPage : MasterDetailPage
    {
        /// <summary>
        /// Settings store used by both halves of logout: it supplies the UserID sent to the service
        /// and is cleared once sign-out succeeds.
        /// </summary>
        AppConfig appConfig = new AppConfig();
        public MyMasterPage()
        {
            InitializeComponent();
            // The menu's HOME row page is the first detail (a MasterDetailPage shows only with one).
            Detail = new NavigationPage(new TabbedPage.HomeTabbedPage1());

            masterPage.ListView.ItemSelected += OnItemSelected;
        }

        void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as MasterPageItem;
            if (item != null && item.Title != "LOGOUT")
            {
                // The target type needs a public parameterless constructor, or
                // Activator.CreateInstance throws. Clearing the selection afterwards lets the same
                // row be picked again, and IsPresented = false hides the menu.
                Detail = new NavigationPage((Page)Activator.CreateInstance(item.TargetType));
                masterPage.ListView.SelectedItem = null;
                IsPresented = false;
            }
            else if (item != null && item.Title == "LOGOUT")
            {
                try
                {
                    if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                    {
                        UserClient uc = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);

                        // Starts the sign-out with the app ID, user ID, player ID and app token;
                        // the outcome arrives through SignoutCompleted.
                        uc.SignoutAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), App.PlayerId, MelteRia.Security.App.GetAppToken());
                        uc.SignoutCompleted += (o, args) =>
                        {
                            // The client is aborted once its reply arrives, and the UI work is
                            // marshalled to the main thread because the completion may be raised
                            // on another thread.
                            uc.Abort();
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                string msg = null;

                                if (args.Error != null)
                                {
                                    msg = args.Error.Message;
                                }
                                else if (args.Cancelled)
                                {
                                    msg = "Cancelled";
                                }

                                // An error takes priority over cancellation. args.Result is read
                                // only when neither happened, because reading Result after a
                                // failed call throws.
                                if (!string.IsNullOrEmpty(msg))
                                {
                                    await DisplayAlert("Info", msg, "OK");
                                }
                                else
                                {
                                    bool result = args.Result;

                                    if (result == true)
                                    {
                                        // Blanks the four user fields, then clears all settings,
                                        // then shows the first child of the app's root tabbed
                                        // page.
                                        appConfig.SetSetting("UserID", "");
                                        appConfig.SetSetting("Email", "");
                                        appConfig.SetSetting("Name", "");
                                        appConfig.SetSetting("Phone", "");

                                        appConfig.ClearSettings();
                                        App.cp1.CurrentPage = App.cp1.Children[0];
                                    }
                                    else
                                    {
                                        Acr.UserDialogs.UserDialogs.Instance.Toast("Somethings Wrongs");
                                    }

                                }
                            });
                        };
                    }
                    else
                    {
                        Acr.UserDialogs.UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                        masterPage.ListView.SelectedItem = null;
                        // Returns early because the selection is already cleared just above.
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Shows the inner exception's message if there is one, otherwise the outer
                    // exception's message.
                    Acr.UserDialogs.UserDialogs.Instance.Alert((ex.InnerException ?? ex).Message, "Info", "Ok");
                }

                // Runs as soon as the sign-out call has started, not after it finishes, so the row
                // is deselected while the reply is still pending.
                masterPage.ListView.SelectedItem = null;
            }

        }
    }
}
