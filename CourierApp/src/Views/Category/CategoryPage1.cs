/*
 * Shows every product category by name in a list and loads the categories from the product service
 * one page at a time. The constructor builds the list bound to Categories and starts the first
 * request. Each completed page is appended on the main thread, and when it came back full the next
 * page is requested, so the whole set arrives as a chain of calls. Choosing a row opens that
 * category's store page.
 */
using System;
using System.Collections.ObjectModel;
using Acr.UserDialogs;
using CourierApp.ProductService;
using CourierApp.Views.Store;
using Xamarin.Forms;

namespace CourierApp.Views.Category
{
    /// <summary>
    /// Category1's "more categories" page: every category by name in one list; choosing one opens
    /// its products as Category1 does.
    /// </summary>
    class CategoryPage1 : ContentPage
    {
        ListView ListViewOfCategory;
        /// <summary>
        /// Bound as the list's ItemsSource, so each Add in the completion handler shows a new row
        /// at once.
        /// </summary>
        ObservableCollection<ProductCategory> Categories = new ObservableCollection<ProductCategory>();
        /// <summary>
        /// Zero-based page index sent with each request; it is advanced only after a full page.
        /// </summary>
        int pages;
        /// <summary>
        /// A page of exactly this size is taken as a sign that more may follow.
        /// </summary>
        int pagesizes = 40;

        public CategoryPage1()
        {
            Title = "All Categories";

            ListViewOfCategory = new ListView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                ItemsSource = Categories,
                ItemTemplate = new DataTemplate(() =>
                {
                    var cell = new TextCell { TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor) };
                    cell.SetBinding(TextCell.TextProperty, "Name");
                    return cell;
                })
            };
            ListViewOfCategory.ItemSelected += ListViewOfCategory_ItemSelected;

            Content = ListViewOfCategory;

            GetProductCategories();
        }

        private async void ListViewOfCategory_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var catg = e.SelectedItem as ProductCategory;
            if (catg == null)
            {
                return;
            }
            // Clearing the selection raises ItemSelected again with null, which the check above
            // returns from. It also lets the same row be tapped again.
            ListViewOfCategory.SelectedItem = null;
            await Navigation.PushAsync(new OtherCategoryStore(catg.Id, null));
        }

        public void GetProductCategories()
        {
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                UserDialogs.Instance.ShowLoading("Loading..");
                // Each request uses a new client, and the completion handler is attached to that
                // client only.
                ProductClient productClient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                productClient.GetCategoriesAsync(MelteRia.Security.App.GetAppID(), pages, pagesizes, MelteRia.Security.App.GetAppToken());
                productClient.GetCategoriesCompleted += ProductClient_GetCategoriesCompleted;
            }
            else
            {
                UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
            }
        }

        private void ProductClient_GetCategoriesCompleted(object sender, GetCategoriesCompletedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Hides the loading dialog that GetProductCategories shows for each request,
                // before any error is shown.
                UserDialogs.Instance.HideLoading();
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
                else if (e.Result != null)
                {
                    foreach (var category in e.Result)
                    {
                        Categories.Add(category);
                    }
                    // A full page means there may be more: ask for the next one.
                    if (e.Result.Count == pagesizes)
                    {
                        // With 95 categories the calls return 40, 40 and 15 rows for pages 0, 1
                        // and 2, and the chain stops. With exactly 80, a third call returns none
                        // and the chain stops there.
                        pages++;
                        GetProductCategories();
                    }
                }
            });
        }
    }
}
