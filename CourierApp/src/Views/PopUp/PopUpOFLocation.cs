/*
 * Shows a location filter popup with City, State, Country and Pincode fields prefilled from a
 * StoreLocation, plus a Reset link that blanks them, a close icon and a Done button. The
 * constructor builds the whole view tree and wires every handler. The entries are kept in fields
 * so the handlers can read them after construction. On Done the entry texts are copied, trimmed,
 * into the current StoreLocation, which is broadcast through MessagingCenter under the
 * "LocationPopUp" message before the popup is popped. The StoreLocation field is the only state
 * shared by the constructor, Reset and Done.
 */
using Syncfusion.ListView.XForms;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System.Collections.Concurrent;
using CourierApp.LocationServices;

namespace CourierApp.Views.PopUp
{
    public class PopUpOFLocation : PopupPage
    {

        /// <summary>
        /// Fields rather than locals because DoneButton_Clicked and the Reset handler read or clear
        /// these entries after the constructor returns.
        /// </summary>
        Entry CityEntry,StateEntry,CountryEntry,PincodeEntry;
        /// <summary>
        /// The initializer is immediately replaced by the constructor argument. Reset swaps in a
        /// fresh instance, and Done writes into whichever instance is current before sending it.
        /// </summary>
        StoreLocation storelocation = new StoreLocation();
        /// <summary>
        /// The passed location only supplies the initial entry texts and the object Done fills in.
        /// All layout and handler wiring happens inside the try block.
        /// </summary>
        public PopUpOFLocation(StoreLocation store)
        {
            storelocation = store;
            try
            {
                // Outer container; its 20-unit padding is what the white form panel below cancels
                // with negative margins.
                StackLayout stack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                    Padding = new Thickness(20),
                    Margin = new Thickness(-10,-15)
                };

                // Header area holding the title/close row and, under it, the Reset row.
                StackLayout onlyforpopup = new StackLayout 
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor)                 
                };

