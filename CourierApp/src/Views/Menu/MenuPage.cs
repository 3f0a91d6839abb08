/*
 * Builds the app's slide-out navigation drawer and its main content area, and loads the product
 * categories shown in the drawer. The constructor first starts a category request to the product
 * service. It then sets the Detail page and builds the Master page: a header and rows of icon plus
 * label. All menu rows share one tap recognizer, which picks its action from the row's label text.
 * When the request completes, the completion handler fills Categories and builds the top-level
 * category rows into MainStackLayout. AddChildCategories and RemoveChildCategories then grow and
 * shrink that tree by reading the same Categories collection. Logging out goes through logout,
 * which calls the user service and resets stored settings before replacing the application's root
 * page.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using CourierApp.ProductService;
using CourierApp.UserService;
using CourierApp.AppData;
using Acr.UserDialogs;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using FFImageLoading.Forms;
using System.Diagnostics;
using System.Threading.Tasks;
using FFImageLoading.Transformations;

namespace CourierApp.Views.Menu
{
    /// <summary>
    /// A MasterDetailPage whose Master is the drawer built in the constructor and whose Detail is a
    /// NavigationPage. Menu actions push pages onto that navigation stack or replace
    /// Application.Current.MainPage outright.
    /// </summary>
    public class MenuPage : MasterDetailPage
    {
        int page = 0;
        StackLayout mainSubSTackLayout, subOfSubStackLayout, sub2OfSubStackLayout, mainSubitem1StackLayout;
        /// <summary>
        /// The plus or minus image at the end of the CATEGORY header row. The CATEGORY tap branch
        /// swaps its Source to show whether the category tree is expanded.
        /// </summary>
        Image categoryplus;
        /// <summary>
        /// The plus or minus image at the end of the SUPPORT header row. It is swapped by the
        /// SUPPORT tap branch.
        /// </summary>
        Image Supportplus;
        /// <summary>
        /// Holds the FAQ, LIVE CHAT and CONTACT US rows with their dividers. It is built once and
        /// then attached to or detached from mainSupportStackLayout at index 1. Because the same
        /// instance is reused, its rows keep their tap recognizer across toggles.
        /// </summary>
        StackLayout SupportChilderStackLayout;
        bool categoryIsvisibile = true;
        /// <summary>
        /// Settings store that this class reads for UserID, LocationID and TokenID, and clears on
        /// logout.
        /// </summary>
        AppConfig appConfig = new AppConfig();
        /// <summary>
        /// Flat list of every category returned by the service, holding parents and children alike.
        /// It is empty until the completion handler replaces it, so AddChildCategories finds no
        /// children before the response arrives.
        /// </summary>
        private ObservableCollection<ProductCategory> Categories = new ObservableCollection<ProductCategory>();
        /// <summary>
        /// One recognizer shared by every plus or minus image in the category tree. The handler
        /// locates the tapped row by walking Parent links from the image rather than by any stored
        /// reference.
        /// </summary>
        TapGestureRecognizer pluseParentTapGestureRecognizer = new TapGestureRecognizer();
        /// <summary>
        /// One recognizer shared by every category row. The handler reads the tapped row's
        /// BindingContext to learn which category to open.
        /// </summary>
        TapGestureRecognizer CategoryTapGestureRecognizer = new TapGestureRecognizer();
        /// <summary>
        /// Wrapper around the top-level category rows. It stays null until the category response is
        /// handled, and the CATEGORY toggle inserts it under the CATEGORY header.
        /// </summary>
        StackLayout MainStackLayout;
        /// <summary>
        /// True while MainStackLayout sits at index 1 of mainCategoryStackLayout. The collapse
        /// branch removes index 1 on the strength of this flag, so the flag and the layout must
        /// change together.
        /// </summary>
        bool IsCategory;
        /// <summary>
        /// Same role as IsCategory, but for SupportChilderStackLayout inside
        /// mainSupportStackLayout.
        /// </summary>
        bool IsSupport;
        /// <summary>
        /// Passed to GetCategoriesAsync together with the app ID and token. Nothing in this class
        /// changes them, so the only request made always sends 0 and 10.
        /// </summary>
        int pages = 0, pagesizes = 10;

        /// <summary>
        /// When detailPage is null, the Detail becomes a TabbedPages inside a NavigationPage. The
        /// whole body sits in a try block whose catch only writes to Debug, so a failure part way
        /// through leaves the page partly built and gives no other signal.
        /// </summary>
        public MenuPage(Page detailPage = null)
        {
            try
            {
                // Starts the category request. Its result arrives through the
                // GetCategoriesCompleted event, which is handled in
                // ProductClient_GetAllCategoriesCompleted.
                ProductClient dd = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                dd.GetCategoriesAsync(MelteRia.Security.App.GetAppID(),pages,pagesizes,MelteRia.Security.App.GetAppToken());
                dd.GetCategoriesCompleted += ProductClient_GetAllCategoriesCompleted;
                // Expand and collapse for one category node. The image's Parent is the horizontal
                // row, and that row's Parent is the vertical container holding the row at index 0
                // and any expanded children after it. A container with more than one child counts
                // as expanded and is collapsed. Otherwise the node's children are added. Example:
                // a parent with two children goes from 1 to 3 children on the first tap and back
                // to 1 on the second.
                pluseParentTapGestureRecognizer.Tapped += (s, args) =>
                {
                    var imageSender = s as CachedImage;
                    // Only CachedImage senders are handled; a tap raised from any other view type
                    // is ignored.
                    if (imageSender == null) return;
                    var stack = imageSender.Parent as StackLayout;
                    var parentStack = stack.Parent as StackLayout;
                    if (parentStack.Children.Count > 1)
                    {
                        RemoveChildCategories(parentStack);
                        return;
                    }
                    // The minus icon is set before children are looked up. AddChildCategories then
                    // overwrites it: it keeps minus when children exist and clears the Source when
                    // there are none.
                    imageSender.Source =
                        Device.OnPlatform("Icons/minus.png", "minus.png", "Icons/minus.png");
                    // The row has no BindingContext of its own; it inherits the one set on its
                    // container, which is the category for that node.
                    AddChildCategories(stack.BindingContext as ProductCategory, parentStack);
                };
                // Opens the store page for the tapped category. The page is pushed onto the Detail
                // navigation of whatever MenuPage is currently Application.Current.MainPage, not
                // necessarily this instance, and the drawer is then closed.
                CategoryTapGestureRecognizer.Tapped += async (s, args) =>
                {
                    var imageSender = s as StackLayout;
                    if (imageSender == null) return;
                    // The BindingContext was set to a ProductCategory when the row's container was
                    // built, so iss.Id is the category to open.
                    ProductCategory iss = imageSender.BindingContext as ProductCategory;
                    MenuPage mas = Application.Current.MainPage as MenuPage;
                    var nav = mas.Detail as NavigationPage;
                    await nav.Navigation.PushAsync(new Store.OtherCategoryStore(iss.Id, null));
                    IsPresented = false;
                };
                // A caller-supplied detail page is wrapped in its own NavigationPage, so menu
                // pushes land on top of it.
                if (detailPage != null)
                {
                    Detail = new NavigationPage(detailPage)
                    {
                        BarTextColor = Color.White,
                        BarBackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor)
                    };
                }
                else
                {
                    NavigationPage tab = new NavigationPage(new Views.MenuPage.TabbedPages())
                    {
                        BarTextColor = Color.White,
                        BarBackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor)
                    };
                    Detail = tab;
                }
                // Menu construction has its own try block, so a layout failure is logged and the
                // constructor still goes on to the MessagingCenter subscription.
                try
                {
                    // The drawer's grid has two auto-height rows: the header goes in row 0 and the
                    // scrolling menu list in row 1.
                    Grid mainGrid = new Grid
                    {
                        Padding = new Thickness(5,10),
                        ColumnSpacing = 5,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        RowSpacing = 0,
                        BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                        RowDefinitions =
                        {
                            new RowDefinition {Height = GridLength.Auto },
                            new RowDefinition {Height = GridLength.Auto },
                        }
                    };
                    // Header with a circular logo and a bold label. No Text is assigned to the
                    // label here, so it shows nothing.
                    var headerStackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        Padding = new Thickness(0, 15, 0, 5),
                        BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                        Children =
                        {
                            new CachedImage {
                                // A failed load is retried up to three times, 250 ms apart. The
                                // loading and error placeholders are the same logo as the source,
                                // so the header looks the same in every load state.
                                Aspect = Aspect.AspectFit,
                                HeightRequest = 110,
                                HorizontalOptions = LayoutOptions.Center,
                                DownsampleToViewSize = true,
							    RetryCount = 3,
                                RetryDelay = 250,
							    TransparencyEnabled = false,
                                Transformations = new List<FFImageLoading.Work.ITransformation> {
                                    new CircleTransformation() { BorderHexColor = "#FFFFFF", BorderSize = 3, }
                                },
							    VerticalOptions = LayoutOptions.Center,
							    LoadingPlaceholder = Device.OnPlatform("Icons/logomenu.png", "logomenu", "Icons/logomenu.png"),
							    ErrorPlaceholder = Device.OnPlatform("Icons/logomenu.png", "logomenu", "Icons/logomenu.png"),
                                Source =  Device.OnPlatform("Icons/logomenu.png", "logomenu","Icons/logomenu.png"),
                            },
                            new Label
                            {
                                TextColor = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                LineBreakMode = LineBreakMode.TailTruncation,
                                FontAttributes = FontAttributes.Bold,
                            },
                        }
                    };
                    // One recognizer is attached to every menu row. Its handler tells rows apart
                    // only by the text of each row's second child, so every row must keep its
                    // Label at index 1.
                    TapGestureRecognizer menuTapGestureRecognizer = new TapGestureRecognizer();
                    // The template for each menu row: a horizontal StackLayout with the icon at
                    // Children[0] and the label at Children[1]. The tap handler casts Children[1]
                    // to Label.
                    StackLayout profile_StackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 10,
                        Padding = new Thickness(10),
                        Children =
                        {
                            new Image
                            {
                                Aspect = Aspect.AspectFit,
                                HeightRequest = 35,
                                HorizontalOptions = LayoutOptions.Start,
                                VerticalOptions= LayoutOptions.Center,
                                Source =  Device.OnPlatform("Icons/MenumyAccount.png", "MenumyAccount.png", "Icons/MenumyAccount.png"),
                            },
                            new Label
                            {
                                TextColor = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions= LayoutOptions.Center,
                                Text = "PROFILE",
                                FontAttributes = FontAttributes.Bold,
                            }
                        }
                    };
                    profile_StackLayout.GestureRecognizers.Add(menuTapGestureRecognizer);
                    // Divider 0.5 units high. The -10 horizontal margin lets it extend 10 units
                    // past each side of the menu list's padding.
                    BoxView profilexxx = new BoxView
                    {
                        HeightRequest = 0.5,
                        Margin = new Thickness(-10, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Color = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                    };
                    // The label text "MY ORDERS" must match its switch case exactly for the tap to
                    // navigate.
                    StackLayout myOrder_StackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 10,
                        Padding = new Thickness(10),
                        Children =
                        {
                            new Image
                            {
                                Aspect = Aspect.AspectFit,
                                HeightRequest = 35,
                                HorizontalOptions = LayoutOptions.Start,
                                VerticalOptions= LayoutOptions.Center,
                                Source =  Device.OnPlatform("Icons/MenuMyOrder.png", "MenuMyOrder.png", "Icons/MenuMyOrder.png"),
                            },
                            new Label
                            {
                                TextColor = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions= LayoutOptions.Center,
                                Text = "MY ORDERS",
                                FontAttributes = FontAttributes.Bold,
                            }
                        }
                    };
                    myOrder_StackLayout.GestureRecognizers.Add(menuTapGestureRecognizer);
                    BoxView myorderxxx = new BoxView
                    {
                        HeightRequest = 0.5,
                        Margin = new Thickness(-10, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Color = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                    };
                    // The "STORES" text selects the store-list branch of the shared tap handler.
                    StackLayout store_StackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 10,
                        Padding = new Thickness(10),
                        Children =
                        {
                            new Image
                            {
                                Aspect = Aspect.AspectFit,
                                HeightRequest = 35,
                                HorizontalOptions = LayoutOptions.Start,
                                VerticalOptions= LayoutOptions.Center,
                                Source =  Device.OnPlatform("Icons/Menustoremenu.png", "Menustoremenu.png", "Icons/Menustoremenu.png"),
                            },
                            new Label
                            {
                                TextColor = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions= LayoutOptions.Center,
                                Text = "STORES",
                                FontAttributes = FontAttributes.Bold,
                            }
                        }
                    };
                    store_StackLayout.GestureRecognizers.Add(menuTapGestureRecognizer);
                    BoxView serbiaxxx = new BoxView
                    {
                        HeightRequest = 0.5,
                        Margin = new Thickness(-10, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Color = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                    };
                    // Container for the CATEGORY header at index 0. The category tree is inserted
                    // at index 1 when that header is toggled open.
                    StackLayout mainCategoryStackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                    };
                    // The CATEGORY header row. Its leading icon has no Source. Its trailing image
                    // is stored in categoryplus so the toggle can switch it between plus and
                    // minus.
                    StackLayout category_StackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 10,
                        Padding = new Thickness(10),
                        Children =
                        {

                            new Image
                            {
                                Aspect = Aspect.AspectFit,
                                HeightRequest = 35,
                                HorizontalOptions = LayoutOptions.Start,
                                VerticalOptions= LayoutOptions.Center,
                            },
                            new Label
                            {
                                TextColor = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions= LayoutOptions.Center,
                                Text = "CATEGORY",
                                FontAttributes = FontAttributes.Bold,
                            },
                            (categoryplus = new Image
                            {
                                Aspect = Aspect.AspectFit,
                                HeightRequest = 24,
                                HorizontalOptions = LayoutOptions.End,
                                VerticalOptions= LayoutOptions.Center,
                                Source =  Device.OnPlatform("Icons/plus.png", "plus", "Icons/plus.png"),
                            })
                        }
                    };
                    // A tap on the header reaches the shared handler, whose CATEGORY branch
                    // expands or collapses the tree.
                    category_StackLayout.GestureRecognizers.Add(menuTapGestureRecognizer);
                    mainCategoryStackLayout.Children.Add(category_StackLayout);
                    BoxView yyyy = new BoxView
                    {
                        HeightRequest = 0.5,
                        Margin = new Thickness(-10, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Color = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                    };
                    // The "MY WISHLIST" text selects the wishlist branch of the shared tap
                    // handler.
                    StackLayout wishlist_StackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 10,
                        Padding = new Thickness(10),
                        Children =
                        {
                            new Image
                            {
                                Aspect = Aspect.AspectFit,
                                HeightRequest = 35,
                                HorizontalOptions = LayoutOptions.Start,
                                VerticalOptions= LayoutOptions.Center,
                                Source =  Device.OnPlatform("Icons/Menuwishlist.png", "Menuwishlist.png", "Icons/Menuwishlist.png"),
                            },
                            new Label
                            {
                                TextColor = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions= LayoutOptions.Center,
                                Text = "MY WISHLIST",
                                FontAttributes = FontAttributes.Bold,
                            }
                        }
                    };
                    wishlist_StackLayout.GestureRecognizers.Add(menuTapGestureRecognizer);
                    BoxView wishlistyyyy = new BoxView
                    {
                        HeightRequest = 0.5,
                        Margin = new Thickness(-10, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Color = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                    };
                    // Built like the other rows, but its icon has no Source.
                    StackLayout wallet_StackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 10,
                        Padding = new Thickness(10),
                        Children =
                        {
                            new Image
                            {
                                Aspect = Aspect.AspectFit,
                                HeightRequest = 35,
                                HorizontalOptions = LayoutOptions.Start,
                                VerticalOptions= LayoutOptions.Center,
                            },
                            new Label
                            {
                                TextColor = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions= LayoutOptions.Center,
                                Text = "WALLET",
                                FontAttributes = FontAttributes.Bold,
                            }
                        }
                    };
                    wallet_StackLayout.GestureRecognizers.Add(menuTapGestureRecognizer);
                    BoxView walletyyyy = new BoxView
                    {
                        HeightRequest = 0.5,
                        Margin = new Thickness(-10, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Color = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                    };
                    // Container for the SUPPORT header at index 0. SupportChilderStackLayout is
                    // inserted at index 1 when the header is toggled open.
                    StackLayout mainSupportStackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                    };
                    // The SUPPORT header row. Its trailing image is stored in Supportplus for the
                    // toggle.
                    StackLayout Support_StackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 10,
                        Padding = new Thickness(10),
                        Children =
                        {
                            new Image
                            {
                                Aspect = Aspect.AspectFit,
                                HeightRequest = 35,
                                HorizontalOptions = LayoutOptions.Start,
                                VerticalOptions= LayoutOptions.Center,
                                Source =  Device.OnPlatform("Icons/Menusupport.png", "Menusupport.png", "Icons/Menusupport.png"),
                            },
                            new Label
                            {
                                TextColor = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions= LayoutOptions.Center,
                                Text = "SUPPORT",
                                FontAttributes = FontAttributes.Bold,
                            },
                            (Supportplus = new Image
                            {
                                Aspect = Aspect.AspectFit,
                                HeightRequest = 24,
                                HorizontalOptions = LayoutOptions.End,
                                VerticalOptions= LayoutOptions.Center,
                                Source =  Device.OnPlatform("Icons/plus.png", "plus", "Icons/plus.png"),
                            })
                        }
                    };
                    Support_StackLayout.GestureRecognizers.Add(menuTapGestureRecognizer);
                    mainSupportStackLayout.Children.Add(Support_StackLayout);
                    // Divider below the whole support block, drawn whether or not the block is
                    // expanded.
                    BoxView yyyyy = new BoxView
                    {
                        HeightRequest = 0.5,
                        Margin = new Thickness(-10, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Color = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                    };
                    // Inset divider with a 20-unit margin on each side, placed first inside the
                    // support block. Together with faqyyyy and chatyyyy, it sets the nested rows
                    // apart from the full-width top-level dividers.
                    BoxView fffff = new BoxView
                    {
                        HeightRequest = 0.5,
                        Margin = new Thickness(20, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Color = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                    };
                    // The FAQ, LIVE CHAT and CONTACT US rows share the top-level recognizer, so
                    // they are dispatched by the same switch as the rest of the menu.
                    StackLayout faq_StackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 10,
                        Padding = new Thickness(10),
                        Children =
                        {
                            new Image
                            {
                                Aspect = Aspect.AspectFit,
                                HeightRequest = 35,
                                HorizontalOptions = LayoutOptions.Start,
                                VerticalOptions= LayoutOptions.Center,
                                Source =  Device.OnPlatform("Icons/Menufaq.png", "Menufaq.png", "Icons/Menufaq.png"),
                            },
                            new Label
                            {
                                TextColor = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions= LayoutOptions.Center,
                                Text = "FAQ",
                                FontAttributes = FontAttributes.Bold,
                            }
                        }
                    };
                    faq_StackLayout.GestureRecognizers.Add(menuTapGestureRecognizer);
                    BoxView faqyyyy = new BoxView
                    {
                        HeightRequest = 0.5,
                        Margin = new Thickness(20, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Color = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                    };
                    StackLayout chat_StackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 10,
                        Padding = new Thickness(10),
                        Children =
                        {
                            new Image
                            {
                                Aspect = Aspect.AspectFit,
                                HeightRequest = 35,
                                HorizontalOptions = LayoutOptions.Start,
                                VerticalOptions= LayoutOptions.Center,
                                Source =  Device.OnPlatform("Icons/Menulivechat.png", "Menulivechat.png", "Icons/Menulivechat.png"),
                            },
                            new Label
                            {
                                TextColor = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions= LayoutOptions.Center,
                                Text = "LIVE CHAT",
                                FontAttributes = FontAttributes.Bold,
                            }
                        }
                    };
                    chat_StackLayout.GestureRecognizers.Add(menuTapGestureRecognizer);
                    BoxView chatyyyy = new BoxView
                    {
                        HeightRequest = 0.5,
                        Margin = new Thickness(20, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Color = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                    };
                    StackLayout contactus_StackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 10,
                        Padding = new Thickness(10),
                        Children =
                        {
                            new Image
                            {
                                Aspect = Aspect.AspectFit,
                                HeightRequest = 35,
                                HorizontalOptions = LayoutOptions.Start,
                                VerticalOptions= LayoutOptions.Center,
                                Source =  Device.OnPlatform("Icons/Menucontactus.png", "Menucontactus.png", "Icons/Menucontactus.png"),
                            },
                            new Label
                            {
                                TextColor = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions= LayoutOptions.Center,
                                Text = "CONTACT US",
                                FontAttributes = FontAttributes.Bold,
                            }
                        }
                    };
                    contactus_StackLayout.GestureRecognizers.Add(menuTapGestureRecognizer);

                    // Order inside the expanded support block: inset divider, FAQ, divider, LIVE
                    // CHAT, divider, CONTACT US.
                    SupportChilderStackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        Children = { fffff, faq_StackLayout, faqyyyy, chat_StackLayout, chatyyyy, contactus_StackLayout }
                    };
                    // The label is left without text here; the block below fills it in, and that
                    // text decides which switch case the row triggers.
                    StackLayout signOut_StackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 10,
                        Padding = new Thickness(10),
                        Children =
                        {
                            new Image
                            {
                                Aspect = Aspect.AspectFit,
                                HeightRequest = 35,
                                HorizontalOptions = LayoutOptions.Start,
                                VerticalOptions= LayoutOptions.Center,
                                Source =  Device.OnPlatform("Icons/Menusignout.png", "Menusignout.png", "Icons/Menusignout.png"),
                            },
                            new Label
                            {
                                TextColor = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions= LayoutOptions.Center,
                                FontAttributes = FontAttributes.Bold,
                            }
                        }
                    };
                    // An empty UserID setting is taken to mean no user is signed in, so the row
                    // reads "LOG IN"; otherwise it reads "LOG OUT". The text is fixed at
                    // construction, and nothing in this class updates it afterwards.
                    if (appConfig.GetSetting("UserID").ToString() == "")
                    {
                        (signOut_StackLayout.Children[1] as Label).Text = "LOG IN";
                    }
                    else
                    {
                        (signOut_StackLayout.Children[1] as Label).Text = "LOG OUT";
                    }
                    signOut_StackLayout.GestureRecognizers.Add(menuTapGestureRecognizer);
                    BoxView ssss = new BoxView
                    {
                        HeightRequest = 0.5,
                        Margin = new Thickness(-10, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Color = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                    };
                    StackLayout notification_StackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 10,
                        Padding = new Thickness(10),
                        Children =
                        {
                            new Image
                            {
                                Aspect = Aspect.AspectFit,
                                HeightRequest = 35,
                                HorizontalOptions = LayoutOptions.Start,
                                VerticalOptions= LayoutOptions.Center,
                                Source =  Device.OnPlatform("Icons/Menunotification.png", "Menunotification.png", "Icons/Menunotification.png"),
                            },
                            new Label
                            {
                                TextColor = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                LineBreakMode = LineBreakMode.TailTruncation,
                                VerticalOptions= LayoutOptions.Center,
                                Text = "NOTIFICATION",
                                FontAttributes = FontAttributes.Bold,
                            }
                        }
                    };
                    notification_StackLayout.GestureRecognizers.Add(menuTapGestureRecognizer);
                    BoxView notificationssss = new BoxView
                    {
                        HeightRequest = 0.5,
                        Margin = new Thickness(-10, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Color = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                    };
                    // Shared handler for every menu row. It reads the tapped row's label text and
                    // switches on it, so each case string must equal its label text exactly.
                    // Exceptions are caught and shown as an alert.
                    menuTapGestureRecognizer.Tapped += async (sender, e) =>
                    {
                        try
                        {
                            // Navigation comes from the Detail of the MenuPage that is currently
                            // the application's MainPage. Pushed pages therefore appear inside the
                            // Detail's navigation bar, while the drawer stays available.
                            var nav = (Application.Current.MainPage as MenuPage).Detail.Navigation;
                            var ind = sender as StackLayout;
                            if (ind == null) return;
                            // Relies on the row template's Label at index 1. For a row whose
                            // second child is not a Label, itemLabel is null and nothing happens.
                            var itemLabel = ind.Children[1] as Label;
                            if (itemLabel != null && !string.IsNullOrEmpty(itemLabel.Text))
                            {
                                switch (itemLabel.Text)
                                {
                                    case "PROFILE":
                                        // For a guest, the whole root page is replaced with the
                                        // login page and the guest flag is cleared. For a
                                        // signed-in user, the profile tabs are pushed onto the
                                        // Detail stack instead.
                                        if (Views.User.Login1.IsGest == true)
                                        {
                                            Application.Current.MainPage = new Views.User.Login1();
                                            Views.User.Login1.IsGest = false;
                                        }
                                        else {
                                            await nav.PushAsync(new Views.TabbedPage.ProfileTabbedPage());
                                        }
                                        IsPresented = false;
                                        break;
                                    // Toggles the support block. Starting from [header], the first
                                    // tap gives [header, SupportChilderStackLayout] and shows
                                    // minus. The next tap removes index 1 and shows plus again.
                                    case "SUPPORT":
                                        if (IsSupport == false)
                                        {
                                            IsSupport = true;
                                            mainSupportStackLayout.Children.Add(SupportChilderStackLayout);
                                            Supportplus.Source = Device.OnPlatform("Icons/minus.png", "minus", "Icons/minus.png");
                                        }
                                        else
                                        {
                                            IsSupport = false;
                                            Supportplus.Source = Device.OnPlatform("Icons/plus.png", "plus", "Icons/plus.png");
                                            mainSupportStackLayout.Children.RemoveAt(1);
                                        }
                                        break;
                                    // Same toggle for the category tree. It inserts
                                    // MainStackLayout, which the category completion handler
                                    // assigns, at index 1 under the CATEGORY header.
                                    case "CATEGORY":
                                        if (IsCategory == false)
                                        {
                                            IsCategory = true;
                                            mainCategoryStackLayout.Children.Add(MainStackLayout);
                                            categoryplus.Source = Device.OnPlatform("Icons/minus.png", "minus", "Icons/minus.png");
                                        }
                                        else
                                        {
                                            IsCategory = false;
                                            categoryplus.Source = Device.OnPlatform("Icons/plus.png", "plus", "Icons/plus.png");
                                            mainCategoryStackLayout.Children.RemoveAt(1);
                                        }
                                        break;
                                    case "LIVE CHAT":
                                        // The chat page receives the stored LocationID setting as
                                        // a string.
                                        await nav.PushAsync(new Views.LiveChat.OnlineSupport(appConfig.GetSetting("LocationID").ToString()));
                                        IsPresented = false;
                                        break;
                                    case "CONTACT US":
                                        await nav.PushAsync(new Views.Order.ContactUs());
                                        IsPresented = false;
                                        break;
                                    case "STORES":
                                        await nav.PushAsync(new Views.Location.StoreList());
                                        IsPresented = false;
                                        break;
                                    case "MY ORDERS":
                                        await nav.PushAsync(new Views.Order.MyOrderList());
                                        IsPresented = false;
                                        break;
                                    case "MY WALLET":
                                        await nav.PushAsync(new Views.Order.Wallet());
                                        IsPresented = false;
                                        break;
                                    case "MY WISHLIST":
                                        await nav.PushAsync(new Views.Order.MyWishList());
                                        IsPresented = false;
                                        break;
                                    case "FAQ":
                                        await nav.PushAsync(new Views.Order.FAQ());
                                        IsPresented = false;
                                        break;
                                    case "NOTIFICATION":
                                        await nav.PushAsync(new Views.TabbedPage.NotificationTabbedPage());
                                        IsPresented = false;
                                        break;
                                    // Replaces the application's root page with the login page,
                                    // which takes the drawer out of view.
                                    case "LOG IN":
                                        Application.Current.MainPage = new Views.User.Login1();
                                        IsPresented = false;
                                        break;
                                    // For a guest, all settings are cleared and the app returns to
                                    // StartPage without contacting the server. Otherwise logout is
                                    // called without being awaited, so IsPresented is set before
                                    // sign-out finishes.
                                    case "LOG OUT":
                                        if (Views.User.Login1.IsGest == true)
                                        {
                                            appConfig.ClearSettings();
                                            Application.Current.MainPage = new Views.User.StartPage();
                                            Views.User.Login1.IsGest = false;
                                        }
                                        else {
                                            logout();
                                        }
                                        IsPresented = false;
                                        break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The exception message is shown to the user as well as being written
                            // to the debug output.
                            Debug.WriteLine(ex);
                            UserDialogs.Instance.Alert(ex.Message, "Info", "Ok");
                        }
                    };
                    // The top-level contents of the drawer list, in display order, each followed
                    // by its divider. The support block expands in place between wishlist and
                    // sign-out.
                    StackLayout main_StackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(15, 0),
                        Children =
                        {
                            profile_StackLayout,
                            profilexxx,
                            store_StackLayout,
                            serbiaxxx,
                            myOrder_StackLayout,
                            myorderxxx,
                            notification_StackLayout,
                            notificationssss,
                            wishlist_StackLayout,
                            wishlistyyyy,
                            mainSupportStackLayout,
                            yyyyy,
                            signOut_StackLayout,
                            ssss
                        }
                    };
                    mainSubSTackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        IsVisible = false,
                    };
                    // The row list sits in a ScrollView, so a long or expanded menu scrolls while
                    // the header above it stays fixed.
                    ScrollView scroll = new ScrollView
                    {
                        Content = main_StackLayout
                    };
                    mainGrid.Children.Add(headerStackLayout, 0, 0);
                    mainGrid.Children.Add(scroll, 0, 1);
                    // Xamarin.Forms requires the Master page of a MasterDetailPage to have a
                    // Title. The "☰" glyph fills that requirement.
                    var contentPage = new ContentPage
                    {
                        Title = "☰"
                    };
                    contentPage.Content = mainGrid;
                    Master = contentPage;
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex);
                }
                try
                {
                    // Any code that sends the "ShowTeacherMaster" message with an object sender
                    // opens the drawer. The subscription is tied to this instance as subscriber.
                    MessagingCenter.Subscribe<object>(this, "ShowTeacherMaster", sender =>
                    {
                        IsPresented = true;
                    });
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex);
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
        }
        /// <summary>
        /// Signs the current user out. With no stored UserID, it asks the user to log in. Without a
        /// connection, it shows an alert. Otherwise it calls the sign-out service and handles the
        /// outcome in the completion callback. The returned true only means the method ran; the
        /// real outcome is applied later on the main thread.
        /// </summary>
        public async Task<bool> logout()
        {
            if (appConfig.GetSetting("UserID").ToString() == "")
            {
                // Choosing Ok replaces the root page with the login page and clears the guest
                // flag. PopAsync on this page's Navigation runs whichever button is chosen.
                UserDialogs.Instance.Confirm(new ConfirmConfig
                {
                    CancelText = "Cancel",
                    Title = "Alert",
                    Message = "Please LogIn",
                    OkText = "Ok",
                    OnAction = it =>
                    {
                        if (it == true)
                        {
                            Application.Current.MainPage = new Views.User.Login1();
                            Views.User.Login1.IsGest = false;
                        }
                        Navigation.PopAsync();
                    }
                });
                return true;
            }
            // Connectivity is checked through the platform-specific INetworkManager registered
            // with DependencyService.
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                // Every branch of the completion callback hides this loading indicator again.
                UserDialogs.Instance.ShowLoading("LogOut");
                UserClient dd = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);
                // Sends the app ID, the stored UserID, App.PlayerId and the stored TokenID.
                dd.SignoutAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), App.PlayerId, appConfig.GetSetting("TokenID").ToString());
                dd.SignoutCompleted += (object o, SignoutCompletedEventArgs args) =>
                {
                    // The client is closed as soon as the response arrives. Page changes and
                    // dialogs are then marshalled onto the main thread, because UI objects must be
                    // touched there.
                    dd.CloseAsync();
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        var e = args.Error;
                        string text = null;
                        // An error takes precedence over cancellation. Either one produces a
                        // message that is shown in an alert, and the stored settings are left as
                        // they were.
                        if (e != null)
                        {
                            text = e.Message;
                        }
                        else if (args.Cancelled)
                            text = "Cancelled";

                        if (!string.IsNullOrEmpty(text))
                        {
                            UserDialogs.Instance.HideLoading();
                            await DisplayAlert("Info", text, "OK");
                        }
                        else
                        {
                            bool result = args.Result;
                            // A false result sends the user to the login page without clearing any
                            // stored settings.
                            if (result == false)
                            {
                                UserDialogs.Instance.HideLoading();
                                Application.Current.MainPage = new Views.User.Login1();
                            }
                            else
                            {
                                // On success, the user fields are blanked and all settings are
                                // cleared. The app then restarts at the location start page,
                                // passing "LogIn".
                                appConfig.SetSetting("UserID", "");
                                appConfig.SetSetting("Email", "");
                                appConfig.SetSetting("Name", "");
                                appConfig.SetSetting("Phone", "");
                                appConfig.ClearSettings();
                                Application.Current.MainPage = new Views.Location.LocationStartPage("LogIn");
                                UserDialogs.Instance.HideLoading();
                            }
                        }
                    });
                };
            }
            else
            {
                UserDialogs.Instance.HideLoading();
                UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
            }
            return true;
        }
        /// <summary>
        /// Handles the category response. It replaces Categories and builds one row per top-level
        /// category inside a new MainStackLayout. Child categories are not built here;
        /// AddChildCategories builds them on demand from the same collection.
        /// </summary>
        void ProductClient_GetAllCategoriesCompleted(object sender, GetCategoriesCompletedEventArgs e)
        {
            try
            {
                (sender as ProductClient)?.CloseAsync();
                // Layout changes must happen on the main thread, so all work on the result is
                // posted there.
                Device.BeginInvokeOnMainThread(async () => {
                    var ee = e.Error;
                    string text = null;
                    if (ee != null)
                    {
                        text = ee.Message;
                    }
                    else if (e.Cancelled)
                        text = "Cancelled";
                    // On error or cancellation, only an alert is shown. Categories and
                    // MainStackLayout keep their previous values, which means empty and null on
                    // the first load.
                    if (!string.IsNullOrEmpty(text))
                    {
                        await DisplayAlert("Info", text, "OK");
                    }
                    else
                    {
                        // A null result changes nothing, so the menu keeps whatever category tree
                        // it had before.
                        if (e.Result != null)
                        {
                            // The previous collection is replaced, not merged. Later
                            // AddChildCategories calls search only this response.
                            Categories = e.Result;

                            StackLayout mainStackLlayout = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.Fill,
                                BackgroundColor = Color.FromHex(AppSettings.MenuPrimaryBackgroundColor),
                                Padding = new Thickness(3),
                            };
                            // Only categories with a null, empty or whitespace ParentCategoryId
                            // become rows here. Every other entry waits in Categories until its
                            // parent is expanded.
                            foreach (var item in Categories)
                            {
                                if (string.IsNullOrWhiteSpace(item.ParentCategoryId))
                                {
                                    // Node structure used throughout the tree: a vertical
                                    // container carrying the category as BindingContext, whose
                                    // index 0 is a horizontal row of label and plus image. The
                                    // plus handler and AddChildCategories and
                                    // RemoveChildCategories all index into this shape.
                                    StackLayout parentStackLayout = new StackLayout
                                    {
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        VerticalOptions = LayoutOptions.Fill,
                                        BackgroundColor = Color.FromHex(AppSettings.MenuPrimaryBackgroundColor),
                                        Padding = new Thickness(2),
                                    };
                                    parentStackLayout.BindingContext = item;
                                    StackLayout subStackLayout1 = new StackLayout
                                    {
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        Orientation = StackOrientation.Horizontal,
                                        VerticalOptions = LayoutOptions.Fill,
                                        BackgroundColor = Color.FromHex(AppSettings.MenuPrimaryBackgroundColor),
                                    };
                                    Label categoryLabel = new Label
                                    {
                                        TextColor = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                                        FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                                        HorizontalOptions = LayoutOptions.StartAndExpand,
                                        LineBreakMode = LineBreakMode.TailTruncation,
                                        VerticalOptions = LayoutOptions.Center,
                                        FontAttributes = FontAttributes.Bold,
                                    };
                                    // The binding resolves Name against the category inherited
                                    // from parentStackLayout's BindingContext.
                                    categoryLabel.SetBinding(Label.TextProperty, new Binding("Name"));
                                    var pluseCImageSource = Device.OnPlatform("Icons/plus.png", "plus", "Icons/plus.png");
                                    CachedImage pluseImageSource = new CachedImage
                                    {
                                        Aspect = Aspect.AspectFit,
                                        HeightRequest = 30,
                                        HorizontalOptions = LayoutOptions.Center,
                                        DownsampleToViewSize = true,
                                        RetryCount = 3,
                                        RetryDelay = 250,
                                        TransparencyEnabled = false,
                                        VerticalOptions = LayoutOptions.Start,
                                        LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                                        ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),
                                        Source = pluseCImageSource,
                                    };
                                    // Tapping the image expands or collapses the node.
                                    pluseImageSource.GestureRecognizers.Add(pluseParentTapGestureRecognizer);
                                    subStackLayout1.Children.Add(categoryLabel);
                                    subStackLayout1.Children.Add(pluseImageSource);
                                    // Tapping elsewhere on the row opens the category's store
                                    // page. This is a separate recognizer from the image's.
                                    subStackLayout1.GestureRecognizers.Add(CategoryTapGestureRecognizer);
                                    parentStackLayout.Children.Add(subStackLayout1);
                                    mainStackLlayout.Children.Add(parentStackLayout);
                                }
                            }
                            // A new wrapper is created on every successful response. The CATEGORY
                            // toggle inserts whichever wrapper this field holds at the moment of
                            // the tap.
                            MainStackLayout = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                            };
                            MainStackLayout.Children.Add(mainStackLlayout);
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
        }
        /// <summary>
        /// Appends one node for each category whose ParentCategoryId equals parentCategory.Id. Each
        /// node has the same container, row and image shape as a top-level node, so children can be
        /// expanded in turn to any depth. Example: with parent Id "5" and two entries whose
        /// ParentCategoryId is "5", two nodes are appended at indexes 1 and 2 and the icon stays
        /// minus.
        /// </summary>
        void AddChildCategories(ProductCategory parentCategory, StackLayout parentStack)
        {
            // Counts the children found. Zero means the node is a leaf.
            var count = 0;
            foreach (var item in Categories)
            {
                // Scans the full flat list on every expansion, so the cost grows with the total
                // number of categories, not with the number of children.
                if (item.ParentCategoryId == parentCategory.Id)
                {
                    count = count + 1;
                    StackLayout subStackLayout1 = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        BackgroundColor = Color.FromHex(AppSettings.MenuPrimaryBackgroundColor),
                        Padding = new Thickness(2),
                    };
                    // Gives the child node its own category, so its label binding and both tap
                    // handlers act on the child rather than on the parent.
                    subStackLayout1.BindingContext = item;
                    StackLayout subStackLayout2 = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        VerticalOptions = LayoutOptions.Fill,
                        BackgroundColor = Color.FromHex(AppSettings.MenuPrimaryBackgroundColor),
                    };
                    Label categoryLabel = new Label
                    {
                        TextColor = Color.FromHex(AppSettings.MenuPrimaryTextColor),
                        FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        LineBreakMode = LineBreakMode.TailTruncation,
                        VerticalOptions = LayoutOptions.Center,
                        FontAttributes = FontAttributes.Bold,
                    };
                    categoryLabel.SetBinding(Label.TextProperty, new Binding("Name"));
                    var pluseCImageSource = Device.OnPlatform("Icons/plus.png", "plus", "Icons/plus.png");
                    CachedImage pluseImageSource = new CachedImage
                    {
                        Aspect = Aspect.AspectFit,
                        HeightRequest = 30,
                        HorizontalOptions = LayoutOptions.Center,
                        DownsampleToViewSize = true,
                        RetryCount = 3,
                        RetryDelay = 250,
                        TransparencyEnabled = false,
                        VerticalOptions = LayoutOptions.Start,
                        LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                        ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),
                        Source = pluseCImageSource,
                    };
                    pluseImageSource.GestureRecognizers.Add(pluseParentTapGestureRecognizer);
                    subStackLayout2.Children.Add(categoryLabel);
                    subStackLayout2.Children.Add(pluseImageSource);
                    subStackLayout2.GestureRecognizers.Add(CategoryTapGestureRecognizer);
                    subStackLayout1.Children.Add(subStackLayout2);
                    // Children are appended after the row at index 0, which is why a container
                    // with more than one child counts as expanded.
                    parentStack.Children.Add(subStackLayout1);
                }
            }
            // With children found, the row image shows minus. With none, its Source is cleared, so
            // a leaf shows no expand icon. Its container still holds one child, so a further tap
            // would run the lookup again.
            if (count > 0)
            {
                (((parentStack.Children[0] as StackLayout).Children)[1] as CachedImage).Source = Device.OnPlatform("Icons/minus.png", "minus", "Icons/minus.png");
            }
            else
            {
                (((parentStack.Children[0] as StackLayout).Children)[1] as CachedImage).Source = "";
            }
        }
        /// <summary>
        /// Collapses a node by resetting its icon to plus and removing every child after the row at
        /// index 0. Removing a child container also removes any grandchildren expanded inside it,
        /// so the whole subtree goes in one step.
        /// </summary>
        void RemoveChildCategories(StackLayout parentStack)
        {
            // The count is captured before the loop, because Children.Count shrinks with each
            // removal. Example: a count of 3 runs i = 1 and 2, and each pass removes index 1,
            // leaving only the row.
            var count = parentStack.Children.Count;
            (((parentStack.Children[0] as StackLayout).Children)[1] as CachedImage).Source = Device.OnPlatform("Icons/plus.png", "plus", "Icons/plus.png");
            for (int i = 1; i < count; i++)
            {
                parentStack.Children.RemoveAt(1);
            }
        }
    }
}
