using Xamarin.Forms;

namespace DraveRel
{
    /// <summary>A material-font glyph (a tick on the diploma pages) in one colour and size.</summary>
    public class TickIcon : Label
    {
        public TickIcon(Color color, string glyph, double size)
        {
            Text = glyph;
            TextColor = color;
            FontSize = size;
            HorizontalOptions = LayoutOptions.Center;
            VerticalOptions = LayoutOptions.Center;
            SetDynamicResource(FontFamilyProperty, "MaterialFontFamily");
        }
    }
}
