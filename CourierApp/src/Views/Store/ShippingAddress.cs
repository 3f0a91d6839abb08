/*
 * A Xamarin.Forms page that collects a delivery address for an order and sends it to the order
 * service before opening checkout. It can be pre-filled from an existing user address. The
 * constructor always calls ShippingAddressUiDesign first, because that method creates the Entry
 * fields the pre-fill writes into. On Save, the handler checks the required fields and copies the
 * entries into an OrderService address, adding the default flag and id from the held UserAddress.
 * It then calls AddOrderAddressAsync with the app id and the stored user id and token. The
 * completion handler runs on the main thread: it shows an alert for an error or cancellation, or
 * pushes the CheckOut page on a true result.
 */
using System;
using Xamarin.Forms;
using CourierApp.Views.Store;
using Acr.UserDialogs;
using CourierApp.AppData;
using CourierApp.UserService;
using MelteRia.Security;
using Newtonsoft.Json;
using CourierApp.OrderService;
using UserAddress = CourierApp.UserService.UserAddress;
using CourierApp.LocationServices;
namespace CourierApp.Views.Store
{
    class ShippingAddress : ContentPage
    {
        /// <summary>
        /// Order id that is sent with the address call and handed on to CheckOut; it is an empty
        /// string when the caller omits it.
        /// </summary>
        public string OrderId;
        AppConfig appConfig = new AppConfig();
        /// <summary>
        /// Source of the AddressId and IsDefault values copied on save. When the constructor gets
        /// null, this stays a fresh instance, so both keep that type's default values.
        /// </summary>
        UserAddress UserAddress = new UserAddress();
        /// <summary>
        /// Filled from the form on Save and passed to AddOrderAddressAsync; this is the
        /// OrderService type, not the UserService type aliased as UserAddress.
        /// </summary>
        OrderService.UserAddress AddUserAddress = new OrderService.UserAddress();
        DeliveryArea deliveryCharges = new DeliveryArea();  
        Entry country, contactNameEntry, address1Entry, cityEntry, stateEntry, pincodeEntry;
        /// <summary>
        /// Not used for any calculation here; it is passed unchanged to the CheckOut page.
        /// </summary>
        double DeliveryCharges = new double();
        
        public ShippingAddress(UserAddress userAddress, double deliveryCharges, string orderId="")
        {
            DeliveryCharges = deliveryCharges;
            OrderId = orderId;
            if (userAddress != null)
            {
                // The caller's object is kept by reference, so its AddressId reaches the saved
                // address and the IsDefault change below is made on the caller's instance.
                UserAddress = userAddress;
                // Must run before the assignments below, since the Entry fields are still null
                // until this builds them.
                ShippingAddressUiDesign();
                country.Text = userAddress.Country;
                address1Entry.Text = userAddress.Street;
                cityEntry.Text = userAddress.City;
                stateEntry.Text = userAddress.State;
                pincodeEntry.Text = userAddress.Pincode;
                // This flag is copied onto the outgoing address in SavebuttonOnClicked, so a
                // pre-filled address is always saved as default.
                UserAddress.IsDefault = true;
            }
            else
            {
                ShippingAddressUiDesign();  
            }
        }

        /// <summary>
        /// Assigns the Entry fields and replaces the page Content each time it is called.
        /// </summary>
        public void ShippingAddressUiDesign()
        {
            var MainLayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(15, 15, 15, 15),
                BackgroundColor = Color.FromHex("#fafafa")
            };

            Label headingLabel = new Label()
            {
                Text = "Add delivery address",
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
            };

