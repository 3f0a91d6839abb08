/*
 * Builds the whole payment screen in code as one nested layout tree and makes it the page content.
 * The tree runs top to bottom: a heading, a row of three payment logos with captions, then card
 * number, expiry and security code, and cardholder name rows, each set off by a thin gray line,
 * and finally a total line and a full-width button. No view is stored in a field and nothing is
 * wired to an event, so the page keeps no state of its own. The only order that matters is that
 * the markup loads first and the code-built tree is assigned afterwards.
 */
using Xamarin.Forms;

namespace CourierApp.Views.Order
{
    public partial class OrderPayDetails : ContentPage
    {
        /// <summary>
        /// Runs once per page instance and does all the work: every label, entry, image and divider
        /// below is created here with fixed text and styling. Nothing outside the constructor holds
        /// a reference to these views. To read what the user typed later, code must either walk the
        /// tree from Content or be changed to keep references to the entries.
        /// </summary>
        public OrderPayDetails()
        {
            // Loads the page markup before any other work. This must stay ahead of the Content
            // assignment below. The assignment replaces whatever Content the markup produced, and
            // the reverse order would let the markup overwrite the code-built tree.
            InitializeComponent();

            // The ScrollView lets the form scroll when the screen is short or the on-screen
            // keyboard covers part of it. Without it, the lower rows and the pay button could
            // become unreachable. Its single child is a vertical stack on a light gray background.
            // Padding(10, 15) puts 10 units on the left and right and 15 at the top and bottom.
            // Children are laid out in the order listed, so reordering them reorders the screen.
            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex("#ebebeb"),
                    Padding = new Thickness(10, 15),
                    Children =
                        {
                            new Label
                                {
                                    // Section heading aligned to the start of the row. Its font
                                    // size comes from the platform's Small named size for a Label,
                                    // so it scales with each platform's defaults rather than a
                                    // fixed point size. The same Small size is reused for every
                                    // caption on the page, which keeps the headings visually
                                    // consistent.
                                    HorizontalOptions = LayoutOptions.Start,
                                    VerticalOptions = LayoutOptions.Start,
                                    FontAttributes = FontAttributes.Bold,
                                    Text = "PAYMENT METHOD",
                                    TextColor = Color.Black,
                                    FontSize = Device.GetNamedSize(NamedSize.Small,typeof (Label))
                                },
                            new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                                    Orientation = StackOrientation.Horizontal,
                                    Spacing = 5,
                                    Children =
                                        {
                                            new StackLayout
                                                {
                                                    // The logos sit in a horizontal stack centered on
                                                    // the page with Spacing 5. Each logo column also has
                                                    // Padding(10, 0), which means 10 units on each side.
                                                    // The visible gap between two neighbouring logos is
                                                    // therefore 10 + 5 + 10 = 25 units. Each column
                                                    // stacks its image above its caption, both centered,
                                                    // so the caption width also affects how wide the
                                                    // column becomes.
                                                    HorizontalOptions = LayoutOptions.Center,
                                                    Padding = new Thickness(10, 0),
                                                    Children =
                                                        {
                                                            new FFImageLoading.Forms.CachedImage()
                                                                {
                                                                    // Logo image through FFImageLoading's CachedImage.
                                                                    // HeightRequest 50 fixes the height, and AspectFit
                                                                    // scales the picture to fit without cropping. For
                                                                    // example, a 200×100 source drawn 50 high ends up
                                                                    // 100 wide. DownsampleToViewSize decodes the file at
                                                                    // the view's size instead of full resolution, which
                                                                    // saves memory. A failed load is retried up to 3
                                                                    // more times, 250 ms apart, which adds at most 750
                                                                    // ms of waiting before the error image shows.
                                                                    // TransparencyEnabled false loads the image without
                                                                    // an alpha channel. Device.OnPlatform takes its
                                                                    // values in iOS, Android, Windows Phone order.
                                                                    // Android gets a bare resource name, while the other
                                                                    // two get a path with an extension. Each string
                                                                    // converts implicitly to an image source.
                                                                    HeightRequest=50,
                                                                    HorizontalOptions = LayoutOptions.Center,
								                                    DownsampleToViewSize = true,
								                                    RetryCount = 3,
								                                    RetryDelay = 250,
								                                    TransparencyEnabled = false,
                                                                    VerticalOptions= LayoutOptions.Start,
								                                    Aspect = Aspect.AspectFit,
								                                    Source = Device.OnPlatform("Icons/visa.png","visa","Icons/visa.png"),
                                                                    LoadingPlaceholder = Device.OnPlatform("Icons/loading.png","loading","Icons/loading.png"),
                          ErrorPlaceholder = Device.OnPlatform("Icons/error.png","error","Icons/error.png") 
                                                                },
                                                            new Label
                                                                {
                                                                    HorizontalOptions = LayoutOptions.Center,
                                                                    VerticalOptions = LayoutOptions.Start,
                                                                    FontAttributes = FontAttributes.Bold,
                                                                    Text = "CREDIT CARD",
                                                                    TextColor = Color.Black,
                                                                    FontSize = Device.GetNamedSize(NamedSize.Small,typeof (Label))
                                                                },
                                                        }
                                                },
                                            new StackLayout
                                                {
                                                    HorizontalOptions = LayoutOptions.Center,
                                                    Padding = new Thickness(10, 0),
                                                    Children =
                                                        {
                                                            new FFImageLoading.Forms.CachedImage()
                                                                {
                                                                    // Same image settings as the first column, with only
                                                                    // the source file changed. The three logo blocks are
                                                                    // written out separately rather than shared. Any
                                                                    // change to size, retries or placeholders therefore
                                                                    // has to be repeated in each block to keep the logos
                                                                    // looking alike. The loading and error placeholders
                                                                    // are the same two images in all three columns.
                                                                    HeightRequest=50,
                                                                    HorizontalOptions = LayoutOptions.Center,
								                                    DownsampleToViewSize = true,
								                                    RetryCount = 3,
								                                    RetryDelay = 250,
								                                    TransparencyEnabled = false,
                                                                    VerticalOptions= LayoutOptions.Start,
								                                    Aspect = Aspect.AspectFit,
								                                    Source = Device.OnPlatform("Icons/payable.png","payable","Icons/payable.png"),
                                                                    LoadingPlaceholder = Device.OnPlatform("Icons/loading.png","loading","Icons/loading.png"),
                                                                    ErrorPlaceholder = Device.OnPlatform("Icons/error.png","error","Icons/error.png") 
                                                                },
                                                            new Label
                                                                {
                                                                    HorizontalOptions = LayoutOptions.Center,
                                                                    VerticalOptions = LayoutOptions.Start,
                                                                    FontAttributes = FontAttributes.Bold,
                                                                    Text = "PAYPAL",
                                                                    TextColor = Color.Black,
                                                                    FontSize = Device.GetNamedSize(NamedSize.Small,typeof (Label))
                                                                },
                                                        }
                                                },
                                            new StackLayout
                                                {
                                                    HorizontalOptions = LayoutOptions.Center,
                                                    Padding = new Thickness(10, 0),
                                                    Children =
                                                        {
                                                            new FFImageLoading.Forms.CachedImage()
                                                                {
                                                                    // Third logo column, again repeating the first
                                                                    // column's settings apart from the source image. The
                                                                    // trailing comma after ErrorPlaceholder is allowed
                                                                    // in a C# object initializer, so it has no effect on
                                                                    // the result.
                                                                    HeightRequest=50,
                                                                    HorizontalOptions = LayoutOptions.Center,
								                                    DownsampleToViewSize = true,
								                                    RetryCount = 3,
								                                    RetryDelay = 250,
								                                    TransparencyEnabled = false,
                                                                    VerticalOptions= LayoutOptions.Start,
								                                    Aspect = Aspect.AspectFit,
								                                    Source = Device.OnPlatform("Icons/mastercard.png","mastercard","Icons/mastercard.png"),
                                                                    LoadingPlaceholder = Device.OnPlatform("Icons/loading.png","loading","Icons/loading.png"),
                          ErrorPlaceholder = Device.OnPlatform("Icons/error.png","error","Icons/error.png"),

                                                                },
                                                            new Label
                                                                {
                                                                    HorizontalOptions = LayoutOptions.Center,
                                                                    VerticalOptions = LayoutOptions.Start,
                                                                    FontAttributes = FontAttributes.Bold,
                                                                    Text = "MASTER CARD",
                                                                    TextColor = Color.Black,
                                                                    FontSize = Device.GetNamedSize(NamedSize.Small,typeof (Label))
                                                                },
                                                        }
                                                }
                                        }
                                },
                            new BoxView
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    HeightRequest = 1,
                                    Color = Color.Gray
                                },
                            new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    Children =
                                        {
                                            new Label
                                                {
                                                    // The payment detail section is a full-width
                                                    // vertical stack. Its heading is followed by a
                                                    // horizontal row that has Padding(0, 15, 0, 0). That
                                                    // padding order is left, top, right, bottom, so the
                                                    // row gets 15 units of space above it and none on
                                                    // the sides or below.
                                                    HorizontalOptions = LayoutOptions.Start,
                                                    Text = "PAYMENT DETAIL",
                                                    FontAttributes = FontAttributes.Bold,
                                                    FontSize = Device.GetNamedSize(NamedSize.Small,typeof (Label)),
                                                    TextColor = Color.Black
                                                },
                                            new StackLayout()
                                                {
                                                    Padding = new Thickness(0, 15, 0, 0),
                                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                                    Orientation = StackOrientation.Horizontal,
                                                    Spacing=20,
                                                    Children = { 
                                                        new Label
                                                        {
                                                            // Card number row: caption and entry sit side by
                                                            // side with Spacing 20. The caption is centered
                                                            // vertically so it lines up with the entry's
                                                            // midline. The entry's font uses Label's Micro named
                                                            // size, so typed text renders smaller than the Small
                                                            // captions. Keyboard.Numeric selects a digit
                                                            // keyboard on the device. With HorizontalOptions
                                                            // Start and no Expand, the entry keeps its measured
                                                            // width instead of stretching across the rest of the
                                                            // row.
                                                            HorizontalOptions = LayoutOptions.Start,
                                                    VerticalOptions = LayoutOptions.Center,
                                                            Text = "CARD NUMBER",
                                                            FontAttributes = FontAttributes.Bold,
                                                            FontSize = Device.GetNamedSize(NamedSize.Small,typeof (Label)),
                                                            TextColor = Color.Black
                                                        },
                                                        new Entry
                                                        {
                                                            Placeholder="1234 1234 1234 1234",
                                                            PlaceholderColor = Color.Black,
                                                            TextColor = Color.Black,
                                                            FontSize = Device.GetNamedSize(NamedSize.Micro,typeof (Label)),
                                                            Keyboard = Keyboard.Numeric,
                                                            HorizontalOptions = LayoutOptions.Start
                                                        }
                                                    }
                                                }
                                        }
                                },
                             new BoxView
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    HeightRequest = 1,
                                    Color = Color.Gray
                                },
                             new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    Orientation = StackOrientation.Horizontal,
                                    Spacing=20,
                                    Children =
                                        {
                                            new Label
                                                {
                                                    // Expiry and security code share one horizontal row,
                                                    // laid out as caption, entry, caption, entry with
                                                    // Spacing 20. Four children give three gaps, for 60
                                                    // units of spacing in total. Because all four use
                                                    // Start without Expand, the row can overflow on a
                                                    // narrow screen rather than wrap. Both entries
                                                    // request the numeric keyboard, and their
                                                    // placeholders are drawn in black, the same color as
                                                    // typed text.
                                                    TextColor = Color.Black,
                                                    HorizontalOptions = LayoutOptions.Start,
                                                    VerticalOptions = LayoutOptions.Center,
                                                    FontAttributes = FontAttributes.Bold,
                                                    Text ="EXP DATE",
                                                    FontSize = Device.GetNamedSize(NamedSize.Small,typeof (Label)),
                                                },
                                            new Entry
                                                {
                                                    TextColor = Color.Black,
                                                    Placeholder="12/16",
                                                    PlaceholderColor = Color.Black,
                                                    HorizontalOptions = LayoutOptions.Start,
                                                    FontSize = Device.GetNamedSize(NamedSize.Micro,typeof (Label)),
                                                    Keyboard = Keyboard.Numeric
                                                },
                                            new Label
                                                {
                                                    TextColor = Color.Black,
                                                    HorizontalOptions = LayoutOptions.Start,
                                                    VerticalOptions = LayoutOptions.Center,
                                                    FontAttributes = FontAttributes.Bold,
                                                    Text = "CVV",
                                                    FontSize = Device.GetNamedSize(NamedSize.Small,typeof (Label)),
                                                },
                                               new Entry
                                                {
                                                    TextColor = Color.Black,
                                                    Placeholder="123",
                                                    PlaceholderColor = Color.Black,
                                                    HorizontalOptions = LayoutOptions.Start,
                                                    FontSize = Device.GetNamedSize(NamedSize.Micro,typeof (Label)),
                                                    Keyboard = Keyboard.Numeric
                                                },
                                        }
                                },
                            new BoxView
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    HeightRequest = 1,
                                    Color = Color.Gray
                                },
                            new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    Orientation = StackOrientation.Horizontal,
                                    Spacing=20,
                                    Children =
                                        {
                                            new Label
                                                {
                                                    // Cardholder name row. Unlike the other entries,
                                                    // this one sets no Keyboard, so the platform's
                                                    // default text keyboard appears, which suits letters
                                                    // and spaces. Caption and entry are both centered
                                                    // vertically so their baselines line up in the row.
                                                    // The 20-unit spacing matches the other form rows.
                                                    TextColor = Color.Black,
                                                    VerticalOptions = LayoutOptions.Center,
                                                    Text = "CARDHOLDER NAME",
                                                    FontAttributes = FontAttributes.Bold,
                                                    FontSize = Device.GetNamedSize(NamedSize.Small,typeof (Label)),
                                                    HorizontalOptions = LayoutOptions.Start,
                                                },
                                           new Entry
                                                {
                                                    TextColor = Color.Black,
                                                    VerticalOptions = LayoutOptions.Center,
                                                    PlaceholderColor = Color.Black,
                                                    Placeholder="Jane Sample",
                                                    FontSize = Device.GetNamedSize(NamedSize.Micro,typeof (Label)),
                                                    HorizontalOptions = LayoutOptions.Start,
                                                },
                                        }
                                },
                            new BoxView
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    HeightRequest = 1,
                                    Color = Color.Gray
                                },
                            new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    Children =
                                        {
                                            new Label
                                                {
                                                    // Closing block: a vertical stack holding a centered
                                                    // bold label and the button beneath it. The label's
                                                    // text is a fixed string set here and is not
                                                    // computed from any other value on the page. The
                                                    // button uses FillAndExpand, so it spans the full
                                                    // width of its parent stack, inside the outer
                                                    // 10-unit side padding. Its text color is a hex
                                                    // value on a black background, the page's only
                                                    // non-black text.
                                                    TextColor = Color.Black,
                                                    HorizontalOptions = LayoutOptions.Center,
                                                    VerticalOptions = LayoutOptions.Center,
                                                    FontAttributes = FontAttributes.Bold,
                                                    Text = "Total Amount 65213",
                                                    FontSize = Device.GetNamedSize(NamedSize.Micro,typeof (Label))
                                                },
                                           new Button
                                                {
                                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                                    Text ="PAY NOW",
                                                    TextColor = Color.FromHex("#F2CABA"),
                                                    BackgroundColor = Color.Black
                                                }
                                            }
                                }
                    }
                }
            };
        }
    }
}
