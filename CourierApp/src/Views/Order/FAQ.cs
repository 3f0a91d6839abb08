/*
 * Shows frequently asked questions fetched from the contact service as a list of cards, each with
 * a question, an arrow image and an answer panel that starts hidden. The constructor builds the
 * list and its row template, wires pull-to-refresh to clear the collection and fetch again, then
 * fetches once. GetFaqsData starts the asynchronous request, and ContactClientOnGetFaqsCompleted
 * later fills faqData on the main thread. Expanding and collapsing works through three shared
 * fields that the tap handlers repoint at the tapped row before flipping its visibility and arrow
 * image.
 */
namespace CourierApp.Views.Order
{
    #region All using Fields

    using System;
    using Xamarin.Forms;
    using Acr.UserDialogs;
    using ContactService;
    using MelteRia.Security;
    using System.Collections.ObjectModel;
    #endregion

    public class FAQ : ContentPage
    {
        /// <summary>
        /// The template reassigns these labels each time it builds a row, so they refer only to the
        /// most recently built row's controls.
        /// </summary>
        Label slectQuestionEntry;
        Label answerEditor;
        StackLayout StackLayoutForanswer;
        ListView ListViewOfFAQList;
        Image ImageMoreDetails;
        /// <summary>
        /// Mirrors the IsVisible of whichever answer panel StackLayoutForanswer points at;
        /// TappedRow reloads it so each row keeps its own expanded state.
        /// </summary>
        bool VisibleDetail;
        /// <summary>
        /// Created once and reused: refresh clears it and the completion handler appends to it, and
        /// the list view stays bound to this same instance.
        /// </summary>
        ObservableCollection<FAQData> faqData = new ObservableCollection<FAQData>();
        public FAQ()
        {
            Title = " FAQ";

            ListViewOfFAQList = new ListView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions=LayoutOptions.FillAndExpand,

                IsPullToRefreshEnabled = true,

                SeparatorColor = Color.Silver,

                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true,
                BackgroundColor = Color.White,

                ItemTemplate = new DataTemplate(() =>
                {
                    var stackLayout = new Frame()
                    {
                       HorizontalOptions=LayoutOptions.FillAndExpand,
                        VerticalOptions=LayoutOptions.FillAndExpand,
                    };
                    stackLayout.OutlineColor = Color.Gray;
                    stackLayout.HasShadow = true;
                    stackLayout.Margin = 10;

                    var mainHorizontalStackLayout = new StackLayout()
                    {

                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Margin = new Thickness(-15, -15, -15,-15),

                    };

                    // Row tree is Frame, then mainHorizontalStackLayout holding innerStack and the
                    // answer panel, with innerStack holding the question label and the arrow
                    // image. TappedRow reads child index 1 at both levels, so reordering these
                    // children breaks the toggle.
                    var innerStack = new StackLayout()
                    {

                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal,

                        Padding = 10,
                    };
                    // The header's own recognizer passes innerStack itself as the sender.
                    var horizontalStackTapGesture = new TapGestureRecognizer();
                    horizontalStackTapGesture.Tapped += HorizontalStackTapGesture_Tapped;
                    innerStack.GestureRecognizers.Add(horizontalStackTapGesture);
                    mainHorizontalStackLayout.Children.Add(innerStack);

                    slectQuestionEntry = new Label
                    {
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                        TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                        FontAttributes = FontAttributes.Bold,
                        VerticalOptions = LayoutOptions.Center
                    };
                    // "Question" and "Answer" bind against each FAQData item in the list.
                    slectQuestionEntry.SetBinding(Label.TextProperty, "Question");
                    innerStack.Children.Add(slectQuestionEntry);
                    ImageMoreDetails = new Image
                    {
                        Source ="dropleft.png",
							HeightRequest =30,
                        
                        IsVisible=true,

                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                    };
                    // The arrow has a separate recognizer whose sender is the Image, so its
                    // handler climbs one Parent to reach innerStack.
                    var imageMoreDetailsTapGesture = new TapGestureRecognizer();
                    imageMoreDetailsTapGesture.Tapped += ImageMoreDetailsTapGesture_Tapped;
                    ImageMoreDetails.GestureRecognizers.Add(imageMoreDetailsTapGesture);
                    innerStack.Children.Add(ImageMoreDetails);



                 StackLayoutForanswer=new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Margin = new Thickness(10, 0, 10, 0),
                        IsVisible=false
                    };
                    mainHorizontalStackLayout.Children.Add(StackLayoutForanswer);

                     answerEditor = new Label
                    {
                        BackgroundColor = Color.FromHex("#ffffff"),

                        HorizontalOptions = LayoutOptions.FillAndExpand,
                         Margin=new Thickness(5,0,5,0),
                        LineBreakMode = LineBreakMode.WordWrap,
                        HorizontalTextAlignment = TextAlignment.Start,

                    };

                    answerEditor.SetBinding(Label.TextProperty, "Answer");

                    StackLayoutForanswer.Children.Add(answerEditor);

                    stackLayout.Content = mainHorizontalStackLayout;
                    try
                    {
                        return new ViewCell { View = stackLayout };
                    }
                    catch (Exception)
                    {

                        throw;
                    }

                })
            };

