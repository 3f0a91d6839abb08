/*
 * Shows product categories in a paged list. The page builds a coloured header band and a ListView,
 * then asks the product web service for one page of 40 categories when the network is up. Results
 * are appended to a shared collection on the UI thread, and the page counter advances only after a
 * result arrives. DynamicTemplateLayout is a list cell that rebuilds its content on every binding
 * change; it picks one of two image views with mirrored margins by how often that cell has been
 * rebound. The toolbar item opens Category3.
 */
using System;
using System.Collections.ObjectModel;
using CourierApp.AppData;
using CourierApp.ProductService;
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace CourierApp.Views.Category
{
    /// <summary>
    /// DynamicTemplateLayout
    /// </summary>
    public class DynamicTemplateLayout : ViewCell
    {
        /// <summary>
        /// Source of the device width setting; it is read again on every binding change rather than
        /// cached.
        /// </summary>
        private AppConfig objAppConfig = new AppConfig();
        double heights;
        double widths;
        /// <summary>
        /// Counts binding changes on this cell instance; its parity decides which of the two image
        /// views the cell shows.
        /// </summary>
        int i = 0;

        /// <summary>
        /// OnBindingContextChanged
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            // Incremented before any early return, so a null binding still flips the parity.
            // Example: first bind gives i=1, which is odd, so dataImage is used; a second
            // rebinding of the same cell gives i=2 and dataImage2.
            i++;
            // The width drives HeightRequest below: a width of 360 gives images 180 high.
            widths = Convert.ToDouble(objAppConfig.GetSetting("DeviceWidth").ToString());
            base.OnBindingContextChanged();
            dynamic templateData = BindingContext as ProductCategory;
            // Returns only when BindingContext is null, since the cast then yields null too; a
            // non-ProductCategory context still builds the images.
            if (BindingContext == null && templateData == null) return;


            var dataImage = new CachedImage
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.AspectFill,
                DownsampleToViewSize = true,
                RetryCount = 3,
                RetryDelay = 250,
                HeightRequest = widths / 2,
                Margin = new Thickness(10, 2, 0, 2),
                TransparencyEnabled = false,
                VerticalOptions = LayoutOptions.FillAndExpand,
                LoadingPlaceholder = Device.OnPlatform<string>("Icons/loading.png", "loading", "Icons/loading.png"),
                ErrorPlaceholder = Device.OnPlatform<string>("Icons/error.png", "error", "Icons/error.png"),
            };
            // The "Image" path resolves against the cell's current BindingContext.
            dataImage.SetBinding(CachedImage.SourceProperty, "Image");

            var dataImage2 = new CachedImage
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.AspectFill,
                DownsampleToViewSize = true,
                RetryCount = 3,
                RetryDelay = 250,
                HeightRequest = widths / 2,
                Margin = new Thickness(0, 2, 10, 2),
                TransparencyEnabled = false,
                VerticalOptions = LayoutOptions.FillAndExpand,
                LoadingPlaceholder = Device.OnPlatform<string>("Icons/loading.png", "loading", "Icons/loading.png"),
                ErrorPlaceholder = Device.OnPlatform<string>("Icons/error.png", "error", "Icons/error.png"),
            };
            // Same source binding as dataImage; the two differ only in which side gets the 10-unit
            // margin.
            dataImage2.SetBinding(CachedImage.SourceProperty, "Image");


            StackLayout st = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,

            };

            // Odd counts put the 10-unit margin on the left and even counts on the right.
            if (i % 2 == 1)
                st.Children.Add(dataImage);
            else
                st.Children.Add(dataImage2);

            // A fresh StackLayout and image replace the cell's View on every binding change, so no
            // earlier controls are reused.
            View = st;


        }
    }

    class Category2 : ContentPage
    {
        AppConfig appConfig = new AppConfig();
        double widths;
        /// <summary>
        /// Accumulates every fetched page; each completion appends here instead of replacing the
        /// list.
        /// </summary>
        ObservableCollection<ProductCategory> Categories = new ObservableCollection<ProductCategory>();
        ListView ListViewOfCategory;
         /// <summary>
         /// Zero-based page index sent to the service, advanced after each result.
         /// </summary>
         int pages = 0;
        int pagesizes = 40;

        public Category2()
        {
            this.Title = "Category";
            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());
            ToolbarItem toolbarItem = new ToolbarItem
            {
                Text = "category",

            };
            toolbarItem.Clicked += BtnCart_Clicked;
            this.ToolbarItems.Add(toolbarItem);

            Grid grid = new Grid()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                BackgroundColor = Color.FromHex("#ebebeb"),
                ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star)  },
            },
                RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition { Height = new GridLength (50, GridUnitType.Absolute)  },
                new RowDefinition { Height= new  GridLength (1, GridUnitType.Star) },
            }
            };
            var st = new StackLayout()
            {

                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                Margin = new Thickness(20, 0)


            };

            var lbs = new Label
            {
                Text = "C A T E G O R Y",
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(-10, 0, 0, 0)
            };

            st.Children.Add(lbs);

            ListViewOfCategory = new ListView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasUnevenRows = true,
                BackgroundColor = Color.Transparent,
                SeparatorVisibility = SeparatorVisibility.None,
                ItemTemplate = new CategoryTemplateSelector()

            };


            // The band spans both rows, so its background shows behind the list in row 1 as well
            // as the 50-unit header row.
            grid.Children.Add(st, 0, 0);
            Grid.SetRowSpan(st, 2);

            grid.Children.Add(ListViewOfCategory, 0, 1);



            Content = grid;


            // The fetch starts as soon as the page is built, before it appears.
            GetProductCategories();
        }

        private void BtnCart_Clicked(object sender, EventArgs e)
        {
            this.Navigation.PushAsync(new Category3());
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

            // With no connection nothing is requested and no loading dialog is shown.
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {

                Acr.UserDialogs.UserDialogs.Instance.ShowLoading("Loading..");

                var instance = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                instance.GetCategoriesAsync(MelteRia.Security.App.GetAppID(), pages, pagesizes, MelteRia.Security.App.GetAppToken());
                // The handler is attached to this client only, and the client is closed inside the
                // handler.
                instance.GetCategoriesCompleted += ProductClient_GetAllCategoriesCompleted;
            }

        }

        private void ProductClient_GetAllCategoriesCompleted(object sender, GetCategoriesCompletedEventArgs e)
        {
            // The catch covers only closing the client and posting the work; the posted lambda
            // runs later, outside this try.
            try
            {
                (sender as ProductClient)?.CloseAsync();
                // Completion can arrive off the UI thread, so dialog and list updates are posted
                // to the main thread.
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
                   // Errors take precedence over cancellation; either one hides the loader before
                   // the alert is awaited.
                   if (!string.IsNullOrEmpty(info))
                   {
                       Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                       await DisplayAlert("Info", info, "OK");
                   }
                   else
                   {
                       if (e.Result != null)
                       {
                           int ax = 0;
                           // ax increments before the test, so the first item (ax=1) is
                           // unselected, the second (ax=2) selected, and so on alternately.
                           foreach (var cat in e.Result)
                           {
                               ax++;
                               if (ax % 2 == 0)
                                   cat.Selected = true;
                               else
                                   cat.Selected = false;

                               Categories.Add(cat);
                           }

                           // Only a non-null result moves to the next page, so a failed call
                           // leaves the same page to be requested again.
                           pages = pages + 1;
                           ListViewOfCategory.ItemsSource = Categories;
                       }

                   }
                   // Runs on every path, including after the alert has been dismissed.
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
