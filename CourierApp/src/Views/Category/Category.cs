/*
 * Shows product categories as a list of tappable rows and loads more rows as the user scrolls. The
 * constructor builds the list and requests the first page. ProductClient_GetCategoriesCompleted
 * then runs on the UI thread, appends the returned rows to Categories and advances pages.
 * ListViewOfCategory_ItemAppearing requests the next page when the last row comes into view, and
 * isLoading stops it from doing so while a request is pending. Tapping a row opens
 * OtherCategoryStore for that category, and the toolbar button opens Category2.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using CourierApp.ProductService;
using CourierApp.Views.Store;
using CourierApp.AppData;
using Rg.Plugins.Popup.Extensions;
using Acr.UserDialogs;
using CarouselView.FormsPlugin.Abstractions;
using Rg.Plugins.Popup.Services;

namespace CourierApp.Views.Category
{
    class Category : ContentPage
    {
        /// <summary>
        /// Holds every page loaded so far; new pages are appended, never replaced, and this same
        /// instance stays bound to the list.
        /// </summary>
        ObservableCollection<ProductCategory> Categories = new ObservableCollection<ProductCategory>();

        AppConfig appConfig = new AppConfig();
        /// <summary>
        /// Number of categories asked for per request, sent together with pages to
        /// GetCategoriesAsync.
        /// </summary>
        int pagesizes = 30;

        double widths;
        /// <summary>
        /// These two fields are reassigned every time the item template builds a cell, so they
        /// refer only to the most recently created row.
        /// </summary>
        Label LabelCategoryName;
        StackLayout SubMainStackLayout;
        /// <summary>
        /// Zero-based page index sent to the service; it is incremented only when a page comes back
        /// with a non-null result, so a failed load asks for the same page again.
        /// </summary>
        int pages;
        /// <summary>
        /// True from the start of a request until its completion runs on the UI thread;
        /// ItemAppearing checks it so it does not start a second page request while one is pending.
        /// </summary>
        bool isLoading;
        ListView ListViewOfCategory;

        public Category()
        {
            Title = "Category";
            //--------------------------ICON IMAGE FOR TAB--------------
            Icon = Device.OnPlatform("Icons/categoryTab.png", "categoryTab.png", "Icons/categoryTab.png");


            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());


            //Toolbar button in category homepage
            var btnCart = new ToolbarItem
            {
                Icon = Device.OnPlatform("Icons/morecategory.png", "morecategory", "Icons/morecategory.png")
            };
            btnCart.Clicked += BtnCart_Clicked;
            ToolbarItems.Add(btnCart);



            StackLayout MainStackLayouts = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                Margin = 0
            };

            //Category list for every item
            ListViewOfCategory = new ListView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasUnevenRows = true,
                SeparatorVisibility = SeparatorVisibility.Default,
            };

            // The factory runs once per created cell, building a padded row that holds a single
            // name label.
            ListViewOfCategory.ItemTemplate = new DataTemplate(() =>
            {
                SubMainStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.Transparent,
                    Padding = new Thickness(10,20),
                    Spacing = 5
                };
                // Description and TextColor's source ParentCategoryId are string properties that
                // carry hex colour strings written in the completion handler, so row colours come
                // from the loaded data.
                SubMainStackLayout.SetBinding(VisualElement.BackgroundColorProperty, "Description");

                LabelCategoryName = new Label()
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.FromHex("#0C0C11"),
                    VerticalOptions= LayoutOptions.FillAndExpand,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                };
                LabelCategoryName.SetBinding(Label.TextProperty, "Name");
                LabelCategoryName.SetBinding(Label.TextColorProperty, "ParentCategoryId");

                SubMainStackLayout.Children.Add(LabelCategoryName);

                return new ViewCell { View = SubMainStackLayout };
            });

            //selected item event
            ListViewOfCategory.ItemSelected += ListViewOfCategory_ItemSelected;

            // Drives incremental loading by reporting each row as it scrolls into view.
            ListViewOfCategory.ItemAppearing += ListViewOfCategory_ItemAppearing;

            MainStackLayouts.Children.Add(ListViewOfCategory);


            Content = MainStackLayouts;

            // Requests the first page (pages is 0) straight away; later pages come only from
            // ItemAppearing.
            GetProductCategories();


        }

        private void ListViewOfCategory_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            try
            {
                // Fewer than 29 loaded rows means the first page came back short, so nothing more
                // is requested. For example, a first page of 12 never loads again, but with 30
                // rows the 30th row appearing triggers page 1.
                if (Categories.Count < 29)
                {
                    return;
                }
                // Compares by reference with the last loaded row, so only the final row starts the
                // next load.
                if (!isLoading && e.Item == Categories[Categories.Count - 1])
                {
                    GetProductCategories();
                }
            }catch(Exception ex)
            {

            }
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
                    
                    // Any exception from the cast or the navigation is caught below, and the
                    // selection is still cleared at the end.
                    await Navigation.PushAsync(new OtherCategoryStore(catg.Id, null));
                    ListViewOfCategory.SelectedItem = null;
                }
            }
            catch (Exception ex)
            {

            }
            // Clearing the selection lets the same row be tapped again, since ItemSelected fires
            // only when the selection changes.
            ListViewOfCategory.SelectedItem = null;
        }
       
        //Click Toolbar Event
        private void BtnCart_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new Category2());
        }

        //Page Appearing Event
        protected override void OnAppearing()
        {
            base.OnAppearing();
            

        }

        //to Get Method for Product Categories
        public void GetProductCategories()
        {
            // When offline, nothing is requested and isLoading keeps its current value.
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                isLoading = true;
                UserDialogs.Instance.ShowLoading("Loading..");
                // Each request uses a new client, which the completion handler closes.
                ProductClient _productClient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);

                _productClient.GetCategoriesAsync(MelteRia.Security.App.GetAppID(), pages, pagesizes, MelteRia.Security.App.GetAppToken());

                _productClient.GetCategoriesCompleted += ProductClient_GetCategoriesCompleted;

            }

           
        }

        //After complete get method executes this method
        private void ProductClient_GetCategoriesCompleted(object sender, GetCategoriesCompletedEventArgs e)
        {
            try
            {
                (sender as ProductClient)?.CloseAsync();
                // Collection, list and dialog updates are marshalled to the UI thread. The try
                // covers only closing the client and queueing this lambda, so exceptions inside
                // the lambda happen later, outside it.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Cleared before the error check so that a failed page does not block later
                    // scroll-triggered loads.
                    isLoading = false;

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
                            int count = 0;
                            // count numbers the rows of this page from 1, and both branches assign
                            // the same background and text colour strings to every row.
                            foreach (var cat in e.Result)
                            {
                                count++;
                                if (count % 2 == 0)
                                {
                                    cat.Description = "#ffffff";
                                    cat.ParentCategoryId = "#ea2618";
                                }
                                else
                                {
                                    cat.Description = "#ffffff";
                                    cat.ParentCategoryId = "#ea2618";
                                }
                                Categories.Add(cat);


                            }
                            // After the first page this is the same collection, so new rows also
                            // appear through its change notifications.
                            ListViewOfCategory.ItemsSource = Categories;
                            pages++;
                        }
                        // The loading indicator is also hidden when the result is null, in which
                        // case pages is not advanced.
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
