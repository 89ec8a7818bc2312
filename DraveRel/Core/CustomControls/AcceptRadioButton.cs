/*
 * A tappable icon that shows a bool. Its Checked state drives the image, and IconSize is passed on
 * to the inner icon's Size.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// The "I accept" check mark: a tap toggles Checked, and the icon of IconSize shows the state.
    /// </summary>
    public class AcceptRadioButton : ContentView
    {
        /// <summary>
        /// TwoWay means a tap writes the new state back to the bound source. The change callback
        /// swaps the image.
        /// </summary>
        public static readonly BindableProperty CheckedProperty =
            BindableProperty.Create(nameof(Checked), typeof(bool), typeof(AcceptRadioButton), false, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((AcceptRadioButton)b).UpdateIcon());

        public static readonly BindableProperty IconSizeProperty =
            BindableProperty.Create(nameof(IconSize), typeof(double), typeof(AcceptRadioButton), 24.0,
                propertyChanged: (b, o, n) => ((AcceptRadioButton)b).icon.Size = (double)n);

        private readonly IconView icon = new IconView();

        public AcceptRadioButton()
        {
            Content = icon;
            // Property-changed callbacks do not run for the default value false, so the unchecked
            // image is set here explicitly.
            UpdateIcon();
            var tap = new TapGestureRecognizer();
            // Setting through the property, not a field, makes the tap fire the change callback
            // and update the binding.
            tap.Tapped += (sender, e) => Checked = !Checked;
            GestureRecognizers.Add(tap);
        }

        public bool Checked { get => (bool)GetValue(CheckedProperty); set => SetValue(CheckedProperty, value); }

        public double IconSize { get => (double)GetValue(IconSizeProperty); set => SetValue(IconSizeProperty, value); }

        private void UpdateIcon()
        {
            icon.Source = Checked ? "checkbox_selected.png" : "checkbox_unselected.png";
        }
    }
}
