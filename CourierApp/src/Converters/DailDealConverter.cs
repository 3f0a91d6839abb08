using System;
using System.Globalization;
using Xamarin.Forms;

namespace CourierApp.Converters
{
    /// <summary>
    /// Bound to DealActive for IsVisible: shows a view only while the product's deal is active.
    /// </summary>
    public class DailDealConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool && (bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
