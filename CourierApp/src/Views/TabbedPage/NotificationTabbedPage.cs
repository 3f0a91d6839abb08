/*
 * Shows the signed-in user's notifications in a pull-to-refresh list, fetched a page at a time
 * from a notification web service, and opens an order detail page when an order notification is
 * tapped. The constructor builds the list view and binds it to a static observable collection, so
 * loaded items are shared by every instance of the page. GetNotifcation is the single loader,
 * called on first appearance, on pull-to-refresh and when the last row scrolls into view. It
 * blocks overlapping requests with isBusy, appends results on the main thread and advances the
 * page counter. When there is no user ID or nothing to show, the page content is swapped for an
 * empty-state layout.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Acr.UserDialogs;
using CourierApp.AppData;
using CourierApp.Notificationservice;
using CourierApp.Views.Order;
using MelteRia.Security;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CourierApp.Views.TabbedPage
{
    public class NotificationTabbedPage : ContentPage
    {
        /// <summary>
        /// Created in NotificationPageUiDesign, so the constructor must call that method before it
        /// touches this field.
        /// </summary>
        private ListView ListviewOfNotification;
        /// <summary>
        /// Static, so a second instance of the page starts with the items already loaded and its
        /// OnAppearing skips the first fetch.
        /// </summary>
        public static ObservableCollection<NotificationData> ListOfNotifications = new ObservableCollection<NotificationData>();
        private AppConfig appConfig = new AppConfig();
        /// <summary>
        /// Zero-based page index sent to the service; it is reset to 0 by pull-to-refresh and
        /// advanced after each non-null result.
        /// </summary>
        private int page;
        /// <summary>
        /// Set on the first GetNotifcation call and never cleared, so OnAppearing fetches at most
        /// once per page instance.
        /// </summary>
        private bool IsNotify;
        /// <summary>
        /// True while a request is in flight; every completion path, including errors and offline,
        /// sets it back to false.
        /// </summary>
        private bool isBusy;

        public NotificationTabbedPage()
        {
            Title = "Notification";
            Icon = Device.OnPlatform("Icons/notificationBlack.png", "notificationBlack.png", "Icons/notificationBlack.png");
            // Must run first so that ListviewOfNotification exists when RefreshCommand and
            // ItemAppearing are wired below.
            NotificationPageUiDesign();
            // Detaches the items source before clearing the shared list, then reattaches it.
            // GetNotifcation is not awaited, so IsRefreshing drops at once and the new rows arrive
            // later from the completion handler.
            ListviewOfNotification.RefreshCommand = new Command(() => {
                ListviewOfNotification.ClearValue(ItemsView<Cell>.ItemsSourceProperty);
                ListOfNotifications.Clear();
                page = 0;
                GetNotifcation();
                ListviewOfNotification.ItemsSource = ListOfNotifications;
                ListviewOfNotification.IsRefreshing = false;
            });
            ListviewOfNotification.ItemAppearing += ListviewOfNotification_ItemAppearing;
        }

        void ListviewOfNotification_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            // Skips paging while refreshing or busy, and while fewer than 9 items are loaded, so a
            // short first result never asks for a next page.
            if (ListviewOfNotification.IsRefreshing || ListOfNotifications.Count < 9 || isBusy)
            {
                return;
            }
            // Compares by reference with the last item. For example, with 10 items loaded, the row
            // at index 9 appearing requests the next page.
            if (e.Item == ListOfNotifications[ListOfNotifications.Count - 1])
            {
                GetNotifcation();
            }
        }

        /// <summary>
        /// Replaces the whole page content with a centred icon and message. The list view stays
        /// built and bound but is no longer shown.
        /// </summary>
        public void NotificationPageEmptyDesign()
        {
            StackLayout content = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                Children = 
                    {
                        new StackLayout()
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            BackgroundColor = Color.White,
                            Children = 
                                {
                                    new Image()
                                    {
                                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                                        VerticalOptions = LayoutOptions.Fill,
                                        Aspect = Aspect.AspectFit,
                                        Source = Device.OnPlatform("Icons/notificationIcon.png","notificationIcon.png","Icons/notificationIcon.png"),
                                        Scale = 0.9,
                                    },
                                    new Label()
                                    {
                                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                                        VerticalOptions = LayoutOptions.Fill,
                                        Text = "You don't have any Notification yet..",
                                        TextColor = Color.Black,
                                        FontSize = 15,
                                    },
                                },
                        },
                    },
            };
            this.Content = content;
        }

        public void NotificationPageUiDesign()
        {
            ListviewOfNotification = new ListView()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasUnevenRows = true,
                IsPullToRefreshEnabled = true,
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
            };
            // Each row shows two labels bound to the Message and NotificationTime properties of a
            // NotificationData item.
            ListviewOfNotification.ItemTemplate = new DataTemplate(() =>
            {
                Label messageLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                };
                messageLabel.SetBinding(Label.TextProperty, new Binding("Message"));

                Label timeLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    LineBreakMode = LineBreakMode.NoWrap,
                };
                timeLabel.SetBinding(Label.TextProperty, new Binding("NotificationTime"));

                return new ViewCell
                {
                    View = new StackLayout()
                    {
                        HorizontalOptions = LayoutOptions.Fill,
                        VerticalOptions = LayoutOptions.Fill,
                        Spacing = 5,
                        Padding = new Thickness(10),
                        Children =
                            {
                                messageLabel,
                                timeLabel,
                            }
                    }
                };
            });
            ListviewOfNotification.ItemSelected += ListviewOfNotification_ItemSelected;
            // Binds to the shared static collection, so Add calls in the completion handler update
            // the rows through collection change notifications.
            ListviewOfNotification.ItemsSource = ListOfNotifications;
            this.Content = ListviewOfNotification;
        }

        protected override void OnAppearing()
        {
            // Fetches only if this instance has never requested data and the shared list is still
            // empty.
            if (!IsNotify && ListOfNotifications.Count == 0)
            {
                GetNotifcation();
            }
        }

        private void ListviewOfNotification_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Setting SelectedItem to null at the end raises ItemSelected again, and this check
            // ignores that second event.
            if (ListviewOfNotification.SelectedItem != null)
            {
                var moreInfo = e.SelectedItem as NotificationData;
                // Only ModuleType.Order notifications navigate, passing EventId to the detail
                // page. Other keys just clear the selection.
                switch (moreInfo.Key)
                {
                    case ModuleType.Order:
                        Navigation.PushAsync(new SingleOrderDetail(moreInfo.EventId));
                        break;
                }
                ListviewOfNotification.SelectedItem = null;
            }
        }

        /// <summary>
        /// Returns false only when a request is already running and true otherwise, including when
        /// offline. The task completes before any data arrives, because the results come through
        /// the Completed event.
        /// </summary>
        public async Task<bool> GetNotifcation()
        {
            // Set before the busy check, so even a rejected call counts as the first fetch for
            // OnAppearing.
            IsNotify = true;
            if (isBusy)
            {
                return false;
            }
            isBusy = true;
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                try
                {
                    // With an empty user ID no request is made, and the empty-state layout is
                    // shown instead.
                    if (appConfig.GetSetting("UserID").ToString() == "")
                    {
                        NotificationPageEmptyDesign();
                        isBusy = false;
                        return true;
                    }
                    UserDialogs.Instance.ShowLoading("Loading..");
                    // A new client is created per call, so each completion handler is attached to
                    // its own client only once.
                    NotificationClient Client = new NotificationClient(NotificationClient.EndpointConfiguration.wsHttpEndpoint);
                    // Sends the app ID, the user ID, the current page index and the stored token.
                    Client.GetNotificationsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), this.page, appConfig.GetSetting("TokenID").ToString());
                    Client.GetNotificationsCompleted += (o, e) =>
                    {
                        try
                        {
                            // Runs the collection updates, loading dialog and alerts on the UI
                            // thread.
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                              try
                              {
                                string msg = null;
                                // An error message takes priority over cancellation. In either
                                // case page is not advanced, so the next scroll retries the same
                                // page.
                                if (e.Error != null)
                                {
                                    msg = e.Error.Message;
                                }
                                else if (e.Cancelled)/* HTTP request was cancelled by user. */
                                {
                                    msg = "Cancelled";
                                }
                                if (!string.IsNullOrEmpty(msg))
                                {
                                    isBusy = false;
                                    UserDialogs.Instance.HideLoading();
                                    await DisplayAlert("Info", msg, "OK");
                                }
                                else
                                {
                                 // A null result is treated as no notifications and shows the
                                 // empty-state layout.
                                 if (e.Result==null)
                                    {
                                        NotificationPageEmptyDesign();
                                        isBusy = false;
                                        UserDialogs.Instance.HideLoading();
                                        return;
                                      
                                    }
                                    else if (e.Result != null)
                                    {
                                        //Add records in the existing list
                                        foreach (var order in e.Result)
                                        {
                                            ListOfNotifications.Add(order);
                                        }
                                        // Only true when the list was already empty and this page
                                        // returned no items, such as page 0 coming back empty.
                                        if (ListOfNotifications.Count == 0)
                                        {
                                            NotificationPageEmptyDesign();
                                        }
                                        //Increment the page
                                        page = page + 1;
                                        // Page advances after any non-null result, even an empty
                                        // one. For example, after pages 0 and 1 have loaded, the
                                        // next request asks for page 2.
                                        isBusy = false;
                                    }
                                    UserDialogs.Instance.HideLoading();
                                }
                              }
                              catch (Exception ex)
                              {
                                  isBusy = false;
                                  UserDialogs.Instance.HideLoading();
                                  await DisplayAlert("Info", ex.Message, "OK");
                              }
                            });
                        }
                        catch (Exception ex)
                        {
                            // Handles failures in scheduling the main-thread work. It uses the
                            // UserDialogs alert rather than the page's DisplayAlert.
                            isBusy = false;
                            UserDialogs.Instance.HideLoading();
                            UserDialogs.Instance.Alert(ex.Message, "Info", "OK");
                        }
                    };
                }
                catch (Exception e)
                {
                    // Catches exceptions thrown while reading settings or starting the request,
                    // before any completion event fires.
                    isBusy = false;
                    UserDialogs.Instance.HideLoading();
                    await DisplayAlert("Info", e.Message, "OK");
                }
            }
            else
            {
                // When offline, only the busy flag is reset, with no message and no change to the
                // list.
                isBusy = false;
            }
            return true;
        }
    }
}
