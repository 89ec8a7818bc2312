/*
 * Builds the document entry page from its markup, then binds its pickers, entries, labels and a
 * layout's visibility by string path to properties of whatever BindingContext the page is given.
 */
using DraveRel.UI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9Section2DocumentEntryPage : I9BasePage
    {
        public I9Section2DocumentEntryPage()
        {
            // This must run first, because the named controls used below are only assigned here
            // and would be null before it.
            InitializeComponent();
            SetDocumentEntryBindings();
        }

        /// <summary>
        /// Paths are plain strings resolved against the BindingContext at runtime, so a renamed
        /// property breaks its binding silently instead of failing at compile time.
        /// </summary>
        private void SetDocumentEntryBindings()
        {
            IssuingAuthorityPicker.SetBinding(Picker.ItemsSourceProperty, "ListBDocIssuingAuthOptions");
            IssuingAuthorityPicker.SetBinding(Picker.SelectedIndexProperty, "ListBDocIssuingAuthSelectedIndex");

            IssuingAuthorityEntry.SetBinding(Entry.TextProperty, "Section2.ListBDoc.IssuingAuthority.Value");
            IssuingAuthorityEntry.SetBinding(ValidatableEntry.ErrorMessageProperty, "Section2.ListBDoc.IssuingAuthority.ErrorMessage");
            IssuingAuthorityEntry.SetBinding(ValidatableEntry.IsRequiredProperty, "Section2.ListBDoc.IssuingAuthority.IsRequired");
            IssuingAuthorityEntry.SetBinding(ValidatableEntry.IsValidProperty, "Section2.ListBDoc.IssuingAuthority.IsValid");

            ReceiptOptionLayout.SetBinding(VisualElement.IsVisibleProperty, "Section2.ListBDoc.IsReceiptOptionAvailable");

            NumberRequiredDocsLabel.SetBinding(Label.TextProperty, "Section2.NumberRequiredDocs");
            CurrentDocNumberLabel.SetBinding(Label.TextProperty, "CurrentDocNumber");

            ListCDocTitlePicker.SetBinding(Picker.SelectedItemProperty, "Section2.ListCDoc.Title.Value");
            ListCDocNumberEntry.SetBinding(VisualElement.IsEnabledProperty, "Section2.ListCDoc.DocNumberIsEnabled");
            // This shares the picker's path, so it shows whichever title is picked, since
            // SelectedItem binds two-way by default.
            ListCDocTitleLabel.SetBinding(Label.TextProperty, "Section2.ListCDoc.Title.Value");
            ListCDocNumberEntry.SetBinding(Entry.TextProperty, "Section2.ListCDoc.DocNumber.Value");
        }
    }
}
