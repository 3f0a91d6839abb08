/*
 * Contact form that sends a free-text message of up to 2000 characters to the contact service for
 * the signed-in user. The constructor first runs the login check, then builds the prompt, the
 * editor inside a framed box and a submit button. Submitting shows a loading dialog, checks for
 * text and a connection, and sends the message. The completion runs on the main thread, hides the
 * dialog on every path, and either reports the failure or closes the page after a success toast.
 */
namespace CourierApp.Views.Order
{
    #region All Using Fields

    using System;
    using Xamarin.Forms;
    using Acr.UserDialogs;
    using AppData;
    using ContactService;
    using MelteRia.Security;
    using CustomRenders;

    #endregion

    public class ContactUs : ContentPage
    {
        /// <summary>
        /// The Comment field which should be exposed for writting any message to sent
        /// </summary>
        CustomEditor commentEditor;

        /// <summary>
        /// The appConfig field which stores all AppSettings with o transfer of data
        /// </summary>
        AppConfig appConfig = new AppConfig();

        public ContactUs()
        {
            Title = "Contact Us";
            // Runs before the layout is built. With no stored user it only raises the login
            // prompt, and the form is still built behind it.
            ContactUsService();
            var appConfig = new AppConfig();
            var OuterStacklayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                Padding = new Thickness(15, 30, 15, 0)
            };

            var InnerStackLayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Spacing = 5

            };

            var thoughtsLabel = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Text = "Tell us more about your Thoughts",
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                FontAttributes = FontAttributes.Italic,
            };


            var contactImage = new FFImageLoading.Forms.CachedImage()
            {
                Aspect = Aspect.AspectFit,
                DownsampleToViewSize = true,
                HeightRequest = 50,
                HorizontalOptions = LayoutOptions.Center,
                RetryCount = 3,
                RetryDelay = 250,
                TransparencyEnabled = false,
                VerticalOptions = LayoutOptions.Center,
                LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),
                Source = Device.OnPlatform("Icons/conatct.png", "conatct", "Icons/conatct.png"),
            };

            var contactFrame = new Frame()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                CornerRadius = 2,
                Padding = new Thickness(1),
                HasShadow = true,
                OutlineColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
            };

            commentEditor = new CustomEditor
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 200,
                Placeholder = "Write message here.",
                TextColor = Color.Black,
                PlaceholderTextColor = Color.Gray,
                BackgroundColor = Color.FromHex("#ebebeb"),
            };
            var Limit = 2000;
            // Keeps the text at most Limit characters. When an edit overflows, the previous text
            // is restored if it fit and the new text does not begin with it, as with an insertion
            // or paste inside the text. Otherwise the new text is cut to its first 2000
            // characters. With 1998 characters and 5 typed at the end, the 2003-character text
            // starts with the old one and becomes its first 2000.
            commentEditor.TextChanged += (sender, args) =>
            {
                var entryText = commentEditor.Text;
                if (entryText.Length > Limit)
                {
                    var oldText = args.OldTextValue ?? string.Empty;
                    entryText = oldText.Length <= Limit && !entryText.StartsWith(oldText, StringComparison.Ordinal) ? oldText : entryText.Substring(0, Limit);
                    // Setting Text raises TextChanged again, but the new length is at most Limit,
                    // so the second call does nothing.
                    commentEditor.Text = entryText;
                }
            };

            contactFrame.Content = commentEditor;

            var submitButton = new Button
            {
                Text = "SUBMIT",
                TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HeightRequest = 65,
            };
            submitButton.Clicked += (sender, arg) =>
            {
                try
                {
                    // Shown before validation, so every exit below must hide it; the empty check,
                    // the offline branch, the catch and each completion path do.
                    UserDialogs.Instance.ShowLoading("Loading..");
                    // Only null or empty text is refused; whitespace alone is sent.
                    if (string.IsNullOrEmpty(commentEditor.Text))
                    {
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.Alert("Enter message..", "Alert", "Ok");
                        return;
                    }

                    if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
                    {
                        var contactClient = new ContactClient(ContactClient.EndpointConfiguration.wsHttpEndpoint);
                        contactClient.ContactUsAsync(App.GetAppID(),
                            appConfig.GetSetting("UserID").ToString(), commentEditor.Text,
                            appConfig.GetSetting("TokenID").ToString());
                        contactClient.ContactUsCompleted += (o, args) =>
                        {
                            // The client is aborted once the response arrives. The result is
                            // handled on the main thread because it updates dialogs and
                            // navigation.
                            contactClient.Abort();
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                string backMessage = null;
                                if (args.Error != null)
                                {

                                    backMessage = args.Error.Message;
                                }
                                else if (args.Cancelled)
                                {
                                    backMessage = "Cancelled";
                                }
                                if (!String.IsNullOrEmpty(backMessage))
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await DisplayAlert("Info", backMessage, "OK");
                                    return;
                                }
                                // The service's boolean says whether the message was accepted. On
                                // true the page pops back; on false it stays so the user can
                                // resend.
                                if (args.Result)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    UserDialogs.Instance.Toast(
                                        "Our Team with Contact you soon ...");

                                    await Navigation.PopAsync();
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    UserDialogs.Instance.Toast(
                                        "Unable to contact right now, try again later");

                                }
                            });

                        };
                    }

                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.Alert("Please Check Your Internet Connection",
                            "Info", "Ok");
                    }
                }
                catch (Exception)
                {
                    // Any exception while starting the request ends the same way as a refused
                    // message, with the loading dialog hidden.
                    UserDialogs.Instance.HideLoading();
                    UserDialogs.Instance.Alert("Unable to contact right now, try again later", "Info", "Ok");
                }
            };

            InnerStackLayout.Children.Add(thoughtsLabel);
            InnerStackLayout.Children.Add(contactFrame);
            InnerStackLayout.Children.Add(submitButton);
            OuterStacklayout.Children.Add(InnerStackLayout);

            Content = OuterStacklayout;
        }

        /// <summary>
        /// Contacts the Courier Team.
        /// </summary>
        private void ContactUsService()
        {
            // An empty UserID means no one is signed in.
            if (appConfig.GetSetting("UserID").ToString() == "")
            {
                UserDialogs.Instance.Confirm(new ConfirmConfig
                {
                    CancelText = "Cancel",
                    Title = "Alert",
                    Message = "Please LogIn",
                    OkText = "Ok",
                    OnAction = (b) =>
                    {
                        // Ok swaps the app's main page for the login page; either answer pops this
                        // page.
                        if (b)
                        {
                            Xamarin.Forms.Application.Current.MainPage = new Views.User.Login1();
                            Views.User.Login1.IsGest = false;
                        }
                        Navigation.PopAsync();
                    }
                });
            }
        }
    }
}
