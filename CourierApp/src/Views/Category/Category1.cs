/*
 * Shows product categories as image cards with names, requesting one page of 40 when the page is
 * built. GetProductCategories starts a service call, and its completion, marshalled to the UI
 * thread, replaces Categories with the returned collection and binds it to the list. Selecting a
 * card opens OtherCategoryStore for that category, and the toolbar button opens CategoryPage1.
 * Each card nests one coloured layout inside another, and the inner layout's 1.5 margin leaves a
 * thin outline, while negative margins push the image out past that frame.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;
using CourierApp.ProductService;
using CourierApp.Views.Store;
using CourierApp.AppData;
using Rg.Plugins.Popup.Services;
using Acr.UserDialogs;
using CarouselView.FormsPlugin.Abstractions;

namespace CourierApp.Views.Category
{
    class Category1 : ContentPage
    {
        ListView ListViewOfCategory;
        double widths;
        /// <summary>
        /// Advanced after every completion that has no error or cancellation, even when the result
        /// is null.
        /// </summary>
        int pages;
        /// <summary>
        /// Replaced by each result rather than appended to, unlike a collection that grows across
        /// pages.
        /// </summary>
        ObservableCollection<ProductCategory> Categories = new ObservableCollection<ProductCategory>();
        AppConfig appConfig = new AppConfig();
        /// <summary>
        /// Number of categories asked for in the request.
        /// </summary>
        int pagesizes = 40;

        public Category1()
        {
            // Must be set before the item template runs, because each card's image height is
            // derived from it.
            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());
            Title = "Categories";

            //--------------------------ICON IMAGE FOR TAB--------------
            Icon = Device.OnPlatform("Icons/categoryTab.png", "categoryTab.png", "Icons/categoryTab.png");

            //Toolbar button in category homepage
            var btnCart = new ToolbarItem
            {
                Icon = Device.OnPlatform("Icons/morecategory.png", "morecategory", "Icons/morecategory.png")
            };
            btnCart.Clicked += BtnCart_Clicked;
            ToolbarItems.Add(btnCart);

            // One star-sized row; both children are placed in cell (0,0) and overlap.
            Grid MainGrid = new Grid
            {
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                BackgroundColor = Color.White
            };

            MainGrid.RowDefinitions = new RowDefinitionCollection {
                new RowDefinition { Height = new GridLength(1, GridUnitType.Star)}
            };

            //Reduce the top line inside the category items
            StackLayout stackLayout1 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                HeightRequest = 20,
                BackgroundColor = Color.White,
                Margin = 0
            };


            //Category list for every item
            ListViewOfCategory = new ListView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasUnevenRows = true,
                Margin = new Thickness(10, -10, 10, 0),
                SeparatorVisibility = SeparatorVisibility.None,
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor)
            };

            // The factory runs once per cell, nesting SubMainStackLayout, stackLayout02,
            // stackLayout01 and then the image and text row.
            ListViewOfCategory.ItemTemplate = new DataTemplate(() =>
            {
                var SubMainStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor)
                };
                // The margin leaves gaps of 50 left, 60 top, 30 right and 10 bottom around the
                // card, and the image reaches into the top and left gaps.
                var stackLayout02 = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                    Margin = new Thickness(50, 60, 30, 10)
                };

                // The 1.5 inset on every side lets stackLayout02's DailyDeal colour show through
                // as a thin border.
                var stackLayout01 = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                    Margin = new Thickness(1.5),
                };

                // The margins of -30 on the left and -50 on the top extend the image past
                // stackLayout01. Its height is widths / 2.2, so a width of 360 gives about 163.6.
                // Failed loads are retried 3 times, 250 ms apart, before the error placeholder is
                // shown.
                var image = new FFImageLoading.Forms.CachedImage
                {
                    Margin = new Thickness(-30, -50, 20, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Opacity = 1,
                    RetryCount = 3,
                    HeightRequest = widths / 2.2,
                    RetryDelay = 250,
                    Aspect = Aspect.AspectFill,
                    TransparencyEnabled = false,
                    LoadingPlaceholder =
                           Device.OnPlatform("Icons/loading.png",
                                             "loading",
                                             "Icons/loading.png"),
                    ErrorPlaceholder =
                           Device.OnPlatform("Icons/error.png",
                                             "error",
                                             "Icons/error.png"),
                    DownsampleToViewSize = true

                };
                // Image source comes from each category's Image property.
                image.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, "Image");  //Image
                //-------------------------------------------

                var stackLayoutText = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.End,
                    BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                    Margin = new Thickness(20, 0, 20, 0)
                };


                //-------------- Label For Category Items
                var LabelCategoryName = new Label()
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0, 0, 0, 10),
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    TextColor = Color.FromHex(AppSettings.DailyDealBackgroundColor)

                };
                LabelCategoryName.SetBinding(Label.TextProperty, "Name");  //Product Name

                var LabelRate = new Label()
                {
                    Text = ">",
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0, 0, 0, 10),
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    TextColor = Color.FromHex("#000000"),
                    FontAttributes = FontAttributes.Bold

                };

                // Only the name label goes into the text row, below the image.
                stackLayoutText.Children.Add(LabelCategoryName);
                stackLayout01.Children.Add(image);
                stackLayout01.Children.Add(stackLayoutText);
                stackLayout02.Children.Add(stackLayout01);
                SubMainStackLayout.Children.Add(stackLayout02);

                return new ViewCell { View = SubMainStackLayout };
            });

            //selected item event
            ListViewOfCategory.ItemSelected += ListViewOfCategory_ItemSelected;

            // The white 20-high strip is added first, so the list added next in the same cell is
            // drawn over it.
            MainGrid.Children.Add(stackLayout1, 0, 0);

            // The list's -10 top margin pulls it up over that strip.
            MainGrid.Children.Add(ListViewOfCategory, 0, 0);

            Content = MainGrid;

            // The only request made by this page; nothing here triggers further pages.
            GetProductCategories();
        }

        //When Item selected in List View
        private async void ListViewOfCategory_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                // Clearing SelectedItem raises ItemSelected again with no selection; this check
                // makes that second call do nothing.
                if (ListViewOfCategory.SelectedItem != null)
                {
                    var catg = e.SelectedItem as ProductCategory;
                    
                    // A failed cast or navigation is caught below, and the selection is still
                    // cleared.
                    await Navigation.PushAsync(new OtherCategoryStore(catg.Id, null));
                    ListViewOfCategory.SelectedItem = null;
                }
            }
            catch (Exception ex)
            {

            }

            // Clearing the selection lets the same card be tapped again, since ItemSelected fires
            // only on a change.
            ListViewOfCategory.SelectedItem = null;
        }

        /// <summary>
        /// Returning false leaves the back button to its default handling, the same as not
        /// overriding it.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {

            return false;
        }

       
        //Click Toolbar Event
        private void BtnCart_Clicked(object sender, EventArgs e)
        {
            // Not awaited, so a navigation failure goes unobserved here.
            Navigation.PushAsync(new CategoryPage1());
        }

        //to Get Method for Product Categories
        public void GetProductCategories()
        {
            // When offline, no request is made and no loading indicator is shown.
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                UserDialogs.Instance.ShowLoading("Loading..");
                // Each call uses a new client; the completion handler unsubscribes from it and
                // aborts it.
                ProductClient _productClient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);

                _productClient.GetCategoriesAsync(MelteRia.Security.App.GetAppID(), pages, pagesizes, MelteRia.Security.App.GetAppToken());

                _productClient.GetCategoriesCompleted += ProductClient_GetAllCategoriesCompleted;
            }
        }

        //After complete get method executes this method
        private void ProductClient_GetAllCategoriesCompleted(object sender, GetCategoriesCompletedEventArgs e)
        {
            try
            {
                var completedClient = sender as ProductClient;
                if (completedClient != null)
                {
                    // Unsubscribing drops the client's reference to this page, and Abort ends the
                    // channel at once rather than closing it gracefully.
                    completedClient.GetCategoriesCompleted -= ProductClient_GetAllCategoriesCompleted;
                    completedClient.Abort();
                }
                // List and dialog updates are marshalled to the UI thread. Exceptions inside this
                // lambda happen after the surrounding try has finished, so that try does not catch
                // them.
                Device.BeginInvokeOnMainThread(async () =>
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

                    if (!String.IsNullOrEmpty(errorMessage))
                    {
                        UserDialogs.Instance.HideLoading();
                        await DisplayAlert("Info", errorMessage, "OK");
                    }
                    else
                    {
                        if (e.Result != null)
                        {
                            // Rebinds the list to the returned collection, so any rows shown
                            // earlier are replaced rather than kept.
                            Categories = e.Result;
                            ListViewOfCategory.ItemsSource = Categories;
                        }
                        pages++;
                        // The loading indicator is also hidden when the result is null, leaving
                        // the list unchanged.
                        UserDialogs.Instance.HideLoading();
                    }
                });
            }
            catch (System.Exception ex)
            {
            }
        }
    }
}
