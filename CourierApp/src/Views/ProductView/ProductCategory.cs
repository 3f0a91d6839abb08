/*
 * Shows a two-level product category tree fetched from the product web service. The constructor
 * sets the page title, starts an asynchronous GetCategoriesAsync call and, when it completes,
 * builds the page on the UI thread. Every returned category is stored in ProductCategoryList, but
 * only categories with no ParentCategoryId get a row. Tapping a row toggles a panel listing the
 * categories whose ParentCategoryId equals the tapped category's Id. Service errors, cancellation
 * and exceptions while building the page are shown to the user as an "Info" alert.
 */
using System;
using System.Collections.ObjectModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;
using System.ServiceModel;
using CourierApp.ProductService;

namespace CourierApp.Views.ProductView
{
    /// <summary>
    /// The page's content is replaced only once the service call has returned a result; until then
    /// only the title is set.
    /// </summary>
    class ProductCategory : ContentPage
    {
        /// <summary>
        /// Outer container that becomes the page Content; it holds mainParentStackLayout.
        /// </summary>
        private StackLayout MainStackLayout;
        /// <summary>
        /// Holds one row block per top-level category, in the order the service returned them.
        /// </summary>
        private StackLayout mainParentStackLayout;
        /// <summary>
        /// Never assigned in this class, so the request always sends 0 together with pagesizes.
        /// </summary>
        private int pages;
        /// <summary>
        /// Flat list of every category from the result, top-level and child alike; the tap handler
        /// scans it to find children, so it must be filled before any row is tapped.
        /// </summary>
        public ObservableCollection<CourierApp.ProductService.ProductCategory> ProductCategoryList = new ObservableCollection<CourierApp.ProductService.ProductCategory>();
        /// <summary>
        /// Sent as the second paging argument, so a single request brings back at most the
        /// categories the service returns for that size.
        /// </summary>
        private int pagesizes = 10;
        public ProductCategory()
        {
            ProductCategoryUiDesign();
            CourierApp.ProductService.ProductClient client = new CourierApp.ProductService.ProductClient(CourierApp.ProductService.ProductClient.EndpointConfiguration.wsHttpEndpoint);
            // The completion handler is attached on the next statement, after the call has
            // started.
            client.GetCategoriesAsync(MelteRia.Security.App.GetAppID(),pages,pagesizes, MelteRia.Security.App.GetAppToken());
            client.GetCategoriesCompleted += (sender, e) =>
            {
                // The response is already held in e, so the client is aborted before it is read.
                client.Abort();
                try
                {
                    // Completion may run off the UI thread, and views and alerts must be touched
                    // on the main thread.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        try
                        {
                        string errorMessage = null;
                        // e.Error takes precedence over e.Cancelled; for example, a failed call
                        // that was also flagged cancelled shows the exception message, not
                        // "Cancelled".
                        if (e.Error != null)
                        {
                            errorMessage = e.Error.Message;
                        }
                        else if (e.Cancelled)
                        {
                            errorMessage = "Cancelled";
                        }
                        // Either failure case ends here with an alert and leaves the page content
                        // unchanged.
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            await DisplayAlert("Info", errorMessage, "OK");

                        }
                        else if (e.Result != null)
                        {
                            mainParentStackLayout = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.Fill,
                                BackgroundColor = Color.Yellow,

                            };
                            // Adding every item before any tap can run means a parent's children
                            // are found even when they come later in the result.
                            foreach (var thelist in e.Result)
                            {
                                 ProductCategoryList.Add(thelist);
                                // Per-category block: child 0 is the tappable row Sl5, and child
                                // 1, when present, is the expanded subcategory panel.
                                var Sl4 = new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.Fill,
                                    BackgroundColor = Color.Red,
                                    Padding = new Thickness
                                    {
                                        Left = 2,
                                        Top = 2,
                                        Bottom=2,
                                        Right=2,
                                    }
                                };
                                // add the category as a dataContext
                                Sl4.BindingContext = thelist;
                                var Sl5 = new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    Orientation = StackOrientation.Horizontal,
                                    VerticalOptions = LayoutOptions.Fill,
                                    BackgroundColor = Color.Blue,
                                };


                                // Text is bound to Name rather than set, so it comes from the
                                // BindingContext inherited from Sl4.
                                var lableName = new Label
                                {
                                    TextColor = Color.Black,
                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                    LineBreakMode = LineBreakMode.NoWrap,
                                    HorizontalOptions = LayoutOptions.StartAndExpand,
                                    FontAttributes = FontAttributes.Bold,

                                };
                                lableName.SetBinding(Label.TextProperty, new Binding("Name"));
                                // No Source is set, so only the loading and error placeholders
                                // apply; Device.OnPlatform picks a value for iOS, Android and
                                // Windows Phone in that order.
                                var imgNext = new CachedImage()
                                {

                                    Aspect = Aspect.AspectFit,
                                    DownsampleToViewSize = true,
                                    HeightRequest = 30,
                                    HorizontalOptions = LayoutOptions.Center,
                                    RetryCount = 3,
                                    RetryDelay = 250,
                                    TransparencyEnabled = false,
                                    VerticalOptions = LayoutOptions.Start,
                                    LoadingPlaceholder = Device.OnPlatform<string>(@"Icons/loading.png", "loading", @"Icons/loading.png"),
                                    ErrorPlaceholder = Device.OnPlatform<string>(@"Icons/error.png", "error", @"Icons/error.png"),
                                };
                                Sl5.Children.Add(lableName);
                                Sl5.Children.Add(imgNext);


                                var tapGestureRecognizer = new TapGestureRecognizer();
                                // The recognizer sits on Sl5, so the sender is that row, its
                                // BindingContext is the category and its Parent is the Sl4 block.
                                tapGestureRecognizer.Tapped += (s, args) =>
                                {

                                    var stack = s as StackLayout;
                                    if (stack == null)
                                        return;

                                    // get the tapped category
                                    var prodCategory = stack.BindingContext as CourierApp.ProductService.ProductCategory;

                                    // parent on the stack 
                                    var parentStack = stack.Parent as StackLayout;

                                    // The block's child count serves as the open/closed state.
                                    // With only the row present the panel is built; with a panel
                                    // present, tapping removes it. For example, a first tap opens
                                    // the panel, a second closes it and a third rebuilds it from
                                    // ProductCategoryList.
                                    if (parentStack.Children.Count > 1)
                                    {
                                        // Index 1 is always the panel, because the handler only
                                        // ever appends one after the row.
                                        parentStack.Children.RemoveAt(1);
                                        return;
                                    }

                                    var imgPlus = stack.Children[0];

                                    // Panel for the children of the tapped category. It is added
                                    // even if no child matches, so a category with no children
                                    // still toggles an empty panel.
                                    var Sl8 = new StackLayout
                                    {

                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        VerticalOptions = LayoutOptions.Fill,
                                        BackgroundColor = Color.Red,
                                        Padding = new Thickness
                                        {
                                            Left = 2,
                                            Top = 2,
                                            Bottom = 2,
                                            Right = 2,
                                        }



                                    };

                                    // Only one level is matched. For example, with A (Id "1", no
                                    // parent), B and C (ParentCategoryId "1"), tapping A lists B
                                    // and C. The child rows get no tap recognizer, so their own
                                    // children are never shown.
                                    foreach (var thelist2 in ProductCategoryList)
                                    {
                                        if (thelist2.ParentCategoryId == prodCategory.Id)
                                        {
                                            var Sl5x = new StackLayout
                                            {
                                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                                Orientation = StackOrientation.Horizontal,
                                                VerticalOptions = LayoutOptions.Fill,
                                                BackgroundColor = Color.Blue,
                                            };
                                            // Binding context for the child row, so the label
                                            // below binds to this child's Name.
                                            Sl5x.BindingContext = thelist2;
                                            var lableNamei = new Label
                                            {

                                                TextColor = Color.Black,
                                                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                LineBreakMode = LineBreakMode.NoWrap,
                                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                                FontAttributes = FontAttributes.Bold,

                                            }; 
                                           lableNamei.SetBinding(Label.TextProperty, new Binding("Name"));

                                            var imgNexti = new CachedImage()
                                            {

                                                Aspect = Aspect.AspectFit,
                                                DownsampleToViewSize = true,
                                                HeightRequest = 30,
                                                HorizontalOptions = LayoutOptions.Center,
                                                RetryCount = 3,
                                                RetryDelay = 250,
                                                TransparencyEnabled = false,
                                                VerticalOptions = LayoutOptions.Start,
                                                LoadingPlaceholder = Device.OnPlatform<string>(@"Icons/loading.png", "loading", @"Icons/loading.png"),
                                                ErrorPlaceholder = Device.OnPlatform<string>(@"Icons/error.png", "error", @"Icons/error.png"),
                                              



                                            };

                                            Sl5x.Children.Add(lableNamei);
                                            Sl5x.Children.Add(imgNexti);
                                            Sl8.Children.Add(Sl5x);




                                        }

                                    }


                                    // Appended as child 1 of the Sl4 block, which the check at the
                                    // top of the handler relies on.
                                    parentStack.Children.Add(Sl8);



                                };


                                Sl5.GestureRecognizers.Add(tapGestureRecognizer);


                                Sl4.Children.Add(Sl5);



                                // first Level
                                if (string.IsNullOrEmpty(thelist.ParentCategoryId))
                                {

                                    mainParentStackLayout.Children.Add(Sl4);
                                }





                            }

                            // Built after the loop so the page receives the complete set of rows
                            // in one assignment.
                            MainStackLayout = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,

                            };







