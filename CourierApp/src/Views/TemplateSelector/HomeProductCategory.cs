/*
 * Builds a list cell that shows a product thumbnail above a bold title and a rupee-prefixed price.
 * All three values are bound to the cell's BindingContext rather than set directly. The image
 * height is scaled from the device width, which is read once per cell from the app configuration.
 * The three views are stacked vertically inside a padded white outer stack.
 */
using System;
using Xamarin.Forms;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using CourierApp.AppData;
namespace CourierApp.Views.TemplateSelector
{
    public class HomeProductCategory : ViewCell
    {
        /// <summary>
        /// Device width parsed from the "DeviceWidth" setting; it is used only to size the
        /// thumbnail.
        /// </summary>
        double widths;
        AppConfig appConfig = new AppConfig();
        public HomeProductCategory()
        {
            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());
            StackLayout mainLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                Padding = new Thickness(5),
                Spacing = 0,
            };
            StackLayout VerticalStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                Padding = new Thickness(0, 5),
                Spacing = 0,
            };
            // The thumbnail height is a fixed fraction of the device width, e.g. a width of 360
            // gives 360 / 4.5 = 80. Loaded images are cached for 30 days. A failed load is retried
            // up to 3 times, 500 ms apart, before the error placeholder shows. OnPlatform takes
            // the iOS, Android and Windows Phone paths in that order.
            CachedImage mealImages = new CachedImage
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = widths/ 4.5,
                CacheDuration = TimeSpan.FromDays(30),
                RetryCount = 3,
                RetryDelay = 500,
                DownsampleToViewSize = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Opacity = 1,
                VerticalOptions = LayoutOptions.FillAndExpand,
                LoadingPlaceholder = Device.OnPlatform<string>("Icons/profilepic.png", "profilepic", "Icons/profilepic.png"),
                ErrorPlaceholder = Device.OnPlatform<string>("Icons/errorimage.png", "errorimage", "Icons/errorimage.png"),
            };
            // Resolved by name against the item at runtime, so a missing ThumbnailImage property
            // fails silently.
            mealImages.SetBinding(CachedImage.SourceProperty, "ThumbnailImage");
            Label productName = new Label()
            {
                HorizontalOptions = LayoutOptions.Center,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 5),
                FontAttributes = FontAttributes.Bold,
            };
            productName.SetBinding(Label.TextProperty, "ProductTitle");
            Label productPrice = new Label()
            {
                HorizontalOptions = LayoutOptions.Center,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                VerticalOptions = LayoutOptions.Center,
            };
            // The format string prefixes the bound value, so a Price of 250 shows as "₹ 250".
            productPrice.SetBinding(Label.TextProperty, "Price" ,BindingMode.Default,null, "₹ {0}");
            VerticalStack.Children.Add(mealImages);
            VerticalStack.Children.Add(productName);
            VerticalStack.Children.Add(productPrice);
            mainLayout.Children.Add(VerticalStack);
            View = mainLayout;
        }
    }
}
