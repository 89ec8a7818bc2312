using Xamarin.Forms;

namespace DraveRel.Core.Behaviors
{
    /// <summary>
    /// Formats an entry's text with the mask in Masked as the user types: each "X" takes the next
    /// digit, other characters are put in as they stand; an empty mask leaves the text alone.
    /// </summary>
    public class MaskedBehavior : Behavior<Entry>
    {
        public static readonly BindableProperty MaskedProperty = BindableProperty.Create(nameof(Masked), typeof(string), typeof(MaskedBehavior), string.Empty);

        public string Masked { get => (string)GetValue(MaskedProperty); set => SetValue(MaskedProperty, value); }

        protected override void OnAttachedTo(Entry entry)
        {
            base.OnAttachedTo(entry);
            entry.TextChanged += OnTextChanged;
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnTextChanged;
            base.OnDetachingFrom(entry);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (Entry)sender;
            if (string.IsNullOrEmpty(Masked) || string.IsNullOrEmpty(e.NewTextValue)) return;
            var digits = new System.Text.StringBuilder();
            foreach (var c in e.NewTextValue)
                if (char.IsDigit(c)) digits.Append(c);
            var text = new System.Text.StringBuilder();
            int next = 0;
            foreach (var m in Masked)
            {
                if (next >= digits.Length) break;
                text.Append(m == 'X' ? digits[next++] : m);
            }
            if (entry.Text != text.ToString()) entry.Text = text.ToString();
        }
    }
}
