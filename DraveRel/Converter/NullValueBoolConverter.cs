using System;
using System.Globalization;
using Xamarin.Forms;

namespace DraveRel.Converter
{
    /// <summary>
    /// true when the bound value is present, false when it is null.
    /// </summary>
    public class NullValueBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
