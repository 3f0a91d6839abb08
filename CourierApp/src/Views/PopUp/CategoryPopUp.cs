/*
 * Shows a popup that loads every product category page by page, lets the user tick any number of
 * them and hands the full list back through the messaging centre. The constructor builds the
 * header, list and button, then calls GetProductCategories. Each completed call adds its page to
 * the bound collection and, when the page was full, asks for the next. Tapping a row flips that
 * category's Selected flag, which drives its check image. SUBMIT sends the collection under
 * "SendCategory" and closes the popup; the cancel image closes it without sending.
 */
using System;
using System.Collections.ObjectModel;
using CourierApp.ProductService;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace CourierApp.Views.PopUp
{
    /// <summary>
    /// FilterPopup's category chooser: lists every category, each tap selects or unselects one,
    /// and SUBMIT sends the whole list through "SendCategory" (the receiver keeps the selected
    /// ones).
    /// </summary>
    public class CategoryPopUp : PopupPage
    {
        ListView ListViewOfCategories;
        /// <summary>
        /// Serves both as the list's source and as the payload SUBMIT sends, so the receiver gets
        /// every loaded category with its Selected flag, ticked or not.
        /// </summary>
        ObservableCollection<ProductCategory> productcategoryObservableCollection = new ObservableCollection<ProductCategory>();
        /// <summary>
        /// Page index for the next category request; starts at 0 and is raised only after a full
        /// page.
        /// </summary>
        int pages;
        /// <summary>
        /// Page size; a reply with exactly this many items is taken to mean more may follow.
        /// </summary>
        int pagesizes = 40;

        public CategoryPopUp()
        {
            var imageBackTapGesture = new TapGestureRecognizer();
            imageBackTapGesture.Tapped += ImageBackToPreviousPageTapGesture_Tapped;

            ListViewOfCategories = new ListView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true,
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                ItemsSource = productcategoryObservableCollection,
                ItemTemplate = new DataTemplate(() =>
                {
                    var lblCategoryName = new Label
                    {
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                        Margin = new Thickness(10, 0, 10, 0)
                    };
                    lblCategoryName.SetBinding(Label.TextProperty, "Name");

                    var imageCheckBox = new Image
                    {
                        Source = "checkAddress.png",
                        Aspect = Aspect.AspectFit,
                        HeightRequest = 28,
                        HorizontalOptions = LayoutOptions.End,
                        VerticalOptions = LayoutOptions.Center,
                        Margin = new Thickness(0, 0, 20, 0)
                    };
                    // The tick is bound to the row's Selected flag, so it shows only for selected
                    // categories.
                    imageCheckBox.SetBinding(Image.IsVisibleProperty, "Selected");

                    return new ViewCell
                    {
                        View = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            Padding = new Thickness(0, 5, 0, 5),
                            Children = { lblCategoryName, imageCheckBox }
                        }
                    };
                })
            };
            ListViewOfCategories.ItemSelected += ListViewOfCategories_ItemSelected;

            Button buttonSubmit = new Button
            {
                Text = "SUBMIT",
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor)
            };
            buttonSubmit.Clicked += ButtonSubmit_Clicked;

            this.Content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, BackgroundColor = Color.White, Margin = new Thickness(25, 0, 25, 0),
                Children =
                {
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal, VerticalOptions = LayoutOptions.Start, BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                        Children =
                        {
                            new Label{Text = "Categories", TextColor = Color.White, FontSize = 18, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.Start, FontAttributes = FontAttributes.Bold},
                            new Image
                            {
                                Source = "cancel.png", HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start, HeightRequest = 31,
                                GestureRecognizers =
                                {
                                    imageBackTapGesture
                                },
                            }
                        }
                    },
                    ListViewOfCategories,
                    buttonSubmit
                }
            };

            GetProductCategories();
        }

        private void ListViewOfCategories_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var category = e.SelectedItem as ProductCategory;
            if (category == null)
            {
                return;
            }
            // Each tap toggles the flag, so tapping a row twice leaves it unselected again.
            category.Selected = !category.Selected;
            // Clears the highlight so the same row can be tapped again; the resulting null
            // selection is stopped by the check above.
            ListViewOfCategories.SelectedItem = null;
        }

        async void ButtonSubmit_Clicked(object sender, EventArgs e)
        {
            // A fresh object is the sender, so subscribers cannot tell popups apart by sender; the
            // whole collection goes out, not only the ticked items.
            MessagingCenter.Send<object, ObservableCollection<ProductCategory>>(new object(), "SendCategory", productcategoryObservableCollection);
            // Closes only after Send has returned, so subscribers have already handled the list
            // when the popup leaves.
            await PopupNavigation.PopAsync(true);
        }

        public void GetProductCategories()
        {
            // When offline, no request is made and no message is shown; the list keeps whatever it
            // already holds.
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                ProductClient productClient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                productClient.GetCategoriesAsync(MelteRia.Security.App.GetAppID(), pages, pagesizes, MelteRia.Security.App.GetAppToken());
                productClient.GetCategoriesCompleted += ProductClient_GetCategoriesCompleted;
            }
        }

        private void ProductClient_GetCategoriesCompleted(object sender, GetCategoriesCompletedEventArgs e)
        {
            ProductClient completedClient = sender as ProductClient;
            if (completedClient != null)
            {
                // Each request uses its own client, so the handler detaches itself and closes that
                // client once the reply arrives.
                completedClient.GetCategoriesCompleted -= ProductClient_GetCategoriesCompleted;
                completedClient.CloseAsync();
            }
            Device.BeginInvokeOnMainThread(async () =>
            {
                string msg = null;
                // An error takes precedence over cancellation; either one shows an alert and stops
                // the paging.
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
                    foreach (ProductCategory category in e.Result)
                    {
                        // Every loaded category starts unselected, whatever value the service
                        // sent.
                        category.Selected = false;
                        productcategoryObservableCollection.Add(category);
                    }
                    // A full page means there may be more: ask for the next one.
                    if (e.Result.Count == pagesizes)
                    {
                        // Example: 40 items back for page 0 move pages to 1 and ask again; a later
                        // reply of 12 items adds them and stops the chain.
                        pages++;
                        GetProductCategories();
                    }
                }
            });
        }

        private void ImageBackToPreviousPageTapGesture_Tapped(object sender, EventArgs e)
        {
            // Closing here sends no message, so ticks made in this popup are not passed on.
            PopupNavigation.PopAsync(true);
        }
    }
}
