using FFImageLoading.Svg.Forms;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// An SVG image painted in TintColor; the tint is applied by the image renderer.
    /// </summary>
    public class TintableImageControl : SvgCachedImage
    {
        public static readonly BindableProperty TintColorProperty =
            BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(TintableImageControl), Color.Default);

        public Color TintColor
        {
            get => (Color)GetValue(TintColorProperty);
            set => SetValue(TintColorProperty, value);
        }
    }
}
