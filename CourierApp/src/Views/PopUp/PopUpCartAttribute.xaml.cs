/*
 * Builds this popup's whole view in code from an ordered product: the XAML declares only an empty
 * page, and the constructor calls InitializeComponent and then replaces Content. A null product,
 * or one with no attributes, gets a "No Customisation" label and an OK button. Otherwise every
 * attribute name is listed, followed by its chosen keys and their prices, inside a rounded frame
 * with a Return button. Both buttons share one handler that pops the popup from the Rg popup
 * navigation stack. The hardware back button is swallowed, so a button is the way to close it.
 */
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.ObjectModel;
using CourierApp.ProductService;
using CourierApp.AppData;
using System.Threading.Tasks;
using CourierApp.OrderService;
using Acr.UserDialogs;
using CourierApp.UserService;
using Rg.Plugins.Popup.Services;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace CourierApp.Views.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopUpCartAttribute : PopupPage
    {
        private int page = 0;
        public bool Isbusy = false;
        AppConfig appConfig = new AppConfig();
        public ProductFilterOptions filter = new ProductFilterOptions();
        public ObservableCollection<ProductCategory> ListOfProductCategory = new ObservableCollection<ProductCategory>();


        public PopUpCartAttribute(OrderProduct orderProduct)
        {
            InitializeComponent();

            // stackLayout is the outer container for both paths. In the empty case it becomes
            // Content directly; otherwise it is wrapped in a Frame first.
            StackLayout stackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = 10,
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor)
              
            };
            // The null test comes first, so Count is never read from a null product. A product
            // whose attribute list is empty takes the same path.
            if (orderProduct == null || orderProduct.OrderProductAttributes.Count == 0)
            {
                StackLayout NoCustomerStack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Padding = 25
                };
                Label NoCustomer = new Label()
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Text = "No Customisation",
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor)
                };
                Button ReturnButton = new Button()
                {
                    Text = "OK",
                    BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),
                    TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Margin = new Thickness(5, 0)
                };
                ReturnButton.Clicked += ReturnButton_Clicked;
                NoCustomerStack.Children.Add(NoCustomer);
                NoCustomerStack.Children.Add(ReturnButton);
                stackLayout.Children.Add(NoCustomerStack);
                Content = stackLayout;
                // Returning here keeps the attribute list, the Return button and the Frame from
                // being built for the empty case.
                return;
            }
            StackLayout AddOnStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
            };
            // Each attribute's name row and then its key rows are appended to AddOnStack as
            // siblings, giving a flat list such as: attribute A, A's keys, attribute B, B's keys.
            foreach (var v in orderProduct.OrderProductAttributes)
            {
                StackLayout AttributeStack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    BindingContext = v
                };
                Label AttributeName = new Label()
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Text = v.AttributeName,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor)
                };
                AttributeStack.Children.Add(AttributeName);
                AddOnStack.Children.Add(AttributeStack);

                // Each key row gets a margin of 5 horizontally and 2 vertically, which sets it
                // apart from the attribute name above it.
                foreach(var AK in v.AttributeKey)
                {
                    StackLayout stackAttributeKey = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        Margin = new Thickness(5, 2),
                        BindingContext = AK
                    };
                    Label attributeKeyNameLabel = new Label()
                    {
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        Text = AK.Name,
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor)
                    };
                    Label attributeKeyPriceLabel = new Label()
                    {
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor)
                    };
                    // Price is bound rather than assigned, so it resolves against AK, which the
                    // label inherits through stackAttributeKey's BindingContext. With the format
                    // string, a Price of 40 displays as " + ₹ 40".
                    attributeKeyPriceLabel.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: " + ₹ {0}"));
                    stackAttributeKey.Children.Add(attributeKeyNameLabel);
                    stackAttributeKey.Children.Add(attributeKeyPriceLabel);
                    AddOnStack.Children.Add(stackAttributeKey);
                }
            }

            Button returnButton = new Button()
            {
                Text = "Return",
                BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),
                TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Margin = new Thickness(5, 0)
            };
            // This is the same handler the empty-case OK button uses, so both paths close the
            // popup the same way.
            returnButton.Clicked += ReturnButton_Clicked;
            stackLayout.Children.Add(AddOnStack);
            stackLayout.Children.Add(returnButton);
            Frame frame = new Frame()
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(10, 0),
                CornerRadius = 12
            };
            frame.Content = stackLayout;
            Content = frame;

        }

        /// <summary>
        /// Pops the topmost popup on the PopupNavigation stack with animation, which is this page
        /// while it is showing. The method is async void because it is an event handler, so no
        /// caller awaits it.
        /// </summary>
        private async void ReturnButton_Clicked(object sender, EventArgs e)
        {
            await PopupNavigation.PopAsync(true);
        }

        /// <summary>
        /// Fades the whole content to half opacity over 250 ms and returns the animation task, so a
        /// caller can await its end.
        /// </summary>
        protected override Task OnAppearingAnimationEnd()
        {
            return Content.FadeTo(0.5, 250);
        }

        /// <summary>
        /// Returns the content to full opacity over 250 ms, the reverse of the fade above.
        /// </summary>
        protected override Task OnDisappearingAnimationBegin()
        {
            return Content.FadeTo(1, 250);
        }

        /// <summary>
        /// Returning true marks the back press as handled, so the popup stays open until a button
        /// closes it.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        /// <summary>
        /// Taps outside the content keep the base page's behaviour unchanged.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            return base.OnBackgroundClicked();
        }
    }
}
