/*
 * Exposes the document-number and expiration-date field state of the Section 2 document entry view
 * model as private tuple properties, each pairing a value with an IsBound flag. Every accessor
 * casts BindingContext to II9Section2DocumentEntryPageViewModel and walks Section2, ListCDoc and
 * the field with null-conditional access. If any link is missing, the getter returns the default
 * tuple, and the setter does nothing. Setters write only the first tuple element and ignore the
 * incoming IsBound half. The two command properties have no setter.
 */
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.UI.Controls;

namespace DraveRel.UI.Profile.Views.I9
{
    /// <summary>
    /// A content page for the I9 Section 2 Entry page.
    /// </summary>
    public partial class I9Section2DocumentEntryPage : I9BasePage
    {
        #region IValidatableObject Bindings

        private (string ErrorMessage, bool IsBound) DocNumber
        {
            get
            {
                var docNumber = (BindingContext as II9Section2DocumentEntryPageViewModel)?.Section2?.ListCDoc?.DocNumber;
                // default((string, bool)) yields (null, false), so an unbound page can be told
                // apart from a bound field whose message is null, which returns (null, true).
                return docNumber != null ? (docNumber.ErrorMessage, true) : default((string, bool));
            }
            set
            {
                // The chain is walked again on each set rather than cached, so a BindingContext
                // replaced after the page was built is used on the next access.
                var docNumber = (BindingContext as II9Section2DocumentEntryPageViewModel)?.Section2?.ListCDoc?.DocNumber;
                if (docNumber != null)
                    docNumber.ErrorMessage = value.ErrorMessage;
            }
        }
        /// <summary>
        /// Reads and writes the required flag on the same DocNumber object that holds the error
        /// message above, so both describe one field.
        /// </summary>
        private (bool IsRequired, bool IsBound) DocNumberIsRequired
        {
            get
            {
                var docNumber = (BindingContext as II9Section2DocumentEntryPageViewModel)?.Section2?.ListCDoc?.DocNumber;
                return docNumber != null ? (docNumber.IsRequired, true) : default((bool, bool));
            }
            set
            {
                var docNumber = (BindingContext as II9Section2DocumentEntryPageViewModel)?.Section2?.ListCDoc?.DocNumber;
                if (docNumber != null)
                    docNumber.IsRequired = value.IsRequired;
            }
        }
        /// <summary>
        /// Setting (false, false) on a bound page still marks the field invalid, because only
        /// IsValid is copied and the IsBound element is never checked.
        /// </summary>
        private (bool IsValid, bool IsBound) DocNumberIsValid
        {
            get
            {
                var docNumber = (BindingContext as II9Section2DocumentEntryPageViewModel)?.Section2?.ListCDoc?.DocNumber;
                return docNumber != null ? (docNumber.IsValid, true) : default((bool, bool));
            }
            set
            {
                var docNumber = (BindingContext as II9Section2DocumentEntryPageViewModel)?.Section2?.ListCDoc?.DocNumber;
                if (docNumber != null)
                    docNumber.IsValid = value.IsValid;
            }
        }
        /// <summary>
        /// The tuple elements here are unnamed, so the setter uses Item1. The placeholder is stored
        /// on ListCDoc itself rather than on the DocNumber field, so it stays bound even when
        /// DocNumber is null.
        /// </summary>
        private (string, bool) DocNumberPlaceholder
        {
            get
            {
                var listCDoc = (BindingContext as II9Section2DocumentEntryPageViewModel)?.Section2?.ListCDoc;
                return listCDoc != null ? (listCDoc.DocNumberPlaceholder, true) : default((string, bool));
            }
            set
            {
                var listCDoc = (BindingContext as II9Section2DocumentEntryPageViewModel)?.Section2?.ListCDoc;
                if (listCDoc != null)
                    listCDoc.DocNumberPlaceholder = value.Item1;
            }
        }
        private (System.DateTime? ExpirationDate, bool IsBound) ListCDocExpirationDate
        {
            get
            {
                // The null test is on the ExpirationDate field object, not on the date, so IsBound
                // reports only that the field exists; the date itself is passed through unchanged.
                var expirationDate = (BindingContext as II9Section2DocumentEntryPageViewModel)?.Section2?.ListCDoc?.ExpirationDate;
                return expirationDate != null ? (expirationDate.Value, true) : default((System.DateTime?, bool));
            }
            set
            {
                var expirationDate = (BindingContext as II9Section2DocumentEntryPageViewModel)?.Section2?.ListCDoc?.ExpirationDate;
                if (expirationDate != null)
                    expirationDate.Value = value.ExpirationDate;
            }
        }
        /// <summary>
        /// Uses the same ExpirationDate field as the date above, so a bound date and its error
        /// message always come from one object.
        /// </summary>
        private (string ErrorMessage, bool IsBound) ListCDocExpirationDateErrorMessage
        {
            get
            {
                var expirationDate = (BindingContext as II9Section2DocumentEntryPageViewModel)?.Section2?.ListCDoc?.ExpirationDate;
                return expirationDate != null ? (expirationDate.ErrorMessage, true) : default((string, bool));
            }
            set
            {
                var expirationDate = (BindingContext as II9Section2DocumentEntryPageViewModel)?.Section2?.ListCDoc?.ExpirationDate;
                if (expirationDate != null)
                    expirationDate.ErrorMessage = value.ErrorMessage;
            }
        }
        /// <summary>
        /// Like the DocNumber flags, this writes only IsRequired onto the field, and a broken chain
        /// silently drops the value.
        /// </summary>
        private (bool IsRequired, bool IsBound) ListCDocExpirationDateIsRequired
        {
            get
            {
                var expirationDate = (BindingContext as II9Section2DocumentEntryPageViewModel)?.Section2?.ListCDoc?.ExpirationDate;
                return expirationDate != null ? (expirationDate.IsRequired, true) : default((bool, bool));
            }
            set
            {
                var expirationDate = (BindingContext as II9Section2DocumentEntryPageViewModel)?.Section2?.ListCDoc?.ExpirationDate;
                if (expirationDate != null)
                    expirationDate.IsRequired = value.IsRequired;
            }
        }
        /// <summary>
        /// Validity is stored on the ExpirationDate field object, separate from DocNumber's flag,
        /// so each field keeps its own IsValid.
        /// </summary>
        private (bool IsValid, bool IsBound) ListCDocExpirationDateIsValid
        {
            get
            {
                var expirationDate = (BindingContext as II9Section2DocumentEntryPageViewModel)?.Section2?.ListCDoc?.ExpirationDate;
                return expirationDate != null ? (expirationDate.IsValid, true) : default((bool, bool));
            }
            set
            {
                var expirationDate = (BindingContext as II9Section2DocumentEntryPageViewModel)?.Section2?.ListCDoc?.ExpirationDate;
                if (expirationDate != null)
                    expirationDate.IsValid = value.IsValid;
            }
        }
        /// <summary>
        /// A bound view model may still supply a null command, which comes back as (null, true);
        /// only a missing or wrong-typed BindingContext gives false.
        /// </summary>
        private (System.Windows.Input.ICommand Command, bool IsBound) FieldFocusedCommand
        {
            get
            {
                var viewModel = BindingContext as II9Section2DocumentEntryPageViewModel;
                return viewModel != null ? (viewModel.FieldFocusedCommand, true) : default((System.Windows.Input.ICommand, bool));
            }
        }
        /// <summary>
        /// Read-only like FieldFocusedCommand; the page hands out the view model's command and
        /// cannot replace it.
        /// </summary>
        private (System.Windows.Input.ICommand Command, bool IsBound) ValidateFieldCommand
        {
            get
            {
                var viewModel = BindingContext as II9Section2DocumentEntryPageViewModel;
                return viewModel != null ? (viewModel.ValidateFieldCommand, true) : default((System.Windows.Input.ICommand, bool));
            }
        }

