/*
 * Gathers product filter choices in a popup and broadcasts them to whatever page subscribes to
 * "FilterPopUp". The three switches write into the shared filter field as soon as they toggle. The
 * category popup reports back through the "SendCategory" message, which rebuilds the selected
 * category ids and the label text. Name, price and categories are copied into the filter only when
 * submit is pressed, after which the filter is sent and the popup is popped. If no category
 * message has arrived before submit, the filter carries an empty category list.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using CourierApp.AppData;
using CourierApp.ProductService;
namespace CourierApp.Views.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterPopup : PopupPage
    {
        /// <summary>
        /// Set to true only when a product request starts; this class never sets it back to false.
        /// </summary>
        public bool Isbusy;
        /// <summary>
        /// Holds only the ids of selected categories and is handed to the filter as the same
        /// instance on submit.
        /// </summary>
        public ObservableCollection<string> ListOfCategory = new ObservableCollection<string>();
        /// <summary>
        /// Passed as Page in the product request; nothing in this class changes it from 0.
        /// </summary>
        int page=0;
        
        AppConfig appConfig = new AppConfig();

        /// <summary>
        /// Switch handlers set the sort and deal flags here immediately; Button_Filter fills in the
        /// name, price and categories.
        /// </summary>
        public ProductFilterOptions filter = new ProductFilterOptions();
        public FilterPopup()
        {
            InitializeComponent();
           
            // Each message replaces the whole selection. For example, categories A (selected) and
            // B (not selected) leave only A's Id in the list and " A", with a leading space, in
            // the label.
            MessagingCenter.Subscribe<object, ObservableCollection<ProductCategory>>(this, "SendCategory", (sender, ListOfProductCategory) =>
            {
                Category.Text = "";
                ListOfCategory.Clear();
                foreach (ProductCategory item in ListOfProductCategory)
                {
                    if (item.Selected)
                    {
                        ListOfCategory.Add(item.Id);
                        Category.Text += " " + item.Name;
                    }
                }
            });

            ProductClient Client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
        }

        void ProductClient_GetAllCategoriesCompleted(object sender, GetCategoriesCompletedEventArgs e)
        {
            try
            {
                // The alert is marshalled to the main thread. An error message takes precedence
                // over the Cancelled flag.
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
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        await DisplayAlert("Info", errorMessage, "OK");
                    }
                    else if (e.Result != null)
                    {
                        foreach (ProductCategory productCategory in e.Result)
                        {
                        }
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        void ProductClient_GetProductsCompleted(object sender, EventArgs e)
        {
            // When the platform service reports no connection, an alert is shown and no request is
            // sent.
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                Isbusy = true;
                ProductClient MobileClient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                // The request carries a fresh filter with DailyDeals and the current page, not the
                // popup's own filter.
                MobileClient.GetProductsAsync(MelteRia.Security.App.GetAppID(),
                    appConfig.GetSetting("UserID").ToString(),
                    new ProductFilterOptions { DailyDeals = true, Page = page },
                    appConfig.GetSetting("LocationID").ToString(),
                    MelteRia.Security.App.GetAppToken());
            }
            else
            {
                UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
            }

        }

        private async void Category_OnTapped(object sender, EventArgs e)
        {
            // The category popup opens on top of this one, and its selection returns through
            // "SendCategory".
            await Navigation.PushPopupAsync(new CategoryPopUp());
        }

        /// <summary>
        /// Fades the content to half opacity; OnDisappearingAnimationBegin brings it back to full.
        /// </summary>
        protected override async Task OnAppearingAnimationEnd()
        {
            await Content.FadeTo(0.5);
        }

        private async void Button_Filter(object sender, EventArgs e)
        {
                   if (!string.IsNullOrEmpty(Price.Text))
                   {
                       double price;
                       if (!double.TryParse(Price.Text.Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out price)
                           && !double.TryParse(Price.Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out price))
                       {
                           await DisplayAlert("Info", "Please enter a valid price", "OK");
                           return;
                       }
                       filter.ProductPriceTo = price;
                   }
                   // A null or empty name becomes "", so the title sent is never null.
                   if (string.IsNullOrEmpty(Name.Text))
                   {
                       filter.ProductTitle = "";
                   }
                   else
                   {
                       filter.ProductTitle = Name.Text.Trim();

                   }
                   // Because this is the same collection instance, later "SendCategory" updates
                   // also show up in a filter that was already sent.
                   filter.Categories = ListOfCategory;

                   // The filter is sent before the popup closes, so subscribers receive it while
                   // this page is still on the popup stack.
                   MessagingCenter.Send<object,ProductFilterOptions>(new object(), "FilterPopUp", filter);
                   await PopupNavigation.PopAsync();
        }

        private void MostPurchased_OnToggled(object sender, ToggledEventArgs e)
        {
            // Each switch handler copies the toggle's new value directly into its own filter flag.
            if (e.Value == true)
            {
                 filter.SortMostPurchasedProducts = true;
            }
            else
            {
                filter.SortMostPurchasedProducts = false;
            }
        }

        private void MostView_OnToggled(object sender, ToggledEventArgs e)
        {
            if (e.Value == true)
            {
                filter.SortMostViewedProducts = true;
            }
            else
            {
                filter.SortMostViewedProducts = false;
            }
        }

        private void DailyDeal_OnToggled(object sender, ToggledEventArgs e)
        {
            if (e.Value == true)
            {
                filter.DailyDeals = true;
            }
            else
            {
                filter.DailyDeals = false;
            }
        }

        /// <summary>
        /// Called when disappearing animation begin
        /// </summary>
        /// <returns></returns>
        protected override async Task OnDisappearingAnimationBegin()
        {
            await Content.FadeTo(1);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the hardware back button, so it does not close the popup; a
            // background tap uses the base behaviour.
            return true;
        }

        protected override bool OnBackgroundClicked()
        {
            return base.OnBackgroundClicked();
        }
    }
}
