/*
 * A slide-in panel, built entirely in code, that lets the shopper pick option values for a product
 * and returns the choices over MessagingCenter. Another page sends a ProductDetails under
 * "SlideUpMenu", and its attribute groups fill the first list. Tapping a group copies its values
 * into the second list, hides the first list and records whether that group allows several values.
 * Tapping values flips their Selected flags on the shared objects, "Done" swaps the lists back,
 * and "Save" sends the whole group collection back under "SendAttributes". Only one list is
 * visible at a time, and MultiSelection must be set by a group tap before values are tapped.
 */
using CarouselView.FormsPlugin.Abstractions;
using CourierApp.AppData;
using CourierApp.ProductService;
using FFImageLoading.Forms;
using Rg.Plugins.Popup.Services;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using FFImageLoading.Work;
using Syncfusion.SfRating.XForms;
using SlideOverKit;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CourierApp.Views.PopUp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupOfAttribute  : SlideMenuView
    {

        AppConfig appConfig = new AppConfig();
        /// <summary>
        /// Sent unchanged by Button_Filter under "FilterPopUp".
        /// </summary>
        public ProductFilterOptions filter = new ProductFilterOptions();
        private int page = 0;
		public  bool Isbusy = false;

        ProductDetails productDetails = new ProductDetails();
        ProductAttribute productAttr = new ProductAttribute();
        public ObservableCollection<ProductDetails> ListOfProductDetails = new ObservableCollection<ProductDetails>();
        public ObservableCollection<ProductCategory> ListOfProductCategory = new ObservableCollection<ProductCategory>();
        /// <summary>
        /// Holds the values of the group opened last. This one instance is the second list's
        /// ItemsSource, so it is cleared and refilled rather than replaced.
        /// </summary>
        public ObservableCollection<AttributeKeys> ListOfProductAttributes = new ObservableCollection<AttributeKeys>();
        /// <summary>
        /// Holds the attribute groups. The "SlideUpMenu" message replaces this reference, so Save
        /// returns the sender's own collection with the Selected flags set on its items.
        /// </summary>
        public ObservableCollection<ProductAttribute> ListOfAttributes = new ObservableCollection<ProductAttribute>();

        /// <summary>
        /// ListViewOfAddress lists the groups and ListViewOfAttributeKey lists the values of one
        /// group.
        /// </summary>
        ListView ListViewOfAttributeKey, ListViewOfAddress;
        StackLayout MainStacaklayout;

        /// <summary>
        /// MultiSelection is written when a group is tapped and read when a value is tapped, so it
        /// always follows the group shown last.
        /// </summary>
        private bool Validation = false, MultiSelection = false;
        public PopupOfAttribute ()
        {
            InitializeComponent();
            // The lambda reads ListViewOfAddress when a message arrives, not when it subscribes,
            // so the list can be created further down this constructor.
            MessagingCenter.Subscribe<object, ProductDetails>(this, "SlideUpMenu", (sender, selectedAttribute) => {
                // This empties the collection held before the field is pointed at the new one,
                // unless the new one is that same collection.
                if (!ReferenceEquals(ListOfAttributes, selectedAttribute.Attributes))
                    ListOfAttributes.Clear();
                ListOfAttributes = selectedAttribute.Attributes;
                ListViewOfAddress.ItemsSource = ListOfAttributes;
            });
            MainStacaklayout = new StackLayout {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };


            // The first list shows one row per group and is visible when the panel opens.
            ListViewOfAddress = new ListView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                SeparatorVisibility = SeparatorVisibility.Default,
                SeparatorColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                HasUnevenRows = true,
                BackgroundColor = Color.FromHex("FAFAFA"),
                ItemTemplate = new DataTemplate(() =>
                {
                    Label displayNameLabel = new Label {
                         HorizontalOptions = LayoutOptions.Start,
                         TextColor = Color.Black,
                         FontSize = Device.GetNamedSize (NamedSize.Small, typeof (Label))
                    };
                    // Each group row shows only the group's DisplayName.
                    displayNameLabel.SetBinding(Label.TextProperty, nameof(ProductAttribute.DisplayName));

                    StackLayout ContentStackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Children =
                        {
                            new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                Padding = new Thickness(5,7),
                                BackgroundColor = Color.White,
                                Children =
                                {
                                    displayNameLabel
                                }
                            }
                        }
                    };
                    return new ViewCell
                    {
                        View = ContentStackLayout
                    };
                })
            };
            // A tap opens the tapped group's values in the second list.
            ListViewOfAddress.ItemSelected += ListViewOfAddress_ItemSelected;

            // Header for the group list. "Save" sends the groups back without closing the panel,
            // and any exception thrown by a subscriber is swallowed.
            StackLayout headerStacklayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Padding = new Thickness(10, 10),
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                Children = {
                    new Label {
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        Text="Select",
                        TextColor=Color.FromHex(AppSettings.ChatMeTextColor),
                    },
                    new Label {
                        HorizontalOptions = LayoutOptions.End,
                        VerticalOptions = LayoutOptions.Fill,
                        Text="Save",
                        FontAttributes=FontAttributes.Bold,
                        TextColor=Color.FromHex(AppSettings.ChatMeTextColor),
                        GestureRecognizers = { new TapGestureRecognizer { Command = new Command(() => {
                            try {
                                MessagingCenter.Send<object,ObservableCollection<ProductAttribute>>(this, "SendAttributes", ListOfAttributes);
                            } catch (Exception) { }
                        }) } }
                    }
                }
            };
            // As a list header it scrolls with the rows and sits inside the same visible list.
            ListViewOfAddress.Header = headerStacklayout;

            // Hidden at first. It is shown only after a group is tapped and hidden again by
            // "Done".
            ListViewOfAttributeKey = new ListView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                SeparatorVisibility = SeparatorVisibility.Default,
                SeparatorColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                HasUnevenRows = true,
                IsVisible = false,
                BackgroundColor = Color.FromHex("FAFAFA"),
                ItemTemplate = new DataTemplate(() =>
                {
                    // The check icon is shown only on values whose Selected is true.
                    // Device.OnPlatform takes the iOS, Android and Windows Phone paths in that
                    // order, so only Android drops the "Icons/" folder.
                    CachedImage selectedImage = new CachedImage
                    {
                        Aspect = Aspect.AspectFill, DownsampleToViewSize = true,
                        HeightRequest=30,
                        HorizontalOptions = LayoutOptions.Center,
                        RetryCount = 3, RetryDelay = 250, TransparencyEnabled = false,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        LoadingPlaceholder = Device.OnPlatform<string>("Icons/checkAddress.png","checkAddress.png","Icons/checkAddress.png"),
                        ErrorPlaceholder = Device.OnPlatform<string>("Icons/checkAddress.png","checkAddress","Icons/checkAddress.png"),
                        Source =  Device.OnPlatform<string>("Icons/checkAddress.png","checkAddress","Icons/checkAddress.png"),
                    };
                    selectedImage.SetBinding(VisualElement.IsVisibleProperty, nameof(AttributeKeys.Selected));

                    Label nameLabel = new Label {
                         HorizontalOptions = LayoutOptions.Start,
                         TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                         FontSize = Device.GetNamedSize (NamedSize.Small, typeof (Label))
                    };
                    nameLabel.SetBinding(Label.TextProperty, nameof(AttributeKeys.Name));

                    Label priceLabel = new Label {
                         HorizontalOptions = LayoutOptions.Start,
                         TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                         FontSize = Device.GetNamedSize (NamedSize.Small, typeof (Label))
                    };
                    // The format string turns a Price of 20 into " + ₹ 20" beside the name.
                    priceLabel.SetBinding(Label.TextProperty, nameof(AttributeKeys.Price), BindingMode.Default, null, @" + ₹ {0}");

                    StackLayout ContentStackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(5, 0),
                        Orientation = StackOrientation.Horizontal,



                        Children =
                        {
                            new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                Padding = new Thickness(3,5),
                                BackgroundColor = Color.White,
                                Children =
                                {
                                    nameLabel,
                                    priceLabel
                                }
                            },
                            selectedImage
                        }
                    };
                    return new ViewCell
                    {
                        View = ContentStackLayout
                    };
                })
            };
            ListViewOfAttributeKey.ItemSelected += ListViewOfAttributeKey_ItemSelected;

            // Header for the value list. "Done" only swaps the lists back, and selections stay on
            // the value objects.
            StackLayout headerStacklayout1 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Padding = new Thickness(10, 10),
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                Children = {
                    new Label {
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        VerticalOptions = LayoutOptions.Fill,
                        Text="Select",
                        TextColor=Color.FromHex(AppSettings.ChatMeTextColor),
                    },
                    new Label {
                        HorizontalOptions = LayoutOptions.End,
                        VerticalOptions = LayoutOptions.Fill,
                        Text="Done",
                        FontAttributes=FontAttributes.Bold,
                        TextColor=Color.FromHex(AppSettings.ChatMeTextColor),
                        GestureRecognizers = { new TapGestureRecognizer { Command = new Command(() => {
                            try {
                                // Setting both visibilities switches the view back to the group
                                // list, because the two lists share one stack.
                                ListViewOfAttributeKey.IsVisible = false;
                                ListViewOfAddress.IsVisible = true;
                            } catch (Exception) { }
                        }) } }
                    }
                }
            };
            ListViewOfAttributeKey.Header = headerStacklayout1;

            // Both lists sit in one stack, and IsVisible decides which of them fills the panel.
            MainStacaklayout.Children.Add(ListViewOfAddress);
            MainStacaklayout.Children.Add(ListViewOfAttributeKey);
            Content = MainStacaklayout;
            // The panel is 250 units high, or 300 on Android after the adjustment below.
            HeightRequest = 250;
            IsFullScreen = true;
            // The panel slides in from the right edge.
            MenuOrientations = MenuOrientation.RightToLeft;
            BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor);
            BackgroundViewColor = Color.Transparent;

            if (Device.OS == TargetPlatform.Android)
            {
                HeightRequest = HeightRequest + 50;
            }
        }

        /// <summary>
        /// Applies a tap on a value according to the group's MultiSelection rule. Changes land on
        /// the same AttributeKeys objects that sit in the group's AttributeData.
        /// </summary>
        private void ListViewOfAttributeKey_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Resetting SelectedItem to null at the end raises this event again, and this check
            // ends that second pass.
            if (e.SelectedItem != null)
            {
                AttributeKeys selectedKey = e.SelectedItem as AttributeKeys;

                if (MultiSelection)
                {
                    if (selectedKey == null)
                        return;
                    // In multiple choice a tap toggles the value, so tapping a checked value
                    // unchecks it.
                    if (selectedKey.Selected)
                        selectedKey.Selected = false;
                    else
                        selectedKey.Selected = true;
                    // Clearing the selection lets the same row raise ItemSelected again on its
                    // next tap. Without it a second tap to untoggle would do nothing.
                    ListViewOfAttributeKey.SelectedItem = null;
                }
                else
                {
                    if (selectedKey == null)
                        return;
                    // In single choice every value of the current group is cleared before the
                    // tapped one is set. For example, if B is checked among A, B and C, tapping C
                    // leaves only C checked.
                    foreach (var Attributes in ListOfProductAttributes)
                    {
                        Attributes.Selected = false;
                    }
                    selectedKey.Selected = true;

                    ListViewOfAttributeKey.SelectedItem = null;
                }
            }
        }

        /// <summary>
        /// Opens a group: copies its values into the shared collection and switches the visible
        /// list.
        /// </summary>
        private void ListViewOfAddress_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem != null)
            {
                ProductAttribute selectedattributeKey = e.SelectedItem as ProductAttribute;
                if (selectedattributeKey == null)
                    return;

                 // Both flags come from the tapped group and stay in force until another group is
                 // tapped.
                 Validation = selectedattributeKey.ValidationRequired;
                 MultiSelection = selectedattributeKey.MultipleSelection;
                // Clearing and refilling the same instance keeps the value list bound to it. The
                // objects are added by reference, so later toggles change the group's own data.
                ListOfProductAttributes.Clear();

                foreach (var att in selectedattributeKey.AttributeData)
                {
                    ListOfProductAttributes.Add(att);
                }

                // Reassigning the same collection also covers the first group ever opened, before
                // any ItemsSource was set.
                ListViewOfAttributeKey.ItemsSource = ListOfProductAttributes;
                ListViewOfAddress.IsVisible = false;
                ListViewOfAttributeKey.IsVisible = true;

                // Clearing the selection lets the same group be reopened by tapping it again.
                ListViewOfAddress.SelectedItem = null;
            }
        }

        /// <summary>
        /// Sends the groups before popping the popup page, so subscribers get the choices before
        /// the page is removed.
        /// </summary>
        async void Save_OnTapped(object sender, EventArgs e)
        {
            SendDataBack();
            await PopupNavigation.PopAsync(true);
        }

        /// <summary>
        /// Sends the same message as the "Save" header. Exceptions raised by subscribers are caught
        /// and ignored.
        /// </summary>
        public void SendDataBack()
        {
            try
            {
                MessagingCenter.Send<object, ObservableCollection<ProductAttribute>>(this, "SendAttributes", ListOfAttributes);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fades the content to half opacity over 250 ms.
        /// </summary>
        protected virtual Task OnAppearingAnimationEnd() => this.Content.FadeTo(0.5, 250);
        async void Button_Filter(object sender, EventArgs e)
        {
            // The sender is a fresh object, so a subscriber that filters on a particular sender
            // instance won't receive this message.
            MessagingCenter.Send<object, ProductFilterOptions>(new object(), "FilterPopUp", filter);
            await PopupNavigation.PopAsync(true);
        }
        /// <summary>
        /// Restores the content to full opacity over 250 ms.
        /// </summary>
        protected virtual Task OnDisappearingAnimationBegin() => this.Content.FadeTo(1, 250);
    }
}
