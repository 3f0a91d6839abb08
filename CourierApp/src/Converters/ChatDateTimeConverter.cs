using System;
using System.Globalization;
using CourierApp.ContactService;
using Xamarin.Forms;

namespace CourierApp.Converters
{
    /// <summary>
    /// Caption under a chat message: the time for a message of today, else its date and time.
    /// </summary>
    public class ChatDateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var message = value as SupportMessage;
            if (message == null)
                return "";
            var date = message.MessageDate;
            return date.Date == DateTime.Today ? date.ToString("hh:mm tt") : date.ToString("dd MMM yyyy, hh:mm tt");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
