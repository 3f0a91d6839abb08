/*
 * Builds a page where the user types a bug description and sends it to the contact service. The
 * button handler first shows a loading indicator. It then checks that the text is not empty and
 * that the device is online, and sends the text together with the app id and token. A completion
 * handler reports the outcome. The indicator is hidden on every way out: empty text, no
 * connection, an exception, and each result branch. On success the page pops itself off the
 * navigation stack.
 */
using System;
using Xamarin.Forms;
using Acr.UserDialogs;
using MelteRia.Security;
using CourierApp.ContactService;
using CourierApp.CustomRenders;
using CourierApp.AppData;
namespace CourierApp.Views.Order
{
    class BugReport : ContentPage
    {
        /// <summary>
        /// Kept as a field so the click handler reads the editor's current Text at the moment of
        /// submission.
        /// </summary>
        CustomEditor commentEditor;

        public BugReport()
        {
            var appConfig = new AppConfig();
            var layout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                Padding = new Thickness(15)
            };

            commentEditor = new CustomEditor
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 100,
                Placeholder = "write Bug here..",
                TextColor = Color.Black,
                PlaceholderTextColor = Color.Gray,
            };
            var reportButton = new Button
            {
                Text = "SUBMIT",
                TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),
                HorizontalOptions = LayoutOptions.FillAndExpand,

            };

            reportButton.Clicked += (sender, arg) =>
            {
                try
                {
                    UserDialogs.Instance.ShowLoading("Loading..");
                    // Null or empty text stops here, before any connectivity check.
                    // Whitespace-only text passes this test and is sent.
                    if (string.IsNullOrEmpty(commentEditor.Text))
                    {
                        UserDialogs.Instance.HideLoading();
                        DisplayAlert("Alert", "Plz fill Bug Details", "Ok", "Cancel");
                        return;
                    }

                    // The network check comes from the platform implementation that
                    // DependencyService resolves for INetworkManager.
                    if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                    {
                        var client = new ContactClient(ContactClient.EndpointConfiguration.BasicHttpsBinding_IContact);

                        client.ReportBugAsync(App.GetAppID(), commentEditor.Text, App.GetAppToken());
                        // The completion event carries Error, Cancelled and Result, which the
                        // branches below check in that order.
                        client.ReportBugCompleted += (o, args) =>
                        {
                            client.Abort();
                            // UI calls (dialogs, toast, navigation) are marshalled to the main
                            // thread, since the completion callback is not guaranteed to run on
                            // it.
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                // Holds a failure message. An error is checked before
                                // cancellation, so if both are set the error's message is shown.
                                string text = null;

                                if (args.Error != null)
                                {
                                    text = args.Error.Message;
                                }
                                else if (args.Cancelled)
                                {
                                    text = "Cancelled";
                                }
                                if (!string.IsNullOrEmpty(text))
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await DisplayAlert("Info", text, "OK");
                                }
                                else if (args.Result)
                                {
                                    // Reached only with no error, no cancellation and Result true.
                                    // The toast is shown before the page is popped, returning to
                                    // the previous page.
                                    UserDialogs.Instance.HideLoading();
                                    UserDialogs.Instance.Toast("Thankyou for submitting bug report...");
                                    await Navigation.PopAsync();
                                }
                                else
                                {
                                    // Result false means the service finished but did not accept
                                    // the report. The page stays open so the user can try again.
                                    UserDialogs.Instance.HideLoading();
                                    UserDialogs.Instance.Toast("Unable to BugRepot Please Try Again Later");
                                }
                            });
                        };
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                    }
                }
                catch (Exception)
                {
                    // An exception thrown while starting the request only hides the loading
                    // indicator; no message is shown to the user.
                    UserDialogs.Instance.HideLoading();
                }
            };
            // Children stack vertically in the order they are added, so the editor sits above the
            // button.
            layout.Children.Add(commentEditor);
            layout.Children.Add(reportButton);

            Content = layout;
        }
    }
}
