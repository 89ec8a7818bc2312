using System;
using System.Globalization;
using Xamarin.Forms;

namespace DraveRel.Converter
{
    /// <summary>
    /// true when the bound value equals the converter parameter (such as an enum member).
    /// </summary>
    public class ValueEqualsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Equals(value, parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
