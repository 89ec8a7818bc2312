/*
 * Holds the icon file path, Size and tint Color for a platform renderer to draw. The only work
 * done here is keeping WidthRequest and HeightRequest equal to Size, which makes the view square.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// A square icon drawn from an image file (usually .svg) of Size units, tinted with Color.
    /// The drawing is left to the platform renderer.
    /// </summary>
    public class IconView : View
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(string), typeof(IconView), default(string));

        public static readonly BindableProperty SizeProperty =
            BindableProperty.Create(nameof(Size), typeof(double), typeof(IconView), 24.0,
                propertyChanged: (bindable, oldValue, newValue) => ((IconView)bindable).UpdateSize());

        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(IconView), Color.Default);

        public IconView()
        {
            // The default Size of 24 never fires the callback, so this call gives the view its 24
            // by 24 size. Source and Color have no callbacks and only store their values.
            UpdateSize();
        }

        public string Source
        {
            get => (string)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public double Size
        {
            get => (double)GetValue(SizeProperty);
            set => SetValue(SizeProperty, value);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        private void UpdateSize()
        {
            WidthRequest = Size;
            HeightRequest = Size;
        }
    }
}
