/*
 * Builds, in code, a popup for choosing product filters: a category row, a daily-deals switch, a
 * price range and egg-mark veg/non-veg switches, plus reset and submit buttons. The constructor
 * takes the caller's ProductFilterOptions and shows its prices as placeholders. The submit handler
 * writes the entered values into that object, broadcasts it through MessagingCenter under
 * "FilterPopUp" and closes the popup. Category choices come back from other pages through
 * MessagingCenter: a tap on the category row subscribes to "selectedCategory" before pushing
 * PopUpOfCategories, and OnAppearing subscribes to "SendCategory". Both handlers fill
 * ListOfCategory and remove their own subscription once they act.
 */
using CourierApp.AppData;
using CourierApp.CustomRenders;
using CourierApp.Model;
using CourierApp.ProductService;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using System.Linq;
using Rg.Plugins.Popup.Pages;

namespace CourierApp.Views.PopUp
{
    /// <summary>
    /// Derives from the Rg.Plugins.Popup PopupPage, so it is shown and dismissed through
    /// PopupNavigation rather than the normal page stack.
    /// </summary>
    public class FilterProductPopup : PopupPage
    {
        /// <summary>
        /// Filter inputs are kept as fields because the submit and reset handlers read and clear
        /// them after the constructor returns.
        /// </summary>
        Switch SwitchDailyDeal, SwitchEggMark, SwitchVeg, SwitchNonVeg;
        Entry EntryPriceFrom, EntryPriceTo;
        
        /// <summary>
        /// Header of the category row; the SendCategory handler overwrites its text with the chosen
        /// category names, and reset restores "SELECT CATEGORY".
        /// </summary>
        Label LabelCategory;
        Picker PickerCategory;

        ObservableCollection<ProductCategory> productcategory = new ObservableCollection<ProductCategory>();
        /// <summary>
        /// Ids of the chosen categories. The SendCategory handler appends to it, the
        /// selectedCategory handler replaces its contents with one Id, and reset empties it. Submit
        /// hands it to filter.Categories only when it holds at least one Id.
        /// </summary>
        public ObservableCollection<string> ListOfCategory = new ObservableCollection<string>();
        /// <summary>
        /// Fallback whose default prices fill the price placeholders when the constructor receives
        /// null.
        /// </summary>
        ProductFilterOptions productFilter = new ProductFilterOptions();
        ProductCategory CategoryData = new ProductCategory();

        /// <summary>
        /// The options being edited. This is the caller's instance until reset swaps in a fresh
        /// one; after a reset, submit sends the new object and leaves the caller's unchanged.
        /// </summary>
        public ProductFilterOptions filter = new ProductFilterOptions();

        int page;

        bool isBusy;
        /// <summary>
        /// Starts true and is read only by SwitchEggMark_Toggled, where it selects the branch that
        /// switches Veg on.
        /// </summary>
        private bool ToggledImageEggMark = true;
        /// <summary>
        /// Gray line under the category row that shows the name delivered by the selectedCategory
        /// message.
        /// </summary>
        Label SelectedCategories;
        AppConfig appConfig = new AppConfig();
        ProductClient productClient = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);
        public FilterProductPopup(ProductFilterOptions str)
        {
            // Stored before the controls are built because the price placeholders below read it.
            filter = str;
            CustomFrame frame = new CustomFrame
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.White,
                CornerRadius = 10,
                BoaderWidth = 5,
                HasShadow = true,
                Padding = 30
            };  

