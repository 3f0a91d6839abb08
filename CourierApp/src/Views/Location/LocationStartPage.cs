/*
 * Lets the user pick a store: it loads nearby store locations page by page from a location web
 * service and shows them in a searchable, filterable list, each row marked open or closed. The
 * constructor builds the UI, sends the first query and attaches the two service completion
 * handlers. GetNearLocations sends each query, blocked while another is running, and the
 * near-stores callback appends the results, advances the page counter and releases the busy flag.
 * Search, the filter popup, pull-to-refresh and scrolling all share one filter object and one page
 * counter. Choosing a store saves it to app settings and asks the service whether it is open; that
 * reply then replaces or pops this page.
 */
using CourierApp.AppData;
using CourierApp.LocationServices;
using Rg.Plugins.Popup.Services;
using MelteRia.Security;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace CourierApp.Views.Location
{
    public class LocationStartPage : ContentPage
    {  
        /*Global declaration Section*/
        public static string LocationID = "";
        /// <summary>
        /// Set alongside LocationID from the tapped store's LocaionName.
        /// </summary>
        public static string LocationNAME = "";
        ListView ListViewOfCountry;
        Image FilterIcon;
        /// <summary>
        /// Zero-based page index sent with each query; reset to 0 whenever the list is cleared, and
        /// incremented only after a batch of rows has been appended.
        /// </summary>
        int page;
        LocationClient locationClient = new LocationClient(LocationClient.EndpointConfiguration.wsHttpEndpoint);
        AppConfig appConfig = new AppConfig();
        /// <summary>
        /// This field hides the inherited Page.IsBusy property, so setting it drives no page
        /// activity indicator; it only keeps GetNearLocations from sending a second query while one
        /// is pending.
        /// </summary>
        bool IsBusy;
        SearchBar searchBox;
        /// <summary>
        /// The value "LogIn" makes an open-store reply replace the app's MainPage; any other value
        /// makes it pop this page instead.
        /// </summary>
        string Caller;
        StackLayout MainstackLayout;
        StackLayout SearchStacklayout;
        /// <summary>
        /// The shared filter sent with every query; the filter popup replaces it and the search bar
        /// writes its Street.
        /// </summary>
        StoreLocation storelocation = new StoreLocation();
        ObservableCollection<StoreLocation> ListOfLocations = new ObservableCollection<StoreLocation>();
        /// <summary>
        /// Overwritten with each appended store's WorkingDays, so after a batch it holds the last
        /// store's list.
        /// </summary>
        public ObservableCollection<StoreWorkingDay> storeWorkingDay = new ObservableCollection<StoreWorkingDay>();
        /*The First ContentPage That Open When App Is Started The Main StoreLocation ContentPage For Selecting & Getting Store Location By Near Location*/
		public LocationStartPage(string caller= "")
		{
            Caller = caller;
            LocationUI();
            // The first request is sent before the completion handlers below are attached.
            GetNearLocations(storelocation);
            locationClient.GetStoreStatusCompleted += LocationClient_GetStoreStatusCompleted;
            locationClient.GetNearByStoresCompleted += LocationClient_GetNearByStoresCompleted;
        }
        /*UI Creation For StoreLocation ContentPage*/
        public void LocationUI()
        {
            // Starts empty: the search bar and list are added only when the first multi-row batch
            // arrives in LocationClient_GetNearByStoresCompleted.
            MainstackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            SearchStacklayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.FromHex("#ffffff"),
                Padding = new Thickness(0, 10)
            };

            searchBox = new SearchBar()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Placeholder = "Search Store",
                WidthRequest = 250,
                BackgroundColor = Color.White


            };
            // TextChanged reloads only when the text becomes empty; a search with text runs only
            // from the search button.
            searchBox.TextChanged += SearchBox_TextChanged;
            searchBox.SearchButtonPressed += SearchBox_SearchButtonPressed;
            // Device.OnPlatform takes its paths in iOS, Android, Windows Phone order, so only
            // Android uses the bare file name.
            FilterIcon = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(5),
                WidthRequest = 30,
                Source = Device.OnPlatform("Icons/filterBlack.png", "filterBlack.png", "Icons/filterBlack.png"),
            };
            var tap = new TapGestureRecognizer();
            tap.Tapped += async (object sender, EventArgs e) =>
            {
                await FilterIcon.ScaleTo(0.95, 50, Easing.BounceOut);
                await FilterIcon.ScaleTo(1, 50, Easing.BounceIn);
                // Subscribed on each tap before the popup opens; the handler removes its own
                // subscription after the first "LocationPopUp" message, so each tap takes at most
                // one filter result.
                MessagingCenter.Subscribe<object, StoreLocation>(this, "LocationPopUp", (s, locationData) =>
                {
                    /*Getting Data From LocationPopUp After selecting Storelocatin Options And Filter The data According To Locations*/
                    ListOfLocations.Clear();
                    // The new filter must start from the first page, not continue the old paging.
                    page = 0;
                    // Replacing the shared filter makes later scrolling, refreshes and searches
                    // use the popup's values.
                    this.storelocation = locationData;
                    GetNearLocations(this.storelocation);
                    MessagingCenter.Unsubscribe<object, StoreLocation>(this, "LocationPopUp");
                }
                 );
              /*LocationPopUp To Select Store location Option And Parameters*/
               await PopupNavigation.PushAsync(new PopUp.PopUpOFLocation(storelocation), true);

            };
            FilterIcon.GestureRecognizers.Add(tap);
            SearchStacklayout.Children.Add(searchBox);
            SearchStacklayout.Children.Add(FilterIcon);
            /*UI Creation For StoreListView Data*/
            ListViewOfCountry = new ListView()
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
                    // Row layout: store icon on the left, then the name above a horizontal line
                    // that holds the city and the open/closed status.
                    StackLayout stackLayoutForCell = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        Padding = new Thickness(5),
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 5
                    };
                    Image imgViewCell = new Image()
                    {
                        Aspect = Aspect.AspectFit,
                        HeightRequest = 30,
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Center,
                        Source = Device.OnPlatform("Icons/store.png", "store.png", "Icons/store.png"),
                    };
                    StackLayout stackLayoutForLabels = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Fill,  
                        Spacing = 0
                    };
                    Label lblLocationName = new Label
                    {
                        FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        TextColor = Color.Black,
                        LineBreakMode = LineBreakMode.WordWrap,
                    };
                    // The binding path must match the StoreLocation property spelled LocaionName,
                    // which the selection handler also reads.
                    lblLocationName.SetBinding(Label.TextProperty, new Binding("LocaionName"));
                    StackLayout stackLayoutForSlotName = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 5
                    };
                    Label lblcity = new Label
                    {
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        TextColor = Color.Gray,
                        LineBreakMode = LineBreakMode.WordWrap,
                    };
                    lblcity.SetBinding(Label.TextProperty, new Binding("City"));
                   
                    Label labelStatus = new Label
                    {
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        HorizontalOptions = LayoutOptions.End,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        TextColor = Color.Gray,
                        LineBreakMode = LineBreakMode.WordWrap,

                    };
                    /*Choing The status Of the store For Open Or closed According to that Day Working Hours*/
                    stackLayoutForCell.BindingContextChanged += (cellSender, cellArgs) =>
                    {
                    // This local variable hides the field of the same name inside the handler; it
                    // is the row's own store. A null context, as happens while a cell is unbound,
                    // leaves the label as it is.
                    StoreLocation storelocation = stackLayoutForCell.BindingContext as StoreLocation;
                    if (storelocation == null) return;
                        // The status is computed once, when the row is bound, from the current
                        // clock; it is not updated as time passes. Inactive stores always show
                        // Closed.
                        if (storelocation.Active)
                        {
                            // Open wins as soon as any entry's window holds the current time; each
                            // earlier entry that does not match writes Closed. Example at 19:00
                            // with 09:00–17:00 then 18:00–22:00: the first entry sets Closed, the
                            // second sets Open and stops the loop. An empty WorkingDays list sets
                            // no text.
                            foreach (StoreWorkingDay workingDay in storelocation.WorkingDays)
                            {
                                // Only TimeOfDay is compared, so the dates and weekdays in
                                // FromTime and ToTime play no part; both bounds are inclusive.
                                if (workingDay.FromTime.TimeOfDay <= DateTime.Now.TimeOfDay)
                                {
                                    if (workingDay.ToTime.TimeOfDay >= DateTime.Now.TimeOfDay)
                                    {
                                        labelStatus.TextColor = Color.Green;
                                        labelStatus.Text = "Open ";
                                        break;
                                    }
                                    else
                                    {
                                        labelStatus.Text = "Closed ";
                                        labelStatus.TextColor = Color.Red;
                                    }
                                }
                                else
                                {
                                    labelStatus.Text = "Closed ";
                                    labelStatus.TextColor = Color.Red;
                                }
                            }
                        }
                        else
                        {
                            labelStatus.Text = "Closed ";
                            labelStatus.TextColor = Color.Red;
                        }
                    };
                    stackLayoutForSlotName.Children.Add(lblcity);
                    stackLayoutForSlotName.Children.Add(labelStatus);
                    stackLayoutForLabels.Children.Add(lblLocationName);
                    stackLayoutForLabels.Children.Add(stackLayoutForSlotName);
                    stackLayoutForCell.Children.Add(imgViewCell);
                    stackLayoutForCell.Children.Add(stackLayoutForLabels);
                    ViewCell viewCell = new ViewCell();
                    viewCell.View = stackLayoutForCell;
                    return viewCell;


                })
            };
            // ItemAppearing drives infinite scrolling; ItemSelected drives the store choice.
            ListViewOfCountry.ItemAppearing += ListViewOfCountry_ItemAppearing;
            ListViewOfCountry.ItemSelected += ListViewOfCountry_ItemSelected;
            /*Pull To Refresh The Data*/
            ListViewOfCountry.RefreshCommand = new Command(() =>
            {

                // Refresh restarts from page 0 with the current filter. IsRefreshing is cleared as
                // soon as the request is sent, not when its rows arrive.
                ListOfLocations.Clear();
                page = 0;
                GetNearLocations(this.storelocation);
                ListViewOfCountry.IsRefreshing = false;
            });
            // The page shows the still-empty main layout until the first batch is added.
            Content = MainstackLayout;
        }

        private void ListViewOfCountry_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Setting SelectedItem to null raises ItemSelected again with a null item; this check
            // makes that second call do nothing.
            if (ListViewOfCountry.SelectedItem != null)
            {
                
                var selectedStore = e.SelectedItem as StoreLocation;
                LocationID = selectedStore.LocationID;
                // The ID and coordinates are written to persistent settings so they outlast this
                // page.
                appConfig.SetSetting("LocationID", selectedStore.LocationID);
                appConfig.SetSetting("LongitudeID", selectedStore.Longitude);
                appConfig.SetSetting("LatitudeID", selectedStore.Latitude);
                LocationNAME = selectedStore.LocaionName;
                // The reply is handled in LocationClient_GetStoreStatusCompleted, which decides
                // where to navigate.
                locationClient.GetStoreStatusAsync(App.GetAppID(), selectedStore.LocationID, App.GetAppToken());
                ListViewOfCountry.SelectedItem = null;
            }
            // Clearing the selection lets the same row be tapped again and raise ItemSelected.
            ListViewOfCountry.SelectedItem = null;
        }
        /*Getting More Data In listview By Scrolling*/
        private void ListViewOfCountry_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            try
            {
                // With fewer than 9 rows, more are never requested. For example, a first page of 5
                // rows is treated as the whole result, so scrolling loads nothing.
                if (ListOfLocations.Count < 9)
                {
                    return;
                }
                // Reference comparison with the last row: when that row scrolls into view, the
                // next page is requested with the current page counter.
                if (e.Item == ListOfLocations[ListOfLocations.Count - 1])
                {
                    GetNearLocations(storelocation);
                }
            }
            catch (Exception)
            {
                 
            }
        }
  
        /*WebService Methods To Call The Service For GETTING STORELOCATION  DATA By Near Location Filters*/
        public bool GetNearLocations(StoreLocation storelocation)
        {
            // Returns false without sending when a query is pending; the callers ignore the return
            // value. IsBusy is cleared only in the completion handler.
            if (IsBusy) return false;
            IsBusy = true;
            locationClient.GetNearByStoresAsync(App.GetAppID(), storelocation, page, App.GetAppToken());

            return true;
        }
        /*WebService CallBack Methods*/
        void LocationClient_GetNearByStoresCompleted(object sender, GetNearByStoresCompletedEventArgs args)
        {
            try
            {
                // Connectivity is checked when the reply arrives, not before the request is sent.
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                    // The reply is handled on the UI thread because it changes the ListView's
                    // bound collection and layout and shows alerts.
                    Device.BeginInvokeOnMainThread(async () =>
                    {


                        string failureMessage = null;
                        if (args.Error != null)
                        {
                            failureMessage = args.Error.Message;
                        }
                        else if (args.Cancelled)
                        {
                            failureMessage = "Cancelled";
                        }
                        if (!String.IsNullOrEmpty(failureMessage))
                        {
                            IsBusy = false;
                            await DisplayAlert("Info", failureMessage, "OK");
                            Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                        }
                        else
                        {
                            if (args.Result != null && args.Result.Count > 0)
                            {
                                // A single store on the first page is chosen automatically: its ID
                                // and coordinates are saved and its status requested, and the list
                                // is never shown. Unlike a tapped row, this path does not set the
                                // static LocationID or LocationNAME.
                                if (args.Result.Count == 1 && page == 0)
                                {

                                    appConfig.SetSetting("LocationID", args.Result[0].LocationID);
                                    appConfig.SetSetting("LongitudeID", args.Result[0].Longitude);
                                    appConfig.SetSetting("LatitudeID", args.Result[0].Latitude);
                                    locationClient.GetStoreStatusAsync(App.GetAppID(), args.Result[0].LocationID, App.GetAppToken());

                                }
                                else
                                {
                                    // The loop variable hides the field storelocation; the shared
                                    // filter itself is not changed here.
                                    foreach (var storelocation in args.Result)
                                    {
                                        ListOfLocations.Add(storelocation);
                                        storeWorkingDay = storelocation.WorkingDays;
                                    }
                                    ListViewOfCountry.ItemsSource = ListOfLocations;
                                    // The page counter advances only when rows were appended, so
                                    // an empty reply asks for the same page next time.
                                    page++;
                                    // The Contains check adds the search bar and list only once,
                                    // on the first batch shown.
                                    if (!MainstackLayout.Children.Contains(SearchStacklayout))
                                    {
                                        MainstackLayout.Children.Add(SearchStacklayout);
                                        MainstackLayout.Children.Add(ListViewOfCountry);
                                    }
                                }
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                IsBusy = false;
                            }
                            else
                            {
                                if (args.Result == null || args.Result.Count == 0)
                                {
                                    // An empty reply with no rows loaded yet means nothing
                                    // matched; an empty reply after earlier pages means the list
                                    // has reached its end.
                                    if (ListOfLocations.Count == 0)
                                    {
                                        Acr.UserDialogs.UserDialogs.Instance.Toast("No Location Found..");
                                    }
                                    else
                                    {
                                        Acr.UserDialogs.UserDialogs.Instance.Toast("No More Locations Found..");
                                    }
                                }
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                IsBusy = false;
                            }
                        }


                    });


                }
                else
                {
                    // When offline, the user gets an alert instead of results, and the page
                    // counter and list stay as they were.
                    Acr.UserDialogs.UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                    IsBusy = false;
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                }
            }
            catch (Exception)
            {
                 
                // Clearing IsBusy on any exception keeps later queries from being blocked forever.
                IsBusy = false;
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
            }



        }
        void LocationClient_GetStoreStatusCompleted(object sender, GetStoreStatusCompletedEventArgs args)
        {
            // Marshalled to the UI thread because every branch shows an alert or changes
            // navigation.
            Device.BeginInvokeOnMainThread(async () =>
            {

                string failureMessage = null;
                if (args.Error != null)
                {
                    failureMessage = args.Error.Message;
                }
                else if (args.Cancelled)
                {
                    failureMessage = "Cancelled";
                }
                if (!String.IsNullOrEmpty(failureMessage))
                {
                    await DisplayAlert("Info", failureMessage, "OK");
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                }
                else
                {
                    // A false result (store closed) always replaces the app's root with MenuPage,
                    // whatever the value of Caller.
                    if (args.Result == false)
                    {
                        /*Store is Closed So Go To Main PAGE*/
                        App.Current.MainPage = new Menu.MenuPage();

                    }
                    else
                    {
                        if (args.Result == true)
                        {
                            // From login, the menu becomes the new root; from elsewhere, this page
                            // was pushed onto the stack, so popping returns to the page below.
                            if (Caller == "LogIn")
                            {
                                /*Calling From LoginPage Test if Storage is open  */
                                App.Current.MainPage = new Menu.MenuPage();
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                            }
                            else
                            {
                                /*Calling From MenuPage Test if Storage is open  */
                                await this.Navigation.PopAsync();
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                            }
                        }
                    }
                }
            });

        }

        private void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Clearing the box drops the street filter and reloads from page 0 with the other
            // filter values kept.
            if (string.IsNullOrEmpty(searchBox.Text))
            {

                 page = 0;
                ListOfLocations.Clear();
                storelocation.Street = "";
                GetNearLocations(storelocation);
            }
        }

        void SearchBox_SearchButtonPressed(object sender, EventArgs e)
        {
            page = 0;
            ListOfLocations.Clear();
            // The search text becomes the street filter, and the list restarts from page 0.
            storelocation.Street = searchBox.Text;
            GetNearLocations(storelocation);
        }
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            

            // Runs on every layout pass, including rotation, so the saved height and width always
            // reflect the page's latest size.
            appConfig.SetSetting("DeviceHeight", height);
            appConfig.SetSetting("DeviceWidth", width);
        }
    }
}
