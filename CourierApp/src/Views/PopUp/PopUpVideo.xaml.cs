/*
 * Shows a popup that fetches one product's details from the product web service, keeps only its
 * audio media and lists them, each row with a play icon, the product title and a download icon.
 * The constructor builds the whole layout in code, wires row selection and starts the fetch. The
 * service callback fills ListofImages on the UI thread, binds it to the list and sets Name, which
 * both the row labels and the download file names read. Selecting a row asks whether to download
 * or play: a download goes through the shared download manager to a timestamped MP3 path, and play
 * closes the popup and broadcasts the media URL through MessagingCenter.
 */
using Acr.UserDialogs;
using CourierApp.AppData;
using CourierApp.ProductService;
using Plugin.DownloadManager;
using Plugin.DownloadManager.Abstractions;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CourierApp.Views.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopUpVideo : Rg.Plugins.Popup.Pages.PopupPage
    {
        int page;
        public bool Isbusy = false;
        /// <summary>
        /// Holds the download created for the most recent selection; each new selection overwrites
        /// it.
        /// </summary>
        public IDownloadFile File;
        private ListView ListViewOfVideo;
        private Label NameLabel;
        readonly AppConfig appConfig = new AppConfig();
        /// <summary>
        /// Set once in the constructor and sent with every product-details request.
        /// </summary>
        private string ProductId;
        /// <summary>
        /// Product title from the service; stays null until the callback runs, and it is used both
        /// as the row label text and as the prefix of downloaded file names.
        /// </summary>
        private string Name;
       
        /// <summary>
        /// Only audio items from the product's media are added here, and the list shows this same
        /// collection once the callback assigns it as ItemsSource.
        /// </summary>
        public ObservableCollection<Media> ListofImages = new ObservableCollection<Media>();

        public PopUpVideo(string productId)
        {
            // Stored before the layout is built and before GetProductDetails runs, because the
            // request reads this field.
            ProductId = productId;
            var doneButton = new Button
            {
                Text="Done",
                HorizontalOptions=LayoutOptions.FillAndExpand,
                VerticalOptions=LayoutOptions.Fill,
                TextColor=Color.Black,
            };
            doneButton.Clicked += DoneButton_Clicked;
            Content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(10),
                BackgroundColor = Color.White,
                Children =
            {
                new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Children =
                    {
                        (ListViewOfVideo =new ListView
                        {
                            HorizontalOptions=LayoutOptions.FillAndExpand,
                            VerticalOptions=LayoutOptions.FillAndExpand,
                             SeparatorVisibility =SeparatorVisibility.Default,
                             SeparatorColor=Color.FromHex(AppSettings.DailyDealBackgroundColor),
                             HasUnevenRows=true,
                             BackgroundColor=Color.FromHex("FAFAFA"),
                              ItemTemplate = new DataTemplate(() =>
                                {
                                    // The fixed error icon in Source is only a fallback; the
                                    // binding set just below replaces it with each item's
                                    // ThumbnailURL, which the callback sets to the play icon for
                                    // every audio item.
                                    var thumbnailImage = new FFImageLoading.Forms.CachedImage
                                    {
                                        Aspect = Aspect.AspectFit,
                                        HorizontalOptions = LayoutOptions.Start,
                                        DownsampleToViewSize = true,
                                        RetryCount = 3,
                                        RetryDelay = 250,
                                        Margin = new Thickness(0, -10),
                                        HeightRequest=50,
                                        TransparencyEnabled = false,
                                        VerticalOptions = LayoutOptions.Center,
                                        LoadingPlaceholder =Device.OnPlatform("Icons/loading.png", "loading","Icons/loading.png"),
                                        Source = Device.OnPlatform("Icons/error.png","error","Icons/error.png"),
                                    };
                                    thumbnailImage.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty,"ThumbnailURL");
                                   return new ViewCell
                                       {
                                       View =new  StackLayout
                                       {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.Fill,
                                    Orientation = StackOrientation.Horizontal,
                                    Padding = new Thickness(10),
                                    Spacing=5,
                                    Children =
                                    {
                                        thumbnailImage,
                                        (NameLabel=new Label
                                        {
                                          HorizontalOptions= LayoutOptions.StartAndExpand,
                                          TextColor=Color.Black,
                                           Margin =new Thickness(0,5),
                                          FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                          FontAttributes=FontAttributes.Bold,
                                          Text=Name,
                                        }),
                                         new FFImageLoading.Forms.CachedImage
                                        {
                                            Aspect = Aspect.AspectFit,
                                            HorizontalOptions = LayoutOptions.End,
                                            DownsampleToViewSize = true,
                                            RetryCount = 3,
                                            RetryDelay = 250,
                                            Margin = new Thickness(0, -10),
                                            HeightRequest=40,
                                            TransparencyEnabled = false,
                                            VerticalOptions = LayoutOptions.Center,
                                            LoadingPlaceholder =Device.OnPlatform("Icons/download.png", "download","Icons/download.png"),
                                            Source = Device.OnPlatform("Icons/download.png","download","Icons/download.png"),
                                        }
                                    }
                         }
                                       };
                                }),
                           }),
                        doneButton
                    }
                }
                }
            };
            // The handler is attached after the ListView is created by the object initializer,
            // because ListViewOfVideo is only assigned inside that initializer.
            ListViewOfVideo.ItemSelected += ListViewOfVideo_ItemSelected;
            // Not awaited, so the constructor returns at once and the list stays empty until the
            // service callback fills it.
            GetProductDetails();
        }


        async Task<bool> GetProductDetails()
        {
            try
            {
                // With no connection, no request is sent and the popup stays open with an empty
                // list.
                if (DependencyService.Get<INetworkManager>().IsConnectedToInternet() == true)
                {
                    UserDialogs.Instance.ShowLoading("Loading");
                    var userClient = new ProductClient(ProductClient.EndpointConfiguration.BasicHttpsBinding_IProduct);
                    userClient.GetProductDetailsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), ProductId, appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());
                    // Runs when the service call finishes and may be raised off the UI thread, so
                    // all dialog and list work is posted to the main thread.
                    userClient.GetProductDetailsCompleted += (object o, GetProductDetailsCompletedEventArgs e) =>
                    {
                        userClient.CloseAsync();
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            string errorMsg = null;

                            // An error takes precedence over cancellation; either one produces a
                            // message, and the Result is read only when neither is reported.
                            if (e.Error != null)
                            {
                                errorMsg = e.Error.Message;
                            }
                            else
                            {
                                if (e.Cancelled)
                                {
                                    errorMsg = "Cancelled";
                                }
                            }

                            if (!String.IsNullOrEmpty(errorMsg))
                            {
                                UserDialogs.Instance.HideLoading();
                                await DisplayAlert("Info", errorMsg, "OK");
                            }
                            else
                            {
                                // A null result just removes the loading spinner and leaves the
                                // list empty.
                                if (e.Result == null)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    return;
                                }
                                if (e.Result != null)
                                {
                                    try
                                    {
                                        Name = e.Result.Title.ToString();
                                        foreach (var item in e.Result.Images)
                                        {
                                            // Only items whose MediaType is exactly "audio" are
                                            // kept. For example, media typed video, audio, audio
                                            // give two rows, and with no audio items the list
                                            // shows no rows.
                                            if (item.MediaType == "audio")
                                            {
                                                item.ThumbnailURL = Device.OnPlatform("Icons/Play.png", "Play", "Icons/Play.png");
                                                ListofImages.Add(item);
                                            }
                                        }

                                        ListViewOfVideo.ItemsSource = ListofImages;
                                    }
                                    catch (Exception ex)
                                    {
                                        UserDialogs.Instance.Alert(ex.Message, "Info", "Ok");
                                    }
                                    UserDialogs.Instance.HideLoading();
                                }
                            }
                        }
                        );
                    };
                }
                else
                {
                    UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                    // Every path returns true, and the task has already completed before the
                    // service answers, so the result says nothing about whether data loaded.
                    return true;
                }
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                // Shows the inner exception's message when there is one, otherwise the exception's
                // own message.
                UserDialogs.Instance.Alert((ex.InnerException ?? ex).Message, "Info", "Ok");
            }
            return true;
        }


        private void DoneButton_Clicked(object sender, EventArgs e)
        {
            PopupNavigation.PopAsync();
        }
        private async void ListViewOfVideo_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem at the end raises this event again with null, and this check
            // ignores that second call.
            if (e.SelectedItem != null)
            {
                // Anything that is not a Media ends the handler here, without the deselection
                // below.
                var txt = e.SelectedItem as Media;
                if (txt == null)
                {
                    return;
                }
                var downloadManager = CrossDownloadManager.Current;
                File = downloadManager.CreateDownloadFile(txt.MediaURL);

                // Items without a MediaURL get no action sheet and are only deselected.
                if (!string.IsNullOrEmpty(txt.MediaURL))
                {
                    // DisplayActionSheet returns the text of the button the user picked, so only
                    // the exact strings "Download" and "Play" trigger an action; Cancel does
                    // nothing.
                    string action = await DisplayActionSheet("Pleasen select", "Cancel", "", new[]{"Download","Play"});
                    if (action== "Download")
                    {
                        // The path callback is assigned on the shared manager, so it replaces any
                        // earlier one and also applies to other downloads started through it. The
                        // stamp is day, month, two-digit year, hour without a leading zero,
                        // minutes and seconds, so a download at 9:05:09 gives a stamp one
                        // character shorter than one at 14:05:09.
                        downloadManager.PathNameForDownloadedFile = (file) => DependencyService.Get<IMediaPath>().GetMediaFilePath(Name + DateTime.Now.ToString("ddMMyyHmmss")+ ".mp3");
                        downloadManager.Start(File, true);
                        Acr.UserDialogs.UserDialogs.Instance.Toast("Download file in background..", null);
                    }
                    else if(action== "Play")
                    {
                        // The popup is closed before the message is sent, so a subscriber acting
                        // on the URL runs with the popup already gone.
                        await PopupNavigation.PopAsync();
                        // Subscribers must listen for "ThumbnailUrl" with object as the sender
                        // type and string as the argument type to receive the URL.
                        MessagingCenter.Send((object)this, "ThumbnailUrl", txt.MediaURL);
                    }
                    
                }
                // Deselecting lets the user pick the same row again and get a new action sheet.
                ListViewOfVideo.SelectedItem = null;
            }
        }
        void DownloadImageTapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {
            // Expects the sender to be a CachedImage inside a StackLayout whose second child is a
            // Label, as in the row template, and uses that label's trimmed text as the download
            // URL. Any other layout makes this cast or lookup throw.
            var l = ((sender as FFImageLoading.Forms.CachedImage).Parent as StackLayout).Children[1] as Label;
            var downloadManager = CrossDownloadManager.Current;
            File = downloadManager.CreateDownloadFile(l.Text.Trim());
            if (!string.IsNullOrEmpty(l.Text.Trim()))
            {
                downloadManager.Start(File, true);
            }
        }
        async void ReturnButton_Clicked(object sender, EventArgs e)
        {
            await PopupNavigation.PopAsync();
        }
        // ### Overrided methods which can prevent closing a popup page ###

        // Invoked when a hardware back button is pressed
        protected override bool OnBackButtonPressed()
        {
            // Return true if you don't want to close this popup page when a back button is pressed
            return true;
        }


        /// <summary>
        /// Fades the content to half opacity over 250 ms; the returned task completes when the fade
        /// ends.
        /// </summary>
        protected override Task OnAppearingAnimationEnd()
        {
            return Content.FadeTo(0.5, 250, null);
        }

        /// <summary>
        /// Restores full opacity over 250 ms.
        /// </summary>
        protected override Task OnDisappearingAnimationBegin()
        {
            return Content.FadeTo(1, 250, null);
        }
        protected override bool OnBackgroundClicked()
        {
            // Return false if you don't want to close this popup page when the background area is clicked

            return base.OnBackgroundClicked();
        }
    }
}