                // Horizontal row pairing the title label with the close image on its right.
                StackLayout pop = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    Orientation = StackOrientation.Horizontal,
                    Padding = 2
                };

                Label setingsak = new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Fill,
                    TextColor = Color.White,
                    TranslationY = -15,
                    TranslationX = -10,
                    FontSize =  Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    Text = "OPTIONS"
                };

                pop.Children.Add(setingsak);

                // Horizontal margins of -20 cancel the outer stack's 20 padding, so the white
                // panel reaches both edges of the frame. The top margin of +20 leaves a coloured
                // gap under the header, and the bottom margin of -20 pulls it down over the bottom
                // padding.
                StackLayout bckcolor = new StackLayout
                {
                    Margin = new Thickness(-20, 20, -20, -20),
                    Padding = new Thickness(30, 10),
                    BackgroundColor = Color.White,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                Label City = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Gray,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    Text = "City"
                };

                // Each entry starts with the matching StoreLocation value, so reopening the popup
                // shows the current filter.
                CityEntry = new Entry
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Placeholder = "Enter City",
                    PlaceholderColor = Color.Gray,
                    TextColor = Color.Black,
                    Text = storelocation.City
                };

                Label State = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Gray,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    Text = "State"
                };

                StateEntry = new Entry
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Placeholder = "Enter State",
                    PlaceholderColor = Color.Gray,
                    TextColor = Color.Black,
                    Text = storelocation.State
                };
              
                Label Country = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Gray,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    Text = "Country"
                };

                CountryEntry = new Entry
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Placeholder = "Enter Country",
                    PlaceholderColor = Color.Gray,
                    TextColor = Color.Black,
                    Text = storelocation.Country
                };
                Label Pincode = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Gray,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    Text = "Pincode"
                };

                // Only the on-screen keyboard is numeric; the value is still read and stored as a
                // string.
                PincodeEntry = new Entry
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Placeholder = "Pincode",
                    PlaceholderColor = Color.Gray,
                    TextColor = Color.Black,
                    Keyboard=Keyboard.Numeric,
                    Text = storelocation.Pincode
                };

                var donebutton = new Button()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    Text = "Done",
                    BackgroundColor = Color.Black,
                    TextColor = Color.FromHex(AppSettings.DailyDealTextColor)
                };
                // Done is the only path that broadcasts the location. The close icon pops the
                // popup without sending anything.
                donebutton.Clicked += DoneButton_Clicked;

                Image imagecancel = new Image
                {
                    Source = "cancle.png",
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    HeightRequest = 30,
                    TranslationY = -15,
                    TranslationX = 10
                };

                pop.Children.Add(imagecancel);

                var imagetap = new TapGestureRecognizer();
                // Closing through the icon discards any edits, because storelocation is neither
                // written nor sent here.
                imagetap.Tapped += (object sender, EventArgs e) =>
                {
                    PopupNavigation.PopAsync(true);
                };

                imagecancel.GestureRecognizers.Add(imagetap);

                var reset = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    Padding = 2
                };

                Label resetbutton = new Label
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.End,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    Text = "Reset",
                    BackgroundColor = Color.Transparent,
                    TextColor = Color.FromHex(AppSettings.DailyDealTextColor)
                };

                reset.Children.Add(resetbutton);

                var resetbutton_tap = new TapGestureRecognizer();
                resetbutton_tap.Tapped += async(object sender, EventArgs args) =>
                {
                    // Replacing the instance makes a later Done fill and send a fresh
                    // StoreLocation instead of the one passed in. The entries are blanked so Done
                    // reads empty strings rather than the old values.
                    storelocation = new StoreLocation();
                    CityEntry.Text = StateEntry.Text = CountryEntry.Text = PincodeEntry.Text = "";                   
                };

                resetbutton.GestureRecognizers.Add(resetbutton_tap);

                bckcolor.Children.Add(City);
                bckcolor.Children.Add(CityEntry);
                bckcolor.Children.Add(State);
                bckcolor.Children.Add(StateEntry);
                bckcolor.Children.Add(Country);
                bckcolor.Children.Add(CountryEntry);
                bckcolor.Children.Add(Pincode);
                bckcolor.Children.Add(PincodeEntry);
                bckcolor.Children.Add(donebutton);

                onlyforpopup.Children.Add(pop);
                onlyforpopup.Children.Add(reset);

                stack.Children.Add(onlyforpopup);
                stack.Children.Add(bckcolor);

                // EndAndExpand and StartAndExpand, with a 70 top and 20 right margin, pin the card
                // near the top-right corner rather than centring it.
                var frame = new Frame
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    Margin = new Thickness(0, 70, 20, 0),
                    Padding = new Thickness(10, 15),
                    Content = stack
                };

                // The scroll view lets the form stay reachable when it is taller than the visible
                // area.
                var scrcol = new ScrollView();
                scrcol.Content = frame;

                Content = scrcol;
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// The same rule is applied to all four fields in turn, then the result is sent and the
        /// popup closed.
        /// </summary>
        private void DoneButton_Clicked(object sender, EventArgs e)
        {
            // Trim is only called on text that has a non-whitespace character, so a null Text
            // never reaches it. Null, empty or whitespace-only text is stored unchanged, while "
            // Pune " is stored as "Pune".
            if (string.IsNullOrWhiteSpace(CityEntry.Text))
            {
                storelocation.City = CityEntry.Text;
            }
            else
            {
                storelocation.City = CityEntry.Text.Trim();
            }

            if (string.IsNullOrWhiteSpace(StateEntry.Text))
            {
                storelocation.State = StateEntry.Text;
            }
            else
            {
                storelocation.State = StateEntry.Text.Trim();
            }

            if (string.IsNullOrWhiteSpace(CountryEntry.Text))
            {
                storelocation.Country = CountryEntry.Text;
            }
            else
            {
                storelocation.Country = CountryEntry.Text.Trim();
            }


            if (string.IsNullOrWhiteSpace(PincodeEntry.Text))
            {
                storelocation.Pincode = PincodeEntry.Text;
            }
            else
            {
                storelocation.Pincode = PincodeEntry.Text.Trim();
            }

            // The sender is a new plain object, so subscribers must subscribe with sender type
            // object and the "LocationPopUp" message. They cannot match on this page as the
            // source.
            MessagingCenter.Send<object, StoreLocation>(new object(), "LocationPopUp", storelocation);
            // The popup is popped with animation only after the message is sent.
            PopupNavigation.PopAsync(true);
        }

        protected override Task OnAppearingAnimationEnd()
        {
            // Fades the content to half opacity over 250 ms.
            return Content.FadeTo(0.5, 250);
        }

        protected override Task OnDisappearingAnimationBegin()
        {
            // Fades the content back to full opacity over 250 ms.
            return Content.FadeTo(1, 250);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the hardware back press as handled, so it does not close the
            // popup. The close icon or Done must be used instead.
            return true;
        }

        
        protected override bool OnBackgroundClicked()
        {
            // Keeps the popup library's default response to a tap outside the card.
            return base.OnBackgroundClicked();
        }
    }
}
