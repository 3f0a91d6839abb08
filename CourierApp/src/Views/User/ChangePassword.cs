/*
 * Builds a page that shows the stored email and phone number and lets the user change their
 * password. The constructor lays out the labels, three masked entries and a button. The button's
 * click handler checks the entries locally. Only when the network manager reports a connection
 * does it call the user web service's ChangePasswordAsync with the user ID, token and secret key
 * read from AppConfig. The service's completion event closes the client and returns to the main
 * thread to hide the loading indicator and show an error alert or a result toast.
 */
using System;
using Acr.UserDialogs;
using Newtonsoft.Json;
using Xamarin.Forms;
using CourierApp.AppData;
using CourierApp.CustomRenders;
using MelteRia;
using System.Net.Http;
using CourierApp.UserService;


namespace CourierApp.Views.User
{
    public class ChangePassword : ContentPage
    {

        /// <summary>
        /// Kept as fields because the click handler, which runs long after construction, reads the
        /// entries' text and animates the button.
        /// </summary>
        Button DoneButton;
        Entry OldPassword, NewPassword, RetypePassword;
        /// <summary>
        /// Settings store read for Email and Phone while the page is built, and for UserID, TokenID
        /// and SecretKey when the request is sent.
        /// </summary>
        readonly AppConfig appConfig = new AppConfig();

        /// <summary>
        /// The whole UI is built once here, so the Email and Phone shown are the values stored at
        /// the moment the page was created.
        /// </summary>
        public ChangePassword()
        {
            ChangePasswordPageUiDesign();
        }


        public void ChangePasswordPageUiDesign()
        {
            StackLayout ChangePasswordContainer = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex(AppSettings.AppSecondaryBackgroundColor),
                Padding = new Thickness(15, 15, 15, 15),
                Spacing = 15
            };

            var LabelEmail = new Label()
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                TextColor = Color.FromHex(AppSettings.AppSecondaryTextColor),
                Text = "Email"
            };

