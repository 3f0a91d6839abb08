/*
 * Shows one product attribute's options in a list and lets the user toggle several or pick exactly
 * one, depending on the attribute's multiple-selection flag. The list holds the same option
 * objects as the attribute's data, so each tap changes the attribute itself. On Done, the page
 * checks the required-selection rule, publishes the attribute through MessagingCenter under
 * "AttributeList", then leaves the navigation stack.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CourierApp.ProductService;

namespace CourierApp.Views.ProductView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupMultiSelectionAttributeList : ContentPage
    {
        bool Validation = false;
        bool MultiSelection = false;
        public ObservableCollection<AttributeKeys> AttributeKeys = new ObservableCollection<AttributeKeys>();
        public ObservableCollection<ProductAttribute> ProductAttributeslist = new ObservableCollection<ProductAttribute>();
        ProductAttribute productAttributes = new ProductAttribute();
         public PopupMultiSelectionAttributeList(ProductAttribute productAttribute = null)
        {
            InitializeComponent();
            // Ends pull-to-refresh at once so the spinner never stays visible.
            ListViewOfAttribute.Refreshing += (s, e) => ListViewOfAttribute.EndRefresh();
            productAttributes = productAttribute;
            Validation = productAttribute?.ValidationRequired ?? false;
            MultiSelection = productAttribute?.MultipleSelection ?? false;
            // A null attribute throws at the loop and is swallowed here, leaving an empty,
            // untitled list.
            try
            {
            foreach (var item in productAttributes.AttributeData)
            {
                AttributeKeys.Add(item);
            }
            LblAttributeCount.Text = productAttribute.DisplayName;
            ListViewOfAttribute.ItemsSource = AttributeKeys;
            }
            catch (Exception)
            {

            }
        }

        void ListViewOfAttribute_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem below re-raises this event with null, which this check
            // ignores.
            if (e.SelectedItem != null)
            {
                AttributeKeys s = e.SelectedItem as AttributeKeys;

                if (MultiSelection)
                {
                    if (s == null) return;
                    if (s.Selected)
                    {
                        s.Selected = false;
                    }
                    else
                    {
                        s.Selected = true;
                    }
                    // Deselecting lets the same row be tapped again to toggle it back.
                    ListViewOfAttribute.SelectedItem = null;
                }
                else
                {
                    if (s == null) return;
                    // Single mode: if A is selected and B is tapped, every option is cleared, then
                    // only B is set.
                    foreach (var item in AttributeKeys)
                    {
                        item.Selected = false;
                    }
                    s.Selected = true;
                    ListViewOfAttribute.SelectedItem = null;
                }
            }
        }

        private async void GestureDone_Tapped(object sender, EventArgs e)
        {
            // When selection is required, Done is refused until at least one option is selected.
            if (Validation && !AttributeKeys.Any(k => k.Selected))
            {
                await DisplayAlert(productAttributes?.DisplayName ?? string.Empty, "Please select an option.", "OK");
                return;
            }
            SendDataBack();
            await Navigation.PopAsync();
        }

        public void SendDataBack()
        {
            try
            {
                // Subscribers must use the matching <object, ProductAttribute> type arguments and
                // message name to receive this.
                MessagingCenter.Send<object, ProductAttribute>((object)this, "AttributeList", productAttributes);

            }
            catch (Exception)
            {

            }
        }
    }
}