        private (bool ListCDocHasNoExpirationDate, bool IsBound) ListCDocHasNoExpirationDate
        {
            get
            {
                // This flag lives on the view model itself, so it counts as bound as soon as
                // BindingContext implements the interface, even if Section2 or ListCDoc is null.
                var viewModel = BindingContext as II9Section2DocumentEntryPageViewModel;
                return viewModel != null ? (viewModel.ListCDocHasNoExpirationDate, true) : default((bool, bool));
            }
            set
            {
                var viewModel = BindingContext as II9Section2DocumentEntryPageViewModel;
                // value.Item1 is the named ListCDocHasNoExpirationDate element, the first slot of
                // the tuple.
                if (viewModel != null)
                    viewModel.ListCDocHasNoExpirationDate = value.Item1;
            }
        }

        private (Enums.HasExpirationDateEnum HasExpirationDate, bool IsBound) ListCDocHasExpirationDateState
        {
            get
            {
                var hasExpirationDate = (BindingContext as II9Section2DocumentEntryPageViewModel)?.Section2?.ListCDoc?.HasExpirationDate;
                // When unbound, the enum element is the enum's zero value with false, so a caller
                // must check IsBound before treating that value as a real state.
                return hasExpirationDate != null ? (hasExpirationDate.Value, true) : default((Enums.HasExpirationDateEnum, bool));
            }
            set
            {
                var hasExpirationDate = (BindingContext as II9Section2DocumentEntryPageViewModel)?.Section2?.ListCDoc?.HasExpirationDate;
                if (hasExpirationDate != null)
                    hasExpirationDate.Value = value.HasExpirationDate;
            }
        }
        private (bool HasOptionalExpirationDate, bool IsBound) ListCDocHasOptionalExpirationDate
        {
            get
            {
                var listCDoc = (BindingContext as II9Section2DocumentEntryPageViewModel)?.Section2?.ListCDoc;
                return listCDoc != null ? (listCDoc.HasOptionalExpirationDate, true) : default((bool, bool));
            }
            set
            {
                // Like the placeholder, this flag sits on ListCDoc directly rather than on the
                // ExpirationDate field, so it is bound whenever ListCDoc exists.
                var listCDoc = (BindingContext as II9Section2DocumentEntryPageViewModel)?.Section2?.ListCDoc;
                if (listCDoc != null)
                    listCDoc.HasOptionalExpirationDate = value.HasOptionalExpirationDate;
            }
        }

        #endregion
    }
}
