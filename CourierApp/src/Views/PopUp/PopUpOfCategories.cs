/*
 * Shows a popup that lists product categories fetched from a remote product service, lets the user
 * pick one, and broadcasts the pick through MessagingCenter. The constructor builds the frame,
 * header, list and Submit button, then starts a fetch. GetProductCategories issues an asynchronous
 * call, and its completion handler moves to the main thread and appends the results into the
 * shared observable collection the list shows. Row taps toggle a single-selection flag across that
 * collection and record the chosen item in categorySelected. Submit sends that item under
 * "selectedCategory" and closes the popup, while the cancel icon closes it without sending
 * anything.
 */
using CarouselView.FormsPlugin.Abstractions;
using CourierApp.AppData;
using CourierApp.CustomRenders;
using CourierApp.ProductService;
using FFImageLoading.Forms;
using Rg.Plugins.Popup.Services;
using MelteRia.Security;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Grid = Xamarin.Forms.Grid;   

namespace CourierApp.Views.PopUp
{
    public class PopUpOfCategories : Rg.Plugins.Popup.Pages.PopupPage
    {
        private ListView ListViewOfCategories;

        private Grid GridForCategoryList;

        private Label LabelCategoryName;

        private Image ImageCheckBox;
        private AppConfig appConfig = new AppConfig();
        private ProductClient productClient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
        /// <summary>
        /// Page index passed to the service; the refresh command resets it to zero.
        /// </summary>
        private int pages;
        /// <summary>
        /// Page size passed to the service; each request assigns 10 here as it builds its
        /// arguments.
        /// </summary>
        private int pagesizes;
        /// <summary>
        /// Holds every fetched category and serves as the list's ItemsSource; fetch results are
        /// appended to it, and selection clears flags across all of its items.
        /// </summary>
        private ObservableCollection<ProductCategory> productcategoryObservableCollection = new ObservableCollection<ProductCategory>();
        /// <summary>
        /// Starts as an empty category rather than null, so pressing Submit without picking
        /// anything still sends a non-null value.
        /// </summary>
        private ProductCategory categorySelected = new ProductCategory();
        public ProductFilterOptions filter = new ProductFilterOptions();
        private ListView ListViewOfategories;

        public PopUpOfCategories()
        {

            CustomFrame customFrame = new CustomFrame
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                CornerRadius = 13,
                Margin = new Thickness(25, 0, 25, 0),
                Content = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,
                }
            };

            var stackLayout = customFrame.Content as StackLayout;

