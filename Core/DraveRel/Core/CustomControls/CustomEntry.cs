/*
 * Adds four bool bindable properties to Entry. Each has a CLR wrapper that reads and writes
 * through GetValue and SetValue, so code, styles and bindings all share one value store.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// Entry whose platform renderer can drop the native border (HasBorder false) and limit the
    /// numeric keyboard (AllowDecimal, AllowDashes); styles set these, so they are bindable.
    /// </summary>
    public class CustomEntry : Entry
    {
        /// <summary>
        /// HasBorder defaults to true, so the native border stays unless a style or code sets it to
        /// false.
        /// </summary>
        public static readonly BindableProperty HasBorderProperty = BindableProperty.Create(nameof(HasBorder), typeof(bool), typeof(CustomEntry), true);
        public static readonly BindableProperty EntryWithLabelAndBorderProperty = BindableProperty.Create(nameof(EntryWithLabelAndBorder), typeof(bool), typeof(CustomEntry), false);
        public static readonly BindableProperty AllowDashesProperty = BindableProperty.Create(nameof(AllowDashes), typeof(bool), typeof(CustomEntry), false);
        /// <summary>
        /// AllowDecimal defaults to true, while AllowDashes defaults to false, so dashes must be
        /// turned on explicitly.
        /// </summary>
        public static readonly BindableProperty AllowDecimalProperty = BindableProperty.Create(nameof(AllowDecimal), typeof(bool), typeof(CustomEntry), true);

        /// <summary>
        /// The wrapper keeps no field, so a value set here is visible to bindings and styles.
        /// </summary>
        public bool HasBorder { get => (bool)GetValue(HasBorderProperty); set => SetValue(HasBorderProperty, value); }

        public bool EntryWithLabelAndBorder { get => (bool)GetValue(EntryWithLabelAndBorderProperty); set => SetValue(EntryWithLabelAndBorderProperty, value); }

        public bool AllowDashes { get => (bool)GetValue(AllowDashesProperty); set => SetValue(AllowDashesProperty, value); }

        public bool AllowDecimal { get => (bool)GetValue(AllowDecimalProperty); set => SetValue(AllowDecimalProperty, value); }
    }
}
