/*
 * Shows a page of stores loaded from the paged GetNearByStores web-service call, with search, a
 * filter popup, pull-to-refresh and loading more rows on scroll. Every load goes through
 * GetNearLocation, which sends the shared storelocation criteria and the current page number. The
 * results come back through the GetNearByStoresCompleted event, are appended to ListOfOLocations
 * on the main thread, and advance page. Search, filter and refresh clear the list and set page
 * back to 0 before loading again, while scrolling to the last row asks for the next page. IsBusy
 * is set before each request and cleared when its response is handled, so overlapping requests are
 * refused.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using CourierApp.LocationServices;
using System.Globalization;
using CourierApp.Views.PopUp;
using Rg.Plugins.Popup.Services;
using Acr.UserDialogs;

namespace CourierApp.Views.Location
{
    public class StoreList : ContentPage
    {
        /// <summary>
        /// The single service client for the page; results only reach the page through its
        /// GetNearByStoresCompleted event, attached in the constructor.
        /// </summary>
        LocationClient locationClient = new LocationClient(LocationClient.EndpointConfiguration.wsHttpEndpoint);
        AppData.AppConfig appConfig = new AppData.AppConfig();
        ListView ListViewOfStore;
        FFImageLoading.Forms.CachedImage FilterIcon;
        SearchBar searchBox;
        /// <summary>
        /// Holds every page loaded since the last reset and is the ListView's items source;
        /// ItemAppearing also reads it to find the last row.
        /// </summary>
        public ObservableCollection<StoreLocation> ListOfOLocations = new ObservableCollection<StoreLocation>();
        /// <summary>
        /// Reassigned for each store in a response, so after a load it holds only the working days
        /// of the last store received.
        /// </summary>
        public ObservableCollection<StoreWorkingDay> storeWorkingDay = new ObservableCollection<StoreWorkingDay>();
        /// <summary>
        /// Query criteria sent with every request: the filter popup replaces the whole object, and
        /// the search box only changes its Street.
        /// </summary>
        StoreLocation storelocation = new StoreLocation();
        /// <summary>
        /// Page number for the next request: reset to 0 by filter, search and refresh, and
        /// incremented once per handled non-null response, so after two loads it is 2.
        /// </summary>
        int page;
        public StoreList()
        {
            Title = " Stores";

            var btnFilter = new ToolbarItem
            {
                Icon = (FileImageSource)Device.OnPlatform<string>("Icons/FilterLocation.png", "filter", "Icons/FilterLocation.png"),
            };
            // The handler subscribes before pushing the popup so the popup's "LocationPopUp"
            // message is received. Unsubscribing inside the callback means each subscription
            // handles a single message.
            btnFilter.Clicked += async (s, e) => {

                MessagingCenter.Subscribe<object, StoreLocation>(this, "LocationPopUp", (ss, locationData) => {

                    // Clearing the list and resetting page before the request makes the filtered
                    // results start from the first page instead of being appended to the old ones.
                    ListOfOLocations.Clear();
                    page = 0;
                    storelocation = locationData;
                    GetNearLocation(storelocation);
                    MessagingCenter.Unsubscribe<object, StoreLocation>(this, "LocationPopUp");
                });
                await PopupNavigation.PushAsync(new PopUpOFLocation(storelocation), true);
            };

            this.ToolbarItems.Add(btnFilter);

            // Initial load with a default StoreLocation and page 0.
            GetNearLocation(storelocation);

            locationClient.GetNearByStoresCompleted += LocationClient_GetNearByStoresCompleted;
            StoreListUI();

        }

        /// <summary>
        /// Starts one request and returns at once; true only means the request was sent, and false
        /// means a request was already running, so nothing was sent.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> GetNearLocation(StoreLocation storelocation)
        {
            if (IsBusy) { return false; }
            IsBusy = true;
            UserDialogs.Instance.ShowLoading("Loading..");
            // The async call does not wait for a reply; the loading dialog shown above stays up
            // until the completion handler hides it.
            locationClient.GetNearByStoresAsync(MelteRia.Security.App.GetAppID(), storelocation, page, MelteRia.Security.App.GetAppToken());
            return true;
        }

        /// <summary>
        /// Turns a finished request into list rows, or into an alert when the call failed, was
        /// cancelled or the device is offline. Any exception thrown here is caught and ignored.
        /// </summary>
        private void LocationClient_GetNearByStoresCompleted(object sender, GetNearByStoresCompletedEventArgs args)
        {

            try
            {
                // Connectivity is checked when the response arrives, so with no connection the
                // results are discarded and only the alert is shown.
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                    // The rows are queued onto the main thread because ListOfOLocations is bound
                    // to the ListView, and Xamarin.Forms views must be changed on the UI thread.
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

                        if (!string.IsNullOrEmpty(msg))
                        {
                            IsBusy = false;
                            UserDialogs.Instance.HideLoading();
                            await DisplayAlert("Info", msg, "OK");
                        }
                        else
                        {
                            // An empty or null result gives a different toast on a first load than
                            // on a later page. A non-null empty result still goes through the
                            // block below, which adds nothing but still increments page.
                            if (args.Result == null || args.Result.Count == 0)
                            {
                                if (ListOfOLocations.Count == 0)
                                {
                                    UserDialogs.Instance.Toast("No Location Found..");
                                }
                                else
                                {
                                    UserDialogs.Instance.Toast("No More Location Found..");
                                }
                                UserDialogs.Instance.HideLoading();
                                IsBusy = false;

                            }
                            if (args.Result != null)
                            {

                                foreach (var item in args.Result)
                                {

                                    storeWorkingDay = item.WorkingDays;
                                    ListOfOLocations.Add(item);
                                }
                                // Reassigning the items source after appending also covers the
                                // refresh command, which clears it.
                                ListViewOfStore.ItemsSource = ListOfOLocations;
                                page++;
                                UserDialogs.Instance.HideLoading();
                                IsBusy = false;
                            }

                        }

                    });
                }
                else
                {

                    UserDialogs.Instance.HideLoading();
                    UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                    IsBusy = false;
                }
            }
            catch (Exception e)
            {
            }

        }

        /// <summary>
        /// Builds the search bar and the store ListView, and wires its item template, scrolling,
        /// selection and refresh handlers.
        /// </summary>
        public void StoreListUI()
        {

            var MainLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };

            var FilterOrSearchLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                Padding = new Thickness(5),
            };

          

            searchBox = new SearchBar
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Placeholder = "Search Store",
                Margin = new Thickness(5, -5, 5, 0),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                BackgroundColor = Color.White,

            };

            FilterOrSearchLayout.Children.Add(searchBox);

            searchBox.TextChanged += SearchBox_TextChanged;
            searchBox.SearchButtonPressed += SearchBox_SearchButtonPressed;


            ListViewOfStore = new ListView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasUnevenRows = true,
                BackgroundColor = Color.FromHex("#ebebeb"),
                ItemsSource = ListOfOLocations,
                IsPullToRefreshEnabled = true,
                SeparatorVisibility = SeparatorVisibility.None,
                ItemTemplate = new DataTemplate(() =>
                {

                    var Frame = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        Padding = new Thickness(10, 5),
                        Spacing = 5,
                        Margin = new Thickness(5, 1),
                        BackgroundColor = Color.White,
                    };



                    var Location = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        Spacing = 3,

                    };

                    var brunchNameLabel = new Label
                    {
                        FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        TextColor = Color.Black,
                        Opacity = 0.6,
                        LineBreakMode = LineBreakMode.TailTruncation

                    };
                    // The binding path must match the StoreLocation property name exactly as
                    // spelled, or the label stays empty.
                    brunchNameLabel.SetBinding(Label.TextProperty, new Binding("LocaionName"));

                    // Despite its name, this label shows the "Open Now" or "Closed Now" status set
                    // in BindingContextChanged, not a distance.
                    var kmLabel = new Label
                    {
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        HorizontalOptions = LayoutOptions.End,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        TextColor = Color.FromHex("#3a3734"),
                        Opacity = 0.7,
                        Margin = new Thickness(0, 0, 10, 0),


                    };

                    Location.Children.Add(brunchNameLabel);
                    Location.Children.Add(kmLabel);

                    var addressLabel = new Label
                    {
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        LineBreakMode = LineBreakMode.TailTruncation,
                        TextColor = Color.Gray,
                    };

                    addressLabel.SetBinding(Label.TextProperty, new Binding("Street"));

                    var ClockImage = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        Spacing = 3,

                    };

                    var locImage = new FFImageLoading.Forms.CachedImage()
                    {
                        Aspect = Aspect.AspectFill,
                        DownsampleToViewSize = true,
                        HeightRequest = 15,
                        HorizontalOptions = LayoutOptions.Start,
                        RetryCount = 3,
                        RetryDelay = 250,
                        Margin = new Thickness(0, 0, 0, 0),
                        TransparencyEnabled = false,
                        VerticalOptions=LayoutOptions.Center,
                        Source = Device.OnPlatform<string>("Icons/addressProfile.png", "redius.png", "Icons/addressProfile.png"),
                        LoadingPlaceholder = Device.OnPlatform<string>("Icons/addressProfile.png", "redius.png", "Icons/addressProfile.png"),
                        ErrorPlaceholder = Device.OnPlatform<string>("Icons/addressProfile.png", "redius.png", "Icons/addressProfile.png"),
                    };

                    var distanceLabel = new Label()
                    {
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        TextColor = Color.Gray
                    };

                    FFImageLoading.Forms.CachedImage ClockIcon = new FFImageLoading.Forms.CachedImage()
                    {
                        Aspect = Aspect.AspectFill,
                        DownsampleToViewSize = true,
                        HeightRequest = 20,
                        HorizontalOptions = LayoutOptions.End,
                        RetryCount = 3,
                        RetryDelay = 250,
                        Margin = new Thickness(0, 0, 0, 0),
                        TransparencyEnabled = false,
                        VerticalOptions = LayoutOptions.Center,
                        LoadingPlaceholder = Device.OnPlatform<string>("Icons/clock.png", "clock.png", "Icons/clock.png"),
                        ErrorPlaceholder = Device.OnPlatform<string>("Icons/clock.png", "clock.png", "Icons/clock.png"),
                    };


                    Label labelTime = new Label
                    {
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        HorizontalOptions = LayoutOptions.End,
                        VerticalOptions = LayoutOptions.Center,
                        TextColor = Color.Green,
                        Opacity = 0.7,
                        Margin = new Thickness(0, 0, 10, 0),
                    };
                    var viewCell = new ViewCell();
                    // Runs each time a cell is given a store, including when a recycled cell gets
                    // a new one, so every unbound label is set here from the item.
                    viewCell.BindingContextChanged += (cellSender, cellArgs) =>
                    {
                        var item = viewCell.BindingContext as StoreLocation;
                        if (item == null)
                        {
                            return;
                        }

                        // Convert.ToBoolean is false for a zero radius, so the distance label is
                        // only written when DeliveryRadius is nonzero.
                        if (Convert.ToBoolean(item.DeliveryRadius))
                        {
                            var radius = item.DeliveryRadius / 1000;
                            var distance = radius.ToString(CultureInfo.InvariantCulture);
                            // Keeps at most two digits after the point by cutting, not rounding:
                            // "2.345678" becomes "2.34 km", "2.5" stays "2.5 km", and "3" becomes
                            // "3.00 km".
                            if (distance.Contains("."))
                            {
                                distance = distance.Substring(0, distance.IndexOf('.')) +
                             distance.Substring(distance.IndexOf('.'), Math.Min(3, distance.Length - distance.IndexOf('.')));
                            }
                            else
                            {
                                distance = distance + ".00";
                            }
                            distanceLabel.Text = distance + " km";
                        }

                        // Only the time of day is compared. A store shows as open if any of its
                        // working days has FromTime at or before now and ToTime at or after it;
                        // the break stops later days from overwriting that. With no working days,
                        // the status labels are not set here.
                        if (item.Active)
                        {
                            foreach (var day in item.WorkingDays)
                            {
                                if (day.FromTime.TimeOfDay <= DateTime.Now.TimeOfDay)
                                {

                                    if (day.ToTime.TimeOfDay >= DateTime.Now.TimeOfDay)
                                    {

                                        kmLabel.TextColor = Color.Green;
                                        kmLabel.Text = "Open Now";
                                        labelTime.Text = (day.FromTime.ToString("hh:mm tt")) + " - " + (day.ToTime.ToString("hh:mm tt"));
                                        ClockIcon.Source = Device.OnPlatform<string>("Icons/addressProfile.png", "clock.png", "Icons/addressProfile.png");

                                        break;

                                    }
                                }

                                // Runs for each day that does not match, so the status reads
                                // closed unless a later day in the loop matches and breaks.
                                kmLabel.Text = "Closed Now";
                                kmLabel.TextColor = Color.Red;
                                ClockIcon.Source = "";
                                labelTime.Text = "";

                            }
                        }
                        else
                        {
                            // An inactive store is always shown as closed, with no hours, whatever
                            // its working days.
                            kmLabel.Text = "Closed Now";
                            kmLabel.TextColor = Color.Red;
                            ClockIcon.Source = "";
                            Device.OnPlatform<string>("Icons/addressProfile.png", "clock.png", "Icons/addressProfile.png");
                            labelTime.Text = "";
                        }

                    };

                    ClockImage.Children.Add(locImage);
                    ClockImage.Children.Add(distanceLabel);
                    ClockImage.Children.Add(ClockIcon);
                    ClockImage.Children.Add(labelTime);


                    Frame.Children.Add(Location);
                    Frame.Children.Add(addressLabel);
                    Frame.Children.Add(ClockImage);


                    viewCell.View = Frame;
                    return viewCell;
                })
            };

            ListViewOfStore.ItemAppearing += ListViewOfStore_ItemAppearing;
            ListViewOfStore.ItemSelected += ListViewOfStore_ItemSelected;

            // Pull-to-refresh reloads from page 0 with the current criteria. IsRefreshing is
            // turned off at once, and the loading dialog shows progress instead. If a request is
            // already running, none is sent, and the list stays empty until that response adds its
            // rows.
            ListViewOfStore.RefreshCommand = new Command(() =>
            {
                ListViewOfStore.ClearValue(ListView.ItemsSourceProperty);

                ListOfOLocations.Clear();
                page = 0;
                GetNearLocation(storelocation);
                ListViewOfStore.ItemsSource = ListOfOLocations;
                ListViewOfStore.IsRefreshing = false;

            });

            MainLayout.Children.Add(FilterOrSearchLayout);
            MainLayout.Children.Add(ListViewOfStore);


            this.Content = MainLayout;
        }

        /// <summary>
        /// Opens the details page for the tapped store, then clears the selection so the same row
        /// can be tapped again.
        /// </summary>
        private void ListViewOfStore_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (ListViewOfStore.SelectedItem != null)
            {
                var model = e.SelectedItem as StoreLocation;
                Navigation.PushAsync(new StoreDetails(model));

            }
            // Setting SelectedItem to null raises ItemSelected again with no selection, which the
            // null check above passes over.
            ListViewOfStore.SelectedItem = null;

        }

        private void ListViewOfStore_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            try
            {
                // With fewer than 9 rows the list is treated as complete, so scrolling never asks
                // for another page.
                if (ListOfOLocations.Count < 9)
                {
                    return;
                }
                // Only the last row appearing triggers the next page; repeated triggers while a
                // load is running are refused by the IsBusy check in GetNearLocation.
                if (e.Item == ListOfOLocations[ListOfOLocations.Count - 1])
                {
                    GetNearLocation(storelocation);
                }
            }
            catch (Exception error)
            {
            }

        }

        private void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only clearing the box reloads. It resets Street to "" and loads the unfiltered first
            // page; typing text does nothing until the search button is pressed.
            if (string.IsNullOrEmpty(searchBox.Text))
            {
                page = 0;
                ListOfOLocations.Clear();
                storelocation.Street = "";
                GetNearLocation(storelocation);
            }
        }

        /// <summary>
        /// Sends the box text as the Street filter and starts again from page 0, keeping any other
        /// criteria set by the filter popup.
        /// </summary>
        private void SearchBox_SearchButtonPressed(object sender, EventArgs e)
        {
            page = 0;
            ListOfOLocations.Clear();
            storelocation.Street = searchBox.Text;
            GetNearLocation(storelocation);
        }



    }
}
