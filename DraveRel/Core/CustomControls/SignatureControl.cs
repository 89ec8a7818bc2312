/*
 * Wraps a heading label and a text entry in a stack and binds both to the control's own bindable
 * properties. Pages set or bind ESignature, ESignatureHeading and IsSignatureNonEditable on the
 * control, and the inner views follow them.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// The e-signature of a form: a heading and the entry where the candidate types the signature.
    /// ESignature is two-way; IsSignatureNonEditable shows a signature that can no longer change.
    /// </summary>
    public class SignatureControl : ContentView
    {
        /// <summary>
        /// Two-way by default, so a page binding ESignature gets the typed text back without naming
        /// a mode.
        /// </summary>
        public static readonly BindableProperty ESignatureProperty =
            BindableProperty.Create(nameof(ESignature), typeof(string), typeof(SignatureControl), null, BindingMode.TwoWay);

        public static readonly BindableProperty ESignatureHeadingProperty =
            BindableProperty.Create(nameof(ESignatureHeading), typeof(string), typeof(SignatureControl), null);

        public static readonly BindableProperty IsSignatureNonEditableProperty =
            BindableProperty.Create(nameof(IsSignatureNonEditable), typeof(bool), typeof(SignatureControl), false);

        public string ESignature
        {
            get { return (string)GetValue(ESignatureProperty); }
            set { SetValue(ESignatureProperty, value); }
        }

        public string ESignatureHeading
        {
            get { return (string)GetValue(ESignatureHeadingProperty); }
            set { SetValue(ESignatureHeadingProperty, value); }
        }

        public bool IsSignatureNonEditable
        {
            get { return (bool)GetValue(IsSignatureNonEditableProperty); }
            set { SetValue(IsSignatureNonEditableProperty, value); }
        }

        public SignatureControl()
        {
            var heading = new Label();
            // The source is the control itself, so these paths ignore the BindingContext the inner
            // views inherit.
            heading.SetBinding(Label.TextProperty, new Binding(nameof(ESignatureHeading), source: this));
            var entry = new Entry { AutomationId = "entry_ESignature" };
            // Text typed into the entry flows into ESignature, and from there to whatever the page
            // bound it to.
            entry.SetBinding(Entry.TextProperty, new Binding(nameof(ESignature), BindingMode.TwoWay, source: this));
            // Read-only follows IsSignatureNonEditable; with its default of false the entry stays
            // editable.
            entry.SetBinding(Entry.IsReadOnlyProperty, new Binding(nameof(IsSignatureNonEditable), source: this));
            Content = new StackLayout { Children = { heading, entry } };
        }
    }
}