            StackLayout MainFrameStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
            };

            frame.Content = MainFrameStackLayout;

            // A margin of -29 against the card's padding of 30 pulls the coloured title bar to
            // within 1 unit of the card's top and side edges, so it reads as a header strip.
            CustomFrame filterTitleFrame = new CustomFrame
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                CornerRadius = 10,
                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                Margin = new Thickness(-29, -29, -29, 0)
            };
            MainFrameStackLayout.Children.Add(filterTitleFrame);
            // Negative margins pull the title row into the title frame's own padding, so the label
            // and close icon sit nearer its edges.
            StackLayout filterTitleStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Start,
                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                Margin = new Thickness(-19, -11, -19, 0)
            };

            filterTitleFrame.Content = filterTitleStackLayout;
            Label filterTitleLabel = new Label
            {
                Text = "FILTER",
                TextColor = Color.White,
                FontSize = 18,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(30, 0, 0, 0)
            };

            // Device.OnPlatform picks the source by platform in the order iOS, Android, Windows
            // Phone. Android resolves the image by bare name, while the other platforms load it
            // from the Icons folder.
            Image CloseImageBackButton = new Image
            {
                Source = Device.OnPlatform("Icons/cancel.png", "cancel.png", "Icons/cancel.png"),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                HeightRequest = 34
            };
            // Tapping the close icon removes the top popup without sending any message, so no
            // filter values are delivered; the pop is not awaited.
            var tapprofilenavigation = new TapGestureRecognizer();
            tapprofilenavigation.Tapped += (sender, e) =>
            {
                PopupNavigation.PopAsync();
            };
            CloseImageBackButton.GestureRecognizers.Add(tapprofilenavigation);
            filterTitleStackLayout.Children.Add(filterTitleLabel);
            filterTitleStackLayout.Children.Add(CloseImageBackButton);

            // Reset clears the controls and swaps in a fresh filter but leaves the popup open.
            var ButtonReset = new RoundedButton
            {
                Text = "RESET",
                TextColor = Color.Black,
                FontSize = 15,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 40,
                BorderRadius = 10,
                BorderWidth = 5,
                BackgroundColor = Color.FromHex("#ebebeb"),
                BorderColor = Color.Black
            };
            ButtonReset.Clicked += ButtonReset_Clicked;

            // Horizontal padding of -10 lets the row reach 10 units past each side of the card's
            // content area; the other option rows use the same value.
            StackLayout stackLayoutCategory = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Fill,
                Padding = new Thickness(-10, 0, -10, 0)
            };

            // One recognizer is attached to the row, its label and its arrow image, so a tap on
            // any of them opens the category list.
            var TapGestureRecognizerOpenCategory = new TapGestureRecognizer();
            TapGestureRecognizerOpenCategory.Tapped += StackLayoutCategoryTapGesture_Tapped;

            stackLayoutCategory.GestureRecognizers.Add(TapGestureRecognizerOpenCategory);

            Label LabelCategoryTitle = new Label
            {
                Text = "SELECT CATEGORY",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontSize = 16,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
            };
            // Kept in a field so the SendCategory handler and reset can change its text.
            LabelCategory = LabelCategoryTitle;
            LabelCategory.GestureRecognizers.Add(TapGestureRecognizerOpenCategory);

            Image CategoryImage = new Image
            {
                Source = Device.OnPlatform("Icons/dropleft.png", "dropleft.png", "Icons/dropleft.png"),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                IsVisible = true,
                HeightRequest = 22,

            };
            CategoryImage.GestureRecognizers.Add(TapGestureRecognizerOpenCategory);

            stackLayoutCategory.Children.Add(LabelCategory);
            stackLayoutCategory.Children.Add(CategoryImage);

            MainFrameStackLayout.Children.Add(stackLayoutCategory);
            Label CategoryDetailsLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontSize = 13,
                TextColor = Color.Gray,
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalOptions = LayoutOptions.Center,
            };

            // Starts empty and is filled with one category name by the selectedCategory handler.
            SelectedCategories = CategoryDetailsLabel;
            MainFrameStackLayout.Children.Add(SelectedCategories);

            StackLayout stackLayoutDaliyDeals = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(-10, 0, -10, 0)
            };
            MainFrameStackLayout.Children.Add(stackLayoutDaliyDeals);

            Label DaliyDealLabel = new Label
            {
                Text = "DAILY DEALS",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontSize = 16,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
            };


            stackLayoutDaliyDeals.Children.Add(DaliyDealLabel);
            // Only the on state matters. Submit sets DailyDeals to true when this is on and leaves
            // the filter's value alone when it is off.
            SwitchDailyDeal = new Switch
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                IsToggled = false,
            };
            SwitchDailyDeal.Toggled += SwitchDailyDeal_Toggled;

            stackLayoutDaliyDeals.Children.Add(SwitchDailyDeal);

            StackLayout stackLayoutProductPrice = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(-10, 0, -10, 0)
            };
            MainFrameStackLayout.Children.Add(stackLayoutProductPrice);

            Label ProductPriceLabel = new Label
            {
                Text = "PRODUCT PRICE",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                FontSize = 16,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold
            };
            stackLayoutProductPrice.Children.Add(ProductPriceLabel);

            StackLayout productpricestacklayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
            };


            stackLayoutProductPrice.Children.Add(productpricestacklayout);
            Label FromLabel = new Label
            {
                Text = "FROM",
                HorizontalOptions = LayoutOptions.Start,
                FontSize = 14,
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.Center
            };
            productpricestacklayout.Children.Add(FromLabel);
            // The placeholder shows the filter's current lower price, but the text starts empty,
            // so submitting without typing keeps the stored price. The numeric keyboard only
            // shapes input; submit still checks the text with double.TryParse.
            EntryPriceFrom = new CustomEntry
            {
                Placeholder = (filter ?? productFilter).ProductPriceFrom.ToString(),
                BorderRadius = 5,
                PlaceholderColor = Color.Silver,
                BorderColor = Color.Gray,
                BorderWidth = 1,
                Keyboard = Keyboard.Numeric,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
            };

            productpricestacklayout.Children.Add(EntryPriceFrom);
            Label ToLabel = new Label
            {
                Text = "TO",
                HorizontalOptions = LayoutOptions.End,
                FontSize = 14,
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.Center
            };
            productpricestacklayout.Children.Add(ToLabel);
            // Same as the lower bound, for ProductPriceTo and its flag.
            EntryPriceTo = new CustomEntry
            {
                Placeholder = (filter ?? productFilter).ProductPriceTo.ToString(),
                BorderRadius = 5,
                BorderColor = Color.Gray,
                BorderWidth = 1,
                PlaceholderColor = Color.Silver,
                Keyboard = Keyboard.Numeric,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
            };

            productpricestacklayout.Children.Add(EntryPriceTo);

            StackLayout stackLayoutEggMark = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(-10, 0, -10, 0)
            };
            MainFrameStackLayout.Children.Add(stackLayoutEggMark);

            Label EggMarkLabel = new Label
            {
                Text = "EGGMARK",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontSize = 16,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
            };
            stackLayoutEggMark.Children.Add(EggMarkLabel);
            // Turning this on switches Veg on; turning it off clears both diet switches (see
            // SwitchEggMark_Toggled).
            SwitchEggMark = new Switch
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                IsToggled = false
            };
            SwitchEggMark.Toggled += SwitchEggMark_Toggled;
            stackLayoutEggMark.Children.Add(SwitchEggMark);

            StackLayout stackLayoutBottomEggMark = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(-10, 0, -10, 0)
            };
            MainFrameStackLayout.Children.Add(stackLayoutBottomEggMark);

            Label VegLabel = new Label
            {
                Text = "VEG",
                HorizontalOptions = LayoutOptions.Start,
                FontSize = 14,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
            };
            stackLayoutBottomEggMark.Children.Add(VegLabel);

            // Veg and NonVeg are linked one way: changing Veg sets NonVeg to the opposite state,
            // while changing NonVeg leaves Veg alone.
            SwitchVeg = new Switch
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                IsToggled = false,
            };
            SwitchVeg.Toggled += SwitchVeg_Toggled;

            stackLayoutBottomEggMark.Children.Add(SwitchVeg);

            Label NonVegLabel = new Label
            {
                Text = "NONVEG",
                HorizontalOptions = LayoutOptions.End,
                FontSize = 14,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
            };
            stackLayoutBottomEggMark.Children.Add(NonVegLabel);

            // Its state is what submit copies into filter.Eggmark.
            SwitchNonVeg = new Switch
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                IsToggled = false,
            };
            SwitchNonVeg.Toggled += SwitchNonVeg_Toggled;

            stackLayoutBottomEggMark.Children.Add(SwitchNonVeg);

            MainFrameStackLayout.Children.Add(ButtonReset);

            var ButtonSubmit = new RoundedButton
            {
                Text = "SUBMIT",
                TextColor = Color.White,
                FontSize = 16,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 40,
                BorderRadius = 10,
                BorderWidth = 5,
                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                Margin = new Thickness(0, 0, 0, -15)
            };

            ButtonSubmit.Clicked += ButtonSubmit_Clicked;
            MainFrameStackLayout.Children.Add(ButtonSubmit);

            // The card is wrapped in a ScrollView so the whole form stays reachable when it is
            // taller than the screen.
            ScrollView MainScrollView = new ScrollView();
            MainScrollView.Content = frame;
            Content = MainScrollView;
        }

        /// <summary>
        /// Restores every control to its starting state and replaces filter with a new default
        /// object; nothing is sent until submit.
        /// </summary>
        private void ButtonReset_Clicked(object sender, EventArgs e)
        {
            filter = new ProductFilterOptions();

            SwitchEggMark.IsToggled = false;
            SwitchDailyDeal.IsToggled = false;
            EntryPriceFrom.Text = "";
            EntryPriceTo.Text = "";
            SelectedCategories.Text = "";
            // Clearing Veg while it is on fires SwitchVeg_Toggled, which turns NonVeg on. NonVeg
            // must therefore be cleared after Veg for both switches to end off.
            SwitchVeg.IsToggled = false;
            SwitchNonVeg.IsToggled = false;
            LabelCategory.Text = "SELECT CATEGORY";
            // With the Id list empty, submit will not set filter.Categories, so the fresh filter
            // keeps its default categories.
            ListOfCategory.Clear();
        }

        /// <summary>
        /// Registers the SendCategory listener each time the page appears.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            SubscribeToMessageListCategory();
        }

        /// <summary>
        /// Handles one full category list from another page. The label text is rebuilt from the
        /// names whose Selected flag is true, and their Ids are appended to ListOfCategory without
        /// clearing it first. Example: A (selected), B (not), C (selected) give a label of " A C"
        /// and add the Ids of A and C.
        /// </summary>
        void SubscribeToMessageListCategory()
        {
            MessagingCenter.Subscribe<object, ObservableCollection<ProductCategory>>(this, "SendCategory", (sender, ListOfProductCategory) =>
            {
                LabelCategory.Text = "";
                foreach (var Category in ListOfProductCategory)
                {
                    if (Category.Selected == true)
                    {
                        ListOfCategory.Add(Category.Id);
                        LabelCategory.Text += " " + Category.Name;
                    }
                }
                // Unsubscribing inside the callback means each subscription handles a single
                // delivery.
                MessagingCenter.Unsubscribe<object, ObservableCollection<ProductCategory>>(this, "SendCategory");
            });
        }

        private void SwitchNonVeg_Toggled(object sender, ToggledEventArgs e)
        {
            if (SwitchNonVeg.IsToggled == true)
            {
            }
            if (SwitchNonVeg.IsToggled == false)
            {
            }
        }

        /// <summary>
        /// When turned on: ToggledImageEggMark starts true and neither branch changes it, so the
        /// first branch runs; Veg turns on, and SwitchVeg_Toggled then turns NonVeg off. When
        /// turned off: Veg is cleared first, which fires SwitchVeg_Toggled and turns NonVeg on. The
        /// following line then turns NonVeg off, leaving both off.
        /// </summary>
        private void SwitchEggMark_Toggled(object sender, ToggledEventArgs e)
        {
            if (SwitchEggMark.IsToggled == true)
            {
                if (ToggledImageEggMark == true)
                {
                    ToggledImageEggMark = true;
                    SwitchVeg.IsToggled = true;
                }
                if (ToggledImageEggMark == false)
                {
                    ToggledImageEggMark = false;
                    SwitchNonVeg.IsToggled = false;

                }
            }
            if(SwitchEggMark.IsToggled == false)
            {
                SwitchVeg.IsToggled = false;
                SwitchNonVeg.IsToggled = false;
            }
        }
        private void SwitchDailyDeal_Toggled(object sender, ToggledEventArgs e)
        {
            if (SwitchDailyDeal.IsToggled == true)
            {
            }
            if (SwitchDailyDeal.IsToggled == false)
            {
            }
        }

        /// <summary>
        /// Setting NonVeg.IsToggled raises its Toggled event, but that handler changes nothing, so
        /// control never loops back to Veg. Example: Veg on gives NonVeg off; Veg off gives NonVeg
        /// on.
        /// </summary>
        private void SwitchVeg_Toggled(object sender, ToggledEventArgs e)
        {
            if (SwitchVeg.IsToggled == true)
            {
                SwitchNonVeg.IsToggled = false;
            }
            if (SwitchVeg.IsToggled == false)
            {
                SwitchNonVeg.IsToggled = true;
            }
        }

        /// <summary>
        /// Copies the control values into filter, broadcasts it under "FilterPopUp" and closes the
        /// popup. Values are written only when present, so blank or unreadable fields keep what the
        /// filter already held.
        /// </summary>
        private async void ButtonSubmit_Clicked(object sender, EventArgs e)
        {
            double priceFrom, priceTo;
            // Empty or non-numeric text such as "abc" is skipped, while " 12.5 " is trimmed, sets
            // ProductPriceFrom to 12.5 and marks the lower bound as set. Parsing uses the device's
            // current culture, so the decimal separator follows the phone's locale.
            if (!string.IsNullOrEmpty(EntryPriceFrom.Text) && double.TryParse(EntryPriceFrom.Text.Trim(), out priceFrom))
            {
                filter.ProductPriceFrom = priceFrom;
                filter.SetProductPriceFromFilter = true;
            }
            if (!string.IsNullOrEmpty(EntryPriceTo.Text) && double.TryParse(EntryPriceTo.Text.Trim(), out priceTo))
            {
                filter.ProductPriceTo = priceTo;
                filter.SetProductPriceToFilter = true;
            }
            // Only sets the flag; an off switch does not clear a DailyDeals value that is already
            // true in the filter.
            if (SwitchDailyDeal.IsToggled == true)
            {
                filter.DailyDeals = true;
            }
            // Eggmark comes from the NonVeg switch alone, so it is true only when NonVeg is on.
            filter.Eggmark = SwitchNonVeg.IsToggled;

            // With no Ids chosen, the filter keeps whatever Categories it already had.
            if (ListOfCategory.Count > 0)
                filter.Categories = ListOfCategory;

            // The sender is a plain new object, so listeners must subscribe with sender type
            // object and argument type ProductFilterOptions to receive this.
            MessagingCenter.Send<object, ProductFilterOptions>(new object(), "FilterPopUp", filter);
            // The popup closes only after the message is sent, so the filter is delivered before
            // the popup disappears.
            await PopupNavigation.PopAsync();
        }
       
        /// <summary>
        /// Subscribes before pushing the category popup so its reply cannot arrive unheard. A null
        /// category is ignored and the subscription stays. Any other category replaces
        /// ListOfCategory with its Id, shows its name under the row and ends the subscription.
        /// </summary>
        private void StackLayoutCategoryTapGesture_Tapped(object sender, EventArgs e)
        {

            MessagingCenter.Subscribe<object, ProductCategory>(this, "selectedCategory", (ss, category) =>
            {
                if (category == null) return;
                page = 0;
                isBusy = true;
                SelectedCategories.Text = category.Name;
                ListOfCategory.Clear();
                ListOfCategory.Add(category.Id);
                MessagingCenter.Unsubscribe<object, ProductCategory>(this, "selectedCategory");
            });
            // The push is not awaited; the chosen category comes back only through the
            // selectedCategory message.
            PopupNavigation.PushAsync(new PopUpOfCategories());
        }
    }
}
