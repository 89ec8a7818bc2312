using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// A progress bar whose bar colour is given by name or hex ("Green", "#01A893").
    /// </summary>
    public class ColorProgressBar : Xamarin.Forms.ProgressBar
    {
        public static readonly BindableProperty BarColorProperty =
            BindableProperty.Create(nameof(BarColor), typeof(string), typeof(ColorProgressBar), default(string),
                propertyChanged: (b, o, n) => ((ColorProgressBar)b).ProgressColor =
                    (Color)new ColorTypeConverter().ConvertFromInvariantString((string)n));

        public string BarColor
        {
            get => (string)GetValue(BarColorProperty);
            set => SetValue(BarColorProperty, value);
        }
    }
}
