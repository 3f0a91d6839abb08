/*
 * Builds a collapsible category tree menu from a web service's flat category list. The constructor
 * starts the category request and wires one shared tap handler. The completion handler, run on the
 * UI thread, stores the list in Categories and shows one row per top-level category. Tapping a
 * row's icon calls AddChildCategories or RemoveChildCategories, depending on whether the row
 * already holds child rows. Both rely on each row being a stack whose first child is a horizontal
 * name-and-icon stack with the icon second, and child rows are built the same way, so they expand
 * in turn.
 */
using Com.OneSignal;
using CourierApp.ProductService;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Xamarin.Forms;

namespace CourierApp.Views.Menu
{
    internal class MenuCategory : ContentPage
    {
        /// <summary>
        /// Flat list of every category from the last successful result, top-level and child alike;
        /// AddChildCategories scans all of it to find the children of one parent.
        /// </summary>
        private ObservableCollection<ProductCategory> Categories = new ObservableCollection<ProductCategory>();
        /// <summary>
        /// One recognizer is shared by every toggle icon; the handler tells them apart through the
        /// sender and walks up from that icon to its row.
        /// </summary>
        private TapGestureRecognizer pluseParentTapGestureRecognizer = new TapGestureRecognizer();

        public MenuCategory()
        {
            ProductClient productClient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
            // The category request as MenuPage starts it; the client was made but never asked.
            productClient.GetCategoriesAsync(MelteRia.Security.App.GetAppID(), 0, 10, MelteRia.Security.App.GetAppToken());
            // Results are only read through this handler, which rebuilds the whole page content.
            productClient.GetCategoriesCompleted += ProductClient_GetAllCategoriesCompleted;

            pluseParentTapGestureRecognizer.Tapped += (s, args) =>
            {
                CachedImage image = s as CachedImage;
                if (image == null)
                    return;
                // The icon sits in the horizontal name-and-icon stack, whose parent is the row
                // stack; the BindingContext read below is the category set on the row and
                // inherited by its children.
                StackLayout pluseStack = image.Parent as StackLayout;
                StackLayout parentStack = pluseStack.Parent as StackLayout;
                // A row holds only its name-and-icon stack until it is expanded, so more than one
                // child means its child rows are showing.
                if (parentStack.Children.Count > 1)
                {
                    //remove childs
                    RemoveChildCategories(parentStack);
                }
                else
                {
                    //add childs
                    AddChildCategories(pluseStack.BindingContext as ProductCategory, parentStack);
                }
            };
        }

        private void ProductClient_GetAllCategoriesCompleted(object sender, GetCategoriesCompletedEventArgs e)
        {
            try
            {
                // Completion may arrive off the UI thread, so the alert and the layout changes are
                // marshalled to the main thread.
                Device.BeginInvokeOnMainThread(async () =>
                {

                    string et = null;
                    // Check whether an error occurred
                    if (e.Error != null)
                    {
                        et = e.Error.Message;
                    }
                    else if (e.Cancelled)
                    {
                        et = "Cancelled";
                    }

                    // If no error occurred, build the category list
                    if (!string.IsNullOrEmpty(et))
                    {
                        await DisplayAlert("Info", et, "OK");
                    }
                    else if (e.Result != null)
                    {
                        // Replacing the list means later expansions see only this result's
                        // categories.
                        Categories = e.Result;

                        StackLayout parentStack = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Fill,BackgroundColor=Color.FromHex(AppSettings.MenuPrimaryBackgroundColor),Padding=new Thickness(3)};

                        foreach (var category in Categories)
                        {
                            // A null, empty or whitespace parent id marks a top-level category;
                            // all others stay hidden until their parent is expanded.
                            if (string.IsNullOrWhiteSpace(category.ParentCategoryId))
                            {
                                /*parent stack*/
                                StackLayout itemSatck = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Fill , BackgroundColor = Color.FromHex(AppSettings.MenuPrimaryBackgroundColor),Padding = new Thickness(2) };

                                // Set on the row so the tap handler can recover the category, and
                                // inherited by the label for its Name binding.
                                itemSatck.BindingContext = category;

                                StackLayout itemContentStack = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Horizontal, VerticalOptions = LayoutOptions.Fill , BackgroundColor = Color.FromHex(AppSettings.MenuPrimaryBackgroundColor) };

                                Label nameLabel = new Label { TextColor = Color.FromHex(AppSettings.MenuPrimaryTextColor), FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), LineBreakMode = LineBreakMode.TailTruncation, HorizontalOptions = LayoutOptions.StartAndExpand, FontAttributes = FontAttributes.Bold, VerticalOptions = LayoutOptions.Center };
                                nameLabel.SetBinding(Label.TextProperty, new Binding("Name", BindingMode.Default));

                                CachedImage pluseImage = new CachedImage { Aspect = Aspect.AspectFit, DownsampleToViewSize = true, HeightRequest = 30, HorizontalOptions = LayoutOptions.Center, RetryCount = 3, RetryDelay = 250, TransparencyEnabled = false, VerticalOptions = LayoutOptions.Start, LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"), ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"), Source = Device.OnPlatform("Icons/pluse.png", "pluse", "Icons/pluse.png") };
                                pluseImage.GestureRecognizers.Add(pluseParentTapGestureRecognizer);

                                itemContentStack.Children.Add(nameLabel);
                                itemContentStack.Children.Add(pluseImage);

                                itemSatck.Children.Add(itemContentStack);

                                parentStack.Children.Add(itemSatck);
                            }
                        }

