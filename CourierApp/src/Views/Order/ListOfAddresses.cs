/*
 * Shows a user's saved delivery addresses during checkout and lets them pick one for the order,
 * edit one or add a new one. The constructor stores the order id and delivery charges, then starts
 * an address fetch from the user web service. When that fetch completes, the handler builds either
 * an empty-state layout or a list layout on the main thread and appends the returned addresses to
 * ListOfAddress. In each list row, the Deliver and Edit buttons find their address through the
 * row's binding context. Deliver copies the address into the order service's address type and
 * sends it; a true result opens CheckOut. Edit and Add open ShippingAddress, and both pass on the
 * order id and delivery charges.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using CourierApp.AppData;
using CourierApp.UserService;
using CourierApp.Views.Store;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Extensions;
using MelteRia.Security;
using Xamarin.Forms;
using CourierApp.  OrderService;
using System.Collections.ObjectModel;
using Acr.UserDialogs;

namespace  CourierApp.Views.Order
{
    /// <summary>
    /// The page is built entirely in code, and its Content stays unset until the address fetch
    /// completes.
    /// </summary>
    internal class ListOfAddresses : ContentPage
    {
        /// <summary>
        /// Supplies the stored UserID and TokenID settings that go with every service call on this
        /// page.
        /// </summary>
        private readonly AppConfig appConfig = new AppConfig();
      
        /// <summary>
        /// The address last tapped in the list; the add button sets it to null.
        /// </summary>
        public UserService.UserAddress userAddress = new UserService.UserAddress();
        /// <summary>
        /// One order-service address object, reused on every Deliver tap; its fields are
        /// overwritten from the tapped row before each call.
        /// </summary>
        private OrderService.UserAddress AddUserAddress = new OrderService.UserAddress();

        /// <summary>
        /// Backs the list view; this page only appends to it, so each fetched page of results adds
        /// to the items already shown.
        /// </summary>
        public ObservableCollection<UserService.UserAddress> ListOfAddress = new ObservableCollection<UserService.UserAddress>();
        /// <summary>
        /// Created only by AddressDetailsPageDesign, so it stays null while the empty-state layout
        /// is showing.
        /// </summary>
        private ListView ListViewOfAddress;
        /// <summary>
        /// Reassigned by whichever layout method ran last; the click animation scales this current
        /// instance.
        /// </summary>
        private Button AddAddressButton;
        /// <summary>
        /// The row template reassigns this and EditAddressButton for every row it builds, so they
        /// hold the last row's buttons; the click handlers use the sender instead.
        /// </summary>
        private Button DeliveryAddressButton;
        private Button EditAddressButton;
        /// <summary>
        /// Page index sent to GetAddressesAsync; it starts at 0 and rises by one after each
        /// non-null result.
        /// </summary>
        private int Pages;
        public string OrderId;
        /// <summary>
        /// Passed unchanged to ShippingAddress and CheckOut.
        /// </summary>
        double DeliveryCharges;
        public ListOfAddresses(string orderId, double deliveryCharges)
        {
            DeliveryCharges = deliveryCharges;
            Title = "Checkout";
            OrderId = orderId;
            // Not awaited, so the constructor returns at once and the page stays blank until the
            // completion handler sets Content.
            GetAddressDetails();

        }

        //Edit Address Details
        private async  void EditAddressButton_Clicked(object sender, EventArgs e)
        {
            // A button inside a row inherits that row's UserAddress as its binding context from
            // the ViewCell.
            var button = ((Button)sender).BindingContext as UserService.UserAddress;
            if (button == null)
            {
                return;
            }
           
            // Passes the tapped address, whereas the add button passes null.
            await Navigation.PushAsync(new ShippingAddress(button, DeliveryCharges, OrderId));

        }

        //Order Delivery Address
        private async void DeliveryAddressButton_Clicked(object sender, EventArgs es)
        {
            // Same binding-context lookup as the edit handler, which is how the row's address is
            // found without keeping any index.
            var button = ((Button)sender).BindingContext as UserService.UserAddress;
            if (button == null)
            {
                return;
            }
            // Hidden again by the completion handler below.
            UserDialogs.Instance.ShowLoading("Loading..");
            // The fields are copied one by one because the order service's UserAddress is a
            // separate type from the user service's UserAddress.
            AddUserAddress.Country = button.Country;
            AddUserAddress.City = button.City;
            AddUserAddress.State = button.State;
            AddUserAddress.Pincode = button.Pincode;
            AddUserAddress.Street = button.Street;
            AddUserAddress.IsDefault = button.IsDefault;
            AddUserAddress.AddressId = button.AddressId;
            
                // A new client is made for each tap and closed by the first completion handler.
                OrderService.OrderClient OrderClient = new OrderService.OrderClient(OrderService.OrderClient.EndpointConfiguration.wsHttpEndpoint);
                // Sends the app id, stored user id, order id, address and token; the boolean
                // result comes back through AddOrderAddressCompleted.
                OrderClient.AddOrderAddressAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, AddUserAddress, appConfig.GetSetting("TokenID").ToString());
            // Closes the client once the call finishes, whatever the outcome.
            OrderClient.AddOrderAddressCompleted += (s, args) => OrderClient.CloseAsync();
            OrderClient.AddOrderAddressCompleted += (object o, OrderService.AddOrderAddressCompletedEventArgs e) =>
            {
                // Alerts and navigation are marshalled onto the main thread because the completion
                // event may be raised elsewhere.
                Device.BeginInvokeOnMainThread(async () =>
                  {
                      // Error takes precedence over Cancelled, and Result is read only when
                      // neither is set, since the generated event args throw on Result after a
                      // failure.
                      string error = null;
                      if (e.Error != null)
                      {
                          error = e.Error.Message;
                      }
                      else if (e.Cancelled)
                      {
                          error = "Cancelled";
                      }

                      if (!string.IsNullOrEmpty(error))
                      {
                          UserDialogs.Instance.HideLoading();
                          await DisplayAlert("Info", error, "OK");
                          return;
                      }
                      else
                      {
                          // On a false result nothing is shown; the loading indicator is cleared
                          // by the HideLoading call after the queued block.
                          if (e.Result == true)
                          {
                              // Moves to CheckOut with the same order id and charges.
                              await Navigation.PushAsync(new CheckOut(OrderId, DeliveryCharges));
                              
                              UserDialogs.Instance.HideLoading();
                          }
                      }

                  });

                // Runs right after the UI work is queued, so it also clears the indicator on the
                // false-result path.
                UserDialogs.Instance.HideLoading();
            };
            
        }

      

        //Select Address
        private void ListViewOfAddress_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
        
            // Setting SelectedItem to null raises ItemSelected again with a null item; this guard
            // makes that second call only clear the selection.
            if (ListViewOfAddress.SelectedItem != null)
            {
                // Resets every item first so that, locally, only the tapped address has IsDefault
                // true; each row's check image is bound to IsDefault.
                if (ListOfAddress.Count != 0)
                {
                    foreach (UserService.UserAddress item in ListOfAddress)
                    {
                        item.IsDefault = false;
                    }
                }
                userAddress = e.SelectedItem as UserService.UserAddress;
                userAddress.IsDefault = true;
                // Clears the highlight so the same row can be tapped again.
                ListViewOfAddress.SelectedItem = null;

            }

            ListViewOfAddress.SelectedItem = null;

        }

        #region " WEB API CALLS TO GET ADDRESS DETAIL "
        //Address Details Data
        private async Task<bool> GetAddressDetails()
        {
            // Catches only failures in creating the client or starting the call; failures of the
            // call itself arrive in the completion handler as e.Error.
            try
            {
                // INetworkManager is resolved through DependencyService from a platform
                // implementation.
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                
                    UserClient Addresswebcall = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);
                    // Requests page Pages, so the first fetch asks for page 0.
                    Addresswebcall.GetAddressesAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), Pages, appConfig.GetSetting("TokenID").ToString());
                    // Two handlers are attached: this one builds the UI and the next closes the
                    // client.
                    Addresswebcall.GetAddressesCompleted += Addresswebcall_GetAddressesCompleted;
                    Addresswebcall.GetAddressesCompleted += (s, args) => Addresswebcall.CloseAsync();
                }
                else
                {
                    UserDialogs.Instance.Alert("Please Check Your Internet Connection","Info","Ok");
                }
            }

            catch (Exception ex)
            {
               UserDialogs.Instance.Alert((ex.InnerException ?? ex).Message,"Info","Ok");
            }
            // Returns true on every path, including offline and exception cases.
            return true;
          
        }

        /// <summary>
        /// Chooses the layout by whether the result is null, and on a non-null result adds it to
        /// the list and advances Pages.
        /// </summary>
        private void Addresswebcall_GetAddressesCompleted(object o, UserService.GetAddressesCompletedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                string error = null;
                if (e.Error != null)
                {
                    error = e.Error.Message;
                }
                else if (e.Cancelled)
                {
                    error = "Cancelled";
                }

                // On error no layout is built, so on the first load Content stays unset behind the
                // alert.
                if (!string.IsNullOrEmpty(error))
                {
                    UserDialogs.Instance.HideLoading();
                    await DisplayAlert("Info", error, "OK");
                    return;
                }

                var obje = e.Result;

                // A null result gives the empty-state layout with the add button, and Pages is not
                // advanced.
                if (obje == null)
                {
                    UserDialogs.Instance.HideLoading();

                    AddressDetailsPageEmptyDesign();
                }
                else
                {
                    // Rebuilds the whole list layout, replacing Content and ListViewOfAddress,
                    // then rebinds the accumulated collection. For example, a first result of 3
                    // addresses leaves 3 items and moves Pages from 0 to 1.
                    AddressDetailsPageDesign();

                    foreach (UserService.UserAddress items in obje)
                    {
                        ListOfAddress.Add(items);
                    }
                    ListViewOfAddress.ItemsSource = ListOfAddress;
                    Pages = Pages + 1;

                    UserDialogs.Instance.HideLoading();
                }
            });
        }
        #endregion

        #region " ADDRESS DETAILS PAGE DESIGN WHEN ADDRESS IS EMPTY "
        /// <summary>
        /// Empty state: a centred image and prompt, with the add button below it filling the page
        /// width.
        /// </summary>
        public void AddressDetailsPageEmptyDesign() {
            StackLayout addressStackLayoutPageMain = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
            };
            StackLayout addressDetailLblStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                Children = {
                    new Image
                    {
                          HorizontalOptions = LayoutOptions.CenterAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        Aspect = Aspect.AspectFit,
                        Source = "BallNotification.png",
                        Scale = 0.9,
                    },
                    new Label{
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        Text = "Please Add Address",
                        TextColor = Color.Black,
                        FontSize = 15,
                        FontAttributes = FontAttributes.Bold,
                    }

                }

            };
            // Stored in the field so AddAddressButton_Clicked animates this button.
            AddAddressButton = new Button
            {
                Margin = new Thickness(10, 0, 10, 0),
                Text = "Add a New Address",
                TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),
                HeightRequest = 65,
            };
            // Shares its handler with the add button built by the list layout.
            AddAddressButton.Clicked += AddAddressButton_Clicked;
            addressStackLayoutPageMain.Children.Add(addressDetailLblStackLayout);
            addressStackLayoutPageMain.Children.Add(AddAddressButton);
            Content = addressStackLayoutPageMain;
        }
        #endregion

        #region " ADDRESS DETAILS PAGE DESIGN WHEN ADDRESSES IS EXIST "
        /// <summary>
        /// List layout: a list of address cards with the add button below it.
        /// </summary>
        public void AddressDetailsPageDesign()
        {
            StackLayout addressStackLayoutPageMain = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0,5)
            };

            //Read All Address List  
            ListViewOfAddress = new ListView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true,
                BackgroundColor = Color.FromHex("FAFAFA"),
                ItemTemplate = new DataTemplate(() =>
                {
                    // Device.OnPlatform takes the iOS, Android and Windows Phone values in that
                    // order; the Android source is named without an extension.
                    FFImageLoading.Forms.CachedImage checkImage = new FFImageLoading.Forms.CachedImage
                    {
                        Aspect = Aspect.AspectFill,
                        HeightRequest = 30,
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        RetryCount = 3,
                        RetryDelay = 250,
                        TransparencyEnabled = false ,
                        DownsampleToViewSize = true,
                        LoadingPlaceholder = (Device.OnPlatform("Icons/checkAddress.png", "checkAddress.png", "Icons/checkAddress.png")),
                        ErrorPlaceholder =(Device.OnPlatform("Icons/checkAddress.png", "checkAddress", "Icons/checkAddress.png")),
                        Source = (Device.OnPlatform("Icons/checkAddress.png", "checkAddress", "Icons/checkAddress.png")),
                    };
                    // The check mark is visible only in the row whose IsDefault is true.
                    checkImage.SetBinding (IsVisibleProperty,"IsDefault");

                    // The template runs once for each row it builds, so every row gets its own
                    // labels and buttons bound to that row's address.
                    Label streetLabel = new Label {
                        HorizontalOptions = LayoutOptions.Start,
                        TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    };
                    streetLabel.SetBinding(Label.TextProperty, "Street");

                    Label cityLabel = new Label {
                        HorizontalOptions = LayoutOptions.Start,
                        TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    };
                    cityLabel.SetBinding(Label.TextProperty, "City");

                    Label stateLabel = new Label {
                        HorizontalOptions = LayoutOptions.Start,
                        TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    };
                    // The leading comma makes city and state read as "Springfield, Illinois" when
                    // the two labels sit side by side.
                    stateLabel.SetBinding(Label.TextProperty, "State",BindingMode.Default,stringFormat:", {0}");

                    Label countryLabel = new Label {
                        HorizontalOptions = LayoutOptions.Start,
                        TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    };
                    countryLabel.SetBinding(Label.TextProperty, "Country");

                    Label pincodeLabel = new Label {
                        HorizontalOptions = LayoutOptions.Start,
                        TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    };
                    pincodeLabel.SetBinding(Label.TextProperty, "Pincode",stringFormat:"{0}");

                    // Each row's button inherits that row's address as its binding context, which
                    // is what DeliveryAddressButton_Clicked reads.
                    DeliveryAddressButton =new Button{
                        Margin = new Thickness(10,0,10,0),
                        Text = "Deliver to this Address",
                        TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                        BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),
                    };
                    DeliveryAddressButton.Clicked += DeliveryAddressButton_Clicked;

                    EditAddressButton = new Button{
                        Margin = new Thickness(10,0,10,0),
                        Text = "EDIT",
                        TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                        BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),
                    };
                    EditAddressButton.Clicked += EditAddressButton_Clicked;

                    StackLayout ListStackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(0, 8, 0, 8),
                        Children = {
                           new StackLayout{
                               Orientation = StackOrientation.Horizontal,
                               HorizontalOptions = LayoutOptions.FillAndExpand,
                               Children = {
                                   checkImage,
                                   new StackLayout{
                                       HorizontalOptions = LayoutOptions.FillAndExpand,
                                       VerticalOptions = LayoutOptions.FillAndExpand,
                                       Padding = new Thickness(3, 5),
                                       BackgroundColor = Color.White,
                                       Children = {
                                           streetLabel,
                                           new StackLayout{
                                               Orientation = StackOrientation.Horizontal,
                                               HorizontalOptions = LayoutOptions.FillAndExpand,
                                               Children = {
                                                   cityLabel,
                                                   stateLabel,
                                                   pincodeLabel,
                                               }
                                           },
                                           countryLabel,
                                       }
                                   },
                               }
                           },
                           new StackLayout  {
                               HorizontalOptions = LayoutOptions.FillAndExpand,
                               VerticalOptions = LayoutOptions.FillAndExpand,
                               Children = {
                                   DeliveryAddressButton,
                                   EditAddressButton,
                               },
                           },
                        },
                    };
                    // The ViewCell receives the row item as binding context and passes it down to
                    // every view in the frame.
                    return new ViewCell
                    {

                        View = new Frame
                        {
                            Padding = new Thickness(10, 5, 10, 5),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            CornerRadius = 10,
                            Margin = new Thickness(10, 5),
                            OutlineColor = Color.Silver,
                            Content = ListStackLayout
                        }
                    };


                })
            };

            addressStackLayoutPageMain.Children.Add(ListViewOfAddress);
            // Subscribed after the list view is created, so each rebuild gives the new instance
            // its own handler.
            ListViewOfAddress.ItemSelected += ListViewOfAddress_ItemSelected;
            // Built again for this layout, replacing any empty-state button held in the field.
            AddAddressButton = new Button
            {
                Margin = new Thickness(10, 0, 10, 0),
                Text = "Add a New Address",
                TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),
                HeightRequest = 65,
            };
            AddAddressButton.Clicked += AddAddressButton_Clicked;
            addressStackLayoutPageMain.Children.Add(AddAddressButton);
            Content = addressStackLayoutPageMain;

        }
        #endregion

        #region " ADD NEW ADDRESS BUTTON CLICK "
        /// <summary>
        /// Two 50 ms scale steps run before navigation, which therefore waits for the press
        /// animation to finish.
        /// </summary>
        private async void AddAddressButton_Clicked(object sender, EventArgs e)
        {

            await AddAddressButton.ScaleTo(0.95, 50, Easing.BounceOut);

            await AddAddressButton.ScaleTo(1, 50, Easing.BounceIn);

            // Clears the selected address before opening the form for a new address.
            userAddress = null;

            // Passing null, unlike the edit handler, gives ShippingAddress no existing address.
            await Navigation.PushAsync(new ShippingAddress(null, DeliveryCharges, OrderId));
        }
        #endregion
    }
}
