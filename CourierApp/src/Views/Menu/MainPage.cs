/*
 * Builds the app's root page as a flyout (master-detail) layout whose menu pane is a black
 * vertical stack: a cached logo, an app title, and a column of bold white text entries separated
 * by thin gray rules. The constructor first creates the three tappable entries as local variables
 * so their tap handlers can capture and animate them. It then places them into the stack and
 * assigns the stack's page as the menu. Each tap plays a short press animation and then hides the
 * menu by clearing IsPresented.
 */
using System;
using Xamarin.Forms;
using FFImageLoading.Transformations;
using FFImageLoading.Forms;

namespace CourierApp.Views.Menu
{
    public class MainPage : MasterDetailPage
    {
        public MainPage()
        {
            Title = "Menu";

            // The label is built before the stack so the tap handler below can refer to it by
            // name; the other two entries repeat this pattern with only the text changed.
            var LabelPOS = new Label
            {
                Text = "POS",
                TextColor = Color.FromHex("#ffffff"),
                FontSize= Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                FontAttributes=FontAttributes.Bold,
                Margin = new Thickness(20,10)
            };

            var tapPOS = new TapGestureRecognizer();
            // The handler shrinks the label to 95% over 50 ms, then restores it to full size over
            // another 50 ms. Both scales are awaited, so the menu closes only after about 100 ms,
            // once the bounce has finished.
            tapPOS.Tapped += async (b, e) =>
            {
                await LabelPOS.ScaleTo(.95, 50, Easing.BounceOut);
                await LabelPOS.ScaleTo(1, 50, Easing.BounceIn);
                // Setting IsPresented to false slides the popover menu out of view; the page
                // behind it stays as it was.
                IsPresented = false;
            };
            // A label has no tap behaviour of its own, so the handler above runs only once this
            // recognizer is attached.
            LabelPOS.GestureRecognizers.Add(tapPOS);

            var LabelOfflineOrders = new Label
            {
                Text = "Offline Orders",
                TextColor = Color.FromHex("#ffffff"),
                FontSize= Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                FontAttributes=FontAttributes.Bold,
                Margin = new Thickness(20,10)
            };

            var tapOfflineOrders = new TapGestureRecognizer();
            tapOfflineOrders.Tapped += async (b, e) =>
            {
                await LabelOfflineOrders.ScaleTo(.95, 50, Easing.BounceOut);
                await LabelOfflineOrders.ScaleTo(1, 50, Easing.BounceIn);
                IsPresented = false;
            };
            LabelOfflineOrders.GestureRecognizers.Add(tapOfflineOrders);

            var LabelSales = new Label
            {
                Text = "Sales",
                TextColor = Color.FromHex("#ffffff"),
                FontSize= Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                FontAttributes=FontAttributes.Bold,
                Margin = new Thickness(20,10)
            };

            var tapSales = new TapGestureRecognizer();
            tapSales.Tapped += async (b, e) =>
            {
                await LabelSales.ScaleTo(.95, 50, Easing.BounceOut);
                await LabelSales.ScaleTo(1, 50, Easing.BounceIn);
                IsPresented = false;
            };
            LabelSales.GestureRecognizers.Add(tapSales);

            // Popover makes the menu overlay the detail content instead of sitting beside it, so
            // it is shown and hidden only through IsPresented.
            MasterBehavior = MasterBehavior.Popover;

            // Xamarin.Forms requires a Title on the page used as Master, and assigning a master
            // without one throws.
            var page = new ContentPage
            {
                Title = "Menu",
                Content = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.Black,
                    Spacing = 0,
                    Children =
                    {
                        new CachedImage
                        {
                            // DownsampleToViewSize is on, so the image is decoded at the 60-unit
                            // view height. A failed load is retried up to 3 times, 250 ms apart,
                            // before the error placeholder appears. Device.OnPlatform takes the
                            // iOS, Android and then Windows Phone values, so Android loads the
                            // bundled resource named logo while the other platforms use the Icons
                            // path.
                            HeightRequest = 60,
                            Aspect = Aspect.AspectFit,
                            DownsampleToViewSize = true,
                            Margin = new Thickness(0,10,0,0),
                            HorizontalOptions = LayoutOptions.Center,
                            RetryCount = 3,
                            RetryDelay = 250,
                            BitmapOptimizations = true,
                            VerticalOptions = LayoutOptions.Center,
                            LoadingPlaceholder=Device.OnPlatform<string>("Icons/logo.png","logo","Icons/logo.png"),
                            ErrorPlaceholder=Device.OnPlatform<string>("Icons/logo.png","logo","Icons/logo.png"),
                            Source = Device.OnPlatform<String>("Icons/logo.png","logo","Icons/logo.png")
                        },
                        new Label
                        {
                            Text= "App Name",
                            TextColor= Color.FromHex("#ffffff"),
                            FontSize=Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                            HorizontalOptions = LayoutOptions.Center,
                            VerticalOptions = LayoutOptions.Fill,
                            FontAttributes=FontAttributes.Bold,
                            Margin = new Thickness(0,10,0,15)
                        },
                        new BoxView
                        {
                            HeightRequest=.5,
                            Margin = new Thickness(-10,0),
                            HorizontalOptions = LayoutOptions.FillAndExpand,

                            Color = Color.LightGray,
                            Opacity = .8
                        },
                        LabelPOS,
                        new BoxView
                        {
                            HeightRequest=.5,
                            Margin = new Thickness(-10,0),
                            HorizontalOptions = LayoutOptions.FillAndExpand,

                            Color = Color.LightGray,
                            Opacity = .8
                        },
                        LabelOfflineOrders,
                        new BoxView
                        {
                            HeightRequest=.5,
                            Margin = new Thickness(-10,0),
                            HorizontalOptions = LayoutOptions.FillAndExpand,

                            Color = Color.LightGray,
                            Opacity = .8
                        },
                        LabelSales,
                        new BoxView
                        {
                            HeightRequest=.5,
                            Margin = new Thickness(-10,0),
                            HorizontalOptions = LayoutOptions.FillAndExpand,

                            Color = Color.LightGray,
                            Opacity = .8
                        },
                        new Label
                        {
                            Text = "Logout",
                            TextColor = Color.FromHex("#ffffff"),
                            FontSize= Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            VerticalOptions = LayoutOptions.EndAndExpand,
                            FontAttributes=FontAttributes.Bold,
                            Margin = new Thickness(0,0,0,20),
                            GestureRecognizers={new TapGestureRecognizer()}
                        }
                    }
                }
            };

            // In the stack, the final Logout label uses EndAndExpand, so it takes the leftover
            // vertical space and sits at the bottom of the menu. The separators use a horizontal
            // margin of -10, so each half-unit gray line extends 10 units past both edges of the
            // stack.
            base.Master = page;
        }
    }
}
