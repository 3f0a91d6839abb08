/*
 * Shows a modal popup in which the user picks a delivery type and enters optional remarks, then
 * publishes the result through MessagingCenter. The constructor builds the whole view tree in
 * code: a heading bar with a close icon, a row of option tiles, a remarks editor and a submit
 * button, all inside a card within a scroll view. Tapping a tile's inner stack writes the shared
 * deliveryType field and recolours all three tiles so only the tapped one looks selected. Submit
 * copies deliveryType and the editor text into a new DeliveryPopupObjectSender, sends it under the
 * "delivery" message and then pops the popup.
 */
using System;
using Xamarin.Forms;
using CourierApp.OrderService;
using System.ServiceModel;
using CourierApp.CustomRenders;

namespace CourierApp.Views.PopUp
{
    /// <summary>
    /// Derives from the Rg.Plugins.Popup PopupPage, so it is shown and dismissed through
    /// PopupNavigation rather than the regular page navigation stack.
    /// </summary>
    public class PopupDeliveryType :Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Kept as a field because the Submit handler reads its Text when clicked, after the
        /// constructor has returned.
        /// </summary>
        CustomEditor RemarksEditor;
        public string OrderId;
        /// <summary>
        /// Current selection, written by the tile tap handlers and read by the Submit handler. It
        /// is public, so code holding the page can also read it. The constructor sets it to
        /// Delivery again before any tap.
        /// </summary>
        public DeliveryType deliveryType = DeliveryType.Delivery;
        double DeliveryCharges;
        /// <summary>
        /// data must not be null, because its Remarks is read to prefill the editor. Its
        /// DeliveryType and SchedulingTime are not read, so the popup always opens with Delivery
        /// selected.
        /// </summary>
        public PopupDeliveryType(DeliveryPopupObjectSender data)
        {
            // Outer card. Its padding of 30 is the space that the negative margins on the heading
            // (-29) and the submit button (-33 and -34) reach into.
            CustomFrame frame = new CustomFrame
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.White,

                CornerRadius = 10,
                BoaderWidth = 5,
                HasShadow = true,

                Padding = 30,
            };



