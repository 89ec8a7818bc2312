using System;
using System.Globalization;
using Xamarin.Forms;

namespace DraveRel.Converter
{
    /// <summary>
    /// The unread-message badge text: the count, "99+" above 99, and nothing for no messages.
    /// </summary>
    public class ChatMessageCountConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var count = System.Convert.ToInt32(value ?? 0);
            return count <= 0 ? string.Empty : count > 99 ? "99+" : count.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
