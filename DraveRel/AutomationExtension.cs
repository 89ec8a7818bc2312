/*
 * XAML markup extension that turns its Text key into a heading identifier. It looks the key up
 * through Localize.GetString, appends "_View_Heading" to the result, and wraps that in
 * string.Format when StringFormat is set.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel
{
    [ContentProperty("Text")]
    public class AutomationExtension : IMarkupExtension
    {
        public string Text { get; set; }
        public string StringFormat { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            var resourceString = Localize.GetString(Text);
            // Localize.GetString swallows lookup failures, so a missing key does not throw here.
            // When the lookup gives nothing, the raw key is used instead, e.g. Text "Home" yields
            // "Home_View_Heading".
            if (!string.IsNullOrEmpty(resourceString))
            {
                resourceString += "_View_Heading";
            }
            else
            {
                resourceString = Text + "_View_Heading";
            }

            if (!string.IsNullOrEmpty(StringFormat))
                return string.Format(StringFormat, resourceString);
            return resourceString;
        }
    }
}
