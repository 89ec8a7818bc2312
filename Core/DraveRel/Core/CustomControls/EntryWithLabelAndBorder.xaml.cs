/*
 * A grid-based text input control that exposes bindable label, hint, currency and text values. It
 * also reports whether the current text is valid through IsValidValue. Assigning EntryTextValue
 * through the property runs FormatCurrency, which checks the text, writes the result to
 * IsValidValue and may rewrite the text. With currency formatting on, the symbol is stripped, the
 * remainder must be digits and dots that parse as an invariant decimal, and the symbol is then put
 * back in front. Otherwise the text must be plain digits.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    public partial class EntryWithLabelAndBorder : Grid
    {
        public static readonly BindableProperty CurrencyFormattingProperty = BindableProperty.Create(propertyName: "CurrencyFormatting", returnType: typeof(bool), declaringType: typeof(EntryWithLabelAndBorder), defaultValue: false, defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty CurrencyProperty = BindableProperty.Create(propertyName: "Currency", returnType: typeof(string), declaringType: typeof(EntryWithLabelAndBorder), defaultValue: "", defaultBindingMode: BindingMode.TwoWay);
        /// <summary>
        /// OneWayToSource, so the control pushes its validation result out to the bound source and
        /// never reads it back.
        /// </summary>
        public static readonly BindableProperty IsValidValueProperty = BindableProperty.Create(propertyName: "IsValidValue", returnType: typeof(bool), declaringType: typeof(EntryWithLabelAndBorder), defaultValue: true, defaultBindingMode: BindingMode.OneWayToSource);
        public static readonly BindableProperty LabelTextProperty = BindableProperty.Create(propertyName: "LabelText", returnType: typeof(string), declaringType: typeof(EntryWithLabelAndBorder), defaultValue: null, defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty HintProperty = BindableProperty.Create(propertyName: "Hint", returnType: typeof(string), declaringType: typeof(EntryWithLabelAndBorder), defaultValue: null, defaultBindingMode: BindingMode.TwoWay);
        /// <summary>
        /// OneWayToSource as well: the formatted text flows out to the source, and changes made on
        /// the source side are not pushed into the control.
        /// </summary>
        public static readonly BindableProperty EntryTextValueProperty = BindableProperty.Create(propertyName: "EntryTextValue", returnType: typeof(string), declaringType: typeof(EntryWithLabelAndBorder), defaultValue: null, defaultBindingMode: BindingMode.OneWayToSource);
        public bool EnableCurrencyFormatting
        {
            get { return (bool)GetValue(CurrencyFormattingProperty); }
            set { SetValue(CurrencyFormattingProperty, value); }
        }
        public string DisplayCurrency
        {
            get { return (string)GetValue(CurrencyProperty); }
            set { SetValue(CurrencyProperty, value); }
        }
        public bool IsValidValue
        {
            get { return (bool)GetValue(IsValidValueProperty); }
            set { SetValue(IsValidValueProperty, value); }
        }
        public string LabelText
        {
            get { return (string)GetValue(LabelTextProperty); }
            set { SetValue(LabelTextProperty, value); }
        }
        public string Hint
        {
            get { return (string)GetValue(HintProperty); }
            set { SetValue(HintProperty, value); }
        }
        public string EntryTextValue
        {
            get { return (string)GetValue(EntryTextValueProperty); }
            // Formatting runs only when code assigns this CLR property; calling SetValue on
            // EntryTextValueProperty directly stores the text unchecked.
            set
            {
                // Null skips formatting, so null is stored and IsValidValue keeps its previous
                // value. EnableCurrencyFormatting and DisplayCurrency are read at assignment time,
                // so set them first; changing them later does not reformat the stored text.
                if (value != null)
                    value = FormatCurrency(value);
                SetValue(EntryTextValueProperty, value);
            }
        }
        /// <summary>
        /// Worked example with formatting on and DisplayCurrency "$": "$12.50" becomes "12.50",
        /// passes the digit check, parses, and returns "$12.50" with IsValidValue true. For
        /// "1.2.3", the regex matches but TryParse fails, so it returns "$1.2.3" with IsValidValue
        /// false.
        /// </summary>
        private string FormatCurrency(string value)
        {
            if (value != null)
            {
                if (this.EnableCurrencyFormatting)
                {
                    //Code for decimal values
                    if (!string.IsNullOrEmpty(DisplayCurrency))
                        value = value.Replace(DisplayCurrency, "");

                    // NumberStyles.Number would also accept signs, whitespace and group
                    // separators, so this check first limits the text to digits and dots. An empty
                    // remainder fails here.
                    if (System.Text.RegularExpressions.Regex.IsMatch(value, @"^[0-9.]+$"))
                    {
                        decimal doubleResult;
                        var isSuccessFormat = decimal.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out doubleResult);
                        if (isSuccessFormat)
                        {
                            this.IsValidValue = true;
                            // Decimal keeps its scale when printed, so "12.50" stays "12.50" while
                            // leading zeros drop ("012" becomes "12").
                            value = doubleResult.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else
                            this.IsValidValue = false;
                    }
                    else
                        this.IsValidValue = false;
                }
                else
                {
                    // Without currency the text must be one or more digits only; "007" is valid,
                    // while "-5", "1.5" and "" are invalid. The text is returned unchanged either
                    // way.
                    if (!System.Text.RegularExpressions.Regex.IsMatch(value, @"^[0-9]\d*$"))
                        this.IsValidValue = false;
                    else
                        this.IsValidValue = true;
                }
            }
            else
                this.IsValidValue = false;

            // The symbol is prefixed even when the value is invalid, so "abc" with "$" comes back
            // as "$abc".
            if (this.EnableCurrencyFormatting)
                return value = this.DisplayCurrency + value;
            else
                return value;
        }

        public EntryWithLabelAndBorder()
        {
            InitializeComponent();
            var entry = cand_EntryWithLabelAndBorderEntry;
        }
    }
}
