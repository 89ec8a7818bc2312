/*
 * Shows an SVG info icon that toggles a flag when tapped anywhere on the control, then raises
 * Toggled. The icon's size is set through pass-through properties on the inner image.
 */
using System;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// The info icon beside an I-9 form title: a tap flips IsInfoDisplaying and raises Toggled.
    /// </summary>
    public class InfoControl : ContentView
    {
        /// <summary>
        /// Nothing inside the control reads this flag; it is only flipped by the tap. Setting it
        /// from outside does not raise Toggled.
        /// </summary>
        public static readonly BindableProperty IsInfoDisplayingProperty =
            BindableProperty.Create(nameof(IsInfoDisplaying), typeof(bool), typeof(InfoControl), false);

        private readonly SvgCachedImage _image = new SvgCachedImage { Source = "info.svg", Aspect = Aspect.AspectFit };

        public event EventHandler Toggled;

        public InfoControl()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) =>
            {
                // The flag is flipped before Toggled fires, so handlers already see the new value.
                IsInfoDisplaying = !IsInfoDisplaying;
                Toggled?.Invoke(this, EventArgs.Empty);
            };
            // The recognizer is attached to the control itself rather than the image, so its whole
            // area responds.
            GestureRecognizers.Add(tap);
            Content = _image;
        }

        public bool IsInfoDisplaying
        {
            get => (bool)GetValue(IsInfoDisplayingProperty);
            set => SetValue(IsInfoDisplayingProperty, value);
        }

        /// <summary>
        /// The size request goes to the image, not to the control. The control sizes around the
        /// image.
        /// </summary>
        public double ImageHeightRequest
        {
            get => _image.HeightRequest;
            set => _image.HeightRequest = value;
        }

        public double ImageWidthRequest
        {
            get => _image.WidthRequest;
            set => _image.WidthRequest = value;
        }
    }
}
