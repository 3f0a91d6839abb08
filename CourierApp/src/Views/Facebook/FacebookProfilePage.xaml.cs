/*
 * Runs a Facebook sign-in inside the app. The page opens Facebook's OAuth dialog in a WebView and
 * checks each navigation for an access token in the redirect URL. When it finds one, it loads the
 * profile through the view model and asks the user service whether that Facebook id already has an
 * account. A known user is logged in at once. An unknown user is shown the XAML layout and must
 * enter email and mobile before the same login call runs with those details. On success the
 * session values go into AppConfig, the menu becomes the main page, and Login1.IsGest is set to
 * true.
 */
using CourierApp.AppData;
using CourierApp.UserService;
using CourierApp.ViewModels;
using CourierApp.Views.Menu;
using CourierApp.Views.User;
using MelteRia.Security;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CourierApp.Views.Facebook
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FacebookProfilePage : ContentPage
    {
        /// <summary>
        /// Replaced in WebViewOnNavigated by the page's BindingContext. Both login paths read
        /// FacebookProfile from it, so they depend on that handler having loaded the profile first.
        /// </summary>
        private FacebookViewModel fb = new FacebookViewModel();
        /// <summary>
        /// Client id placed in the OAuth dialog URL built in the constructor.
        /// </summary>
        private string ClientId = "YOUR_FACEBOOK_APP_ID";
        /// <summary>
        /// Holds the UserID, TokenID and Validity settings written after a successful login.
        /// </summary>
        private AppConfig appConfig = new AppConfig();

        public FacebookProfilePage()
        {

            InitializeComponent();

            // response_type=token makes Facebook put the access token in the fragment of the
            // redirect URL, which is the form ExtractAccessTokenFromUrl parses.
            var authUrl = "https://www.facebook.com/dialog/oauth?client_id="
                 + ClientId + "&display=popup&response_type=token&redirect_uri="
                 + "http://www.facebook.com/connect/login_success.html";
            // The WebView takes over the page content that InitializeComponent built.
            // MainStackLayout is put back only when the service does not know the user.
            var webView = new WebView()
            {
                Source = authUrl,
                HeightRequest = 1
            };
            // Navigated fires for every page the dialog loads. Pages without a token in the URL
            // are ignored by the handler.
            webView.Navigated += WebViewOnNavigated;
            this.Content = webView;
        }
        private async void WebViewOnNavigated(object sender, WebNavigatedEventArgs e)
        {

            // Returns string.Empty for any URL without a token, so the comparison with "" below
            // skips those navigations.
            var accessToken = ExtractAccessTokenFromUrl(e.Url);
            if (accessToken != "")
            {
                //If there's access take to get user details
                var viewModel = BindingContext as FacebookViewModel;
                // The as cast gives null unless the BindingContext is a FacebookViewModel, and the
                // next call needs a non-null view model.
                fb = viewModel;
                // Awaited before FBUserExits because that method reads fb.FacebookProfile.Id.
                await viewModel.SetFacebookUserProfileAsync(accessToken);
                FBUserExits();

            }

        }
        /// <summary>
        /// Starts CheckOAuthUserIfExistsAsync with the app id, the Facebook id and the app token. A
        /// true result leads to ExitsUserFbLogin, and false shows the form for new users. The catch
        /// only handles exceptions thrown while starting the call; service failures arrive later as
        /// args.Error.
        /// </summary>
        public void FBUserExits()
        {
            try
            {
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {

                    Acr.UserDialogs.UserDialogs.Instance.ShowLoading("Loading..");
                    // A new client is made for each check, and the completion handler is attached
                    // only to this instance.
                    UserClient objservice = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);
                    objservice.CheckOAuthUserIfExistsAsync(MelteRia.Security.App.GetAppID(), fb.FacebookProfile.Id, MelteRia.Security.App.GetAppToken());
                    objservice.CheckOAuthUserIfExistsCompleted += (o, args) =>
                    {

                        // The completion handler shows dialogs and changes page content, so that
                        // work runs through Device.BeginInvokeOnMainThread.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                             string errorMessage = null;

                            // Error is checked before Cancelled. Either one hides the loading
                            // indicator, shows an alert and stops the flow.
                            if (args.Error != null)
                            {
                                //error occurred. 
                               errorMessage = args.Error.Message;
                            }
                            else if (args.Cancelled)
                            {
                                errorMessage = "Cancelled";
                            }

                            if (!string.IsNullOrEmpty(errorMessage))
                            {
                                //warn user
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                await DisplayAlert("Info", errorMessage, "OK");
                                return;
                            }
                             

                            // True means the service already has an account for this Facebook id.
                            if (args.Result)
                            {
                               
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                ExitsUserFbLogin();
                            }
                            else
                            {
                                // Swaps the WebView for MainStackLayout from the XAML, where a new
                                // user continues, then hides the loading indicator.
                                this.Content = MainStackLayout;
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                            }
                            return;
                        });
                    };
                }
                else
                {

                    Acr.UserDialogs.UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");

                }


            }
            catch (Exception ex)
            {
                // Shows the inner exception's message when there is one, otherwise the exception's
                // own message.
                Acr.UserDialogs.UserDialogs.Instance.Alert((ex.InnerException ?? ex).Message, "Info", "Ok");
            }
        }
        /// <summary>
        /// A token is taken only when the URL has both "access_token" and "&amp;expires_in=". For
        /// example, ".../login_success.html#access_token=ABC&amp;expires_in=5183" loses its prefix
        /// to become "ABC&amp;expires_in=5183", and cutting at the marker leaves "ABC".
        /// </summary>
        private string ExtractAccessTokenFromUrl(string url)
        {
            //An accessToken was detected in the url param
            if (url.Contains("access_token") && url.Contains("&expires_in="))
            {
                string acccessToken = url.Replace("https://www.facebook.com/connect/login_success.html#access_token=", "");
               
                // On Windows platforms the http form of the prefix is stripped instead, starting
                // again from the original url rather than from the https result.
                if (Device.OS == TargetPlatform.WinPhone || Device.OS == TargetPlatform.Windows)
                {
                    acccessToken = url.Replace("http://www.facebook.com/connect/login_success.html#access_token=", "");
                }
                // When no prefix matched, Replace leaves the URL as it was, and everything before
                // "&expires_in=" is returned.
                return acccessToken.Remove(acccessToken.IndexOf("&expires_in="));
            }

            return string.Empty;
        }
        /// <summary>
        /// Login path for a user the service did not know. It rejects the form only when both
        /// fields are blank, then requires a numeric mobile of exactly 10 characters, then a valid
        /// email. Only after all three checks does it call LoginWithFacebookAsync with the trimmed
        /// phone and email.
        /// </summary>
        void ContinueButton_Clicked(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(email.Text) && string.IsNullOrWhiteSpace(Mobile.Text))
            {
                DisplayAlert("Alert", "Please fill all details", "Ok");
                return;
            }

            //mobile number validation
           Validator v = new Validator();
            // "9876543210" passes the length part of this check, while 9 or 11 characters fail it.
            if (!v.NumericValidator(Mobile.Text) || Mobile.Text.Length != 10)
            {
                Acr.UserDialogs.UserDialogs.Instance.Alert("Invalid mobile number");
                return;
            }

            //email validation
            if (v.EmailValidator(email.Text) == false)
            {
                Acr.UserDialogs.UserDialogs.Instance.Alert("Invalid email");
                return;
            }

            try
            {
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {

                    Acr.UserDialogs.UserDialogs.Instance.ShowLoading("Loading..");
                    UserClient objservice = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);
                    // Same call as ExitsUserFbLogin, but it also sends the trimmed Phone and Email
                    // entered on the form, along with App.PlayerId.
                    objservice.LoginWithFacebookAsync(MelteRia.Security.App.GetAppID(), new OAuthUserDetails
                    { Name = fb.FacebookProfile.Name, OAuthProvider = "FACEBOOK", UserId = fb.FacebookProfile.Id
                        ,Phone=Mobile.Text.Trim(),Email=email.Text.Trim() }, App.PlayerId, MelteRia.Security.App.GetAppToken());
                    objservice.LoginWithFacebookCompleted += (o, args) =>
                    {

                        Device.BeginInvokeOnMainThread(async () =>
                        {
                         string errorMessage = null;

                          // Same error handling as the other completion handlers: an error or a
                          // cancel hides the loading indicator and shows an alert.
                          if (args.Error != null)
                          {
                             //error occurred. 
                               errorMessage = args.Error.Message;
                          }
                          else if (args.Cancelled)
                          {
                              errorMessage = "Cancelled";
                          }

                            if (!string.IsNullOrEmpty(errorMessage))
                            {
                            //warn user
                            Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                            await DisplayAlert("Info", errorMessage, "OK");

                              
                                return;
                            }

                            var result = args.Result;
                            // A null result with no error means the login returned no user. The
                            // page stays as it is and a toast is shown.
                            if (args.Result == null)
                            {
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                Acr.UserDialogs.UserDialogs.Instance.Toast("Please check login id & password");
                                return;
                            }

                            // The session values are stored before MainPage is replaced, so they
                            // are saved before the menu page is created.
                            appConfig.SetSetting("UserID", result.UserId);
                            appConfig.SetSetting("TokenID", result.Token);
                            appConfig.SetSetting("Validity", result.Validity);
                            // Replacing MainPage takes this page out of view, and IsGest is then
                            // set on Login1.
                            Application.Current.MainPage = new Menu.MenuPage(null);
                            CourierApp.Views.User.Login1.IsGest = true;
                            Acr.UserDialogs.UserDialogs.Instance.HideLoading();

                            return;
                        });
                    };
                }
                else
                {

                    Acr.UserDialogs.UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                    return;
                }


            }
            catch (Exception ex)
            {
                Acr.UserDialogs.UserDialogs.Instance.Alert((ex.InnerException ?? ex).Message, "Info", "Ok");
            }
        }

        /// <summary>
        /// Caps the mobile entry at 10 characters by restoring the old text. Typing an 11th digit
        /// after "9876543210" puts back the 10-digit value, which raises TextChanged again and
        /// passes this check.
        /// </summary>
        void Mobile_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.NewTextValue.Length > 10)
                Mobile.Text = e.OldTextValue;
        }

        /// <summary>
        /// Login path for a Facebook id the service already knows. It sends only name, provider and
        /// id, with no phone or email. The completion handling matches ContinueButton_Clicked:
        /// errors alert, a null result toasts, and success stores the session and opens the menu.
        /// </summary>
        private void ExitsUserFbLogin()
        {
            try
            {
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                {

                    Acr.UserDialogs.UserDialogs.Instance.ShowLoading("Loading..");
                    // Like the other calls, it uses a fresh client, and its completion handler is
                    // attached only to that instance.
                    UserClient objservice = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);
                    objservice.LoginWithFacebookAsync(MelteRia.Security.App.GetAppID(), new OAuthUserDetails
                    { Name = fb.FacebookProfile.Name, OAuthProvider = "FACEBOOK", UserId = fb.FacebookProfile.Id }, App.PlayerId,MelteRia.Security.App.GetAppToken());
                    objservice.LoginWithFacebookCompleted += (o, args) =>
                    {

                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            string errorMessage = null;

                            if (args.Error != null)
                            {
                                //error occurred. 
                                errorMessage = args.Error.Message;
                            }
                            else if (args.Cancelled)
                            {
                                errorMessage = "Cancelled";
                            }

                            if (!string.IsNullOrEmpty(errorMessage))
                            {
                                //warn user
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                await DisplayAlert("Info", errorMessage, "OK");
                               
                                return;
                            }

                            var result = args.Result;
                            if (args.Result == null)
                            {
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                Acr.UserDialogs.UserDialogs.Instance.Toast("Please check login id & password");
                                return;
                            }

                            // Same three settings as the new-user path, so later code sees the
                            // same keys whichever path logged the user in.
                            appConfig.SetSetting("UserID", result.UserId);
                            appConfig.SetSetting("TokenID", result.Token);
                            appConfig.SetSetting("Validity", result.Validity);
                            Application.Current.MainPage = new Menu.MenuPage(null);
                            CourierApp.Views.User.Login1.IsGest = true;
                            Acr.UserDialogs.UserDialogs.Instance.HideLoading();

                            return;
                        });
                    };
                }
                else
                {

                    Acr.UserDialogs.UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                    return;
                }


            }
            catch (Exception ex)
            {
                Acr.UserDialogs.UserDialogs.Instance.Alert((ex.InnerException ?? ex).Message, "Info", "Ok");
            }
        }
    }
}