                            MainStackLayout.Children.Add(mainParentStackLayout);
                            // Replacing Content swaps out anything shown before, including the
                            // loading state.
                            this.Content = MainStackLayout;






                        }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions thrown while building the layout are caught inside the
                            // UI-thread lambda, since the outer catch cannot see them once the
                            // work has been queued.
                            await DisplayAlert("Info", ex.Message, "OK");
                        }
                    });
                }
                catch (Exception)
                {


                }

            };
        }
        //page UI design
        public void ProductCategoryUiDesign()
        {
            // Runs before the service call, so the navigation title appears while the categories
            // are still loading.
            this.Title = "Product Category";
            var mainStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,

            };
            var parentStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,

            };
            var Sl4 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Fill,

            };
            // lableName
            var lableName = new Label()
            {
                TextColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                LineBreakMode = LineBreakMode.NoWrap,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,



            };
            // Same placeholder setup as the rows built in the completion handler.
            var imgNext = new CachedImage()
            {

                Aspect = Aspect.AspectFit,
                DownsampleToViewSize = true,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.Center,
                RetryCount = 3,
                RetryDelay = 250,
                TransparencyEnabled = false,
                VerticalOptions = LayoutOptions.Start,
                LoadingPlaceholder = Device.OnPlatform<string>(@"Icons/loading.png", "loading", @"Icons/loading.png"),
                ErrorPlaceholder = Device.OnPlatform<string>(@"Icons/error.png", "error", @"Icons/error.png"),



            };

            Sl4.Children.Add(lableName);
            Sl4.Children.Add(imgNext);

            parentStackLayout.Children.Add(Sl4);

            mainStackLayout.Children.Add(parentStackLayout);
        }
        


    }
}
