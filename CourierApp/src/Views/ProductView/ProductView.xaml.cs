/*
 * Builds a product picture page in code: one large zoomable image above a row of thumbnails, in a
 * two-row grid. The constructor lays out the grid and starts GetProductDetails without awaiting
 * it. GetProductDetails checks connectivity and starts an asynchronous request to the product
 * service. When the service answers, GetProductDetailsCompleted runs on the UI thread and fills
 * ListOfImages. It then adds one rounded thumbnail per image and shows the first image large.
 * Tapping a thumbnail copies its MediaURL into the shared large image.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CourierApp.ProductService;
using CourierApp.AppData;
using System.Collections.ObjectModel;
using CourierApp.CustomRenders;

namespace CourierApp.Views.ProductView
{
    public partial class ProductView : ContentPage
    {
        /// <summary>
        /// Product identifier sent to the service as the third argument of the request.
        /// </summary>
        string ProductId;
        /// <summary>
        /// Replaced wholesale by the service result, not appended to.
        /// </summary>
        public ObservableCollection<Media> ListOfImages = new ObservableCollection<Media>();
        /// <summary>
        /// The single large picture; its Source is set by the first result and by every thumbnail
        /// tap.
        /// </summary>
        private Image image;
        AppConfig appConfig = new AppConfig();
        /// <summary>
        /// Horizontal row that receives one padded thumbnail container per returned image.
        /// </summary>
        StackLayout ProductImage;
        PinchToZoomContainer pinchtozzom;
        public ProductView(string productId)
        {
            InitializeComponent();
            ProductId = productId;
            // Rows split the height 9 to 1. For example, 500 units left after the 10-unit padding
            // give 450 to the large image and 50 to the thumbnail row.
            var parentGrid = new Grid()
            {
                Padding = new Thickness(10),
                RowDefinitions =
                {
                    new RowDefinition {Height = new GridLength(9,GridUnitType.Star)},
                    new RowDefinition {Height = new GridLength(1,GridUnitType.Star)},
                }
            };
            pinchtozzom = new PinchToZoomContainer();
         
            var panContainer = new PanContainer();
            image = new Image
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.AspectFit,
            };
            // The image sits inside the pinch container, and that container is what goes into grid
            // row 0.
            pinchtozzom.Content = image;
            panContainer.Content = pinchtozzom;
            ProductImage = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End,
                HeightRequest = 60,
            };
            parentGrid.Children.Add(pinchtozzom, 0, 0);
            parentGrid.Children.Add(ProductImage, 0, 1);

            Content = parentGrid;


            // Not awaited, so the constructor returns at once and the images arrive later through
            // the completion handler.
            GetProductDetails();
        }


        /// <summary>
        /// Always returns true. Offline, failure and success all end in the same value, so callers
        /// can't tell them apart from it.
        /// </summary>
        async Task<bool> GetProductDetails()
        {

            var networkManager = DependencyService.Get<INetworkManager>();
            try
            {
                if (networkManager.IsConnectedToInternet())
                {
                    Acr.UserDialogs.UserDialogs.Instance.ShowLoading("Loadin..");
                    var client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                    // Sends the app ID, the stored UserID, the product ID, the stored LocationID
                    // and the app token. Any exception while building or starting the call is
                    // caught below and shown as an alert.
                    client.GetProductDetailsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), ProductId, appConfig.GetSetting("LocationID").ToString(), MelteRia.Security.App.GetAppToken());
                    client.GetProductDetailsCompleted += GetProductDetailsCompleted;
                }
                else
                {
                    Acr.UserDialogs.UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The inner exception is preferred when present, so a wrapped error shows its
                // underlying cause.
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                Acr.UserDialogs.UserDialogs.Instance.Alert((ex.InnerException ?? ex).Message, "Info", "Ok");
            }

            return true;
        }
        void GetProductDetailsCompleted(object o, GetProductDetailsCompletedEventArgs e)
        {
            (o as ProductClient)?.CloseAsync();
            // Marshals to the main thread because the handler creates views and changes image
            // sources.
            Device.BeginInvokeOnMainThread(async () =>
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                string info = null;
                // Error is checked before Cancelled. Either case produces an alert and no
                // thumbnails.
                if (e.Error != null)
                {
                    info = e.Error.Message;
                }
                else if (e.Cancelled)
                {
                    info = "Cancelled";
                }

                if (!String.IsNullOrEmpty(info))
                {
                    await DisplayAlert("Info", info, "OK");
                }

                else
                {
                    if (e.Result != null)
                    {
                        ListOfImages = e.Result.Images;
                        foreach(var Media in ListOfImages)
                        {
                            // Setting Media as the binding context lets the child CachedImage
                            // inherit it. That inheritance is what the MediaURL binding and the
                            // tap handler rely on.
                            StackLayout stk = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = Color.Transparent,
                                Padding = 5,
                                BindingContext = Media
                            };
                            var img = new FFImageLoading.Forms.CachedImage
                            {
                                Aspect = Aspect.AspectFit,
                                HeightRequest = 60,
                                DownsampleToViewSize = true,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                Opacity = 1,
                                RetryCount = 3,
                                Transformations = {
                                    new FFImageLoading.Transformations.RoundedTransformation {
                                        BorderHexColor = "#2b2b2b",
                                        BorderSize = 3,
                                        Radius = 10
                                    }
                                },
                                RetryDelay = 250,
                                TransparencyEnabled = false,
                                LoadingPlaceholder = Device.OnPlatform<string>("Icons/cover.png", "cover", "Icons/cover.png"),
                                ErrorPlaceholder = Device.OnPlatform<string>("Icons/errorimage.png", "errorimage", "Icons/errorimage.png"),
                            };
                            var tap = new TapGestureRecognizer();
                            tap.Tapped += (object se, EventArgs args) =>
                            {
                                // The sender is the tapped CachedImage. The casts silently ignore
                                // any other sender or context.
                                var tapman = se as FFImageLoading.Forms.CachedImage;
                                if (tapman == null)
                                    return;

                                var objects = tapman.BindingContext as Media;
                                if (objects == null)
                                    return;
                                image.Source = objects.MediaURL;
                            };

                            img.GestureRecognizers.Add(tap);
                            // The thumbnail gets its source from the inherited Media's MediaURL
                            // through this binding rather than by direct assignment.
                            img.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, new Binding("MediaURL"));
                            stk.Children.Add(img);
                            ProductImage.Children.Add(stk);
                        }
                        // An empty result leaves the large image unchanged and the thumbnail row
                        // empty.
                        if (ListOfImages.Count > 0)
                            image.Source = ListOfImages[0].MediaURL;
                    }
                }
            });
        }
    }
}
