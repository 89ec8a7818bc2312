/*
 * Entry that sets the Avenir Next font when constructed and exposes SelectAllOnFocus as a bindable
 * flag. The flag defaults to false and is only stored in this class.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    public class NoCopyPasteEntry : Entry
    {
        
            public NoCopyPasteEntry()
            {
                FontFamily = "Avenir Next";
            }

            public static readonly BindableProperty SelectAllOnFocusProperty =
                BindableProperty.Create<NoCopyPasteEntry, bool>(p => p.SelectAllOnFocus, false);

            public bool SelectAllOnFocus
            {
                get { return (bool)GetValue(SelectAllOnFocusProperty); }
                set { SetValue(SelectAllOnFocusProperty, value); }
            }
    }
}