            Content = ListViewOfFAQList;
            // Clears the items before refetching; new items only appear when the completion
            // handler runs, while IsRefreshing is reset as soon as the request has been started.
            ListViewOfFAQList.RefreshCommand = new Command(() =>
            {
                faqData.Clear();
                this.GetFaqsData();
                ListViewOfFAQList.IsRefreshing = false;

            });
            ListViewOfFAQList.ItemSelected += ListViewOfFAQList_ItemSelected;
            GetFaqsData();
        }

        private void ImageMoreDetailsTapGesture_Tapped(object sender, EventArgs e)
        {
            // The sender is the arrow Image; its Parent is the innerStack that TappedRow expects.
            TappedRow((View)((View)sender).Parent);
            // If the panel is expanded it collapses and shows dropleft.png; otherwise it expands
            // and shows dropdown.png.
            if(VisibleDetail == true)
            {
                VisibleDetail = false;
                StackLayoutForanswer.IsVisible = false;
                ImageMoreDetails.Source = "dropleft.png";

            }

            else
            {
                VisibleDetail = true;
                StackLayoutForanswer.IsVisible = true;
                ImageMoreDetails.Source = "dropdown.png";

            }
        }

        private void HorizontalStackTapGesture_Tapped(object sender, EventArgs e)
        {
            // Here the sender is already innerStack, so no Parent step is needed.
            TappedRow((View)sender);
            if (VisibleDetail == true)
            {
                VisibleDetail = false;
                StackLayoutForanswer.IsVisible = false;
                ImageMoreDetails.Source = "dropleft.png";

            }

            else
            {
                VisibleDetail = true;
                StackLayoutForanswer.IsVisible = true;
                ImageMoreDetails.Source = "dropdown.png";

            }
        }

        // The fields hold the parts of the row built last: point them at the tapped row's answer and arrow.
        private void TappedRow(View innerStack)
        {
            ImageMoreDetails = (Image)((StackLayout)innerStack).Children[1];
            // innerStack.Parent is mainHorizontalStackLayout, whose child at index 1 is this row's
            // answer panel.
            StackLayoutForanswer = (StackLayout)((StackLayout)innerStack.Parent).Children[1];
            VisibleDetail = StackLayoutForanswer.IsVisible;
        }

        private void ListViewOfFAQList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Toggles whichever row the shared fields currently reference: the last row tapped or,
            // before any tap, the last row built.
            if (ListViewOfFAQList.SelectedItem != null)
            {
                if (VisibleDetail == true)
                {
                    VisibleDetail = false;
                    StackLayoutForanswer.IsVisible = false;
                    ImageMoreDetails.Source = "dropleft.png";

                }

                else
                {
                    VisibleDetail = true;
                    StackLayoutForanswer.IsVisible = true;
                    ImageMoreDetails.Source = "dropdown.png";

                    // Only acts when the sender is a Label whose BindingContext is a FAQData,
                    // copying that item's Answer into its text.
                    var label = sender as Label;
                    if (label != null)
                    {
                        var mdata = label.BindingContext as FAQData;
                        if (mdata != null)
                        {
                            label.Text = mdata.Answer;
                        }
                    }
                }
            }
            // Clearing the selection lets the same item raise ItemSelected again; this assignment
            // raises ItemSelected with a null item, which the check above skips.
            ListViewOfFAQList.SelectedItem = null;
        }

        private void GetFaqsData()
        {
            // When offline no request is made: only an alert is shown, and the list keeps its
            // current contents.
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                UserDialogs.Instance.ShowLoading("Loading..");
                // A new client is built on every fetch, using the wsHttpEndpoint binding and
                // address.
                var contactClient = new ContactClient(ContactClient.EndpointConfiguration.wsHttpEndpoint);
                // The call returns at once; the data arrives through the GetFaqsCompleted event.
                contactClient.GetFaqsAsync(
                    App.GetAppID(),
                   App.GetAppToken());
                contactClient.GetFaqsCompleted += ContactClientOnGetFaqsCompleted;
                // The loading dialog closes right after the request starts, not when the response
                // arrives.
                UserDialogs.Instance.HideLoading();
            }

            else
            {
                UserDialogs.Instance.Alert("Please Check Your Internet Connection",
                    "Info", "Ok");
            }
        }
        private void ContactClientOnGetFaqsCompleted(object sender, GetFaqsCompletedEventArgs e)
        {
            try
            {
                // The completion callback can run off the UI thread, so every UI change is
                // marshalled to the main thread.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    string backMessage = null;
                    // An error takes precedence over cancellation; either case shows an alert and
                    // returns without touching the list.
                    if (e.Error != null)
                    {

                        backMessage = e.Error.Message;
                    }
                    else if (e.Cancelled)
                    {
                        backMessage = "Cancelled";
                    }
                    if (!String.IsNullOrEmpty(backMessage))
                    {
                        await DisplayAlert("Info", backMessage, "OK");
                        return;
                    }

                    if (e.Result != null)
                    {

                        // Results are appended, so they add to whatever the collection already
                        // holds; a refresh empties it first.
                        foreach (var faqdata in e.Result)
                        {
                            faqData.Add(faqdata);
                        }
                        ListViewOfFAQList.ItemsSource = faqData;
                    }
                    else if (e.Result == null)
                    {
                        // Only a null result shows this toast; an empty collection binds an empty
                        // list with no message.
                        UserDialogs.Instance.Toast("No FAQ Found.");
                    }



                });
            }
            catch (Exception)
            {
            }
        }
    }
}
