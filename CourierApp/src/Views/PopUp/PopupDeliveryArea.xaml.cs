/*
 * Shows a popup listing the delivery areas of one store location and lets the user pick one. The
 * constructor starts an asynchronous service query; the shared completion handler builds the
 * layout on the first usable result, then refills the bound collection on every later search.
 * Picking an area saves its Id under "AreaID", broadcasts it over MessagingCenter and closes the
 * popup. If the very first query returns no areas, the popup sends a "No" message and closes
 * without ever building its layout.
 */
using System;
using System.Collections.ObjectModel;
using CourierApp.AppData;
using CourierApp.CustomRenders;
using CourierApp.LocationServices;
using Xamarin.Forms;
using Rg.Plugins.Popup.Services;
using Acr.UserDialogs;
using MelteRia.Security;
using Rg.Plugins.Popup.Pages;
using CourierApp.Views;

namespace CourierApp.Views.PopUp
{
    public class PopupDeliveryArea : PopupPage
    {
        /// <summary>
        /// Also serves as a marker: it stays null until UI() runs, and the completion handler uses
        /// this to tell the first load from later searches.
        /// </summary>
        SearchBar searchBox;
        ListView ListViewOfDeliveryAreas;
        /// <summary>
        /// The item template reassigns this field and the two label fields for every cell it
        /// creates, so they refer to the most recently built cell.
        /// </summary>
        Image ImageCheckBox;
        Label labelDeliveryAreas, LabelDelivery;
        /// <summary>
        /// Store location id passed unchanged to every delivery-area request.
        /// </summary>
        string LocationId;
        string deliveryArea;
        /// <summary>
        /// One client is reused for every request, so the single completion handler attached in
        /// SearchDataMethod receives all results.
        /// </summary>
        LocationClient locationClient = new LocationClient(LocationClient.EndpointConfiguration.wsHttpEndpoint);
        /// <summary>
        /// Bound as the list's ItemsSource; it is cleared and refilled instead of replaced.
        /// </summary>
        public ObservableCollection<DeliveryArea> ObservableCollectionDeliveryArea = new ObservableCollection<DeliveryArea>();
        DeliveryArea deliveryarewithcharges = new DeliveryArea();
        Label LabelHeader;
        CustomFrame frameHeader;
        /// <summary>
        /// Persists the chosen area's Id under the "AreaID" key.
        /// </summary>
        AppConfig appConfig = new AppConfig();
        bool isBusy;
        /// <summary>
        /// Guards against subscribing the completion handler more than once.
        /// </summary>
        bool isCompletedHandlerAttached;
        public PopupDeliveryArea(string locationId)
        {
            LocationId = locationId;

            // No content is set here; the layout is built only when the first non-empty result
            // arrives.
            SearchDataMethod("");


        }
        /// <summary>
        /// Builds the whole visual tree and must run on the UI thread; it is only called from the
        /// completion handler.
        /// </summary>
        void UI()
        {
            var stackmain = new CustomFrame
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.White,
                CornerRadius = 13,
                Margin = new Thickness(25, 0, 25, 0)

            };
            // Negative margins stretch the coloured header 20 units past the left, top and right
            // edges of the rounded frame's content area.
            frameHeader = new CustomFrame
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                CornerRadius = 13,
                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                Margin = new Thickness(-20, -20, -20, 0)

            };



