using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// A box with a border of BorderWidth in BorderColor, whose fill is drawn at
    /// BackgroundOpacity while the border stays opaque; the renderer draws the border.
    /// </summary>
    public class BoxViewControl : BoxView
    {
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(BoxViewControl), 0.0);

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(BoxViewControl), Color.Default);

        public static readonly BindableProperty BackgroundOpacityProperty =
            BindableProperty.Create(nameof(BackgroundOpacity), typeof(double), typeof(BoxViewControl), 1.0);

        public double BorderWidth { get => (double)GetValue(BorderWidthProperty); set => SetValue(BorderWidthProperty, value); }

        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }

        public double BackgroundOpacity { get => (double)GetValue(BackgroundOpacityProperty); set => SetValue(BackgroundOpacityProperty, value); }
    }
}
