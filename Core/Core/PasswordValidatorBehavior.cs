/*
 * Hooks into an Entry's TextChanged while attached and, on each change, recomputes three read-only
 * outputs in a fixed order: ErrorMessage from the checks, IsSubmitButtonEnable from that message,
 * then BoxViewColor from that flag. Until the first text change nothing is checked, so
 * ErrorMessage is empty, submitting is off and the colour is Color.Default.
 */
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace Core
{
    /// <summary>
    /// Checks a password entry as it is typed: shorter than MinLength shows ErrorMessageText1, no
    /// digit and capital letter shows ErrorMessageText2; both colour the underline BoxViewColor2.
    /// A valid password shows no message, colours it BoxViewColor1 and enables submitting.
    /// </summary>
    public class PasswordValidatorBehavior : Behavior<Entry>
    {
        /// <summary>
        /// With the default of 0 the length check never fails.
        /// </summary>
        public static readonly BindableProperty MinLengthProperty = BindableProperty.Create(nameof(MinLength), typeof(int), typeof(PasswordValidatorBehavior), 0);
        public static readonly BindableProperty BoxViewColor1Property = BindableProperty.Create(nameof(BoxViewColor1), typeof(Color), typeof(PasswordValidatorBehavior), Color.Default);
        public static readonly BindableProperty BoxViewColor2Property = BindableProperty.Create(nameof(BoxViewColor2), typeof(Color), typeof(PasswordValidatorBehavior), Color.Default);
        public static readonly BindableProperty ErrorMessageText1Property = BindableProperty.Create(nameof(ErrorMessageText1), typeof(string), typeof(PasswordValidatorBehavior), string.Empty);
        public static readonly BindableProperty ErrorMessageText2Property = BindableProperty.Create(nameof(ErrorMessageText2), typeof(string), typeof(PasswordValidatorBehavior), string.Empty);
        public static readonly BindableProperty BoxViewColorProperty = BindableProperty.Create(nameof(BoxViewColor), typeof(Color), typeof(PasswordValidatorBehavior), Color.Default);
        public static readonly BindableProperty ErrorMessageProperty = BindableProperty.Create(nameof(ErrorMessage), typeof(string), typeof(PasswordValidatorBehavior), string.Empty);

        public int MinLength { get => (int)GetValue(MinLengthProperty); set => SetValue(MinLengthProperty, value); }
        public Color BoxViewColor1 { get => (Color)GetValue(BoxViewColor1Property); set => SetValue(BoxViewColor1Property, value); }
        public Color BoxViewColor2 { get => (Color)GetValue(BoxViewColor2Property); set => SetValue(BoxViewColor2Property, value); }
        public string ErrorMessageText1 { get => (string)GetValue(ErrorMessageText1Property); set => SetValue(ErrorMessageText1Property, value); }
        public string ErrorMessageText2 { get => (string)GetValue(ErrorMessageText2Property); set => SetValue(ErrorMessageText2Property, value); }
        public Color BoxViewColor { get => (Color)GetValue(BoxViewColorProperty); private set => SetValue(BoxViewColorProperty, value); }
        public string ErrorMessage { get => (string)GetValue(ErrorMessageProperty); private set => SetValue(ErrorMessageProperty, value); }
        public bool IsSubmitButtonEnable { get; private set; }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnTextChanged;
        }

        /// <summary>
        /// Unhooking mirrors OnAttachedTo; without it the Entry would keep calling this behavior
        /// after it is removed.
        /// </summary>
        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= OnTextChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // A null text is checked as empty, so it fails the length check whenever MinLength is
            // above 0.
            var text = e.NewTextValue ?? string.Empty;
            // The length check comes first, so a short password shows only ErrorMessageText1 even
            // if it also lacks a digit or capital; with MinLength 8, "Ab1" gets text 1, "abcdefgh"
            // text 2 and "abcdefG1" no message. The pattern matches when a digit and an ASCII
            // capital A–Z both occur, in either order, so a letter like "É" does not count as a
            // capital.
            if (text.Length < MinLength)
                ErrorMessage = ErrorMessageText1;
            else if (!Regex.IsMatch(text, "^(.*[0-9].*[A-Z].*)|(.*[A-Z].*[0-9].*)$"))
                ErrorMessage = ErrorMessageText2;
            else
                ErrorMessage = string.Empty;
            // The flag is read off the message, so a failing check whose error text is empty, the
            // default for both texts, also enables submitting.
            IsSubmitButtonEnable = ErrorMessage == string.Empty;
            BoxViewColor = IsSubmitButtonEnable ? BoxViewColor1 : BoxViewColor2;
        }
    }
}