            var StackLayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 5, 0, 5),
            };

            var countryLabel = new Label { Text = "Country", TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor), FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
            // "India" is only a placeholder hint; country is not among the validated fields, so
            // its Text can be null when saved.
            country = new Entry { PlaceholderColor = Color.FromHex(AppSettings.AppPrimaryTextColor), Placeholder = "India", TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor), FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Entry)) };

            var address1Label = new Label { Text = "Address", TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor), FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
            address1Entry = new Entry { HorizontalOptions = LayoutOptions.FillAndExpand, TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor), PlaceholderColor = Color.FromHex(AppSettings.AppPrimaryTextColor), Placeholder = "Enter Address Here", FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Entry)) };

            var cityLabel = new Label { Text = "City", TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor), FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
            cityEntry = new Entry { HorizontalOptions = LayoutOptions.FillAndExpand, TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor), FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Entry)) };

            var stateLabel = new Label { Text = "State/Region", TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor), FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
            stateEntry = new Entry { HorizontalOptions = LayoutOptions.FillAndExpand, TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor), FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Entry)) };

            var pincodeLabel = new Label { Text = "Pincode", TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor), FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
            // The numeric keyboard is only an input hint; the pincode text is not checked for
            // digits before it is sent.
            pincodeEntry = new Entry { HorizontalOptions = LayoutOptions.FillAndExpand, TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor), Keyboard = Keyboard.Numeric, FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Entry)) };


            Button saveButton = new Button
            {
                Text = "Save",
                TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),
                HeightRequest = 65
            };

            saveButton.Clicked += SavebuttonOnClicked;
          
            // The on-screen order is address, city, state, country, pincode, and then the Save
            // button.
            StackLayout.Children.Add(address1Label);
            StackLayout.Children.Add(address1Entry);
            StackLayout.Children.Add(cityLabel);
            StackLayout.Children.Add(cityEntry);
            StackLayout.Children.Add(stateLabel);
            StackLayout.Children.Add(stateEntry);
            StackLayout.Children.Add(countryLabel);
            StackLayout.Children.Add(country);
            StackLayout.Children.Add(pincodeLabel);
            StackLayout.Children.Add(pincodeEntry);
            StackLayout.Children.Add(saveButton);

            MainLayout.Children.Add(headingLabel);
            MainLayout.Children.Add(StackLayout);
          

         
            // The ScrollView lets the form scroll when it is taller than the screen.
            Content = new ScrollView
            {
                Content = MainLayout
            };

        }

        private void SavebuttonOnClicked(object sender, EventArgs eventArgs)
        {
            // Whitespace-only text counts as empty. Country is not checked, so a blank country
            // passes.
            if (string.IsNullOrWhiteSpace(address1Entry.Text) ||
                         string.IsNullOrWhiteSpace(cityEntry.Text) ||
                          string.IsNullOrWhiteSpace(stateEntry.Text) ||
                         string.IsNullOrWhiteSpace(pincodeEntry.Text)
                       )
            {
                UserDialogs.Instance.Alert("All fields are mandatory", "Info", "Ok");
                return;
            }
            // The overlay is shown before the service call and cleared from the completion
            // handler.
            UserDialogs.Instance.ShowLoading("Loading..");
            AddUserAddress.Country = country.Text;
            AddUserAddress.City = cityEntry.Text;
            AddUserAddress.State = stateEntry.Text;
            AddUserAddress.Pincode = pincodeEntry.Text;
            AddUserAddress.Street = address1Entry.Text;
            AddUserAddress.IsDefault = UserAddress.IsDefault;
            // This is either the passed address's id or the default value of a fresh UserAddress
            // when none was given.
            AddUserAddress.AddressId = UserAddress.AddressId;

            // A new client is created on each save, using the wsHttpEndpoint configuration.
            OrderService.OrderClient client = new OrderService.OrderClient(OrderService.OrderClient.EndpointConfiguration.wsHttpEndpoint);
            // The user id and token come from stored settings and are converted with ToString
            // before sending.
            client.AddOrderAddressAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, AddUserAddress, appConfig.GetSetting("TokenID").ToString());
            client.AddOrderAddressCompleted += (o, e) =>
            {
                // The alert and the navigation touch the UI, so they are queued onto the main
                // thread.
                Device.BeginInvokeOnMainThread(async () => {
                    string errorMessage = null;
                    // An error takes precedence over cancellation, and Result is read only when
                    // neither is set.
                    if (e.Error != null)
                        errorMessage = e.Error.Message;
                    else if (e.Cancelled)
                        errorMessage = "Cancelled";
                 
                    if (!string.IsNullOrEmpty(errorMessage))
                        await DisplayAlert("Info", errorMessage, "OK");
                    else if (e.Result == true)
                    {
                        await Navigation.PushAsync(new Order.CheckOut(OrderId, DeliveryCharges));
                        UserDialogs.Instance.HideLoading();
                    }
                    return;
                });
                // This runs as soon as the main-thread work is queued, not after it completes, so
                // the loading overlay is cleared whatever the outcome.
                UserDialogs.Instance.HideLoading();
                return;
            };
        }

       
    }
}
