/*
 * Builds the orders screen in code: a grey page holding a list of hard-coded ModelCart orders,
 * each drawn as a white card with image, title, size, colour, price, a status button and a
 * bordered bar of three action labels. The constructor runs InitializeComponent first, then builds
 * its own layout and assigns it to Content, so the code-built tree is what appears. The item
 * template is a factory run once per created cell, binding each control to ModelCart properties by
 * name. Two handlers drive navigation: tapping any card's Track Order label pushes TraceOrder, and
 * selecting a row pushes OrderCancel and then clears the selection.
 */
using System;
using CourierApp.Model;
using Xamarin.Forms;

namespace CourierApp.Views.Order
{
    public partial class MyOrder : ContentPage
    {
        /// <summary>
        /// Kept as a field so ListViewOfOrder_ItemSelected can read and reset its SelectedItem
        /// after the constructor has finished.
        /// </summary>
        private ListView ListViewOfOrder;
        /// <summary>
        /// Reassigned on every run of the item template, so once the list has built its cells it
        /// refers only to the label of the most recently created cell.
        /// </summary>
        private Label trackOrderLabel;

        public MyOrder()
        {
            // Loads the XAML; the Content assignment at the end of this constructor then replaces
            // the content it set.
            InitializeComponent();
            // Uses the same grey as the list, so the 5-unit padding and the gaps between cards
            // read as one background.
            var stackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex("#ebebeb"),
                Padding = new Thickness(5)
            };


            // Sample orders used as ItemsSource; their property names must match the binding paths
            // in the template exactly, including the lower-case color.
            var makeUpProduct = new System.Collections.Generic.List<ModelCart>()
            {
                new ModelCart()
                {
                    // Device.OnPlatform takes the iOS, Android and WinPhone values in that order;
                    // Android gets a bare drawable resource name, the others a file path.
                    Image = Device.OnPlatform("Icons/fascyDress.png", "lipstic", "Icons/fascyDress.png"),
                    Price = "200",
                    color="Red",
                    Title="Moody Bold Lips",
                    Size="1",
                    OrderTracking = "On the way"
                },
                new ModelCart()
                {
                    Image = Device.OnPlatform("Icons/fascyDress.png", "eyeShadows", "Icons/fascyDress.png"),
                    Price = "200",
                    color="Black",
                   Title="Lakme Eyeconic Kajal Pencil Deep",
                   Size="2",
                   OrderTracking = "Delivered"
                },
                new ModelCart()
                {
                    Image = Device.OnPlatform("Icons/fascyDress.png", "makeupBrush", "Icons/fascyDress.png"),
                    Price = "249",
                    color="Red",
                    Title="Foolzy Makeup Brush Set",
                    Size="1 Set",
                    OrderTracking = "on the Way"
                }
            };


            // Separators are turned off, so the only visual split between rows is each card's
            // vertical margin showing the grey behind it.
            ListViewOfOrder = new ListView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                IsPullToRefreshEnabled = true,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true,
                BackgroundColor = Color.FromHex("#ebebeb"),
                ItemsSource = makeUpProduct,
                ItemTemplate = new DataTemplate(() =>
                {
                    // The 3*:7* columns split the width left after padding and the 5-unit spacing;
                    // for example, 305 units of inner width minus 5 leaves 300, giving 90 to the
                    // image and 210 to the details. Both rows are Auto, sized to their content.
                    var grid = new Grid
                    {
                        Margin = new Thickness(0, 5, 0, 5),
                        Padding = new Thickness(5, 10),
                        ColumnSpacing = 5,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        RowSpacing = 0,
                        BackgroundColor = Color.White,
                        ColumnDefinitions = new ColumnDefinitionCollection
                        {
                            new ColumnDefinition {Width = new GridLength(3, GridUnitType.Star)},
                            new ColumnDefinition {Width = new GridLength(7, GridUnitType.Star)}
                        },
                        RowDefinitions = new RowDefinitionCollection
                        {
                            new RowDefinition {Height = GridLength.Auto},
                            new RowDefinition {Height = GridLength.Auto}
                        }
                    };

                    // A failed load is retried 3 times, 250 ms apart, and the error placeholder
                    // shows if all attempts fail; DownsampleToViewSize decodes the picture at the
                    // view's size instead of full resolution.
                    var cachedImage = new FFImageLoading.Forms.CachedImage
                    {
                        Aspect = Aspect.AspectFit,
                        DownsampleToViewSize = true,
                        HeightRequest = 80,
                        HorizontalOptions = LayoutOptions.Center,
                        RetryCount = 3,
                        RetryDelay = 250,
                        TransparencyEnabled = false,
                        VerticalOptions = LayoutOptions.Center,
                        LoadingPlaceholder =
                            Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                        ErrorPlaceholder =
                            Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),
                    };

                    // Each cell's binding context is its ModelCart item, so this path resolves to
                    // that item's Image string.
                    cachedImage.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, "Image");

