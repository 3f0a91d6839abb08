/*
 * Shows the signed-in user's wishlist as a paged, pull-to-refresh list and lets the user open or
 * remove each product. The constructor checks for a stored user ID and, if there is one, builds
 * the row template, wires the list events and requests the first page. GetWishList calls the
 * product service for the current page and appends the results on the main thread. A load-version
 * counter lets a refresh ignore responses from earlier loads. Page content is set only once a
 * response arrives, either to the list layout or to the empty-wishlist layout, and the delete
 * handler switches to the empty layout when the last item is removed.
 */
using Xamarin.Forms;
using System;
using System.ServiceModel;
using System.Collections.ObjectModel;
using FFImageLoading.Forms;
using Syncfusion.SfRating.XForms;
using CourierApp.AppData;
using CourierApp.ProductService;
using CourierApp.Views.SingleProduct;
using CourierApp.Views.User;
using Syncfusion.ListView.XForms;
using SlideOverKit;
using MelteRia.Security;
using Acr.UserDialogs;


namespace CourierApp.Views.Order
{
    public class MyWishList : ContentPage
    {
        /// <summary>
        /// Created once in the constructor and placed into a new main layout each time
        /// MyWishListPageUiDesign runs.
        /// </summary>
        ListView ListViewOfMyWishList;
        /// <summary>
        /// Backing collection of the list: GetWishList appends to it, the delete handler removes
        /// from it, and a count of zero decides when the empty layout is shown.
        /// </summary>
        public ObservableCollection<ProductData> WishLists = new ObservableCollection<ProductData>();
        /// <summary>
        /// Zero-based page index sent with each wishlist request; it advances after every non-null
        /// result and is reset to 0 by pull-to-refresh.
        /// </summary>
        private int page;
        /// <summary>
        /// Each request captures this value and its response is dropped if it has changed. For
        /// example, a request sent at version 0 that returns after a refresh has raised the value
        /// to 1 is ignored.
        /// </summary>
        int loadVersion;
        private AppConfig appConfig = new AppConfig();
        /// <summary>
        /// Device width read from settings; it sizes the empty-state image in
        /// MyWishListBlankPageUiDesign.
        /// </summary>
        private double widths;
        StackLayout ratingStackLayout,mainStackLayout;
        /// <summary>
        /// isBusy is set while a wishlist request is in flight, so reaching the last row does not
        /// start a second request.
        /// </summary>
        bool IsFetchingCart,isBusy;
        /// <summary>
        /// Used as the list footer, so the spinner shows under the rows while a page is loading.
        /// </summary>
        public ActivityIndicator Indicator = new ActivityIndicator();
        /// <summary>
        /// Reassigned every time the template builds a cell, so it holds the delete icon of the
        /// most recently created row.
        /// </summary>
        CachedImage deleteImage;
        /// <summary>
        /// Blocks a second delete while the confirmation dialog for an earlier tap is still open.
        /// </summary>
        bool isDeleted;
        public MyWishList()
        {
            // Runs outside the try block, so a missing or non-numeric DeviceWidth setting makes
            // the constructor throw.
            widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());
            Title = "My WishList";
           
            // An empty stored user ID is taken to mean no one is logged in. The confirm dialog
            // does not block, so the return below runs at once and the list is never built.
            if (appConfig.GetSetting("UserID").ToString() == "")
            {
                UserDialogs.Instance.Confirm(new ConfirmConfig()
                {
                    CancelText = "Cancel",
                    Title = "Alert",
                    Message = "Please LogIn",
                    OkText = "Ok",
                    OnAction = b =>
                    {
                        // A true result means the user chose Ok. That choice replaces the whole
                        // main page with the login page and clears its guest flag.
                        if(b)
                        {
                            Application.Current.MainPage = new Login1();
                            Login1.IsGest = false;
                        }
                        // Runs for both Ok and Cancel, so this page is always popped after the
                        // dialog closes.
                        Navigation.PopAsync();
                    }
                });
                return;
            }

