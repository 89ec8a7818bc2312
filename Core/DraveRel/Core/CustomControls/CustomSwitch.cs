/*
 * Extends the Xamarin.Forms switch with one bindable color, SelectedColor, which defaults to green
 * and binds two-way; this class only stores the value and does not draw with it.
 */
namespace DraveRel.Core.CustomControls
{
    #region Packages

    using Xamarin.Forms;

    #endregion
    #region Custom Control
    public class CustomSwitch : Switch
    {
        /// <summary>
        /// Registered under the name SelectedColor in TwoWay mode, so a value set through the
        /// setter also flows back to a bound source.
        /// </summary>
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(SelectedColor), typeof(Color), typeof(CustomSwitch), Color.Green,
                BindingMode.TwoWay);


        public CustomSwitch()
        {
        }

        /// <summary>
        /// Gets or sets the color of the selected.
        /// </summary>
        /// <value>The color of the selected.</value>
        public Color SelectedColor
        {
            get
            {
                return (Color)this.GetValue(ColorProperty);
            }

            set
            {
                this.SetValue(ColorProperty, value);
            }
        }
    }
    #endregion
}
