/*
 * Shows a paged list of nearby stores for live chat and opens a chat with the store the user
 * picks, if the server reports it open. The constructor checks for a logged-in user and then
 * builds the UI and requests the first page. Every reload goes through GetNearLocations, which
 * sends the shared storelocation criteria and the current page to LocationClient and sets the
 * IsBusy guard. GetNearByStoresCompleted appends the results and advances page. The search box,
 * the filter popup and pull-to-refresh reset page and the list before reloading, and scrolling to
 * the last row fetches the next page. Tapping a row saves the store's IDs to settings and asks the
 * server for its status; GetStoreStatusCompleted then opens OnlineSupport or says the store is
 * closed.
 */
using Acr.UserDialogs;
using CourierApp.AppData;
using CourierApp.LocationServices;
using CourierApp.Views.Menu;
using CourierApp.Views.PopUp;
using CourierApp.Views.User;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace CourierApp.Views.LiveChat
{

    /// <summary>
    /// This Class is used for Stores List on  livechat 
    /// </summary>
    public class LiveChatByLocation : ContentPage
    {
        ListView ListViewOfCountry;
        Image FilterIcon;
        /// <summary>
        /// Zero-based page index sent with each store request. It goes up by one after each
        /// completed response and is reset to 0 whenever the list is cleared for a new query.
        /// </summary>
        int page;
        /// <summary>
        /// Guards against overlapping store requests; it is set in GetNearLocations and cleared in
        /// each completion branch. This field hides the inherited Page.IsBusy property, so it
        /// drives no platform busy indicator.
        /// </summary>
        bool IsBusy;
        SearchBar searchBox;
        string Caller;
        #region webservice object's
        LocationClient locationClient = new LocationClient(LocationClient.EndpointConfiguration.wsHttpEndpoint);
        AppConfig appConfig = new AppConfig();
        /// <summary>
        /// Search criteria sent with every store request. The search box changes its Street, and
        /// the filter popup replaces the whole object, so other filter fields persist across
        /// searches.
        /// </summary>
        StoreLocation storelocation = new StoreLocation();
        /// <summary>
        /// Bound as the ListView's ItemsSource, so adding or clearing items updates the list on
        /// screen.
        /// </summary>
        ObservableCollection<StoreLocation> ListOfLocations = new ObservableCollection<StoreLocation>();
        public ObservableCollection<StoreWorkingDay> storeWorkingDay = new ObservableCollection<StoreWorkingDay>();
        /// <summary>
        /// The store last tapped; its LocationID is what the status request checks.
        /// </summary>
        StoreLocation locationID = new StoreLocation();
        #endregion

        public LiveChatByLocation()
        {
            Title = "STORES";

            // An empty UserID setting is treated as not logged in, and the store list is then
            // never built or loaded.
            if (appConfig.GetSetting("UserID").ToString() == "")
            {
                UserDialogs.Instance.Confirm(new ConfirmConfig()
                {
                    CancelText = "Cancel",
                    Title = "Alert",
                    Message = "Please LogIn",
                    OkText = "Ok",
                    OnAction = (b) =>
                    {
                        // Ok replaces the whole navigation root with the login page. Cancel only
                        // skips that, and the page is popped either way.
                        if (b)
                        {
                            Application.Current.MainPage = new Login1();
                            Login1.IsGest = false;
                        }
                        Navigation.PopAsync();
                    }
                });

            }
            else
            {
                // The UI must exist before the first load, because the completion handler writes
                // into ListViewOfCountry and ListOfLocations.
                LocationUI();
                // First request, for page 0 with the default criteria.
                GetNearLocations(storelocation);
                locationClient.GetStoreStatusCompleted += LocationClient_GetStoreStatusCompleted;
                locationClient.GetNearByStoresCompleted += LocationClient_GetNearByStoresCompleted;
            }
        }
        /// <summary>
        /// Method to Create userInterface Of Locaion Stores
        /// </summary>
        public void LocationUI()
        {
            StackLayout mainLayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            StackLayout searchview = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.FromHex("#ffffff"),
                Padding = new Thickness(0, 10),
            };
            searchBox = new SearchBar()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Placeholder = "Search Store",
                WidthRequest = 250,
                BackgroundColor = Color.White
            };
            searchBox.TextChanged += SearchBox_TextChanged;
            searchBox.SearchButtonPressed += SearchBox_SearchButtonPressed;

            FilterIcon = new Image()
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Margin = 5,
                WidthRequest = 30,
                Source = Device.OnPlatform("Icons/FilterLocation.png", "filterBlack.png", "Icons/FilterLocation.png")
            };

            var tapgesture = new TapGestureRecognizer();

            tapgesture.Tapped += async (sender, e) =>
            {
                // Short shrink-and-restore animation as tap feedback before the popup opens.
                await FilterIcon.ScaleTo(0.95, 50, Easing.BounceOut);
                await FilterIcon.ScaleTo(1, 50, Easing.BounceIn);
                // The subscription is made before the popup is pushed so that the popup's
                // "LocationPopUp" message, carrying the chosen criteria, is received. The handler
                // clears the list, restarts at page 0, adopts the new criteria and reloads.
                MessagingCenter.Subscribe<object, StoreLocation>(this, "LocationPopUp", (s, locationData) =>
                {
                    ListOfLocations.Clear();
                    page = 0;
                    storelocation = locationData;
                    GetNearLocations(storelocation);
                    // Unsubscribing after the first message keeps later taps from stacking a
                    // second handler on the same message.
                    MessagingCenter.Unsubscribe<object, StoreLocation>(this, "LocationPopUp");
                });
                await PopupNavigation.PushAsync(new CourierApp.Views.PopUp.PopUpOFLocation(storelocation));
            };

            FilterIcon.GestureRecognizers.Add(tapgesture);
            searchview.Children.Add(searchBox);
            searchview.Children.Add(FilterIcon);

            ListViewOfCountry = new ListView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                IsPullToRefreshEnabled = true,
                HasUnevenRows = true,
                BackgroundColor = Color.White,
                ItemsSource = ListOfLocations,
                SeparatorVisibility = SeparatorVisibility.Default,
                ItemTemplate = new DataTemplate(() =>
                {
                    StackLayout mainlayout = new StackLayout()
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        Padding = 5,
                        Orientation = StackOrientation.Horizontal,
                        Spacing=5
                    };

                    Image locationIcon = new Image()
                    {
                        Aspect = Aspect.AspectFit,
                        HeightRequest = 30,
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Center,
                        Source = Device.OnPlatform("Icons/store.png", "store.png", "Icons/store.png"),

                    };

                    StackLayout layout = new StackLayout()
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        Spacing = 0

                    };

                    Label name = new Label
                    {
                        FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        TextColor = Color.Black,
                        LineBreakMode = LineBreakMode.WordWrap,
                    };

                    // Binds to the property name exactly as spelled on StoreLocation.
                    name.SetBinding(Label.TextProperty, "LocaionName", BindingMode.Default);


                    StackLayout nameLayout = new StackLayout()
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 5,
                    };


                    Label Adress = new Label
                    {
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        TextColor = Color.Gray,
                        LineBreakMode = LineBreakMode.WordWrap,
                    };

                    Adress.SetBinding(Label.TextProperty, "City", BindingMode.Default);

                    Label labelStatus = new Label
                    {
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        HorizontalOptions = LayoutOptions.End,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        TextColor = Color.Gray,
                        LineBreakMode = LineBreakMode.WordWrap,
                    };
                    // The status is computed when a cell is bound to a store, not through a
                    // binding, because it depends on the current clock. An inactive store is
                    // always "Closed". An active store is "Open" if the current time of day falls
                    // inside any WorkingDays entry. For example, FromTime 09:00, ToTime 17:00 and
                    // now 12:30 gives green "Open".
                    labelStatus.BindingContextChanged += (s, a) =>
                    {
                        var item = labelStatus.BindingContext as StoreLocation;
                        if (item == null)
                            return;
                        if (item.Active)
                        {
                            // Each non-matching entry writes "Closed", and a later matching entry
                            // overwrites it and stops the loop. So the label ends as "Open" if any
                            // entry matches and "Closed" otherwise.
                            foreach (var time in item.WorkingDays)
                            {

                                // Only the time of day is compared; the date parts of FromTime and
                                // ToTime are ignored.
                                if (time.FromTime.TimeOfDay <= DateTime.Now.TimeOfDay)
                                {
                                    if (time.ToTime.TimeOfDay >= DateTime.Now.TimeOfDay)
                                    {
                                        labelStatus.TextColor = Color.Green;
                                        labelStatus.Text = "Open ";
                                        break;
                                    }
                                }
                                labelStatus.Text = "Closed ";
                                labelStatus.TextColor = Color.Red;

                            }
                        }
                        else
                        {
                            labelStatus.Text = "Closed ";
                            labelStatus.TextColor = Color.Red;
                        }
                    };

                    nameLayout.Children.Add(Adress);
                    nameLayout.Children.Add(labelStatus);

                    layout.Children.Add(name);
                    layout.Children.Add(nameLayout);

                    mainlayout.Children.Add(locationIcon);
                    mainlayout.Children.Add(layout);
                    return new ViewCell
                    {
                        View = mainlayout,
                    };
                }),
            };
            ListViewOfCountry.ItemAppearing += ListViewOfCountry_ItemAppearing;
            ListViewOfCountry.ItemSelected += ListViewOfCountry_ItemSelected;
            // Pull-to-refresh restarts paging from page 0 with the current criteria. IsRefreshing
            // is cleared at once because the loading dialog shown by GetNearLocations covers the
            // request.
            ListViewOfCountry.RefreshCommand = new Command(() =>
            {
                ListOfLocations.Clear();
                page = 0;
                GetNearLocations(storelocation);
                ListViewOfCountry.IsRefreshing = false;
            });

            mainLayout.Children.Add(searchview);
            mainLayout.Children.Add(ListViewOfCountry);
            Content = mainLayout;
        }

        private void ListViewOfCountry_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            UserDialogs.Instance.ShowLoading("Loading..");
            // Setting SelectedItem to null below raises ItemSelected again, and this check keeps
            // that second call from sending a request.
            if (ListViewOfCountry.SelectedItem != null)
            {
                var locationdata = e.SelectedItem as StoreLocation;
                locationID = locationdata;
                // The IDs and coordinates go into settings. GetStoreStatusCompleted reads
                // LocationID back from there to open the chat, so it must be saved before the
                // status call.
                appConfig.SetSetting("LocationID", locationdata.LocationID);
                appConfig.SetSetting("LongitudeID", locationdata.Longitude);
                appConfig.SetSetting("LatitudeID", locationdata.Latitude);
                locationClient.GetStoreStatusAsync(MelteRia.Security.App.GetAppID(), locationID.LocationID, MelteRia.Security.App.GetAppToken());
                // Clearing the selection lets the same store be tapped again later.
                ListViewOfCountry.SelectedItem = null;
            }
            ListViewOfCountry.SelectedItem = null;
        }

        void ListViewOfCountry_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            try
            {
                // Lists with fewer than 9 items never trigger paging from scrolling.
                if (ListOfLocations.Count < 9)
                {
                    return;
                }
                // When the last loaded row scrolls into view, the next page is requested. For
                // example, with 10 items on page 0, showing item 10 sends page 1. The IsBusy guard
                // drops repeats while that request is pending.
                if (e.Item == ListOfLocations[ListOfLocations.Count - 1])
                {
                    GetNearLocations(storelocation);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Method to Call Webservice to   Get Stores List Near Based On the current Location.
        /// </summary>
        /// <param name="storelocation"> Contain the current Latitude and longitude and city </param>
        /// <returns></returns>
        public bool GetNearLocations(StoreLocation storelocation)
        {
            // Returns false without sending anything while a request is pending. Callers that have
            // already cleared the list and reset page still leave it cleared.
            if (IsBusy)
            {
                return false;
            }

            IsBusy = true;
            UserDialogs.Instance.ShowLoading("Loading..");
            // The result comes back through LocationClient_GetNearByStoresCompleted, which appends
            // it and advances page.
            locationClient.GetNearByStoresAsync(MelteRia.Security.App.GetAppID(), storelocation, page, MelteRia.Security.App.GetAppToken());
            return true;
        }

        private void LocationClient_GetNearByStoresCompleted(object sender, GetNearByStoresCompletedEventArgs args)
        {
            try
            {
                // Checks connectivity through the platform INetworkManager. Without a connection
                // it shows an alert and releases the busy guard and loading dialog, and the
                // results are not used.
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                    // The bound collection and dialogs are updated on the UI thread, because the
                    // service completion event may come in on another thread.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        string message = null;

                        if (args.Error != null)
                            message = args.Error.Message;
                        else if (args.Cancelled)
                            message = "Cancelled";

                        // On error or cancellation the guard is released and the message shown;
                        // page is not advanced, so a retry asks for the same page again.
                        if (!String.IsNullOrEmpty(message))
                        {
                            IsBusy = false;
                            await DisplayAlert("Info", message, "OK");
                            UserDialogs.Instance.HideLoading();
                            return;
                        }

                        // The toast wording depends on whether anything was loaded before. An
                        // empty first page gives "No Location Found..", and an empty later page
                        // gives "No More Locations Found..".
                        if (args.Result == null || args.Result.Count == 0)
                        {
                            if (ListOfLocations.Count == 0)
                            {
                                UserDialogs.Instance.Toast("No Location Found..");
                            }
                            else
                            {
                                UserDialogs.Instance.Toast("No More Locations Found..");
                            }
                            UserDialogs.Instance.HideLoading();
                            IsBusy = false;
                        }
                        if (args.Result != null)
                        {
                            foreach (var item in args.Result)
                            {
                                ListOfLocations.Add(item);
                                // Overwritten on each pass, so after the loop it holds the
                                // WorkingDays of the last store in this page.
                                storeWorkingDay = item.WorkingDays;
                            }

                            ListViewOfCountry.ItemsSource = ListOfLocations;
                            // Advancing page here makes the next scroll-triggered or follow-up
                            // call ask for the following page.
                            page++;
                            UserDialogs.Instance.HideLoading();
                            IsBusy = false;


                        }
                    });
                }
                else
                {
                    UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                    IsBusy = false;
                    UserDialogs.Instance.HideLoading();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Callback Webservice to StoreStatus and get the Associated to this server
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void LocationClient_GetStoreStatusCompleted(object sender, GetStoreStatusCompletedEventArgs args)
        {
            // Runs on the UI thread because it shows dialogs and pushes a page.
            Device.BeginInvokeOnMainThread(async () =>
            {
                string message = null;

                if (args.Error != null)
                    message = args.Error.Message;
                else if (args.Cancelled)
                    message = "Cancelled";

                if (!String.IsNullOrEmpty(message))
                {
                    UserDialogs.Instance.HideLoading();
                    await DisplayAlert("Info", message, "OK");
                    return;
                }
                // A false result means the store is closed. The confirm is shown with empty cancel
                // text, and the loading dialog is hidden whichever button closes it.
                if (args.Result == false)
                {
                    UserDialogs.Instance.Confirm(new ConfirmConfig()
                    {
                        CancelText = "",
                        Title = "Info",
                        Message = "Store is closed now, you will not be able to Chat.",
                        OkText = "Ok",
                        OnAction = (b) =>
                        {
                            if (b)
                            {
                                UserDialogs.Instance.HideLoading();
                            }
                            UserDialogs.Instance.HideLoading();
                        }
                    });
                }
                else if (args.Result == true)
                {
                  // Opens the chat for the LocationID saved in settings by
                  // ListViewOfCountry_ItemSelected, and hides the loading dialog after the push.
                  await Navigation.PushAsync(new OnlineSupport(appConfig.GetSetting("LocationID").ToString()));
                    UserDialogs.Instance.HideLoading();
                }
            });
        }
        /// <summary>
        ///  Reloads the stores without a street filter when the search text is cleared.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only a cleared box triggers a reload, which drops the street filter and restarts at
            // page 0. Typing itself sends no request; the search button does that.
            if (string.IsNullOrEmpty(searchBox.Text))
            {
                page = 0;
                ListOfLocations.Clear();
                storelocation.Street = "";
                GetNearLocations(storelocation);
            }
        }
         //GO Event
        private void SearchBox_SearchButtonPressed(object sender, EventArgs e)
        {
            // Starts a fresh query at page 0 with the typed text as the Street filter. The other
            // criteria in storelocation are kept.
            page = 0;
            ListOfLocations.Clear();
            storelocation.Street = searchBox.Text;
            GetNearLocations(storelocation);
        }
        protected override void OnSizeAllocated(double width, double height)
         {
             base.OnSizeAllocated(width, height);

             // Saves the page's current size in settings on every layout pass, so the stored
             // values follow rotation and resizing.
             appConfig.SetSetting("DeviceHeight", height);
             appConfig.SetSetting("DeviceWidth", width);

        }





    }
}
