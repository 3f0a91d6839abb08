/*
 * Chooses the cell template for product list items. Any item that is a ProductService.ProductData
 * gets the single HomeProductCategory template, which is created once and reused for every item.
 * Any other item gets null.
 */
using System;
using Xamarin.Forms;
using CourierApp.AppData;
namespace CourierApp.Views.TemplateSelector
{
    class ProductTemplateSelector : DataTemplateSelector
    {
        readonly DataTemplate producTemplate;
        AppConfig objAppConfig = new AppConfig();

        public ProductTemplateSelector()
        {
            producTemplate = new DataTemplate(typeof(HomeProductCategory));
        }
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            
            // The 'as' cast yields null for other types instead of throwing.
            var itemDetails = item as ProductService.ProductData;
            try
            {
                if (itemDetails == null)
                {
                    return null;
                }
                else
                {
                    
                    return producTemplate;
                }
            }
            catch (Exception)
            {

            }
            return this;
        }
    }
}