            StackLayout stackheader = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Horizontal,

                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor)
            };
            frameHeader.Content = stackheader;
            LabelHeader = new Label { Text = "SELECT DELIVERY" };
            LabelHeader.HorizontalOptions = LayoutOptions.CenterAndExpand;
            LabelHeader.VerticalOptions = LayoutOptions.Start;
            LabelHeader.TextColor = Color.White;
            LabelHeader.FontSize = 17;
            stackheader.Children.Add(LabelHeader);
            Image imageClose = new Image
            {
                Source = Device.OnPlatform("Icons/cancel.png", "cancel.png", "Icons/cancel.png"),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                HeightRequest = 30,
            };
            TapGestureRecognizer tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) =>
            {
                // Closes the popup without waiting for the animation; no area is chosen or sent.
                PopupNavigation.PopAsync(animate: true);
            };

            imageClose.GestureRecognizers.Add(tap);
            stackheader.Children.Add(imageClose);
            searchBox = new SearchBar
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Placeholder = "Search..",

                Margin = new Thickness(0),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                BackgroundColor = Color.White,
            };
            // Clearing the text reloads the full list, while filtering by text happens only when
            // the search button is pressed.
            searchBox.TextChanged += SearchBox_TextChanged;
            searchBox.SearchButtonPressed += SearchBox_SearchButtonPressed;

            ListViewOfDeliveryAreas = new ListView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                HasUnevenRows = true,
                BackgroundColor = Color.White,
                SeparatorVisibility = SeparatorVisibility.Default,
                Margin = 5,
                ItemTemplate = new DataTemplate(() =>
                {
                    StackLayout stackListViewItems = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        BackgroundColor = Color.FromHex("#ffffff"),

                    };
                    ImageCheckBox = new Image
                    {
                        Aspect = Aspect.AspectFit,
                        HeightRequest = 28,
                        HorizontalOptions = LayoutOptions.End,
                        VerticalOptions = LayoutOptions.Start,
                        Margin = new Thickness(0, 0, 20, 0),
                        IsVisible = false,
                    };
                    ImageCheckBox.SetBinding(Image.IsVisibleProperty, "Selected");
                    StackLayout stackListViewItems2 = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        BackgroundColor = Color.FromHex("#ffffff")
                    };
                    stackListViewItems.Children.Add(stackListViewItems2);
                    labelDeliveryAreas = new Label
                    {

                        FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        TextColor = Color.Black,
                        Opacity = 0.8,
                        FontAttributes = FontAttributes.Bold
                        ,
                        Margin = new Thickness(5, 0, 0, 0),

                    };
                    labelDeliveryAreas.SetBinding(Label.TextProperty, "Area");
                    stackListViewItems2.Children.Add(labelDeliveryAreas);
                    LabelDelivery = new Label
                    {
                        FontSize = 15,
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        TextColor = Color.Black,
                        Opacity = 0.8,
                        Margin = new Thickness(5, 0, 0, 0),

                    };
                    // The string format wraps the bound charge, so a DeliveryCharge of 40 shows as
                    // "Delivery Charge ₹40".
                    LabelDelivery.SetBinding(Label.TextProperty, new Binding("DeliveryCharge", stringFormat: "Delivery Charge ₹{0}"));
                    stackListViewItems2.Children.Add(LabelDelivery);

                    // Item selection is handled on the ListView itself rather than per cell.
                    return new ViewCell
                    {
                        View = stackListViewItems,
                    };
                }),
            };
            ListViewOfDeliveryAreas.ItemsSource = ObservableCollectionDeliveryArea;
            ListViewOfDeliveryAreas.ItemSelected += ListViewOfDeliveryAreas_ItemSelected;
            StackLayout stackmain2 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                Children = {
                    frameHeader,
                    searchBox,
                    ListViewOfDeliveryAreas
                }
            };
            stackmain.Content = stackmain2;
            Content = stackmain;
        }

        private void ListViewOfDeliveryAreas_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // SelectedItem is null when the selection is cleared; that case is ignored.
            if (e.SelectedItem != null)
            {
                var deliveryArea = e.SelectedItem as DeliveryArea;
                appConfig.SetSetting("AreaID", deliveryArea.Id);
                // Subscribers listening for "DeliveryCharges" receive the full DeliveryArea
                // object, which includes its charge.
                MessagingCenter.Send<object, DeliveryArea>(this, "DeliveryCharges", deliveryArea);
                PopupNavigation.PopAsync(animate: true);
            }

        }

        void ButtonSubmit_Clicked(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Acts only when the text becomes empty, for example through the search bar's clear
        /// button, and reloads with an empty area string.
        /// </summary>
        void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(searchBox.Text))
            {
                // Empties the list at once so stale matches vanish while the new request is
                // pending.
                ObservableCollectionDeliveryArea.Clear();
                string area = "";
                SearchDataMethod(area);
            }
        }
        /// <summary>
        /// Sends the current text as the area filter; the list is cleared first and refilled when
        /// the result arrives.
        /// </summary>
        void SearchBox_SearchButtonPressed(object sender, System.EventArgs e)
        {


            ObservableCollectionDeliveryArea.Clear();
            var area = searchBox.Text;
            SearchDataMethod(area);
        }
        /// <summary>
        /// Every call sends a request, but the completion lambda is attached only on the first
        /// call, so each response from the shared client is handled exactly once.
        /// </summary>
        void SearchDataMethod(string area)
        {
            // The app id and token come from App for each call; area is the search text, empty on
            // first load and after clearing.
            locationClient.GetStoreDeliveryAreasAsync(App.GetAppID(), LocationId, area, App.GetAppToken());
            // The request above has already been issued on every call; only the subscription is
            // skipped.
            if (isCompletedHandlerAttached) return;
            isCompletedHandlerAttached = true;
            locationClient.GetStoreDeliveryAreasCompleted += (object sender, GetStoreDeliveryAreasCompletedEventArgs e) =>
            {

                try
                {
                    // Connectivity is checked when the response arrives, not before the request;
                    // when offline it only hides the loading indicator and clears IsBusy.
                    if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                    {
                        // The body touches views and the bound collection, so it is marshalled to
                        // the UI thread.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            string message = null;

                            // An error takes priority over cancellation; either one shows an alert
                            // and stops processing.
                            if (e.Error != null)
                            {
                                message = e.Error.Message;
                            }
                            else if (e.Cancelled == true)
                            {
                                message = "Cancelled";
                            }

                            if (!string.IsNullOrEmpty(message))
                            {
                                // This is the page's inherited IsBusy property, not the private
                                // isBusy field.
                                IsBusy = false;
                                await DisplayAlert("Info", message, "OK");
                                return;
                            }

                            if (e.Result == null) return;
                            if (e.Result != null)
                            {
                                // A null searchBox means the layout was never built, so an empty
                                // first result closes the popup and reports "No". An empty result
                                // from a later search goes to the else branch and just shows an
                                // empty list.
                                if (e.Result.Count == 0 && searchBox == null)
                                {
                                    deliveryArea = "No";
                                    // Listeners for "DeliveryArea" receive the string "No" instead
                                    // of a DeliveryArea object.
                                    MessagingCenter.Send<object, string>(this, "DeliveryArea", deliveryArea);
                                    await PopupNavigation.PopAsync(animate: true);
                                }
                                else
                                {
                                    // Builds the layout lazily on the first non-empty result;
                                    // later results reuse it.
                                    if (searchBox == null) UI();
                                    // Cleared again because results from repeated searches can
                                    // arrive after the handlers above already cleared the list.
                                    ObservableCollectionDeliveryArea.Clear();
                                    foreach (var item in e.Result)
                                    {
                                        ObservableCollectionDeliveryArea.Add(item);
                                    }
                                    // Reassigns the same collection the list is already bound to.
                                    ListViewOfDeliveryAreas.ItemsSource = ObservableCollectionDeliveryArea;
                                    UserDialogs.Instance.HideLoading();
                                    IsBusy = false;
                                }
                            }
                        }
                        );
                    }
                    else
                    {
                        // Dismisses any loading dialog shown through Acr.UserDialogs, so it does
                        // not stay visible when there is no connection.
                        UserDialogs.Instance.HideLoading();
                        IsBusy = false;
                    }
                }
                catch (Exception)
                {
                }



            };
        }
    }
}
