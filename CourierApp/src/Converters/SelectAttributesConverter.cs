using System;
using System.Globalization;
using CourierApp.ProductService;
using Xamarin.Forms;

namespace CourierApp.Converters
{
    /// <summary>
    /// Heading of an attribute row: the attribute's display name, or its name when it has none.
    /// </summary>
    public class SelectAttributesConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var attribute = value as ProductAttribute;
            if (attribute == null)
                return "";
            return string.IsNullOrEmpty(attribute.DisplayName) ? attribute.Name : attribute.DisplayName;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