            // Any exception while building the list or starting the first request is caught and
            // dropped, which leaves the page with no content.
            try
            {
                ListViewOfMyWishList = new ListView()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    IsPullToRefreshEnabled = true,
                    SeparatorColor = Color.Silver,
                    SeparatorVisibility = SeparatorVisibility.Default,
                    HasUnevenRows = true,
                    BackgroundColor = Color.White,
                    ItemTemplate = new DataTemplate(() =>
                    {
                        // Each row uses three columns: a fixed 90-unit thumbnail column, then the
                        // text and delete columns, which split the remaining width 5.5 to 1.5. The
                        // text column therefore gets 5.5/7, about 79%, and the delete column about
                        // 21%.
                        var grid = new Grid()
                        {
                            Margin = new Thickness(0),
                            Padding = new Thickness(5),
                            ColumnSpacing = 10,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            RowSpacing = 0,
                            BackgroundColor = Color.White,
                            ColumnDefinitions = new ColumnDefinitionCollection()
                            {
                                new ColumnDefinition()
                                {
                                    Width=new GridLength(90,GridUnitType.Absolute)
                                },
                                new ColumnDefinition()
                                {
                                    Width=new GridLength(5.5,GridUnitType.Star)
                                },
                                new ColumnDefinition()

                                {
                                    Width=new GridLength(1.5,GridUnitType.Star),

                                },
                            }

                        };
                        // Row thumbnail. Its source comes from the item's ThumbnailImage, which
                        // GetWishList fills with a no-image icon when the service leaves it empty.
                        var image = new CachedImage()
                        {
                            Aspect = Aspect.AspectFit,
                            DownsampleToViewSize = true,
                            HeightRequest = 90,
                            HorizontalOptions = LayoutOptions.Center,
                            RetryCount = 3, // this is also possible in order to prevent it from busy spinning forever if url can't be fetched.
                            RetryDelay = 250,
                            Margin = new Thickness(0,-15),
                            TransparencyEnabled = false,

                            VerticalOptions = LayoutOptions.Center,
                            LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                            ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),
                        };

                        image.SetBinding(CachedImage.SourceProperty, new Binding("ThumbnailImage"));

                        var stack2 = new StackLayout()
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Fill

                        };
                        var title = new Label()
                        {
                            TextColor = Color.Black,                          
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            HorizontalOptions = LayoutOptions.Start,
                            LineBreakMode = LineBreakMode.TailTruncation
                        };
                        title.SetBinding(Label.TextProperty, new Binding("ProductTitle"));


                        SfRating RatingStarImage = new SfRating();

                        RatingStarImage.HorizontalOptions = LayoutOptions.StartAndExpand;
                        RatingStarImage.ItemCount = 5;
                        RatingStarImage.ReadOnly = true;
                        RatingStarImage.VerticalOptions = LayoutOptions.Center;
                        RatingStarImage.ItemSize = Convert.ToInt32(Device.OnPlatform("15", "15", "20"));
                        RatingStarImage.SetBinding(SfRating.ValueProperty, new Binding("Rating"));

                        var PriceDetails = new StackLayout()
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Spacing = 15

                        };

