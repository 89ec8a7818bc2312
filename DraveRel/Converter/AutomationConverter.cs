using System;
using System.Globalization;
using Xamarin.Forms;

namespace DraveRel.Converter
{
    /// <summary>
    /// Turns a page heading into the page's automation identifier, "Profile" into
    /// "Profile_View_Heading", as AutomationExtension does for fixed headings.
    /// </summary>
    public class AutomationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value + "_View_Heading";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