            // The vertical margin of -18 against the container Spacing of 15 leaves a net gap of
            // 15 - 18 = -3, pulling the value up under its caption.
            Label email = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, -18),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.FromHex(AppSettings.AppSecondaryTextColor),
                FontAttributes = FontAttributes.Bold
            };
            // ToString is called on the returned setting; if GetSetting returns null this throws,
            // and since nothing here catches it, the page constructor fails.
            email.Text = appConfig.GetSetting("Email").ToString();


            var LabelPhoneNumber = new Label()
            {
                Margin = new Thickness(0, 20, 0, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                TextColor = Color.FromHex(AppSettings.AppSecondaryTextColor),
                Text = "Phone Number"
            };

            Label phone = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, -18),
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.FromHex(AppSettings.AppSecondaryTextColor)
            };
            phone.Text = appConfig.GetSetting("Phone").ToString();

            var LabelChangePassword = new Label()
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 30, 0, 0),
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                TextColor = Color.FromHex(AppSettings.AppSecondaryTextColor),
                Text = "Change Password"
            };


            // Created as CustomEntry so the border properties can be set, then stored in an Entry
            // field because only Text is read afterwards.
            OldPassword = new CustomEntry()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                HeightRequest = 40,
                PlaceholderColor = Color.Black,
                Placeholder = "Old Password",
                IsPassword = true,
                TextColor = Color.Black,
                BackgroundColor = Color.FromHex("FAFAFA"),
                BorderRadius = 5,
                BorderWidth = 1,
                BorderColor = Color.Gray
            };




            NewPassword = new CustomEntry()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                HeightRequest = 40,
                TextColor = Color.Black,
                PlaceholderColor = Color.Black,
                Placeholder = "New Password",
                IsPassword = true,
                BackgroundColor = Color.FromHex("FAFAFA"),
                BorderRadius = 5,
                BorderWidth = 1,
                BorderColor = Color.Gray
            };

            RetypePassword = new CustomEntry()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                HeightRequest = 40,
                TextColor = Color.Black,
                BackgroundColor = Color.FromHex("FAFAFA"),
                BorderRadius = 5,
                PlaceholderColor = Color.Black,
                Placeholder = "Retype Password",
                IsPassword = true,
                BorderWidth = 1,
                BorderColor = Color.Gray
            };

            DoneButton = new Button
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "DONE",
                Margin = new Thickness(0, 15, 0, 15),
                TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                BackgroundColor = Color.FromHex(AppSettings.ButtonSecondaryBackgroundColor)

            };

            // Subscribed once, in the only place the layout is built, so each tap runs the handler
            // once.
            DoneButton.Clicked += DoneButtonOnClicked;


            // Add order is the top-to-bottom order on screen: each caption followed by its value,
            // then the three entries and the button.
            ChangePasswordContainer.Children.Add(LabelEmail);
            ChangePasswordContainer.Children.Add(email);
            ChangePasswordContainer.Children.Add(LabelPhoneNumber);
            ChangePasswordContainer.Children.Add(phone);
            ChangePasswordContainer.Children.Add(LabelChangePassword);
            ChangePasswordContainer.Children.Add(OldPassword);
            ChangePasswordContainer.Children.Add(NewPassword);
            ChangePasswordContainer.Children.Add(RetypePassword);
            ChangePasswordContainer.Children.Add(DoneButton);
            Content = ChangePasswordContainer;

        }


        /// <summary>
        /// An async void event handler, so nothing awaits it. Failures inside the try below become
        /// alerts. The completion callback runs later, outside this try.
        /// </summary>
        async void DoneButtonOnClicked(object sender, EventArgs eventArgs)
        {
            // Shrinks the button to 95% over 50 ms and restores it over another 50 ms, so
            // validation starts only after about 100 ms of animation.
            await
                DoneButton.ScaleTo(0.95, 50, Easing.BounceOut);
            await
                DoneButton.ScaleTo(1, 50, Easing.BounceIn);
            try
            {

                // Whitespace-only input counts as empty, so "   " in any of the three entries
                // triggers the mandatory-fields alert.
                if (string.IsNullOrWhiteSpace(OldPassword.Text) ||
                  string.IsNullOrWhiteSpace(NewPassword.Text) ||
                  string.IsNullOrWhiteSpace(RetypePassword.Text))
                {
                    UserDialogs.Instance.Alert("All fields are mandatory", "Info", "Ok");
                }
                else
                {
                    Validator Validate = new Validator();
                    // Length is counted on the untrimmed text, while the service receives the
                    // trimmed text; for example, "  abcdef  " is 10 characters here and is sent as
                    // the six characters "abcdef".
                    if ( NewPassword.Text.Length < 8)
                    {
                        UserDialogs.Instance.Alert("Password minimum 8 characters");
                    }
                    else if (NewPassword.Text != RetypePassword.Text)
                    {
                        UserDialogs.Instance.Alert("Retype password dosen't match", "Info", "Ok");
                    }
                    else
                    {
                        // The platform-specific INetworkManager is resolved through
                        // DependencyService; when it reports no connection, no request is made.
                        if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                        {

                            try
                            {
                                // The loading indicator is shown before the client is created, so
                                // a failure while creating the client or starting the call reaches
                                // the catch below, which hides it again.
                                UserDialogs.Instance.ShowLoading("Loading..");
                                UserClient userclient = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);
                                // Starts the request and returns without waiting; the boolean
                                // outcome arrives later through ChangePasswordCompleted. Both
                                // passwords are trimmed before sending.
                                userclient.ChangePasswordAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OldPassword.Text.Trim(), NewPassword.Text.Trim(), appConfig.GetSetting("TokenID").ToString(), appConfig.GetSetting("SecretKey").ToString());

                                // A new client is created on each tap, so this handler is attached
                                // to that single client rather than piling up on a shared one.
                                userclient.ChangePasswordCompleted += (o, args) =>
                                {
                                    // Closes the client as soon as the call completes; CloseAsync
                                    // is not awaited.
                                    userclient.CloseAsync();
                                    // The completion event may arrive off the UI thread, so all
                                    // dialog and toast calls are marshalled to the main thread.
                                    Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        String errormessage = null;
                                        // An error takes precedence over cancellation, and Result
                                        // is only consulted when neither is set.
                                        if (args.Error != null)
                                        {
                                            errormessage = args.Error.Message;
                                        }
                                        else if (args.Cancelled)
                                        {
                                            errormessage = "Cancelled";
                                        }
                                        if (!string.IsNullOrEmpty(errormessage))
                                        {
                                            await DisplayAlert("Info", errormessage, "OK");
                                            return;
                                        }
                                        else
                                        {
                                            // True means the service accepted the change; false is
                                            // shown as a prompt to check the old password, and the
                                            // entries are left as they are.
                                            bool ret = args.Result;
                                            if (ret)
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                UserDialogs.Instance.Toast("Password Changed Successfully..");
                                            }
                                            else
                                            {
                                                UserDialogs.Instance.Toast("plz check your old password..");

                                            }



                                        }
                                    });
                                };
                            }

                            catch (Exception ex)
                            {
                                // Covers only synchronous failures in creating the client or
                                // starting the call; errors from the request itself arrive through
                                // args.Error.
                                UserDialogs.Instance.HideLoading();
                                UserDialogs.Instance.Alert(ex.InnerException != null ? ex.InnerException.Message : ex.Message, "Info", "Ok");
                            }
                        }

                        else
                        {
                            // Offline branch: only an alert is shown and the entered passwords
                            // stay in place.
                            UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Prefers the inner exception's message when there is one, since it is usually the
                // more specific cause.
                UserDialogs.Instance.Alert(ex.InnerException != null ? ex.InnerException.Message : ex.Message, "Info", "Ok");
            }
        }
    }
}
