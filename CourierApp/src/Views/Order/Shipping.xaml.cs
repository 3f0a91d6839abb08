/*
 * Builds the shipping address page entirely in code. The constructor first loads the
 * XAML-generated parts, then creates a heading, six single-line entry fields and a button. It
 * stacks them top to bottom in one padded white layout and makes that layout the page's content.
 * The controls are local variables, so nothing outside the constructor keeps a reference to them
 * or to the text typed into them.
 */
using CourierApp.ViewModels;
using Xamarin.Forms;
using Acr.UserDialogs;

using System.ServiceModel;

namespace CourierApp.Views.Order
{
    public partial class Shipping : ContentPage
    {
        public Shipping()
        {
            // This runs before the layout is built; the Content assignment at the end then
            // replaces whatever content it set.
            InitializeComponent();

            // FillAndExpand on both axes lets the stack take the whole page, and the padding of 15
            // on every side keeps the controls off the screen edges.
            StackLayout MainLayout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.White,Padding=new Thickness(15) };

            Label Title = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = "SHIPPING ADDRESS",
                TextColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                
            };
            // Each entry stretches across the row, and its gray placeholder shows only while the
            // field is empty.
            Entry Name = new Entry
            {
                PlaceholderColor = Color.Gray,
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Placeholder = "Full Name",
                
            };

            Entry Address1 = new Entry
            {
                PlaceholderColor = Color.Gray,
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Placeholder = "Address Line 1",
                
            };

            Entry Address2 = new Entry
            {
                PlaceholderColor = Color.Gray,
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Placeholder = "Address Line 2",
                
            };

            Entry State = new Entry
            {
                PlaceholderColor = Color.Gray,
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Placeholder = "State",
                
            };

            Entry Country = new Entry
            {
                PlaceholderColor = Color.Gray,
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Placeholder = "Country",
                
            };

            Entry Postal = new Entry
            {
                PlaceholderColor = Color.Gray,
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Placeholder = "Postal Code",
                
            };

            // Only text, text color and width are set, so the button keeps the platform's default
            // background.
            Button Payment = new Button
            {

                Text = "PAY NOW",
                TextColor = Color.FromHex("#F2CABA"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
               
            };


            // A vertical stack lays out its children in the order they are added, so this sequence
            // fixes the on-screen order from the heading down to the button.
            MainLayout.Children.Add(Title);
            MainLayout.Children.Add(Name);
            MainLayout.Children.Add(Address1);
            MainLayout.Children.Add(Address2);
            MainLayout.Children.Add(State);
            MainLayout.Children.Add(Country);
            MainLayout.Children.Add(Postal);
            MainLayout.Children.Add(Payment);

            // Assigning Content makes the stack the page's single root view.
            Content = MainLayout;
        }
    }
}
