/*
 * Builds a return-request screen entirely in code. The constructor reads the stored device width
 * and creates, in order, a header row with delivery and order texts, a product image sized from
 * that width, a title and an eligibility line, a reason picker, a submit button and footer labels.
 * It then stacks them in a padded white column that replaces the page content. All texts and
 * picker entries are fixed literals.
 */
using CourierApp.AppData;
using CourierApp.CustomRenders;
using FFImageLoading.Forms;
using System;
using System.Net.Http.Headers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CourierApp.Views.Order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderCancel : ContentPage
    {
        /// <summary>
        /// Stored device width in layout units, read once in the constructor and used only to scale
        /// the product image height.
        /// </summary>
        private double widths;
        public OrderCancel()
        {
            

            // InitializeComponent runs first so the empty XAML page is set up before Content is
            // replaced at the end of the constructor.
            InitializeComponent();
            AppConfig appConfig = new AppConfig();
            Title = "Order cancellation";

            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());
            // Root column; its 15-unit padding is the inset that the separators' negative margins
            // reach into.
            var mainLayout = new StackLayout()
            {
                HorizontalOptions=LayoutOptions.FillAndExpand,
                VerticalOptions=LayoutOptions.FillAndExpand,
                BackgroundColor=Color.White,
                Padding=new Thickness(15)
            };

            // In this horizontal row the first label stays at the start, while EndAndExpand on the
            // second label takes the remaining space and pushes it to the right edge.
            var headerLayout = new StackLayout() {
                Orientation=StackOrientation.Horizontal,
                HorizontalOptions=LayoutOptions.FillAndExpand,
                Children= {
                    new Label
                    {
                        HorizontalOptions = LayoutOptions.Start,
                        Text = "Order Delivered 27 Oct, 2016",
                        TextColor = Color.Black,
                        FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    },
                    new Label
                    {
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        Text = "Your Order no. 123456789",
                        TextColor = Color.Black,
                        FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label))
                    }
                }
            };
            // The margin of -10 on the left and right lets this line extend 10 units into the
            // 15-unit page padding on each side, so it stops 5 units from the screen edges.
            var headerSeparator = new BoxView()
            {
                HeightRequest=0.5,
                HorizontalOptions=LayoutOptions.FillAndExpand,
                Color=Color.Silver,
                Margin=new Thickness(-10,0)

            };

            // Image height comes from the stored width, e.g. a width of 360 gives 360 / 1.6 = 225.
            // OnPlatform takes iOS, Android and Windows Phone values in that order, so Android
            // gets a bare resource name while the others use a path under Icons.
            var ProductImage = new CachedImage
            {
                Aspect = Aspect.AspectFit,
                DownsampleToViewSize = true,
                HeightRequest = widths/1.6,
                HorizontalOptions = LayoutOptions.Center,
                RetryCount = 3,
                RetryDelay = 250,
                TransparencyEnabled = false,
                VerticalOptions = LayoutOptions.Start,

                Source = Device.OnPlatform($"Icons/lipstic2.png", $"{"lipstic2"}", $"Icons/lipstic2.png"),
                LoadingPlaceholder = Device.OnPlatform($"Icons/loading.png", $"{"loading"}", $"Icons/loading.png"),
                ErrorPlaceholder = Device.OnPlatform($"Icons/error.png", $"{"error"}", $"Icons/error.png")
            };
            var productTitle = new Label {
                HorizontalOptions=LayoutOptions.CenterAndExpand,
                Text="Lakme Eyeconic Kajal Pencil Deep",
                TextColor=Color.Black,
                FontSize= Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            var titleDescription = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "This item is eligible for return",
                TextColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label))

            };
            var Separator = new BoxView()
            {
                HeightRequest = 0.5,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Color = Color.Silver,
                Margin = new Thickness(-10, 0)

            };
            // Picker filled with four fixed reason strings; Title is the prompt shown until a
            // choice is made.
            var pickerReason = new CustomPicker
            {
                Items =
                {
                    "Reason 1","Reason 2","Reason 3","Reason 4"
                },
                HorizontalOptions=LayoutOptions.FillAndExpand,
                Title="Reason for Return",
                Margin=new Thickness(5,0),
                TextColor=Color.Black
                
            };

            var submitButton = new Button
            {
                HorizontalOptions=LayoutOptions.FillAndExpand,
                Text="SUBMIT",
                TextColor=Color.FromHex("#F2CABA"),
                BackgroundColor=Color.Black
            };

            var ReturnDateLabel = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "The Return Date Valid til 07 Nov, 2016",
                TextColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label))
            };

            var termsAndCondition = new Label {
                HorizontalOptions=LayoutOptions.EndAndExpand,
                Text="Terms & Condition",
                TextColor=Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label))
            };

            // Children are stacked top to bottom in the order they are added, so this sequence
            // sets the screen layout.
            mainLayout.Children.Add(headerLayout);
            mainLayout.Children.Add(headerSeparator);
            mainLayout.Children.Add(ProductImage);
            mainLayout.Children.Add(productTitle);
            mainLayout.Children.Add(titleDescription);
            mainLayout.Children.Add(Separator);
            mainLayout.Children.Add(pickerReason);
            mainLayout.Children.Add(submitButton);
            mainLayout.Children.Add(ReturnDateLabel);
            mainLayout.Children.Add(termsAndCondition);
            Content = mainLayout;

            
        }
    }
}
