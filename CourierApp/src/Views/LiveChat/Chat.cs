/*
 * Live support chat between the signed-in user and the support service for the stored location.
 * With no stored user, the constructor only asks the user to log in and builds nothing. Otherwise
 * it builds the page and loads the first page of messages. Further pages load as the last loaded
 * message scrolls into view, guarded by isBusy and counted by page. The list is turned upside
 * down, so older pages are appended, while a sent message is inserted at index 0 once the service
 * returns its id.
 */
using System;
using System.Collections.ObjectModel;
using CourierApp.AppData;
using CourierApp.ContactService;
using CourierApp.CustomRenders;
using CourierApp.Views.User;
using Xamarin.Forms;

namespace CourierApp.Views.LiveChat
{
    class Chat : ContentPage
    {
        private Image sendImage;

        /// <summary>
        /// Bound to ChatList; the newest messages are at index 0, which the rotated list draws at
        /// the bottom.
        /// </summary>
        public ObservableCollection<SupportMessage> ListOfChat = new ObservableCollection<SupportMessage>();
        private readonly AppConfig appConfig = new AppConfig();
        private MyEditor messageEditor;
        private ListView ChatList;
        private bool SendMessage;

        public Chat()
        {
            // An empty UserID means no one is signed in. The early return leaves the page without
            // content or title.
            if (appConfig.GetSetting("UserID").ToString() == "")
            {
                Acr.UserDialogs.UserDialogs.Instance.Confirm(new Acr.UserDialogs.ConfirmConfig
                    {
                        CancelText = "Cancel",
                        Title = "Alert",
                        Message = "Please LogIn",
                        OkText = "Ok",
                        OnAction = b =>
                            {
                                // Ok replaces the whole app's main page with the login page;
                                // either answer then pops this page off the navigation stack.
                                if (b)
                                {
                                    Application.Current.MainPage = new Login1();
                                    Login1.IsGest = false;
                                }
                                Navigation.PopAsync();
                            }
                    });
                return;
            }


            Title = "Chat";
            Icon = (FileImageSource) (Device.OnPlatform("Icons/chattab.png","chattab","Icons/chattab.png"));
            ChatPageUiDesign();
            GetchatList();
        }

        protected override void OnAppearing()
        {
        }


        /// <summary>
        ///     UI Design
        /// </summary>
        public void ChatPageUiDesign()
        {
            var topLayout = new Grid
                {
                    ColumnSpacing = 5,
                    InputTransparent = false,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowSpacing = 5,
                    BackgroundColor = Color.White,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    RowDefinitions = new RowDefinitionCollection
                        {
                            new RowDefinition {Height = new GridLength(5, GridUnitType.Star)},
                            new RowDefinition {Height = new GridLength(5, GridUnitType.Auto)}
                        },
                    Margin = new Thickness(5)
                };
            ChatList = new ListView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Rotation = 180,
                    BackgroundColor = Color.FromHex("#FAFAFA"),
                    ItemTemplate = new ChatTemplateSelector(),
                    HasUnevenRows = true,
                    SeparatorVisibility = SeparatorVisibility.None

                };
            ChatList.ItemAppearing += ListViewOfChatListOnItemAppearing;

            ChatList.ItemsSource = ListOfChat;



            ChatList.ItemSelected += ChatList_OnItemSelected;

           


            var footerLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill
                };

            // The footer lies at the end of the rotated list, so it shows at the top, above the
            // oldest message. Its own 180-degree turn sets the greeting upright again.
            var grettingFrame = new Frame
                {
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Fill,
                    Padding = new Thickness(2),
                    Rotation = 180,
                    HasShadow = false,
                    CornerRadius = 20,
                    BackgroundColor = Color.FromHex(AppSettings.ChatMeBackgroundColor)
                };
           