                        var RegularPrice = new Label
                        {
                            HorizontalOptions = LayoutOptions.Start,
                            
                            TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                            
                            Margin = new Thickness(0, 5),
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            FontAttributes = FontAttributes.Bold
                        };
                        // The price is shown with a rupee prefix, so a Price of 499 displays as "₹
                        // 499".
                        RegularPrice.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "₹ {0}"));

                       
                      
                       
                        PriceDetails.Children.Add(RegularPrice);
                      

                      

                        stack2.Children.Add(title);
                        stack2.Children.Add(PriceDetails);

                        var styslistdelete = new StackLayout()
                        {
                            HorizontalOptions = LayoutOptions.Center,
                            VerticalOptions = LayoutOptions.Start,
                            Padding = new Thickness(2, 7),

                        };

                        // Each row gets its own delete icon; the tap handler finds the row's
                        // product through that icon's binding context.
                        deleteImage = new CachedImage()
                        {
                            Aspect = Aspect.AspectFit,
                            DownsampleToViewSize = true,
                            HeightRequest = 25,
                            HorizontalOptions = LayoutOptions.Center,
                            RetryCount = 3, // this is also possible in order to prevent it from busy spinning forever if url can't be fetched.
                            RetryDelay = 250,
                            TransparencyEnabled = false,
                            Source = Device.OnPlatform("Icons/delete.png", "delete", "Icons/delete.png"),

                            VerticalOptions = LayoutOptions.Center,
                            LoadingPlaceholder = Device.OnPlatform("Icons/delete.png", "delete", "Icons/delete.png"),
                            ErrorPlaceholder = Device.OnPlatform("Icons/delete.png", "delete", "Icons/delete.png"),
                        };

                        //Image tap
                        var tapGestureRecognizerForImage = new TapGestureRecognizer();
                        // Every row's delete icon uses the same handler, which is why that handler
                        // reads the product from the tapped view rather than from a field.
                        tapGestureRecognizerForImage.Tapped += DeleteTapGestureRecognizerOnTapped;
                        deleteImage.GestureRecognizers.Add(tapGestureRecognizerForImage);


                        styslistdelete.Children.Add(deleteImage);

                        // The three row parts go into columns 0, 1 and 2 of the single grid row.
                        grid.Children.Add(image, 0, 0);
                        grid.Children.Add(stack2, 1, 0);
                        grid.Children.Add(styslistdelete, 2, 0);

                        try
                        {
                            
                            return new ViewCell { View = grid };

                        }
                        catch (Exception ex)
                        {
                            throw;
                        }


                    })
                };
                // Because the source is an ObservableCollection, each Add or Remove on WishLists
                // updates the visible rows without resetting the source.
                ListViewOfMyWishList.ItemsSource = WishLists;
                ListViewOfMyWishList.Footer = Indicator;

                // Drives infinite scrolling: the handler asks for the next page once the last
                // loaded row comes into view.
                ListViewOfMyWishList.ItemAppearing += ListViewOfMyWishListOnItemAppearing;
                ListViewOfMyWishList.ItemSelected += ListViewOfMyWishList_ItemSelected;
                // Refresh empties the list and resets paging to page 0. It raises loadVersion so
                // in-flight responses are discarded, then requests the first page again.
                // IsRefreshing is cleared as soon as the request starts, because GetWishList
                // returns before the response arrives; the footer spinner shows the remaining
                // wait.
                ListViewOfMyWishList.RefreshCommand = new Command(() =>
                {
                    ListViewOfMyWishList.ClearValue(ItemsView<Cell>.ItemsSourceProperty);


                    WishLists.Clear();
                    page = 0;
                    loadVersion++;
                    GetWishList();
                    ListViewOfMyWishList.ItemsSource = WishLists;


                    ListViewOfMyWishList.IsRefreshing = false;
                });


                // First load, for page 0; page content is set only when this response arrives.
                GetWishList();

               
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Opens the product page for the tapped row and then clears the selection so the same row
        /// can be tapped again. Clearing it raises this event again with no selection, and the null
        /// check skips that second call.
        /// </summary>
        void ListViewOfMyWishList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {

                if (ListViewOfMyWishList.SelectedItem != null)
                {

                    // If the selected item is not a ProductData, product is null, and the
                    // resulting exception is swallowed by the catch below.
                    ProductData product = e.SelectedItem as ProductData;
                    Navigation.PushAsync(new Product(product.ProductId, ""));
                   ListViewOfMyWishList.SelectedItem = null;
                }
            }
            catch (Exception ex)
            {
                
            }
            // Clears the selection even when navigation threw, so the row does not stay
            // highlighted.
            ListViewOfMyWishList.SelectedItem = null;
        }

        /// <summary>
        /// Builds a new main layout holding the list and makes it the page content. GetWishList
        /// calls this for every non-null result, so the layout is rebuilt on each loaded page.
        /// </summary>
        public void MyWishListPageUiDesign()
        {
            mainStackLayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex("#ebebeb"),
                Padding = new Thickness(0)
            };

            var ButtonStackLayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(5, 15)
            };

            var ButtonCheckOut = new Button() {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "PROCESS TO CHECKOUT",
                TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor)
            };

            ButtonStackLayout.Children.Add(ButtonCheckOut);

            // The same ListView instance goes into each new layout, so rows already in WishLists
            // stay visible.
            mainStackLayout.Children.Add(ListViewOfMyWishList);


            Content = mainStackLayout;
        }

        /// <summary>
        /// Empty-wishlist screen: an image, two lines of text and a button. It replaces the page
        /// content when nothing was loaded or the last item was deleted.
        /// </summary>
        public void MyWishListBlankPageUiDesign()
        {
            mainStackLayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex("#FAFAFA"),
                Padding=new Thickness(5)
            };
            var InnerMainStackLayout = new StackLayout()
            {
                Spacing = 10,

                HorizontalOptions = LayoutOptions.CenterAndExpand,

                VerticalOptions = LayoutOptions.CenterAndExpand,

            };

            var BlankScreenimage = new CachedImage()
            {
                Aspect = Aspect.AspectFit,
                DownsampleToViewSize = true,
                HeightRequest = widths / 2.2,
                HorizontalOptions = LayoutOptions.Center,
                RetryCount = 3, // this is also possible in order to prevent it from busy spinning forever if url can't be fetched.
                RetryDelay = 250,
                TransparencyEnabled = false,

                VerticalOptions = LayoutOptions.Start,
                LoadingPlaceholder = Device.OnPlatform("Icons/loading.png", "loading", "Icons/loading.png"),
                ErrorPlaceholder = Device.OnPlatform("Icons/error.png", "error", "Icons/error.png"),
                Source = Device.OnPlatform("Icons/emptyBell.png", "emptyBell", "Icons/emptyBell.png"),
            };

            var TextLabel = new Label()
            {
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                 FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "No Items Yet",
                LineBreakMode = LineBreakMode.TailTruncation
            };

            var TextLabel1 = new Label()
            {
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                 FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "Simply browse and tap on heart icon.",
                LineBreakMode = LineBreakMode.TailTruncation
            };


            var StartShoppingbutton = new Button
            {
                Text="CONTINUE SHOPPING",
                FontSize=Device.GetNamedSize(NamedSize.Medium, typeof(Button)),
                TextColor = Color.FromHex(AppSettings.ButtonPrimaryTextColor),
                BackgroundColor = Color.FromHex(AppSettings.ButtonPrimaryBackgroundColor),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            // Continue shopping simply pops this page off the navigation stack.
            StartShoppingbutton.Clicked += (object sender, EventArgs args) =>
            {
                Navigation.PopAsync();
            };

            InnerMainStackLayout.Children.Add(BlankScreenimage);
            InnerMainStackLayout.Children.Add(TextLabel);
            InnerMainStackLayout.Children.Add(TextLabel1);
            InnerMainStackLayout.Children.Add(StartShoppingbutton);


            mainStackLayout.Children.Add(InnerMainStackLayout);

            Content = mainStackLayout;
        }


        /// <summary>
        /// Requests the next page when the row that just appeared is the last item in WishLists and
        /// no request is already running.
        /// </summary>
        void ListViewOfMyWishListOnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            try
            {
                // With an empty list there is no last item, and reading index Count - 1 would
                // throw.
                if (WishLists.Count == 0)
                {
                    return;
                }
                // Compares by reference with the last loaded item, so only the bottom row of the
                // current data starts a load.
                if (e.Item == WishLists[WishLists.Count - 1])
                {
                    if (!isBusy)
                    {
                        GetWishList();
                    }

                }
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Plays a short press animation of 50 ms down to 0.95 and 50 ms back to 1, then asks for
        /// confirmation. If confirmed, it calls the service to remove the row's product and updates
        /// the list when the response comes back.
        /// </summary>
        private async void DeleteTapGestureRecognizerOnTapped(object sender, EventArgs eventArgs)
        {

            await ((View)sender).ScaleTo(0.95, 50, Easing.BounceOut);

            await ((View)sender).ScaleTo(1, 50, Easing.BounceIn);

            // The tapped view is used through dynamic to reach its BindingContext; the as cast
            // yields null if the context is not a ProductData.
            var product = ((dynamic)sender).BindingContext as ProductData;
            // Checked after the animation, so a repeated tap still animates but does not open a
            // second dialog.
            if (isDeleted)
            {
                return;
            }
            isDeleted = true;
            if (await DisplayAlert("Info", "Do you want delete ?", "Ok", "Cancel"))
            {                

                ProductClient client;
                    // A new client is made for each delete, so its completion handler only ever
                    // sees this one request.
                    client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                client.RemoveFromWishlistAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), product.ProductId,
                    appConfig.GetSetting("TokenID").ToString());

                client.RemoveFromWishlistCompleted += (o, e) =>
                {
                    // The client is closed as soon as the response arrives, before the UI is
                    // updated.
                    client.Abort();
                    // The collection and page content are changed on the main thread, because they
                    // are bound to the UI.
                    Device.BeginInvokeOnMainThread(async () =>
                    {

                        var text = (string)null;
                        if (e.Error != null)
                        {
                            text = e.Error.Message;
                        }
                        else if (e.Cancelled)
                        {
                            text = "Cancelled";
                        }

                        if (!string.IsNullOrEmpty(text))
                        {
                            await DisplayAlert("Info", text, "OK");
                        }
                        else
                        {
                            // The item is removed only when the service returns true; a false
                            // result leaves the list as it was and shows nothing.
                            if (e.Result)
                            {
                                

                                WishLists.Remove(product);

                                // Removing the last item switches to the empty-wishlist layout.
                                if (WishLists.Count == 0)
                                {
                                    MyWishListBlankPageUiDesign();
                                }

                            }
                        }
                    });
                };
            }

            // Reset after the dialog closes and the request has been started, not after the
            // response, so the guard only covers the dialog.
            isDeleted = false;
        }





        /// <summary>
        /// Offline, it only shows an alert. Online, it marks a load as busy, starts the footer
        /// spinner and requests the current page. The response handler appends the items and
        /// advances the page.
        /// </summary>
        public void GetWishList()

        {
            if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
            {
                isBusy = true;
                Indicator.Color = Color.FromHex(AppSettings.DailyDealBackgroundColor);
                Indicator.IsRunning = true;
                // Captures the version at request time so the response handler can tell whether a
                // refresh happened in the meantime.
                int version = loadVersion;
                ProductClient client;
                    client = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
                client.GetWishlistAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), page,
                    appConfig.GetSetting("TokenID").ToString());

                client.GetWishlistCompleted += (sender, e) =>
                {
                    client.Abort();
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // A response for an older load is dropped before it can add stale items to
                        // the list that refresh has just cleared.
                        if (version != loadVersion) return;

                        var text = (string)null;
                        if (e.Error != null)
                        {
                            text = e.Error.Message;
                        }
                        else if (e.Cancelled)
                        {
                            text = "Cancelled";
                        }

                        // On error or cancellation the message is shown and page is not advanced,
                        // so the next scroll to the bottom asks for the same page again.
                        if (!string.IsNullOrEmpty(text))
                        {
                            isBusy = false;
                            Indicator.IsRunning = false;
                            await DisplayAlert("Info", text, "OK");
                        }
                        else
                        {
                            // A null result counts as having no more items. The empty layout is
                            // shown only if nothing has been loaded yet, so later pages that
                            // return null leave the existing rows in place.
                            if (e.Result == null)
                            {

                                Indicator.IsRunning = false;
                                if (WishLists.Count == 0)
                                {
                                    MyWishListBlankPageUiDesign();
                                }

                            }
                            else if (e.Result != null)
                            {
                                // Switches the page to the list layout before the new items are
                                // added.
                                MyWishListPageUiDesign();

                                foreach (var b in e.Result)
                                {
                                    // Items without a thumbnail get the platform's no-image icon,
                                    // so the image cell shows a picture instead of its error
                                    // placeholder.
                                    if (string.IsNullOrEmpty(b.ThumbnailImage))
                                    {
                                        b.ThumbnailImage = Device.OnPlatform("Icons/noimage.png", "noimage", "Icons/noimage.png");


                                    }
                                    WishLists.Add(b);
                                }

                                // Advances after every non-null result, even an empty one. For
                                // example, after page 0 loads, the value becomes 1 and the next
                                // scroll to the bottom asks for page 1.
                                page++;

                                isBusy = false;
                                Indicator.IsRunning = false;
                            }
                        }

                    });

                };
            }
            else
            {
                // Nothing else happens offline: isBusy and the spinner are left unchanged and no
                // request is made.
                UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
            }
        }

       
    }
}
