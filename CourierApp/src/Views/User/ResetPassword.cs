/*
 * Two pages finish a password reset. The first page builds a form with two masked entries and
 * checks them when its button is tapped. It then sends the new password, together with the user
 * name and one-time code it was constructed with, to the user web service. On success it replaces
 * the application's root page with the confirmation page. The confirmation page's button replaces
 * the root page again, this time with the login page, so neither page stays on a back stack.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Acr.UserDialogs;
using Com.OneSignal;
using System.Net.Http;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Extensions;
using Com.OneSignal.Abstractions;
using FFImageLoading.Forms;
using CourierApp.CustomRenders;
using CourierApp.AppData;
using CourierApp.UserService;
namespace CourierApp.Views.User
{
    /// <summary>
    /// Collects and confirms a new password for the account and code passed in by the previous
    /// step; all work happens in the constructor and the Done handler.
    /// </summary>
    public class ResetPassword : ContentPage
    {
        /// <summary>
        /// Kept as fields because DoneOnClicked reads their text after construction.
        /// </summary>
        CustomEntry NewPassword, RetypePassword;
        Button Done;
        /// <summary>
        /// Captured once in the constructor and sent unchanged with every reset request from this
        /// page instance.
        /// </summary>
        string UserName, OTP;
        public ResetPassword(string userName, string otp)
        {
            UserName = userName;
            OTP = otp;

            var mainLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                Padding = 15,
                Spacing = 15,
            };

            // Device.OnPlatform picks the iOS, Android and Windows Phone values in that order;
            // Android takes a drawable resource name with no folder or extension. A failed load is
            // retried 3 times, 250 ms apart, before the error image is shown.
            CachedImage courierPageImage = new CachedImage
            {
                Source = Device.OnPlatform("Icons/phonenumber.png", "phonenumber", "Icons/phonenumber.png"),
                LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),
                Aspect = Aspect.AspectFit,

                HeightRequest = 80,
                RetryCount = 3,
                RetryDelay = 250,
                TransparencyEnabled = false,
                DownsampleToViewSize = true,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
            };

            // The negative vertical margin of 10 pulls the heading up toward the image and pulls
            // the entry below it closer, offsetting part of the 20-unit stack spacing.
            Label resetCode = new Label()
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, -10),
                FontAttributes = FontAttributes.Bold,
                Text = "RESET YOUR PASSWORD",
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
            };

            // IsPassword masks the typed characters; the border settings are properties of
            // CustomEntry, drawn by its custom renderer.
            NewPassword = new CustomEntry()
            {
                Margin = new Thickness(0, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Placeholder = "Enter new password*",
                HeightRequest = 40,
                IsPassword = true,
                PlaceholderColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                HorizontalTextAlignment = TextAlignment.Center,
                BorderRadius = 5,
                BorderWidth = 1,
                BorderColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
            };

            RetypePassword = new CustomEntry()
            {
                Margin = new Thickness(0, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Placeholder = "Retype new password*",
                HeightRequest = 40,
                IsPassword = true,
                PlaceholderColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                HorizontalTextAlignment = TextAlignment.Center,
                BorderRadius = 5,
                BorderWidth = 1,
                BorderColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
            };

            Done = new Button
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10, 0), 
                Text = "Done",
                BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),
                TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
            };

            // The handler is attached once here, so each tap runs one full validate-and-send pass.
            Done.Clicked += DoneOnClicked;
           

            // Vertically centres the group inside mainLayout, which fills the page and supplies
            // the background colour and 15-unit padding.
            var stackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 20,
                BackgroundColor = Color.Transparent, 

                Children =
                {
                        courierPageImage,
                        resetCode,
                        NewPassword,
                        RetypePassword,
                        Done,
                }
            };

            mainLayout.Children.Add(stackLayout);
            Content = mainLayout;

        }
        /// <summary>
        /// Runs the checks in order (empty, length, match) and stops at the first failure with an
        /// alert, so only one message is shown per tap.
        /// </summary>
        async void DoneOnClicked(object sender, EventArgs eventArgs)
        {
            // Two awaited 50 ms scales give press feedback; validation starts only after the
            // roughly 100 ms animation finishes.
            await Done.ScaleTo(0.95, 50, Easing.BounceOut);
            await Done.ScaleTo(1, 50, Easing.BounceIn);

            try
            {
                // Checked before the length test so that Length is never read on a null Text.
                if (string.IsNullOrWhiteSpace(NewPassword.Text) || string.IsNullOrWhiteSpace(RetypePassword.Text))
                {
                    UserDialogs.Instance.Alert("Field can't be left empty", "Info", "Ok");
                    return;
                }

                // The length is counted on the raw text, spaces included; for example, a
                // 7-character entry is rejected here even when both entries match.
                if (NewPassword.Text.Length < 8)
                {
                    UserDialogs.Instance.Alert("Password minimum 8 characters");
                    return;
                }

                // Equals is ordinal and case-sensitive, so "Secret12" and "secret12" count as
                // different.
                if (!NewPassword.Text.Equals(RetypePassword.Text))
                {
                    UserDialogs.Instance.Alert("Retype password dosen't match", "Info", "Ok");
                    return;
                }

                // The service is only contacted when the platform network check reports a
                // connection; otherwise the user gets the connection alert and nothing is sent.
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {
                    UserClient client = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);
                    // The call returns at once; the outcome arrives later through
                    // ForgotPasswordCompleted. It is also sent with the app ID and token from the
                    // security helper.
                    client.ForgotPasswordAsync(MelteRia.Security.App.GetAppID(), UserName, OTP, NewPassword.Text.Trim(), MelteRia.Security.App.GetAppToken());
                    client.ForgotPasswordCompleted += (object o, ForgotPasswordCompletedEventArgs args) =>
                    {
                        // The client is closed as soon as the reply is in; the event args keep the
                        // result, so they can still be read afterwards.
                        client.Abort();
                        // The completion event may arrive off the UI thread, and alerts and page
                        // changes must run on the main thread.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            // message stays null only when there is neither an error nor a
                            // cancellation, and that null is what selects the result branch below.
                            string message = null;

                            // A transport or service fault takes priority over the cancelled flag.
                            if (args.Error != null)
                            {
                                message = args.Error.Message;
                            }
                            else if (args.Cancelled)
                            {
                                message = "Cancelled";
                            }

                            if (!string.IsNullOrEmpty(message))
                            {
                                await DisplayAlert("Info",message,"OK");
                            }
                            else
                            {
                                // A reply with no error can still return false, for example when
                                // the service declines the code, and that case gets the generic
                                // retry alert.
                                if (args.Result)
                                {

                                // Replacing MainPage, rather than pushing a page, leaves no way
                                // back to the reset form.
                                Application.Current.MainPage = new ResetSuccessful();
                            }
                                else
                                {
                                    await DisplayAlert("Info", "Unable to reset password. Please try again.", "OK");
                                }
                            }
                        });
                    };
                }
                else
                {
                    UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                }
            }
            catch (Exception e)
            {
                // Reports the inner exception's message when there is one; this catch only sees
                // exceptions thrown before the request is handed off, not those from the
                // completion handler.
                UserDialogs.Instance.Alert((e.InnerException ?? e).Message, "Info", "Ok");
            }
        }
    }

    /// <summary>
    /// A confirmation screen whose only action leads to the login page.
    /// </summary>
    public class ResetSuccessful : ContentPage

    {
        Button Done;
        /// <summary>
        /// Static, so it is shared by every instance; it is not assigned in this class and must be
        /// set before Changechild is called.
        /// </summary>
        public static CarouselPage cp1;
        private AppConfig appConfig = new AppConfig();
        public ResetSuccessful()
        {
            // The constructor only delegates to the layout builder, so building the UI again means
            // calling it again on the same page.
            ResetSuceesFulPageUiDesign();
        }

        public void ResetSuceesFulPageUiDesign()
        {
            var mainLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                Padding = 15,
                Spacing = 15,
            };



            CachedImage courierPageImage = new CachedImage
            {
                Source = Device.OnPlatform("Icons/phonenumber.png", "phonenumber", "Icons/phonenumber.png"),
                LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),
                Aspect = Aspect.AspectFit,

                HeightRequest = 80,
                RetryCount = 3,
                RetryDelay = 250,
                TransparencyEnabled = false,
                DownsampleToViewSize = true,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
            };

            Label passwordSucessful = new Label()
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 0),
                FontAttributes = FontAttributes.Bold,
                Text = "Your password has been changed",
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
            };


            Label resetsucessful2 = new Label()
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 0),
                FontAttributes = FontAttributes.Bold,
                Text = "Thank You",
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
            };


            // A uniform margin of 10 on all sides, unlike the reset page's button, which has
            // horizontal margins only.
            Done = new Button
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10),
                Text = "LogIn",
                BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),
                TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
            };

            Done.Clicked += DoneOnClicked;


            var stackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 20,
                BackgroundColor = Color.Transparent, 

                Children =
                {
                        courierPageImage,
                        passwordSucessful,
                        resetsucessful2,
                        Done
                }
            };

            mainLayout.Children.Add(stackLayout);
            Content = mainLayout;
        }
        /// <summary>
        /// Same press animation as the reset page, then the login page becomes the root page, which
        /// drops this page.
        /// </summary>
        async void DoneOnClicked(object sender, EventArgs eventArgs)
        {
            await Done.ScaleTo(0.95, 50, Easing.BounceOut);
            await Done.ScaleTo(1, 50, Easing.BounceIn);
            Application.Current.MainPage = new Login1();
        }
        /// <summary>
        /// Moves the shared carousel to the child at index; ElementAt throws
        /// ArgumentOutOfRangeException when index is negative or not below the child count, for
        /// example index 3 with 3 children.
        /// </summary>
        public void Changechild(int index)//to change the CarouselPage

        {
            cp1.CurrentPage = cp1.Children.ElementAt(index);
        }
    }
}
