using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// The list cell of the chat; the platform renderer draws it without the selection highlight.
    /// </summary>
    public class CustomViewCell : ViewCell
    {
        /// <summary>
        /// The colour the renderer shows while the cell is tapped.
        /// </summary>
        public static readonly BindableProperty TapColorProperty = BindableProperty.Create(nameof(TapColor), typeof(Color), typeof(CustomViewCell), Color.Default);

        public Color TapColor { get => (Color)GetValue(TapColorProperty); set => SetValue(TapColorProperty, value); }
    }
}
