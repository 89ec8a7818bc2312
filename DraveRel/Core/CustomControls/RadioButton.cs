/*
 * Builds a round check mark from a Frame ring that contains a BoxView dot. Checked toggles the
 * dot's visibility. The colour and size properties push their values into the ring or the dot. On
 * every size change, both corner radii are reset to half their widths.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// A round check mark: a ring of BorderSize in BorderColor, filled with CheckedColor (inset by
    /// InnerPadding) while Checked. A tap toggles Checked only when EnableTouchEvents is set.
    /// </summary>
    public class RadioButton : ContentView
    {
        /// <summary>
        /// The binding is TwoWay by default, so a toggle by tap flows back to a bound source
        /// without Mode being set.
        /// </summary>
        public static readonly BindableProperty CheckedProperty =
            BindableProperty.Create(nameof(Checked), typeof(bool), typeof(RadioButton), false, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((RadioButton)b).dot.IsVisible = (bool)n);

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(RadioButton), Color.Gray,
                propertyChanged: (b, o, n) => ((RadioButton)b).ring.BorderColor = (Color)n);

        public static readonly BindableProperty CheckedColorProperty =
            BindableProperty.Create(nameof(CheckedColor), typeof(Color), typeof(RadioButton), Color.Green,
                propertyChanged: (b, o, n) => ((RadioButton)b).dot.BackgroundColor = (Color)n);

        /// <summary>
        /// BorderSize becomes the ring's Padding and InnerPadding becomes the dot's Margin, so the
        /// dot sits BorderSize + InnerPadding in from the ring's edge. With the defaults 2 and 4, a
        /// 30-wide ring holds an 18-wide dot.
        /// </summary>
        public static readonly BindableProperty BorderSizeProperty =
            BindableProperty.Create(nameof(BorderSize), typeof(double), typeof(RadioButton), 2.0,
                propertyChanged: (b, o, n) => ((RadioButton)b).ring.Padding = (double)n);

        public static readonly BindableProperty InnerPaddingProperty =
            BindableProperty.Create(nameof(InnerPadding), typeof(double), typeof(RadioButton), 4.0,
                propertyChanged: (b, o, n) => ((RadioButton)b).dot.Margin = (double)n);

        public static readonly BindableProperty EnableTouchEventsProperty =
            BindableProperty.Create(nameof(EnableTouchEvents), typeof(bool), typeof(RadioButton), true);

        /// <summary>
        /// The initial values here (Gray, Padding 2, Green, Margin 4) repeat the property defaults,
        /// because callbacks never push those defaults.
        /// </summary>
        private readonly Frame ring = new Frame { HasShadow = false, BackgroundColor = Color.Transparent, BorderColor = Color.Gray, Padding = 2 };
        private readonly BoxView dot = new BoxView { IsVisible = false, BackgroundColor = Color.Green, Margin = 4 };

        public RadioButton()
        {
            ring.Content = dot;
            Content = ring;
            ring.SizeChanged += (sender, e) =>
            {
                // Half the width gives a full circle only when the view is square; on a wider view
                // the shape is a rounded rectangle.
                ring.CornerRadius = (float)(ring.Width / 2);
                dot.CornerRadius = dot.Width / 2;
            };
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) =>
            {
                // When EnableTouchEvents is false, taps are ignored, but Checked can still be set
                // from code or a binding.
                if (EnableTouchEvents) Checked = !Checked;
            };
            GestureRecognizers.Add(tap);
        }

        public bool Checked { get => (bool)GetValue(CheckedProperty); set => SetValue(CheckedProperty, value); }

        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }

        public Color CheckedColor { get => (Color)GetValue(CheckedColorProperty); set => SetValue(CheckedColorProperty, value); }

        public double BorderSize { get => (double)GetValue(BorderSizeProperty); set => SetValue(BorderSizeProperty, value); }

        public double InnerPadding { get => (double)GetValue(InnerPaddingProperty); set => SetValue(InnerPaddingProperty, value); }

        public bool EnableTouchEvents { get => (bool)GetValue(EnableTouchEventsProperty); set => SetValue(EnableTouchEventsProperty, value); }
    }
}
