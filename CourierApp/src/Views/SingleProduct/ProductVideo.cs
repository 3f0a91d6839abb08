/*
 * Shows a page holding only a video player that starts the given url automatically and scales the
 * video to fill the available area with aspect-fill scaling.
 */
using Octane.Xam.VideoPlayer;
using Xamarin.Forms;
using Octane.Xam.VideoPlayer.Constants;

namespace CourierApp.Views.SingleProduct
{
    public class ProductVideo : ContentPage
    {
        public ProductVideo(string url)
        {
            var videoPlayer = new VideoPlayer
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                AutoPlay = true,
                FillMode = FillMode.ResizeAspectFill,
                Source = url,
            };

            Content = videoPlayer;
        }
    }
}
