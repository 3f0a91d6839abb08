/*
 * Shows product categories as a tilted, gold-backed list of full-width images fetched from the
 * product web service. The constructor builds the layout and an inline item template, then
 * requests the first page of up to 10 categories. The completion handler runs on the UI thread and
 * swaps the list's collection for the returned one. The toolbar item is wired to a handler that
 * takes no action.
 */
using CourierApp.AppData;
using CourierApp.ProductService;
using FFImageLoading.Forms;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace CourierApp.Views.Category
{
    class Category3 : ContentPage
    {
        AppConfig appConfig = new AppConfig();
        double widths;
        ObservableCollection<ProductCategory> Categories = new ObservableCollection<ProductCategory>();
        ListView ListViewOfCategory;
        /// <summary>
        /// Only read in this class, so every request asks for page 0 with up to 10 items.
        /// </summary>
        int page = 0;
        int pagesize = 10;

        public Category3()
        {
            this.Title = "Category";
            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());
            ToolbarItem toolbarItem = new ToolbarItem()
            {
                Text = "category",

            };
            toolbarItem.Clicked += BtnCart_Clicked;
            this.ToolbarItems.Add(toolbarItem);

            StackLayout st = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                Margin = 0,
                Padding=new Thickness(15,10)
            };

            // The rotations and shift tilt the whole list as one unit; individual rows are not
            // transformed.
            ListViewOfCategory = new ListView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasUnevenRows = true,
                SeparatorVisibility = SeparatorVisibility.None,
                RotationX = 10,
                RotationY = -20,
                TranslationX = -20,

                BackgroundColor = Color.Gold,
                ItemTemplate = new DataTemplate(() =>
                {
                    var grid = new Grid
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        BackgroundColor = Color.AliceBlue,
                        RowDefinitions = new RowDefinitionCollection
                         {
                            new RowDefinition { Height = new GridLength (1, GridUnitType.Star)  },
                          },
                        ColumnDefinitions = new ColumnDefinitionCollection
                         {
                            new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) },
                            
                          },
                    };



                    var imgProduct = new CachedImage()
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Aspect = Aspect.AspectFill,
                        DownsampleToViewSize = true,
                        RetryCount = 3,
                        RetryDelay = 250,
                        HeightRequest = widths / 2,
                        TransparencyEnabled = false,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        LoadingPlaceholder = Device.OnPlatform<string>("Icons/loading.png", "loading", "Icons/loading.png"),
                        ErrorPlaceholder = Device.OnPlatform<string>("Icons/error.png", "error", "Icons/error.png"),
                    };
                    // Binds to the "Image" property of the row's item.
                    imgProduct.SetBinding(CachedImage.SourceProperty, "Image");


                    grid.Children.Add(imgProduct, 0, 0);

                    return new ViewCell { View = grid };
                }),
            };

            st.Children.Add(ListViewOfCategory);

            Content = st;


            GetProductCategories();
        }

        private void BtnCart_Clicked(object sender, EventArgs e)
        {
        }

        protected override void OnAppearing()
        {

            base.OnAppearing();
        }


        #region Get Category list


        /// <summary>
        /// Get Product Categories
        /// </summary>
        public void GetProductCategories()
        {

            // When the device is offline the request is skipped, leaving the list empty.
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {

                Acr.UserDialogs.UserDialogs.Instance.ShowLoading("Loading..");

                var instance = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                instance.GetCategoriesAsync(MelteRia.Security.App.GetAppID(), page, pagesize, MelteRia.Security.App.GetAppToken());
                // The completion handler is attached to this client instance only.
                instance.GetCategoriesCompleted += ProductClient_GetAllCategoriesCompleted;
            }

        }

        private void ProductClient_GetAllCategoriesCompleted(object sender, GetCategoriesCompletedEventArgs e)
        {
            try
            {
                // The dialog and list work is posted to the main thread; the surrounding catch
                // covers only the posting.
                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                {
                    string info = null;
                    if (e.Error != null)
                    {

                        info = e.Error.Message;
                    }
                    else if (e.Cancelled)
                    {
                        info = "Cancelled";
                    }
                    // An error or a cancellation hides the loader and shows its message; no list
                    // update happens on that path.
                    if (!string.IsNullOrEmpty(info))
                    {
                        Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                        await DisplayAlert("Info", info, "OK");
                    }
                    else
                    {
                        if (e.Result != null)
                        {
                            // The returned collection replaces the field rather than being
                            // appended to, so the list shows only the latest result.
                            Categories = e.Result;
                            ListViewOfCategory.ItemsSource = Categories;
                        }

                    }
                    // The loader is hidden again whichever branch ran.
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();


                });
            }
            catch (Exception)
            {
            }

        }
        #endregion
    }
}