            // The negative margins pull the coloured header outward past the surrounding layout's
            // edges so it spans the full width of the card.
            CustomFrame headerUpperFrame = new CustomFrame { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Start, CornerRadius = 13, BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor), Margin = new Thickness(-20, -20, -20, 0) };
            stackLayout.Children.Add(headerUpperFrame);

            var headerStackLayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Start,
                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                Margin = new Thickness(-20, -35, -20, 0)
            };

            headerUpperFrame.Content = headerStackLayout;

            Label labelForCategories = new Label
            {
                Text = "Categories",
                TextColor = Color.White,
                FontSize = 18,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(30, -7, 0, 0)
            };

            Image imageBackToPreviousPageTapGesture = new Image
            {
                Source = Device.OnPlatform("Icons/" + "cancel.png", "cancel.png", "Icons/" + "cancel.png"),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                HeightRequest = 31,
                Margin = new Thickness(0, -7, 0, 0)
            };

            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += ImageBackToPreviousPageTapGesture_Tapped;
            imageBackToPreviousPageTapGesture.GestureRecognizers.Add(tapGestureRecognizer);

            headerStackLayout.Children.Add(labelForCategories);
            headerStackLayout.Children.Add(imageBackToPreviousPageTapGesture);

            ListViewOfategories = new ListView()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true,
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                IsPullToRefreshEnabled = true,
                ItemTemplate = new DataTemplate(() =>
                {
                    var lytCategoryNameAndCheckBox = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(0, 5, 0, 5),
                        Spacing = 0,
                        BackgroundColor = Color.Transparent,
                        Orientation = StackOrientation.Horizontal
                    };

                    var lblCategoryName = new Label
                    {
                        HorizontalOptions = LayoutOptions.Center,
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                        LineBreakMode = LineBreakMode.WordWrap,
                        VerticalOptions = LayoutOptions.Center,
                        Margin = new Thickness(10, 0, 10, 0)
                    };

                    // Each row shows the category's Name and, on the right, a check image whose
                    // visibility is bound to the category's Selected flag.
                    lblCategoryName.SetBinding(Label.TextProperty, "Name");

                    ImageCheckBox = new Image
                    {
                        Source = "checkAddress.png",
                        Aspect = Aspect.AspectFit,
                        HeightRequest = 28,
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        Margin = new Thickness(0, 0, 20, 0)

                    };

                    ImageCheckBox.SetBinding(Image.IsVisibleProperty, "Selected");

                    lytCategoryNameAndCheckBox.Children.Add(lblCategoryName);
                    lytCategoryNameAndCheckBox.Children.Add(ImageCheckBox);

                    return new ViewCell { View = lytCategoryNameAndCheckBox };
                })
            };

            ListViewOfategories.ItemAppearing += ListViewOfategories_ItemAppearing;
            ListViewOfategories.ItemSelected += ListViewOfategories_ItemSelected;

            // Clears the items and page index, then asks for the first page again; because the
            // request is asynchronous, IsRefreshing is turned off before the new results arrive,
            // and the completion handler fills the list later.
            ListViewOfategories.RefreshCommand = new Command(() =>
            {
                ListViewOfategories.ClearValue(ListView.ItemsSourceProperty);
                productcategoryObservableCollection.Clear();
                pages = 0;
                GetProductCategories();
                ListViewOfategories.ItemsSource = productcategoryObservableCollection;
                ListViewOfategories.IsRefreshing = false;
            });

            RoundedButton buttonSubmit = new RoundedButton
            {
                Text = "SUBMIT",
                TextColor = Color.White,
                FontSize = 16,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 40,
                BorderRadius = 10,
                BorderWidth = 5,
                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                Margin = new Thickness(0, 0, 0, -15)

            };
            buttonSubmit.Clicked += ButtonSubmit_Clicked;

            stackLayout.Children.Add(headerStackLayout);
            stackLayout.Children.Add(ListViewOfategories);
            stackLayout.Children.Add(buttonSubmit);

            this.Content = customFrame;


               // Runs after the list exists, because the completion handler assigns the fetched
               // items to ListViewOfategories.
               GetProductCategories();

        }

        /// <summary>
        /// Works as a single-choice toggle: tapping the checked row unchecks it and resets
        /// categorySelected to an empty category, while tapping any other row unchecks all rows and
        /// checks that one.
        /// </summary>
        private void ListViewOfategories_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem != null)
            {
                categorySelected = e.SelectedItem as ProductCategory;

                if (categorySelected == null)
                {
                    return;
                }

                if (categorySelected.Selected)
                {
                    categorySelected.Selected = false;
                    categorySelected = new ProductCategory();
                    // Clearing SelectedItem removes the list's own highlight so the same row can
                    // be tapped again; this raises ItemSelected once more with a null item, which
                    // the outer null check ignores.
                    ListViewOfategories.SelectedItem = null;
                }
                else
                {
                    foreach (ProductCategory item in productcategoryObservableCollection)
                    {
                        item.Selected = false;
                    }

                    categorySelected.Selected = true;
                    ListViewOfategories.SelectedItem = null;
                }

            }
        }

        private void ListViewOfategories_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
        }

        async void ButtonSubmit_Clicked(object sender, EventArgs e)
        {
            // The message is sent before the popup is popped, so subscribers get the category
            // while the popup is still on the stack.
            SendDataBack();
            await PopupNavigation.PopAsync(true);
        }

        public void SendDataBack()
        {
            try
            {
                // Subscribers must listen with the <object, ProductCategory> type pair and the
                // "selectedCategory" message to receive this; any exception from sending is
                // swallowed.
                MessagingCenter.Send<object, ProductCategory>(new object(), "selectedCategory", categorySelected);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Nothing is requested when the network manager reports no connection, so the list stays
        /// as it was and no alert is shown.
        /// </summary>
        public void GetProductCategories()
        {
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                ProductClient productClient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                // A new client is created for each request; the completion handler detaches itself
                // from the client and closes it once the call finishes.
                productClient.GetCategoriesAsync(MelteRia.Security.App.GetAppID(), pages, pagesizes = 10, MelteRia.Security.App.GetAppToken());
                productClient.GetCategoriesCompleted += ProductClient_GetCategoriesCompleted;
            }
        }

        private void ProductClient_GetCategoriesCompleted(object sender, GetCategoriesCompletedEventArgs e)
        {    
            try
            {
                ProductClient completedClient = sender as ProductClient;
                if (completedClient != null)
                {
                    // Unsubscribing and closing here makes each client deliver one completion and
                    // release its channel.
                    completedClient.GetCategoriesCompleted -= ProductClient_GetCategoriesCompleted;
                    completedClient.CloseAsync();
                }
                // The UI updates run through the main-thread dispatcher, because the list and the
                // alert must be updated on the UI thread.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    string msg = null;
                    // An error takes priority over cancellation; either one is shown as an alert
                    // and the results are skipped.
                    if (e.Error != null)
                    {
                        msg = e.Error.Message;
                    }
                    else if (e.Cancelled)
                    {
                        msg = "Cancelled";
                    }
                    if (!string.IsNullOrEmpty(msg))
                    {
                        await DisplayAlert("Info", msg, "OK");
                    }
                    else if (e.Result != null)
                    {
                        // Results are appended rather than replacing the list, so earlier pages
                        // stay; the refresh command clears the collection first when a fresh list
                        // is needed.
                        foreach (ProductCategory category in e.Result)
                        {
                           productcategoryObservableCollection.Add(category);
                        }
                                                  
                        // Reassigning ItemsSource puts the collection back on the list after the
                        // refresh command has cleared the binding.
                        ListViewOfategories.ItemsSource = productcategoryObservableCollection;
                    }
                });
            }
            catch (Exception)
            {
             }
        }

        private void ImageBackToPreviousPageTapGesture_Tapped(object sender, EventArgs e)
        {
            // Closes without calling SendDataBack, so no category is broadcast; the pop is not
            // awaited.
            PopupNavigation.PopAsync(true);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the hardware back press, so the popup stays open and can
            // only be closed through the cancel icon or Submit.
            return true;
        }

        protected override bool OnBackgroundClicked()
        {
            // Keeps the base popup's handling of taps outside the card.
            return base.OnBackgroundClicked();
        }
    }
}
