/*
 * Connects the I9 review edit page's pickers, entries and date pickers to the Section2 data of the
 * view model passed to BindPickers. Each binding names the view model as its explicit source, so
 * it does not depend on the page's BindingContext. Two-way bindings write user edits straight back
 * into the view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.UI.Controls;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9ReviewEditPage : I9BasePage
    {
        #region Methods

        /// <summary>
        /// Every named control must already exist, because each one is dereferenced here. Each call
        /// adds one more trigger to the List B layout.
        /// </summary>
        private void BindPickers(II9ReviewEditPageViewModel viewModel)
        {
            var providedDocsTypes = viewModel.Section2.ProvidedDocsTypes;
            // All three List A title pickers use the title list read from ListADoc1, so they offer
            // the same choices.
            var titleTypes = viewModel.Section2.ListADoc1.TitleTypes;

            // Item sources are set before the SelectedItem bindings below, so the bound value can
            // be matched against the list when each binding first applies.
            ProvidedDocsPicker.ItemsSource = providedDocsTypes;
            ListADoc1_TitlePicker.ItemsSource = titleTypes;
            ListADoc2_TitlePicker.ItemsSource = titleTypes;
            ListADoc3_TitlePicker.ItemsSource = titleTypes;

            ProvidedDocsPicker.SetBinding(Picker.SelectedItemProperty, new Binding("Section2.ProvidedDocsType", BindingMode.TwoWay, source: viewModel));

            // Hides the List B layout while NumberRequiredDocs equals 0. For any other value the
            // setter is withdrawn and IsVisible returns to its previous value.
            var listBLayoutTrigger = new DataTrigger(typeof(VisualElement))
            {
                Binding = new Binding("Section2.NumberRequiredDocs", BindingMode.OneWay, source: viewModel),
                Value = 0
            };
            listBLayoutTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
            I9ListBEdit_Section2.I9ListB_Layout.Triggers.Add(listBLayoutTrigger);

            // Each List A row binds its title, issuing authority, number and expiration date to
            // the matching .Value of its document. Rows 2 and 3 repeat this for ListADoc2 and
            // ListADoc3.
            ListADoc1_TitlePicker.SetBinding(Picker.SelectedItemProperty, new Binding("Section2.ListADoc1.Title.Value", BindingMode.TwoWay, source: viewModel));
            I9ListADoc1EditPart.IssuingAuthorityEntry.SetBinding(Entry.TextProperty, new Binding("Section2.ListADoc1.IssuingAuthority.Value", BindingMode.TwoWay, source: viewModel));
            I9ListADoc1EditPart.DocNumberEntry.SetBinding(Entry.TextProperty, new Binding("Section2.ListADoc1.DocNumber.Value", BindingMode.TwoWay, source: viewModel));
            I9ListADoc1EditPart.ExpirationDateEntry.SetBinding(DatePicker.DateProperty, new Binding("Section2.ListADoc1.ExpirationDate.Value", BindingMode.TwoWay, source: viewModel));

            ListADoc2_TitlePicker.SetBinding(Picker.SelectedItemProperty, new Binding("Section2.ListADoc2.Title.Value", BindingMode.TwoWay, source: viewModel));
            I9ListADoc2EditPart.IssuingAuthorityEntry.SetBinding(Entry.TextProperty, new Binding("Section2.ListADoc2.IssuingAuthority.Value", BindingMode.TwoWay, source: viewModel));
            I9ListADoc2EditPart.DocNumberEntry.SetBinding(Entry.TextProperty, new Binding("Section2.ListADoc2.DocNumber.Value", BindingMode.TwoWay, source: viewModel));
            I9ListADoc2EditPart.ExpirationDateEntry.SetBinding(DatePicker.DateProperty, new Binding("Section2.ListADoc2.ExpirationDate.Value", BindingMode.TwoWay, source: viewModel));

            ListADoc3_TitlePicker.SetBinding(Picker.SelectedItemProperty, new Binding("Section2.ListADoc3.Title.Value", BindingMode.TwoWay, source: viewModel));
            I9ListADoc3EditPart.IssuingAuthorityEntry.SetBinding(Entry.TextProperty, new Binding("Section2.ListADoc3.IssuingAuthority.Value", BindingMode.TwoWay, source: viewModel));
            I9ListADoc3EditPart.DocNumberEntry.SetBinding(Entry.TextProperty, new Binding("Section2.ListADoc3.DocNumber.Value", BindingMode.TwoWay, source: viewModel));
            I9ListADoc3EditPart.ExpirationDateEntry.SetBinding(DatePicker.DateProperty, new Binding("Section2.ListADoc3.ExpirationDate.Value", BindingMode.TwoWay, source: viewModel));
        }

        #endregion
    }
}
