/*
 * Shows the keys of one product attribute as a tappable list and builds an OrderProductAttribute
 * from the keys the user picks, keeping a running price total. The constructor seeds that order
 * from keys already marked Selected, snapshots every key's Selected flag, builds the layout and
 * wires the handlers. Each row tap adds the key to the order or removes it; in single-selection
 * mode a tap replaces any earlier pick. Confirm checks the required-choice rule, publishes the
 * order through MessagingCenter under "Accepted" and closes. Cancel, once confirmed, puts back the
 * snapshot flags and closes without publishing. The AttributeKeys objects belong to the
 * ProductAttribute the caller passed in, so their Selected changes are visible outside the popup.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Acr.UserDialogs;
using CourierApp.AppData;
using CourierApp.OrderService;
using CourierApp.ProductService;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CourierApp.Views.PopUp
{
    public class AttributePopup : PopupPage
    {
        ListView ListViewOfAttribute;
        /// <summary>
        /// GridForAttributeList, ImageCheckBox, LabelAttributeName and LabelPrice are reassigned
        /// each time the item template builds a cell, so they only ever point at the views of the
        /// most recently created row.
        /// </summary>
        Grid GridForAttributeList;
        Label LabelChooseToppingsOption;
        Button ButtonCancel;
        Button ButtonConfirm;
        Label LabelAttributeName;
        Label LabelPrice;
        Image ImageCheckBox;
        bool Validation;
        bool MultiSelection;

        AppConfig appConfig = new AppConfig();
        ProductAttribute Attributedata = new ProductAttribute();
        ObservableCollection<AttributeKeys> ListOfProductAttributeKeys = new ObservableCollection<AttributeKeys>();
        ObservableCollection<AttributeKeys> AttributeKeysData = new ObservableCollection<AttributeKeys>();
        /// <summary>
        /// The result built up while the popup is open: the chosen keys plus the sum of their
        /// prices, which the tap handler keeps in step with the key list.
        /// </summary>
        OrderProductAttribute OrderAttribute = new OrderProductAttribute();
        AttributeKeys attributkeyData = new AttributeKeys();
        AttributeKeys user = new AttributeKeys();
        /// <summary>
        /// Holds each key's Selected flag as it was when the popup opened, so Cancel can undo every
        /// toggle made on the shared key objects.
        /// </summary>
        Dictionary<AttributeKeys, bool> OriginalSelected = new Dictionary<AttributeKeys, bool>();

        public AttributePopup(ProductAttribute attribute)
        {
            Attributedata = attribute;
            OrderAttribute.AttributeId = Attributedata.Id;
            OrderAttribute.AttributeName = Attributedata.Name;
            OrderAttribute.AttributeKey = new ObservableCollection<OrderProductAttributeKey>();
            // Seeds the order with keys that are already selected. For example, keys A (₹10,
            // selected), B (₹20) and C (₹5, selected) put A and C into the order and add 15 to its
            // Price.
            foreach (AttributeKeys attrkey in Attributedata.AttributeData)
            {
                OriginalSelected[attrkey] = attrkey.Selected;
                if (attrkey.Selected)
                {
                    OrderProductAttributeKey keydata = new OrderProductAttributeKey();
                    keydata.AttributeKeyId = attrkey.KeyId;
                    keydata.Name = attrkey.Name;
                    keydata.Price = attrkey.Price;
                    OrderAttribute.Price += attrkey.Price;
                    OrderAttribute.AttributeKey.Add(keydata);
                }
            }


            StackLayout MainStackForLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                Margin = new Thickness(25, 0, 25, 0),
            };


            StackLayout StackLayoutTopIndicator = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
                Padding = 10
            };


            MainStackForLayout.Children.Add(StackLayoutTopIndicator);

            Label LabelTopSection = new Label
            {
                Text = "Choose Attributeds",
                TextColor = Color.White,
                FontSize = 17,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
            };



            StackLayoutTopIndicator.Children.Add(LabelTopSection);


            LabelChooseToppingsOption = new Label()
            {
                Text = "You Can Choose Multiple Options",
                TextColor = Color.White,
                FontSize = 15,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start
            };
            // Replaces the placeholder text with one that matches the attribute's selection mode.
            if (Attributedata.MultipleSelection)
            {
                LabelChooseToppingsOption.Text = "You can choose multiple options";

            }
            else
            {
                LabelChooseToppingsOption.Text = "You can choose single option";
            }
            StackLayoutTopIndicator.Children.Add(LabelChooseToppingsOption);

            ListViewOfAttribute = new ListView()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasUnevenRows = true,
                BackgroundColor = Color.FromHex("#FAFAFA"),
            };
            // Confirm reads Validation to decide whether an empty choice is allowed.
            Validation = Attributedata.ValidationRequired;
            MultiSelection = Attributedata.MultipleSelection;
            // The list shows the same AttributeKeys instances as Attributedata, so a Selected
            // change made by the tap handler applies to the caller's objects.
            foreach (AttributeKeys attrkeyvalue in Attributedata.AttributeData)
            {
                ListOfProductAttributeKeys.Add(attrkeyvalue);
            }
            ListViewOfAttribute.ItemsSource = ListOfProductAttributeKeys;
            MainStackForLayout.Children.Add(ListViewOfAttribute);
            ListViewOfAttribute.ItemTemplate = new DataTemplate(() =>
            {
                GridForAttributeList = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    ColumnSpacing = 15,
                    RowSpacing = 5,
                    Padding = 10
                };

                // The Auto column takes the width of the price label. The two star columns split
                // the remaining width 2:3 between the check image and the name.
                GridForAttributeList.ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.3, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.1, GridUnitType.Auto) },
                };
                GridForAttributeList.RowDefinitions = new RowDefinitionCollection
                {
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                };

                ImageCheckBox = new Image()
                {
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 28,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0, 0, 20, 0),
                    Source = "checkAddress.png"
                };
                // The check image appears only on rows whose key has Selected set, so the tick
                // mark is the selection indicator.
                ImageCheckBox.SetBinding(Image.IsVisibleProperty, "Selected");
                GridForAttributeList.Children.Add(ImageCheckBox, 0, 0);






                LabelAttributeName = new Label()
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    TextColor = Color.Black,
                    FontAttributes = FontAttributes.Bold,
                };
                LabelAttributeName.SetBinding(Label.TextProperty, new Binding("Name"));
                GridForAttributeList.Children.Add(LabelAttributeName, 1, 0);

                LabelPrice = new Label()
                {
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    TextColor = Color.Black,
                    FontAttributes = FontAttributes.Bold,

                };
                // Shows the price after a rupee sign; a price of 49.5 displays as "₹ 49.5".
                LabelPrice.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "₹ {0}"));
                GridForAttributeList.Children.Add(LabelPrice, 2, 0);

                // return cell as ViewCell
                return new ViewCell { View = GridForAttributeList };
            });
            ListViewOfAttribute.ItemSelected += ListViewOfAttribute_ItemSelected;


            StackLayout StackLayoutOptionButton = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End,
                Orientation = StackOrientation.Horizontal,
            };
            MainStackForLayout.Children.Add(StackLayoutOptionButton);
            ButtonCancel = new Button()
            {
                Text = "Cancel",
                TextColor = Color.White,
                BackgroundColor = Color.Gray,
                FontSize = 16,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold,
                WidthRequest = 100,
                HeightRequest = 65,
                Margin = new Thickness(-4, 0, -15, -11)
            };
            StackLayoutOptionButton.Children.Add(ButtonCancel);
            ButtonCancel.Clicked += ButtonCancel_Clicked;
            ButtonConfirm = new Button()
            {
                Text = "Confirm",
                TextColor = Color.White,
                BackgroundColor = Color.ForestGreen,
                FontSize = 16,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                FontAttributes = FontAttributes.Bold,
                HeightRequest = 65,
                WidthRequest = 110,
                Margin = new Thickness(-2, 0, -5, -11)
            };
            StackLayoutOptionButton.Children.Add(ButtonConfirm);
            ButtonConfirm.Clicked += ButtonConfirm_Clicked;

            this.Content = MainStackForLayout;
        }

        /// <summary>
        /// Toggles the tapped key in or out of the order and updates both OrderAttribute.Price and
        /// the key's Selected flag, following the attribute's selection mode.
        /// </summary>
        void ListViewOfAttribute_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {

            // Setting SelectedItem to null at the end of this handler raises ItemSelected again
            // with no item; this return ends that second call.
            if (ListViewOfAttribute.SelectedItem == null)
            {
                return;
            }
            AttributeKeys attstatus = e.SelectedItem as AttributeKeys;
            // Deselecting removes the matching order key and subtracts its price. This also works
            // in single-selection mode, so the order can end up with no keys. If no order key has
            // the same KeyId, the flag stays set.
            if (attstatus.Selected)
            {
                foreach (OrderProductAttributeKey attr in OrderAttribute.AttributeKey)
                {
                    if (attr.AttributeKeyId == attstatus.KeyId)
                    {
                        OrderAttribute.AttributeKey.Remove(attr);
                        OrderAttribute.Price -= attr.Price;
                        attstatus.Selected = false;
                        // Leaving the loop right after Remove matters, because going on to
                        // enumerate the ObservableCollection after changing it would throw.
                        break;
                    }
                }



            }
            else
            {
                // In multi-selection mode the tapped key is appended, and its price is added to
                // the total.
                if (Attributedata.MultipleSelection)
                {

                    OrderAttribute.AttributeKey.Add(new OrderProductAttributeKey()
                    {
                        AttributeKeyId = attstatus.KeyId,
                        Name = attstatus.Name,
                        Price = attstatus.Price
                    });

                    attstatus.Selected = true;
                    OrderAttribute.Price += attstatus.Price;
                }
                else
                {
                    // In single-selection mode the order is reset to just this key. Price is
                    // assigned, not added: with B (₹20) chosen, tapping C (₹5) makes Price 5.
                    OrderAttribute.AttributeKey.Clear();
                    OrderAttribute.AttributeKey.Add(new OrderProductAttributeKey()
                    {
                        AttributeKeyId = attstatus.KeyId,
                        Name = attstatus.Name,
                        Price = attstatus.Price
                    });


                    OrderAttribute.Price = attstatus.Price;
                    // Clears every key's flag so that only the tapped key shows a tick afterwards.
                    foreach (AttributeKeys attrkey in Attributedata.AttributeData)
                    {
                        attrkey.Selected = false;
                    }
                    attstatus.Selected = true;

                }

            }
            // Clearing the selection removes the row highlight and lets the same row be tapped
            // again to toggle it back.
            ListViewOfAttribute.SelectedItem = null;


        }

        async void ButtonConfirm_Clicked(object sender, EventArgs e)
        {
            // When the attribute requires validation, an empty order is refused and the popup
            // stays open.
            if (Validation && OrderAttribute.AttributeKey.Count == 0)
            {
                UserDialogs.Instance.Alert("Please choose at least one option");
                return;
            }
            // The order is published before the popup is popped.
            SendDataBack();
            await PopupNavigation.PopAsync();
        }
        public void SendDataBack()
        {
            try
            {
                // Subscribers registered for "Accepted" with sender type Object and argument
                // OrderProductAttribute receive the live OrderAttribute instance. Any exception is
                // swallowed, so Confirm still closes the popup.
                MessagingCenter.Send<Object, OrderProductAttribute>(this, "Accepted", OrderAttribute);
            }
            catch (System.Exception)
            {

            }
        }
        /// <summary>
        /// Unlike Cancel and Confirm, neither this override nor the background-tap override below
        /// restores OriginalSelected or sends the order.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return false;
        }
        protected override bool OnBackgroundClicked()
        {
            return false;
        }

        /// <summary>
        /// Asks the user to confirm before leaving. On Ok, the key flags return to their opening
        /// values and the popup closes without sending anything. On Cancel, the popup stays open
        /// with its current choices.
        /// </summary>
        private void ButtonCancel_Clicked(object sender, EventArgs e)
        {
            UserDialogs.Instance.Confirm(new ConfirmConfig
            {
                CancelText = "Cancel",
                Message = "Are you sure You want to leave this page",
                OkText = "Ok",
                OnAction = ((bool ok) =>
                {
                    if (ok)
                    {
                        foreach (KeyValuePair<AttributeKeys, bool> pair in OriginalSelected)
                        {
                            pair.Key.Selected = pair.Value;
                        }
                        // The pop is started but not awaited, so the callback returns before the
                        // popup has finished closing.
                        PopupNavigation.PopAsync(true);
                    }
                })
            });
        }
    }
}