            var gretting = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Padding=new Thickness(10),
                    BackgroundColor = Color.FromHex(AppSettings.ChatMeBackgroundColor)
                };
            
                gretting.Children.Add(new Label
                    {
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        TextColor = Color.FromHex(AppSettings.ChatMeTextColor),
                        Text = "Welcome to " +AppSettings.APPNAME,

                    });
                gretting.Children.Add(new Label
                    {
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        Text = "How can i help you?",
                        TextColor = Color.FromHex(AppSettings.ChatMeTextColor)
                    });
                grettingFrame.Content = gretting;
                footerLayout.Children.Add(grettingFrame);
            ChatList.Footer = footerLayout;



            var layoutSendMessage = new StackLayout()
                {
                    BackgroundColor = Color.FromHex("#FAFAFA"),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    
                };
            var messageLayout = new Grid
                {
                    ColumnSpacing = 5,
                    InputTransparent = false,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowSpacing = 0,
                    BackgroundColor = Color.White,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    RowDefinitions = new RowDefinitionCollection
                        {
                            new RowDefinition {Height = new GridLength(5, GridUnitType.Auto)}
                        },
                    
                    Margin = new Thickness(5)
                };

            // The editor takes the remaining width, and the send icon gets a fixed 70-unit column.
            messageLayout.ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition {Width = new GridLength(5, GridUnitType.Star)},
                    new ColumnDefinition {Width = new GridLength(70)},
                };

            messageEditor = new MyEditor()
                {
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    
                };

           
            sendImage = new Image()
                {
                    HeightRequest = 30,
                    Aspect = Aspect.AspectFit,
                    Source =(ImageSource)Device.OnPlatform("Icons/sendicon.png","sendicon","Icons/sendicon.png")

                };
            var sendMessageTapGesture = new TapGestureRecognizer();
                sendMessageTapGesture.Tapped += SendMessageTapGestureRecognizerOnTapped;
                sendImage.GestureRecognizers.Add(sendMessageTapGesture);

               

            messageLayout.Children.Add(messageEditor, 0, 0);
            messageLayout.Children.Add(sendImage, 1, 0);
            layoutSendMessage.Children.Add(messageLayout);

            topLayout.Children.Add(ChatList, 0, 0);
            topLayout.Children.Add(layoutSendMessage, 0, 1);



            Content = topLayout;
        }

        private void ListViewOfChatListOnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            // Exceptions here are swallowed so a scroll event never brings the page down.
            try
            {
                // Guards the index below: an empty list has no last item to compare against.
                if (ListOfChat.Count == 0)
                    return;


                // The last item in the collection is the oldest loaded message, drawn at the top;
                // reaching it asks for the next older page.
                if (e.Item == ListOfChat[ListOfChat.Count - 1])
                {
                    // isBusy is set when a request starts and cleared in its completion, so
                    // scrolling past the last row again while a page loads does not start a second
                    // request for the same page.
                    if (!isBusy)
                    {
                        GetchatList();
                        
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Page index sent with the next request. It starts at 0 and rises by one after each page
        /// that returns a result.
        /// </summary>
        int page = 0;
        private bool isBusy = false;

        public void GetchatList()
        {
            // Each call uses a fresh client, which is aborted in its own completion handler.
            var proxy = new ContactClient(ContactClient.EndpointConfiguration.wsHttpEndpoint);

            // When offline, nothing is sent and isBusy stays false, so the next scroll to the end
            // tries again.
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                isBusy = true;
                proxy.GetLiveSupportMessagesAsync(MelteRia.Security.App.GetAppID(),
                    appConfig.GetSetting("UserID").ToString(), page, appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());


                proxy.GetLiveSupportMessagesCompleted += (o, e) =>
                    {
                        proxy.Abort();
                        Device.BeginInvokeOnMainThread(
                            async () =>
                                {
                                    string errorMessage = null;
                                    // Cleared on every outcome, including errors, so a failed page
                                    // can be asked for again by scrolling.
                                    isBusy = false;

                                    if (e.Error != null)
                                    {
                                        errorMessage = e.Error.Message;
                                    }
                                    else if (e.Cancelled)
                                    {
                                        errorMessage = "Cancelled";
                                    }

                                    if (!string.IsNullOrEmpty(errorMessage))
                                    {
                                        await DisplayAlert("Info", errorMessage, "OK");
                                    }
                                    else
                                    {
                                        if (e.Result != null)
                                        {
                                            foreach (var message in e.Result)
                                            {
                                                ListOfChat.Add(message);
                                            }
                                            // Only a non-null result advances the page; an error
                                            // leaves page as it was, so the same page is requested
                                            // next time.
                                            page++;
                                            isBusy = false;
                                        }
                                    }
                                });
                    };
            }
           
        }

        private async void SendMessageTapGestureRecognizerOnTapped(object sender, EventArgs eventArgs)
        {
            // IsNullOrWhiteSpace also covers null and empty text, so blank or space-only messages
            // are not sent.
            if (string.IsNullOrEmpty(messageEditor.Text)||string.IsNullOrWhiteSpace(messageEditor.Text))
                return;
           

            string Message = messageEditor.Text;
            // The editor is cleared before the request, so from here the text lives only in
            // supportMessage.
            messageEditor.Text = "";

            var supportMessage = new SupportMessage();
            supportMessage.Message = Message;
            supportMessage.MessageDate = DateTime.Now;
            // Stays empty until the service returns the new message's id.
            supportMessage.MessageId = "";
            supportMessage.UserId = appConfig.GetSetting("UserID").ToString();
            // As OnlineSupport sends it: the store the list is loaded for, and no operator (the
            // template selector shows the user's own message by its empty operator).
            supportMessage.StoreLocation = new KeyDictionary() { Id = appConfig.GetSetting("LocationID").ToString(), Name = appConfig.GetSetting("LocationID").ToString() };
            supportMessage.SupportOperator = new KeyDictionary() { Id = "", Name = "" };

            // A short shrink and spring-back of the send icon acts as tap feedback. The request
            // starts only after both animations finish.
            await sendImage.ScaleTo(0.95, 50, Easing.BounceOut);
            await sendImage.ScaleTo(1, 50, Easing.BounceIn);

            var proxy = new ContactClient(ContactClient.EndpointConfiguration.wsHttpEndpoint);

            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                proxy.SendLiveSupportMessageAsync(MelteRia.Security.App.GetAppID(), supportMessage,
                    appConfig.GetSetting("TokenID").ToString());


                proxy.SendLiveSupportMessageCompleted += (o, e) =>
                    {
                        proxy.Abort();
                        Device.BeginInvokeOnMainThread(
                            async () =>
                                {
                                    string errorMessage = null;

                                    if (e.Error != null)
                                    {
                                        errorMessage = e.Error.Message;
                                    }
                                    else if (e.Cancelled)
                                    {
                                        errorMessage = "Cancelled";
                                    }

                                    if (!string.IsNullOrEmpty(errorMessage))
                                    {
                                        await DisplayAlert("Info", errorMessage, "OK");
                                    }
                                    else
                                    {
                                        // An empty or null id is treated as not stored: no error
                                        // is shown and the message is not added.
                                        if (!string.IsNullOrEmpty(e.Result))
                                        {
                                            supportMessage.MessageId = e.Result;
                                            // Index 0 is the newest position, drawn at the bottom
                                            // of the rotated list.
                                            ListOfChat.Insert(0, supportMessage);
                                            
                                            

                                        }
                                    }
                                });
                    };
            }
          

        }

        private void ChatList_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Rows are not kept selected. The null check stops the handler from acting on the
            // event its own reset raises.
            if (ChatList.SelectedItem != null)
                ChatList.SelectedItem = null;
        }
    }
}
