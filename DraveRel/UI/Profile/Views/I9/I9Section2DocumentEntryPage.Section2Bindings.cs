/*
 * Binds the I-9 Section 2 entry controls to dotted property paths resolved against the page's
 * binding context. It covers the List C document, the choice of provided documents, the middle
 * initial and two List A document slots. The date picker, entries and pickers write back through
 * their default two-way bindings, while the labels only display values.
 */
using Xamarin.Forms;
using DraveRel.UI.Controls;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9Section2DocumentEntryPage : I9BasePage
    {
        /// <summary>
        /// If a step in a path such as Section2.ListCDoc is null, the binding fails quietly and the
        /// control keeps its default value.
        /// </summary>
        private void InitializeSection2Bindings()
        {
            #region Section2 List C Doc

            this.dpExpirationDateC.SetBinding(DatePicker.DateProperty, "Section2.ListCDoc.ExpirationDate.Value");
            this.tbxIssuingAuthorityC.SetBinding(Entry.TextProperty, "Section2.ListCDoc.IssuingAuthority.Value");
            // The label and the entry share one path, so typing in the entry also updates the
            // label.
            this.lblIssuingAuthorityC.SetBinding(Label.TextProperty, "Section2.ListCDoc.IssuingAuthority.Value");
            this.pickerListCDocType.SetBinding(Picker.SelectedItemProperty, "Section2.ListCDocType");
            #endregion List C Doc

            this.lblMiddleInitial.SetBinding(Label.TextProperty, "MiddleInitial");
            this.pickerProvidedDocsType.SetBinding(Picker.SelectedItemProperty, "Section2.ProvidedDocsType");

            #region Both List A Doc

            this.pickerTitleA2.SetBinding(Picker.SelectedItemProperty, "Section2.ListADoc2.Title.Value");
            this.pickerTitleA1.SetBinding(Picker.SelectedItemProperty, "Section2.ListADoc1.Title.Value");
            // One flag enables or disables both the label and the entry for the first List A
            // document number.
            this.lblDocNumberA1.SetBinding(VisualElement.IsEnabledProperty, "Section2.ListADoc1.DocNumberIsEnabled");
            this.tbxDocNumberA1.SetBinding(VisualElement.IsEnabledProperty, "Section2.ListADoc1.DocNumberIsEnabled");
            this.lblTitleA1.SetBinding(Label.TextProperty, "Section2.ListADoc1.Title.Value");
            this.tbxDocNumberA1.SetBinding(Entry.TextProperty, "Section2.ListADoc1.DocNumber.Value");
            #endregion Both List A Doc
        }
    }
}
