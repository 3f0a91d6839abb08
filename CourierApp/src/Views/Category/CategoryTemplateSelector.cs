/*
 * Picks one of two image-only list cells for each category. Both are half the configured device
 * width high and differ only in which side has a 10-unit margin. Both templates are built once in
 * the constructor, so the width read there applies to every cell the selector hands out.
 */
using System;
using CourierApp.AppData;
using CourierApp.ProductService;
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace CourierApp.Views.Category
{
    /// <summary>
    /// Category2's list template: each category is its image, half a screen high. Category2
    /// marks every second category Selected; those are set against the right edge, the others
    /// against the left, as DynamicTemplateLayout's two images are.
    /// </summary>
    public class CategoryTemplateSelector : DataTemplateSelector
    {
        readonly DataTemplate LeftTemplate;
        readonly DataTemplate RightTemplate;
        double widths;

        public CategoryTemplateSelector()
        {
            // Read from the stored "DeviceWidth" setting, not measured; with 360, each image asks
            // for 180 units of height.
            widths = Convert.ToDouble(new AppConfig().GetSetting("DeviceWidth").ToString());
            // The left template has a 10-unit inset on the left and 2 units top and bottom; the
            // right template mirrors it.
            LeftTemplate = CategoryTemplate(new Thickness(10, 2, 0, 2));
            RightTemplate = CategoryTemplate(new Thickness(0, 2, 10, 2));
        }

        DataTemplate CategoryTemplate(Thickness margin)
        {
            return new DataTemplate(() =>
            {
                var dataImage = new CachedImage
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Aspect = Aspect.AspectFill,
                    DownsampleToViewSize = true,
                    RetryCount = 3,
                    RetryDelay = 250,
                    HeightRequest = widths / 2,
                    Margin = margin,
                    TransparencyEnabled = false,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    LoadingPlaceholder = Device.OnPlatform<string>("Icons/loading.png", "loading", "Icons/loading.png"),
                    ErrorPlaceholder = Device.OnPlatform<string>("Icons/error.png", "error", "Icons/error.png"),
                };
                // The source is bound to the category's Image property. Placeholders cover loading
                // and failed loads, with up to 3 retries 250 ms apart.
                dataImage.SetBinding(CachedImage.SourceProperty, "Image");
                return new ViewCell { View = new StackLayout { Children = { dataImage } } };
            });
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var category = item as ProductCategory;
            // Anything that is not a ProductCategory, including null, gets the left template.
            return category != null && category.Selected ? RightTemplate : LeftTemplate;
        }
    }
}
