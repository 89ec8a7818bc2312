/*
 * Makes a BoxView into a circle by setting its width and height to Size and its corner radius to
 * half of Size.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// A filled circle of diameter Size.
    /// </summary>
    public class CircleShape : BoxView
    {
        public static readonly BindableProperty SizeProperty =
            BindableProperty.Create(nameof(Size), typeof(double), typeof(CircleShape), 0.0,
                propertyChanged: (b, o, n) => ((CircleShape)b).UpdateSize());

        public CircleShape()
        {
            // The default Size of 0 never fires the callback, so this call applies it. Example:
            // Size 40 gives a 40 by 40 box with a CornerRadius of 20.
            UpdateSize();
        }

        public double Size
        {
            get => (double)GetValue(SizeProperty);
            set => SetValue(SizeProperty, value);
        }

        private void UpdateSize()
        {
            WidthRequest = Size;
            HeightRequest = Size;
            CornerRadius = Size / 2;
        }
    }
}