            StackLayout frame_Layout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.White,


            };


            // Heading bar. A margin of -29 on the left, top and right against the card's padding
            // of 30 leaves a one-unit inset, so the coloured bar sits almost flush with the card's
            // top and sides.
            CustomFrame frame_Heading = new CustomFrame
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                CornerRadius = 10,
                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                Margin = new Thickness(-29, -29, -29, 0),

                Content = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation=StackOrientation.Horizontal,
                    VerticalOptions= LayoutOptions.Start,
                    BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                    Margin = new Thickness(-20, -10, -20, 0),

                    Children =
                        {
                             new Label
                             {
                                 Text= "CHOOSE DELIVERY TYPE",
                                 TextColor= Color.White,
                                 FontSize=  Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                                 FontAttributes=  FontAttributes.Bold,
                                 VerticalOptions= LayoutOptions.Start,
                                 HorizontalOptions= LayoutOptions.StartAndExpand,
                                 Margin= new Thickness(5,2,0,0),
                             },

                             new Image
                             {
                                 Source = "cancel.png",
                                 HorizontalOptions = LayoutOptions.End,
                                 VerticalOptions = LayoutOptions.Start,
                                 HeightRequest = 31,
                                 GestureRecognizers = {
                                     new TapGestureRecognizer {
                                         // Closes the popup without sending any message, so the
                                         // chosen type and any typed remarks are dropped. The task
                                         // returned by PopAsync is not awaited.
                                         Command = new Command(() => { Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(); }),
                                     },
                                 },
                             }
                        }
                }

            };






            // Horizontal row for the option tiles. Only frames added to its Children appear on
            // screen.
            StackLayout TabsLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.FromHex("#ffffff"),
                Padding = new Thickness(0, 0),
            };


            // Each option tile has the same shape: a Frame whose content is a vertical stack
            // holding an icon and a label. The stack, not the frame, carries the tap recognizer
            // and the highlight background.
            Frame DeliveryPickup_frame = new Frame
            {
                OutlineColor = Color.Yellow,

                HasShadow = true,
            };
            // A margin of -10 pulls the stack outward into the surrounding frame's padding, so the
            // highlight colour covers more of the tile.
            StackLayout StackLayoutPickup = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.FromHex("#ffffff"),

                Margin = -10
            };


            // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order.
            // Android therefore gets a bare resource name, while the other two platforms use a
            // path under Icons.
            Image image = new Image
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Source = Device.OnPlatform<string>("Icons/pickup.png", "pickup", "Icons/pickup.png"),
                Aspect = Aspect.AspectFill,
            };


            Label LabelPickup = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Text = "Pickup",
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                FontAttributes = FontAttributes.None,
                TextColor = Color.Gray
            };

            StackLayoutPickup.Children.Add(image);
            StackLayoutPickup.Children.Add(LabelPickup);
            DeliveryPickup_frame.Content = StackLayoutPickup;



            Frame DeliveryDeliveryType_frame = new Frame
            {
                OutlineColor = Color.Yellow,

                HasShadow = true,
            };
            StackLayout StackLayoutDelivery = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.FromHex("#ffffff"),

                Margin = -10
            };


            Image image_delivery = new Image
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Source = Device.OnPlatform<string>("Icons/delivery.png", "delivery", "Icons/delivery.png"),
                Aspect = Aspect.AspectFill,
            };


            Label LabelDelivery = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Text = "Delivery",
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                FontAttributes = FontAttributes.None,
                TextColor = Color.Gray
            };

            StackLayoutDelivery.Children.Add(image_delivery);
            StackLayoutDelivery.Children.Add(LabelDelivery);
            DeliveryDeliveryType_frame.Content = StackLayoutDelivery;



            Frame DeliveryStore_frame = new Frame
            {
                OutlineColor = Color.Yellow,

                HasShadow = true,
            };
            StackLayout StackLayoutAtStore = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.FromHex("#ffffff"),

                Margin = -10
            };


            Image image_AtStore = new Image
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Source = Device.OnPlatform<string>("Icons/AtStore.png", "AtStore.png", "Icons/AtStore.png"),
                Aspect = Aspect.AspectFill,
            };


            Label LabelAtStore = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Text = "Store",
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                FontAttributes = FontAttributes.None,
                TextColor = Color.Gray
            };

            StackLayoutAtStore.Children.Add(image_AtStore);
            StackLayoutAtStore.Children.Add(LabelAtStore);
            DeliveryStore_frame.Content = StackLayoutAtStore;


            // Each tap handler sets deliveryType and then assigns every label colour and every
            // stack background, not just the tapped tile's. Exactly one option ends up highlighted
            // whatever was selected before. For example, with Pickup selected, tapping Delivery
            // turns the Pickup label gray on a white background and the Delivery label black on
            // #ebebeb.
            StackLayoutDelivery.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                deliveryType = DeliveryType.Delivery;


                    LabelPickup.TextColor = Color.Gray;
                    LabelDelivery.TextColor = Color.Black;
                    LabelAtStore.TextColor = Color.Gray;

                    StackLayoutPickup.BackgroundColor = Color.White;
                    StackLayoutDelivery.BackgroundColor = Color.FromHex("#ebebeb");
                    StackLayoutAtStore.BackgroundColor = Color.White;

                 
                })

            });
            StackLayoutPickup.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                deliveryType = DeliveryType.Pickup;

                    LabelPickup.TextColor = Color.Black;
                    LabelDelivery.TextColor = Color.Gray;
                    LabelAtStore.TextColor = Color.Gray;

                    StackLayoutPickup.BackgroundColor = Color.FromHex("#ebebeb");
                    StackLayoutDelivery.BackgroundColor = Color.White;
                    StackLayoutAtStore.BackgroundColor = Color.White;






                })

            });
            StackLayoutAtStore.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                deliveryType = DeliveryType.Store;

                    LabelPickup.TextColor = Color.Gray;
                    LabelDelivery.TextColor = Color.Gray;
                    LabelAtStore.TextColor = Color.Black;


                    StackLayoutPickup.BackgroundColor = Color.White;
                    StackLayoutDelivery.BackgroundColor = Color.White;
                    StackLayoutAtStore.BackgroundColor = Color.FromHex("#ebebeb");
                })

            });
            TabsLayout.Children.Add(DeliveryDeliveryType_frame);





            // Puts the tiles in the same state that the Delivery tap handler produces, so the
            // visuals match deliveryType before any tap. If the handler's colours change, these
            // lines must change with them.
            deliveryType = DeliveryType.Delivery;

            LabelPickup.TextColor = Color.Gray;
            LabelAtStore.TextColor = Color.Gray;
            LabelDelivery.TextColor = Color.Black;

            StackLayoutPickup.BackgroundColor = Color.White;
            StackLayoutDelivery.BackgroundColor = Color.FromHex("#ebebeb");
            StackLayoutAtStore.BackgroundColor = Color.White;







            // Prefilled from data.Remarks, so remarks passed in by the caller can be edited rather
            // than retyped. A horizontal margin of -20 widens the editor into the card's padding.
            RemarksEditor = new CustomEditor
            {
                Text = data.Remarks,
                HeightRequest = 100,
                Placeholder = "Any Special Instructions?",
                BackgroundColor = Color.FromHex(AppSettings.AppPrimaryBackgroundColor),
                PlaceholderTextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                TextColor = Color.FromHex(AppSettings.AppPrimaryTextColor),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                Margin = new Thickness(-20, 0)
            };


            // Side margins of -33 and a bottom margin of -34 exceed the card's padding of 30, so
            // the button spreads past the padded area to the card's bottom and sides.
            Button ButtonSubmit = new Button
            {
                 Text = "SUBMIT",
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 65,
                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                Margin = new Thickness(-33,0,-33,-34),
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
            };
            ButtonSubmit.Clicked += async (sender, e) =>
            {
            // Builds a new payload instead of reusing the constructor's data. SchedulingTime is
            // not set, so it keeps default(DateTime), which is DateTime.MinValue.
            DeliveryPopupObjectSender mobj = new DeliveryPopupObjectSender
            {
                DeliveryType = deliveryType,
                Remarks = RemarksEditor.Text
            };
            // The type arguments are inferred as object and DeliveryPopupObjectSender. Only
            // subscribers registered with those same types and the "delivery" message receive it.
            // Because the sender is a fresh object, subscribers cannot filter by source instance.
            MessagingCenter.Send(new object(), "delivery", mobj);
                // The message is sent before the pop, so subscribers handle the payload while the
                // popup is still on the popup stack.
                await Rg.Plugins.Popup.Services.PopupNavigation.PopAsync();



            };




            // The order of these Add calls sets the vertical order on screen: heading, option row,
            // remarks editor, submit button.
            frame_Layout.Children.Add(frame_Heading);
            frame_Layout.Children.Add(TabsLayout);
            frame_Layout.Children.Add(RemarksEditor);
            frame_Layout.Children.Add(ButtonSubmit);

            // The scroll view is the outermost element, so the card can scroll whenever it is
            // taller than the space the popup receives.
            ScrollView scrollview = new ScrollView();
            frame.Content = frame_Layout;
            scrollview.Content = frame;
            Content = scrollview;






        } //constructor end

    }
    /// <summary>
    /// Serves both as the constructor's input, which supplies the remarks prefill, and as the
    /// payload of the "delivery" message sent on submit.
    /// </summary>
    public class DeliveryPopupObjectSender
    {
        public DeliveryType DeliveryType { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// The popup never reads this property. On the submitted payload it stays at its default
        /// value.
        /// </summary>
        public DateTime SchedulingTime { get; set; }
    }
}
