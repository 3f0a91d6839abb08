using System;
using System.Globalization;
using System.Linq;
using CourierApp.OrderService;
using Xamarin.Forms;

namespace CourierApp.Converters
{
    /// <summary>
    /// The delivery address of an order on one line: street, city, state, country and pincode,
    /// leaving out the empty parts.
    /// </summary>
    public class OrdersAddressConvrter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var address = (value as OrderData)?.Address;
            if (address == null)
                return "";
            var parts = new[] { address.Street, address.City, address.State, address.Country, address.Pincode };
            return string.Join(", ", parts.Where(p => !string.IsNullOrWhiteSpace(p)));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
