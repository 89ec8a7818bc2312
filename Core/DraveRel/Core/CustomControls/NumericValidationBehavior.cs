/*
 * Behavior that keeps an Entry's text parseable as a long. Any edit that fails to parse is undone
 * by restoring the previous text.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    public class NumericValidationBehavior : Behavior<Entry>
    {
        protected override void OnAttachedTo(Entry bindable)
        {
            bindable.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(bindable);
        }

        static void OnEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            // Empty text is allowed, so the field can be fully cleared.
            if(string.IsNullOrEmpty(e.NewTextValue))
                return;
            
            long result;
            // A lone "-" or a value outside the long range also fails to parse. For example,
            // typing "12a" restores "12".
            bool isValid = long.TryParse(e.NewTextValue, out result);
    
            if (!isValid)
                ((Entry)sender).Text = e.OldTextValue;
        }
    }
}