                        StackLayout mainStack = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };
                        mainStack.Children.Add(parentStack);
                        // The whole page content is replaced, so any earlier expanded state is
                        // discarded.
                        Content = mainStack;
                    }
                });
            }
            catch (Exception ex)
            {

            }
        }

        private void AddChildCategories(ProductCategory parentCategory, StackLayout parentStack)
        {
            int childCount = 0;

            foreach (var category in Categories)
            {
                // Matching is a plain string comparison against the parent's Id over the whole
                // flat list, so deeper levels are found the same way when a child row is expanded
                // later.
                if (category.ParentCategoryId == parentCategory.Id)
                {
                    /*parent stack*/
                    childCount++;
                    StackLayout itemSatck = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Fill, BackgroundColor = Color.FromHex(AppSettings.MenuPrimaryBackgroundColor), Padding = new Thickness(2) };

                    itemSatck.BindingContext = category;

                    StackLayout itemContentStack = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Horizontal, VerticalOptions = LayoutOptions.Fill, BackgroundColor = Color.FromHex(AppSettings.MenuPrimaryBackgroundColor) };

                    Label nameLabel = new Label { TextColor = Color.FromHex(AppSettings.MenuPrimaryTextColor), FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), LineBreakMode = LineBreakMode.TailTruncation, HorizontalOptions = LayoutOptions.StartAndExpand, FontAttributes = FontAttributes.Bold, VerticalOptions = LayoutOptions.Center };
                    nameLabel.SetBinding(Label.TextProperty, new Binding("Name", BindingMode.Default));

                    CachedImage pluseImage = new CachedImage { Aspect = Aspect.AspectFit, DownsampleToViewSize = true, HeightRequest = 30, HorizontalOptions = LayoutOptions.Center, RetryCount = 3, RetryDelay = 250, TransparencyEnabled = false, VerticalOptions = LayoutOptions.Start, LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"), ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"), Source = Device.OnPlatform("Icons/pluse.png", "pluse", "Icons/pluse.png") };
                    pluseImage.GestureRecognizers.Add(pluseParentTapGestureRecognizer);

                    itemContentStack.Children.Add(nameLabel);
                    itemContentStack.Children.Add(pluseImage);

                    itemSatck.Children.Add(itemContentStack);

                    // Child rows go after index 0 inside the parent's own row, which is what makes
                    // the tap handler's Children.Count test see the row as expanded.
                    parentStack.Children.Add(itemSatck);
                }
            }

            // The icon is taken as child 1 of child 0, matching the row layout. With no children
            // nothing was added, so Count stays 1 and a later tap scans the list again.
            if (childCount > 0) {
                ((parentStack.Children[0] as StackLayout).Children[1] as CachedImage).Source = Device.OnPlatform("Icons/min.png", "min", "Icons/min.png");
            }
            else
            {
                ((parentStack.Children[0] as StackLayout).Children[1] as CachedImage).Source = "";
            }

        }

        private void RemoveChildCategories(StackLayout parentStack)
        {
            int childCount = parentStack.Children.Count;
            ((parentStack.Children[0] as StackLayout).Children[1] as CachedImage).Source = Device.OnPlatform("Icons/pluse.png", "pluse", "Icons/pluse.png");
            // The count is read once before removing. For a row with 3 child rows, Count is 4, the
            // loop runs for i = 1 to 3 and removes index 1 three times, leaving only the
            // name-and-icon stack. Any nested expanded rows are removed along with their parent
            // row.
            for (int i = 1; i < childCount; i++)
            {
                parentStack.Children.RemoveAt(1);
            }

        }
    }
}
