/*
 * Sets up the I-9 Section 2 document entry page by loading its XAML and then binding an expiration
 * date entry and an issuing authority picker to fields of the first List A document in the page's
 * view model. The date entry also gets focus and validation commands, plus flags for receipt, TPS
 * and optional-expiration cases. Modes are written out only where data should flow in a single
 * direction.
 */
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9Section2DocumentEntryPage : I9BasePage
    {
        public I9Section2DocumentEntryPage()
        {
            // The named controls come from InitializeComponent, so it must run before any
            // SetBinding call below or those control references would be null.
            InitializeComponent();

            // Bindings
            SetBinding<II9Section2DocumentEntryPageViewModel>(ExpirationDateEntry.DateProperty, vm => vm.Section2.ListADoc1.ExpirationDate.Value);
            // OneWay because the entry only reads whether the date is required and never writes
            // that back.
            SetBinding<II9Section2DocumentEntryPageViewModel>(ExpirationDateEntry.IsRequiredProperty, vm => vm.Section2.ListADoc1.ExpirationDate.IsRequired, BindingMode.OneWay);
            SetBinding<II9Section2DocumentEntryPageViewModel>(ExpirationDateEntry.IsValidProperty, vm => vm.Section2.ListADoc1.ExpirationDate.IsValid);
            SetBinding<II9Section2DocumentEntryPageViewModel>(ExpirationDateEntry.FieldFocusedCommandProperty, vm => vm.FieldFocusedCommand);
            // Leaving the field runs the view model's validation command.
            SetBinding<II9Section2DocumentEntryPageViewModel>(ExpirationDateEntry.FieldUnfocusedCommandProperty, vm => vm.ValidateFieldCommand);
            SetBinding<II9Section2DocumentEntryPageViewModel>(ExpirationDateEntry.OldFocusVariableProperty, vm => vm.ListADoc1HasNoExpirationDate);
            SetBinding<II9Section2DocumentEntryPageViewModel>(ExpirationDateEntry.NeedsErrorMessagesProperty, vm => vm.Section2.ListADoc1.HasExpirationDate.Value);
            SetBinding<II9Section2DocumentEntryPageViewModel>(ExpirationDateEntry.OkToNotHaveProperty, vm => vm.Section2.ListADoc1.HasOptionalExpirationDate);
            // The date entry is disabled while the List A document is a receipt.
            SetBinding<II9Section2DocumentEntryPageViewModel>(ExpirationDateEntry.DisabledProperty, vm => vm.ListADocIsReceipt);
            SetBinding<II9Section2DocumentEntryPageViewModel>(ExpirationDateEntry.SwitchOnProperty, vm => vm.ListADoc1TpsCheckboxIsChecked);
            SetBinding<II9Section2DocumentEntryPageViewModel>(ExpirationDateEntry.IsTpsExtensionProperty, vm => vm.Section2.ListADoc1.TpsExtensionStatus.IsRequired, BindingMode.OneWay);

            SetBinding<II9Section2DocumentEntryPageViewModel>(IssuingAuthorityPicker.SelectedItemProperty, vm => vm.Section2.ListADoc1.IssuingAuthority.Value);
            SetBinding<II9Section2DocumentEntryPageViewModel>(IssuingAuthorityPicker.IsRequiredProperty, vm => vm.Section2.ListADoc1.IssuingAuthority.IsRequired, BindingMode.OneWay);
            // OneWayToSource means the picker pushes its own validity into the view model but
            // never reads it back.
            SetBinding<II9Section2DocumentEntryPageViewModel>(IssuingAuthorityPicker.IsValidProperty, vm => vm.Section2.ListADoc1.IssuingAuthority.IsValid, BindingMode.OneWayToSource);

            // The picker's options come from the view model's list, and the selected index below
            // is bound separately from the selected item.
            SetBinding<II9Section2DocumentEntryPageViewModel>(IssuingAuthorityPicker.ListOfIssuingAuthOptionsProperty, vm => vm.ListADoc1IssuingAuthOptions);

            SetBinding<II9Section2DocumentEntryPageViewModel>(IssuingAuthorityPicker.PickerSelectedIndexProperty, vm => vm.ListADoc1IssuingAuthSelectedIndex);
        }
    }
}
