/*
 * Builds a support contact form entirely in code: a white, padded vertical stack holding three
 * bordered single-line entries, a taller multi-line editor and a submit button, which then becomes
 * the page's whole content. InitializeComponent has to run first, because the Content assigned at
 * the end of the constructor replaces whatever the markup put there.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using CourierApp.CustomRenders;

namespace CourierApp.Views.Order

{
    public partial class CustomerSupport : ContentPage
    {
        public CustomerSupport()
        {
            // Loads the markup half of this partial class before any properties are set in code.
            InitializeComponent();
            Title = "Contact Us";
            var MainLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                Padding = 15,
            };

            // The three entries share the same height, border and centred-text settings and differ
            // only in their placeholders, so a styling change has to be made in each one.
            var questions = new CustomEntry
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 40,
                BorderColor = Color.Silver,
                BorderWidth = 1,
                BorderRadius = 10,
                HorizontalTextAlignment = TextAlignment.Center,
                PlaceholderColor = Color.Gray,
                Placeholder = "Select Question",
                TextColor = Color.Black

            };

            var Name = new CustomEntry
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 40,
                BorderColor = Color.Silver,
                BorderWidth = 1,
                BorderRadius = 10,
                HorizontalTextAlignment = TextAlignment.Center,
                PlaceholderColor = Color.Gray,
                Placeholder = "Enter Name",
                TextColor = Color.Black
            };

            var Email = new CustomEntry
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 40,
                BorderColor = Color.Silver,
                BorderWidth = 1,
                BorderRadius = 10,
                HorizontalTextAlignment = TextAlignment.Center,
                PlaceholderColor = Color.Gray,
                Placeholder = "Email",
                TextColor = Color.Black
            };

            // The editor takes multi-line text, and its 120-unit height request is three times the
            // 40 of the entries above it.
            var Comment = new CustomEditor
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 120,
                Placeholder = "Comment",
                TextColor = Color.Black,
                PlaceholderTextColor = Color.Gray
            };

           
            var SubmitButton = new Button
            {
                Text = "SUBMIT",
                TextColor = Color.FromHex("#F2CABA"),
                BackgroundColor = Color.Black,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            

            // Children stack from top to bottom in the order they are added, so this sequence sets
            // the on-screen order of the form.
            MainLayout.Children.Add(questions);
            MainLayout.Children.Add(Name);
            MainLayout.Children.Add(Email);
            MainLayout.Children.Add(Comment);
            MainLayout.Children.Add(SubmitButton);
            // Assigning Content here replaces any content set by the markup loaded earlier.
            Content = MainLayout;

        }
    }
}
