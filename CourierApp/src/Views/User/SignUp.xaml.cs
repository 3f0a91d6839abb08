/*
 * Builds the sign-up screen in code as a three-row white Grid: a black header band with the logo,
 * a "Sign Up" title with a small two-tone underline, and a form with five text fields, a login
 * hint and a sign-up button. The constructor first runs InitializeComponent and then assigns the
 * Grid to Content, so the layout built here is what the page shows.
 */
using Xamarin.Forms;
using FFImageLoading.Forms;

namespace CourierApp.Views.User
{
	public partial class SignUp : ContentPage
	{

		/// <summary>
		/// Creates the whole view tree in one object initializer, so the page's layout is fixed
		/// when it is constructed.
		/// </summary>
		public SignUp()
		{
			// Loads the XAML part of the page. Because Content is assigned right after, any root
			// view set by the XAML is replaced by the Grid below; moving this call after the
			// assignment would let the XAML content win instead.
			InitializeComponent();

            // The two Auto rows take only the height of the header and the title. The third row is
            // the only star row, so its weight of 7 has nothing to be compared against and it
            // takes all the remaining height. Each child is added as { view, column, row }, which
            // maps to Children.Add(view, left, top); for example, "0, 2" puts the form in column
            // 0, row 2.
            Content = new Grid
            {
                Margin = new Thickness(0, 0, 0, 0),
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                BackgroundColor = Color.White,
                RowDefinitions =
                {
                    new RowDefinition{ Height= GridLength.Auto},
                    new RowDefinition{ Height= GridLength.Auto},
                    new RowDefinition{ Height= new GridLength(7,GridUnitType.Star)},
                },
                Children =
                {
                    {
                        new StackLayout()
                        {
                            // The header band has 20 units of padding above the logo and 10 below,
                            // with a black background behind it.
                            Padding = new Thickness(0, 20, 0, 10),
                            BackgroundColor = Color.Black,
                            HorizontalOptions=LayoutOptions.FillAndExpand,
                            VerticalOptions=LayoutOptions.StartAndExpand,
                            Children =
                            {
                                new CachedImage()
                                {
                                // CachedImage from FFImageLoading decodes the logo at about its
                                // 80-unit view height rather than at full size. It retries a
                                // failed load 3 times, 250 ms apart, before it shows the error
                                // placeholder. Device.OnPlatform takes values in the order iOS,
                                // Android, Windows Phone: iOS and Windows Phone use the
                                // "Icons/..." file path, while Android uses a bare resource name.
                                Aspect=Aspect.AspectFit,
                                DownsampleToViewSize=true,
                                HeightRequest=80,
                                HorizontalOptions=LayoutOptions.Center,
                                RetryCount=3,
                                RetryDelay=250,
                                TransparencyEnabled=false,
                                VerticalOptions=LayoutOptions.Start,
                                Source=Device.OnPlatform<string>("Icons/logo.png","logo","Icons/logo.png"),
                                LoadingPlaceholder=Device.OnPlatform<string>("Icons/loading.png","loading","Icons/loading.png"),
                                ErrorPlaceholder=Device.OnPlatform<string>("Icons/error.png","error","Icons/error.png"),
                                }
                            }
                        }, 0, 0
                    }
                    ,
                    {
                        
                        new StackLayout()
                        {
                            // The title block gets 15 units of padding above and below, which
                            // separates it from the header and the form.
                            HorizontalOptions=LayoutOptions.FillAndExpand,
                            VerticalOptions=LayoutOptions.Start,
                            Padding =new Thickness(0, 15),
                            Children =
                            {
                                new Label()
                            {
                                // Device.GetNamedSize returns the platform's Medium size for a
                                // Label. The cast to double matches the FontSize property type.
                                HorizontalOptions=LayoutOptions.Center,
                                VerticalOptions=LayoutOptions.Start,
                                Text="Sign Up",
                                FontSize = (double)Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                                FontAttributes=FontAttributes.Bold
                    },
                    new StackLayout
                    {
                        HorizontalOptions=LayoutOptions.Center,
                        Orientation=StackOrientation.Horizontal,
                        Children =
                        {
                            new BoxView()
                            {
                                // Two 25-wide, 2-high bars, one gray and one black, sit next to
                                // each other in a centered horizontal stack. Together they form a
                                // 50-unit, two-tone underline beneath the title.
                                WidthRequest=25,
                                HeightRequest=2,
                                HorizontalOptions=LayoutOptions.Center,
                                Color=Color.Gray
                            },
                            new BoxView()
                            {
                                WidthRequest=25,
                                HeightRequest=2,
                                HorizontalOptions=LayoutOptions.Center,
                                Color=Color.Black
                            }
                        }
                    }
                }
                        }, 0, 1
                    },
                    {
                        new StackLayout()
                        {
                            // The form fills the star row, with 20 units of side padding and 10
                            // units between the fields. The hint row and the button follow the
                            // fields in the same vertical stack.
                            HorizontalOptions=LayoutOptions.FillAndExpand,
                            VerticalOptions=LayoutOptions.FillAndExpand,
                            Padding=new Thickness(20, 0),
                            Spacing = 10,
                            Children =
                            {
                                new Entry
                        {
                            // The five Entry fields share the same gray text and placeholder
                            // color. Only the two password fields set IsPassword, which masks what
                            // the user types.
                            HorizontalOptions=LayoutOptions.FillAndExpand,
                            Placeholder="First Name*",
                            PlaceholderColor = Color.Gray,
                            TextColor = Color.Gray
                        },
                                new Entry
                        {
                            HorizontalOptions=LayoutOptions.FillAndExpand,
                            Placeholder="Last Name*",
                            PlaceholderColor = Color.Gray,
                            TextColor = Color.Gray
                        },
                                new Entry
                        {
                            HorizontalOptions=LayoutOptions.FillAndExpand,
                            Placeholder="Email Address*",
                            PlaceholderColor = Color.Gray,
                            TextColor = Color.Gray
                        },
                                new Entry
                        {
                            HorizontalOptions=LayoutOptions.FillAndExpand,
                            Placeholder="Password*",
                            IsPassword = true,
                            PlaceholderColor = Color.Gray,
                            TextColor = Color.Gray
                        },
                                new Entry
                        {
                            HorizontalOptions=LayoutOptions.FillAndExpand,
                            Placeholder="Confirm Password*",
                            IsPassword = true,
                            PlaceholderColor = Color.Gray,
                            TextColor = Color.Gray
                        }, new StackLayout()
                        {
                            HorizontalOptions=LayoutOptions.EndAndExpand,
                            Orientation= StackOrientation.Horizontal,
                            Spacing = 5,
                            Margin =new Thickness(10,0),
                            Padding = new Thickness(0, 10),
                            Children =
                            {
                                new Label{
                                    // The hint text and the blue "Login" label sit side by side at
                                    // Micro size, 5 units apart. EndAndExpand aligns the pair to
                                    // the right within the form width.
                                    Text = "If you have already account with us just",
                                    HorizontalOptions=LayoutOptions.Center,
                                    FontSize = (double)Device.GetNamedSize(NamedSize.Micro, typeof(Label))},
                                new Label()
                                {
                                    Text = "Login",
                                    HorizontalOptions=LayoutOptions.Center,
                                    TextColor = Color.Blue,
                                    FontSize = (double)Device.GetNamedSize(NamedSize.Micro, typeof(Label))}
                            }},
                        new Button()
                        {
                             Text = "SIGN UP",
                            BackgroundColor = Color.Black,
                            TextColor = Color.White
                        } }
                        }, 0, 2
                    }

                }
            };
		}
	}
}
