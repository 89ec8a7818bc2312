using System;
using System.Globalization;
using Xamarin.Forms;

namespace DraveRel.Converter
{
    /// <summary>
    /// true ⇄ false, both ways; a value that is not a bool gives false.
    /// </summary>
    public class InverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && !b;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value, targetType, parameter, culture);
        }
    }
}
