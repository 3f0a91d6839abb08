/*
 * Builds the entire review screen in code: the constructor creates each view, nests it in a stack
 * or a grid, and sets the finished tree as the page content as its last step. From top to bottom
 * the page shows a name row, a product grid with picture, details and star rating, a headline
 * entry, a review editor and a submit button. Every value shown is a fixed string or number set
 * here.
 */
using CourierApp.CustomRenders;
using FFImageLoading.Forms;
using System;
using Xamarin.Forms;

namespace CourierApp.Views.Order
{
    public partial class RatingAndReview : ContentPage
    {
        public RatingAndReview()
        {
            // The XAML declares an empty page, so this call adds no views. Everything visible is
            // built below and attached by the Content assignment at the end.
            InitializeComponent();
            var mainstacklayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                Padding = new Thickness(10, 15),
            };
            // Horizontal stack, so the caption and the blue name sit side by side on one line.
            var topstacklayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                Orientation = StackOrientation.Horizontal,
            };
            var namelabel = new Label()
            {
                HorizontalOptions = LayoutOptions.Center,
                Text = "Your Public Name ",
                VerticalOptions = LayoutOptions.Center,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.Black,
            };
            var usernamelabel = new Label()
            {
                HorizontalOptions = LayoutOptions.Center,
                Text = "Startapp",
                VerticalOptions = LayoutOptions.Center,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                TextColor = Color.Blue,
            };
            topstacklayout.Children.Add(namelabel);
            topstacklayout.Children.Add(usernamelabel);
            // The two star columns split the width 3:7 after padding and the 5-unit spacing. For
            // example, with 205 units available, 205 - 5 = 200 leaves 60 for the picture and 140
            // for the details.
            var centerstacklayout = new Grid()
            {
                Margin = new Thickness(0, 5, 15, 5),
                Padding = new Thickness(5, 0),
                ColumnSpacing = 5,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                BackgroundColor = Color.White,
                ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition(){Width=new GridLength(3,GridUnitType.Star) },
                    new ColumnDefinition(){Width=new GridLength(7,GridUnitType.Star) },
                },
                RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition(){Height=GridLength.Auto}
                }
            };
            // Loads the product picture at most 100 high and scaled to fit. A failed load is
            // retried up to three times, 250 ms apart, before the error placeholder is shown. The
            // loading placeholder is shown until then.
            var detailcolumn = new CachedImage()
            {
                Aspect = Aspect.AspectFit,
                DownsampleToViewSize = true,
                HeightRequest = 100,
                HorizontalOptions = LayoutOptions.Start,
                RetryCount = 3,
                RetryDelay = 250,
                TransparencyEnabled = false,
                VerticalOptions = LayoutOptions.Start,
                Source = (Device.OnPlatform("Icons/lipstic1.png", "lipstic1", "Icons/lipstic1.png")),
                LoadingPlaceholder = (Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png")),
                ErrorPlaceholder = (Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"))
            };
            var left = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            var nameservice = new Label()
            {
                HorizontalOptions = LayoutOptions.Start,
                Text = "Lorial Paries",
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold
            };
            var timing = new Label()
            {
                HorizontalOptions = LayoutOptions.Start,
                Text = "Size:10 ml",
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.Black,
            };
            var colour = new Label()
            {
                HorizontalOptions = LayoutOptions.Start,
                Text = "Color: Red",
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.Black,
            };
            left.Children.Add(nameservice);
            left.Children.Add(timing);
            left.Children.Add(colour);
            var rightside = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
            };
            // Shows four of five stars as a fixed display the user cannot change.
            var sfRating = new Syncfusion.SfRating.XForms.SfRating
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                ItemCount = 5,
                ReadOnly = true,
                VerticalOptions = LayoutOptions.Center,
                ItemSize = Convert.ToInt32(Device.OnPlatform("15", "25", "20")),
                Value = 4
            };
            rightside.Children.Add(sfRating);
            // The picture goes in row 0 of column 0 and the name, size and colour stack in row 0
            // of column 1. The rating goes in row 1 of column 1, so it sits under the details
            // rather than under the picture. Row 1 has no entry in RowDefinitions, so the grid
            // adds it.
            centerstacklayout.Children.Add(detailcolumn, 0, 0);
            centerstacklayout.Children.Add(left, 1, 0);
            centerstacklayout.Children.Add(rightside, 1, 1);
            // The border colour, radius and width are properties of CustomEntry, not of the plain
            // Entry.
            var titleEntryl = new CustomEntry()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                PlaceholderColor = Color.Silver,
                Placeholder = "Headline",
                TextColor = Color.Gray,
                Margin = new Thickness(5, 0),
                BorderColor=Color.Gray,
                HeightRequest=45,
                BorderRadius=15,
                BorderWidth=1,
            };
            var Reviewtext = new CustomEditor()
            {
                Placeholder = "Write Your Review",
                PlaceholderTextColor = Color.Gray,
                HeightRequest = 120,
                TextColor = Color.Gray
            };
            var submitbtn = new Button()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "SUBMIT",
                TextColor=Color.FromHex("#F2CABA"),
                BackgroundColor=Color.Black,
            };
            // Children are stacked vertically in the order added, which fixes the on-screen order
            // from the name row down to the button.
            mainstacklayout.Children.Add(topstacklayout);
            mainstacklayout.Children.Add(centerstacklayout);
            mainstacklayout.Children.Add(titleEntryl);
            mainstacklayout.Children.Add(Reviewtext);
            mainstacklayout.Children.Add(submitbtn);
            // Assigned last, so the page receives the complete tree in one step.
            this.Content = mainstacklayout;
        }
    }
}
