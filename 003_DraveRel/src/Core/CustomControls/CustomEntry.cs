using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// An entry whose border the platform renderer draws only when HasBorder is set, and whose
    /// numeric keyboard offers a decimal point only when AllowDecimal is set.
    /// </summary>
    public class CustomEntry : Entry
    {
        public static readonly BindableProperty HasBorderProperty =
            BindableProperty.Create(nameof(HasBorder), typeof(bool), typeof(CustomEntry), true);

        public static readonly BindableProperty AllowDecimalProperty =
            BindableProperty.Create(nameof(AllowDecimal), typeof(bool), typeof(CustomEntry), true);

        public bool HasBorder
        {
            get => (bool)GetValue(HasBorderProperty);
            set => SetValue(HasBorderProperty, value);
        }

        public bool AllowDecimal
        {
            get => (bool)GetValue(AllowDecimalProperty);
            set => SetValue(AllowDecimalProperty, value);
        }
    }
}