                    var stack = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Fill
                    };
                    // TailTruncation keeps the title on one line and cuts long text at the end
                    // with an ellipsis.
                    var lblTitle = new Label
                    {
                        TextColor = Color.Black,
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        HorizontalOptions = LayoutOptions.Start,
                        LineBreakMode = LineBreakMode.TailTruncation,
                        FontAttributes = FontAttributes.Bold
                    };
                    lblTitle.SetBinding(Label.TextProperty, "Title");

                    var stackForSizeAndColor = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 20
                    };

                    var lblSize = new Label
                    {
                        HorizontalOptions = LayoutOptions.Start,
                        TextColor = Color.Gray,
                        FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label))
                    };
                    // The format wraps the bound text: Size "1" shows "Size: 1 gm", and Size "1
                    // Set" shows "Size: 1 Set gm".
                    lblSize.SetBinding(Label.TextProperty, "Size", BindingMode.Default, null, "Size: {0} gm");

                    var lblColor = new Label
                    {
                        HorizontalOptions = LayoutOptions.Start,
                        TextColor = Color.Gray,
                        FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label))
                    };
                    // The path "color" is matched against ModelCart's property name, case
                    // included.
                    lblColor.SetBinding(Label.TextProperty, "color", BindingMode.Default, null, "Color: {0}");

                    stackForSizeAndColor.Children.Add(lblSize);
                    stackForSizeAndColor.Children.Add(lblColor);


                    // Holds the price and the status button side by side, 20 units apart.
                    var stackForPriceAndBtnTracking = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Spacing = 20
                    };

                    var lblPrice = new Label
                    {
                        HorizontalOptions = LayoutOptions.Start,
                        TextColor = Color.Black,
                        Margin = new Thickness(0, 5),
                        VerticalOptions = LayoutOptions.Center,
                        FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
                    };
                    // Price "249" is shown as "₹ 249".
                    lblPrice.SetBinding(Label.TextProperty, "Price", BindingMode.Default, null, "₹ {0}");

                    // StartAndExpand lets the status button take up the horizontal space left
                    // after the price label.
                    var btnOrderTracking = new Button
                    {
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        BackgroundColor = Color.Transparent,
                        BorderColor = Color.Green,
                        BorderRadius = 10,
                        BorderWidth = 2
                    };
                    // The "{0}" format passes the status through unchanged, so "On the way" is
                    // shown as it is.
                    btnOrderTracking.SetBinding(Button.TextProperty, "OrderTracking", BindingMode.Default, null, "{0}");

                    stackForPriceAndBtnTracking.Children.Add(lblPrice);
                    stackForPriceAndBtnTracking.Children.Add(btnOrderTracking);

                    // The 1-unit columns and rows exist to draw the border lines; the three 5-star
                    // columns share the remaining width equally, and the 40-unit middle row holds
                    // the labels.
                    var gridAction = new Grid
                    {
                        Padding = new Thickness(1),
                        ColumnSpacing = 0,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        RowSpacing = 0,
                        ColumnDefinitions = new ColumnDefinitionCollection
                        {
                            new ColumnDefinition {Width = new GridLength(1)},
                            new ColumnDefinition {Width = new GridLength(5, GridUnitType.Star)},
                            new ColumnDefinition {Width = new GridLength(1)},
                            new ColumnDefinition {Width = new GridLength(5, GridUnitType.Star)},
                            new ColumnDefinition {Width = new GridLength(1)},
                            new ColumnDefinition {Width = new GridLength(5, GridUnitType.Star)},
                            new ColumnDefinition {Width = new GridLength(1)}
                        },
                        RowDefinitions = new RowDefinitionCollection
                        {
                            new RowDefinition {Height =new GridLength(1)},
                            new RowDefinition {Height =new GridLength(40)},
                            new RowDefinition {Height =new GridLength(1)}
                        }
                    };

                    // Horizontal rule above the labels; its thickness comes from the 1-unit row it
                    // sits in, and the column span set below stretches it across the bar.
                    var topLine = new BoxView
                    {
                        Color = Color.Black,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        WidthRequest = .5
                    };

                    // Left border line in column 0 of the middle row; the 1-unit column sets its
                    // width.
                    var sepLine1 = new BoxView
                    {
                        Color = Color.Black,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        WidthRequest = .5,
                        Margin = new Thickness(0)
                    };

                    trackOrderLabel = new Label
                    {
                        BackgroundColor = Color.FromHex("#ffffff"),
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        Text = "Track Order",
                        TextColor = Color.Black
                    };
                    // Every cell gets its own recognizer, but all of them share one handler that
                    // ignores sender, so any card's label opens the same TraceOrder page.
                    var tapGestureRecognizer = new TapGestureRecognizer();
                    tapGestureRecognizer.Tapped += TrackOrderGestureRecognizerOnTapped;
                    trackOrderLabel.GestureRecognizers.Add(tapGestureRecognizer);


                    var sepLine2 = new BoxView
                    {
                        Color = Color.Black,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        WidthRequest = .5
                    };

                    // Middle action label, placed in column 3 between the second and third
                    // separators.
                    var label = new Label
                    {
                        Text = "Return Product",
                        FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                        BackgroundColor = Color.FromHex("#ffffff"),
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        TextColor = Color.Black
                    };

                    var sepLine3 = new BoxView
                    {
                        Color = Color.Black,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        WidthRequest = .5
                    };

                    // Right action label, placed in column 5 before the right border line.
                    var labell = new Label
                    {
                        Text = "Order Cancel",
                        BackgroundColor = Color.FromHex("#ffffff"),
                        FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        TextColor = Color.Black
                    };

                    var sepLine4 = new BoxView
                    {
                        Color = Color.Black,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        WidthRequest = .5
                    };

                    var bottomLine = new BoxView
                    {
                        Color = Color.Black,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        WidthRequest = .5
                    };

                    // Children.Add takes the column first and then the row; the span is set after
                    // adding so the top line covers all 7 columns.
                    gridAction.Children.Add(topLine, 0, 0);
                    Grid.SetColumnSpan(topLine, 7);
                    // Separators and labels alternate across row 1: lines in columns 0, 2, 4 and
                    // 6, labels in 1, 3 and 5.
                    gridAction.Children.Add(sepLine1, 0, 1);
                    gridAction.Children.Add(trackOrderLabel, 1, 1);
                    gridAction.Children.Add(sepLine2, 2, 1);
                    gridAction.Children.Add(label, 3, 1);
                    gridAction.Children.Add(sepLine3, 4, 1);
                    gridAction.Children.Add(labell, 5, 1);
                    gridAction.Children.Add(sepLine4, 6, 1);
                    // Bottom rule in the last 1-unit row, also spanned across all 7 columns.
                    gridAction.Children.Add(bottomLine, 0, 2);
                    Grid.SetColumnSpan(bottomLine, 7);

                    // Title, size and colour row, then price and status row, stacked top to bottom
                    // in the details column.
                    stack.Children.Add(lblTitle);
                    stack.Children.Add(stackForSizeAndColor);
                    stack.Children.Add(stackForPriceAndBtnTracking);

                    // Image at column 0 row 0 and details at column 1 row 0; the action bar goes
                    // in row 1 and spans both columns.
                    grid.Children.Add(cachedImage, 0, 0);
                    grid.Children.Add(stack, 1, 0);
                    grid.Children.Add(gridAction, 0, 1);
                    Grid.SetColumnSpan(gridAction, 2);

                    try
                    {
                        return new ViewCell {View = grid};
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    
                })

            };
            // Subscribed here because the list is built in code rather than taken from the XAML.
            ListViewOfOrder.ItemSelected += ListViewOfOrder_ItemSelected;
            ListViewOfOrder.Refreshing += (s, e) => ListViewOfOrder.EndRefresh();

            stackLayout.Children.Add(ListViewOfOrder); 
            // Replaces whatever InitializeComponent put on the page.
            Content = stackLayout;

        }

        private void TrackOrderGestureRecognizerOnTapped(object sender, EventArgs eventArgs)
        {
            // Navigation.PushAsync works only when MyOrder is hosted in a NavigationPage; the
            // returned task is not awaited, so the handler returns before the push completes.
            Navigation.PushAsync(new TraceOrder());
        }

        /// <summary>
        /// Opens the cancellation page for whichever row is selected; the chosen item is not passed
        /// on.
        /// </summary>
        private void ListViewOfOrder_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem below raises ItemSelected again with null, and this check
            // makes that second call do nothing.
            if (ListViewOfOrder.SelectedItem != null)
            {
                Navigation.PushAsync(new OrderCancel());
                // Resetting the selection lets the same row be tapped again to reopen the page,
                // since ItemSelected fires only when the selection changes.
                ListViewOfOrder.SelectedItem = null;
            }
           
        } 
    }
}
