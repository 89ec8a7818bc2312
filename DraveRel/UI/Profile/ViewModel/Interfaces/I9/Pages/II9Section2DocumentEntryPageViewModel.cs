using DraveRel.Enums;
using DraveRel.UI.Support;
using DraveRel.Validation.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages
{
	/// <summary>
	/// Page view model for entering Section 2 document details. List A uses up to three documents,
	/// and Lists B and C use one each. Every per-document property below follows that 3 + 1 + 1
	/// layout.
	/// </summary>
	public interface II9Section2DocumentEntryPageViewModel : II9BasePageViewModel
    {
        // Exposes the Section 2 view to the page.
        II9Section2ViewModel Section2 { get; }
        /// <summary>
        /// Moves the flow forward. IsPageValid and IsNextButtonEnabled are kept separately, so a
        /// change to one is not assumed to update the other.
        /// </summary>
        ICommand NextStepCommand { get; }
        bool IsPageValid { get; set; }

        /// <summary>
        /// Name fields exposed directly for binding, outside Section2.
        /// </summary>
        string LastName { get; set; }
        string MiddleInitial { get; set; }
        string FirstName { get; set; }

        // This supports the E16015 piece to provide additional validation if the entry is unfocused.
        ICommand FieldFocusedCommand { get; }

        // Command that is invoked on each entry event to make sure it is valid.
        ICommand ValidateFieldCommand { get; }

        // This supports the E16015 piece to provide additional validation if the entry is unfocused.
        I9Section2FullFieldsEnum CurrentlyFocusedField { get; set; }

        // Need these while the form options are still loading.
        IList<string> ListADoc1IssuingAuthOptions { get; }
        /// <summary>
        /// Each options list pairs with the matching *IssuingAuthSelectedIndex below. An index is
        /// only meaningful against the list it belongs to, so keep each pair in step when the
        /// options are repopulated.
        /// </summary>
        IList<string> ListADoc2IssuingAuthOptions { get; }
        IList<string> ListADoc3IssuingAuthOptions { get; }
        IList<string> ListBDocIssuingAuthOptions { get; }
        IList<string> ListCDocIssuingAuthOptions { get; }

        /// <summary>
        /// Lists B and C also expose the selected issuing authority as text, next to their selected
        /// index.
        /// </summary>
        string ListBDocSelectedIssuingAuth { get; set; }
        string ListCDocSelectedIssuingAuth { get; set; }
        /// <summary>
        /// Read-only position of the document currently being entered.
        /// </summary>
        int CurrentDocNumber { get; }
        bool IsNextButtonEnabled { get; set; }

        /// <summary>
        /// Each selected index points into the matching *IssuingAuthOptions list above.
        /// </summary>
        int ListADoc1IssuingAuthSelectedIndex { get; set; }
        int ListADoc2IssuingAuthSelectedIndex { get; set; }
        int ListADoc3IssuingAuthSelectedIndex { get; set; }
        int ListBDocIssuingAuthSelectedIndex { get; set; }
        int ListCDocIssuingAuthSelectedIndex { get; set; }

        /// <summary>
        /// Receipt flags, one per list. All three List A documents share a single flag, unlike the
        /// per-document flags below.
        /// </summary>
        bool ListADocIsReceipt { get; set; }
        bool ListBDocIsReceipt { get; set; }
        bool ListCDocIsReceipt { get; set; }

        // E16015 - Support Section 3 / List A and B TPS check box
        bool ListADoc1TpsCheckboxIsChecked { get; set; }
        /// <summary>
        /// TPS checkbox state, one flag per document, in the same order as the documents.
        /// </summary>
        bool ListADoc2TpsCheckboxIsChecked { get; set; }
        bool ListADoc3TpsCheckboxIsChecked { get; set; }
        bool ListBDocTpsCheckboxIsChecked { get; set; }
        bool ListCDocTpsCheckboxIsChecked { get; set; }

        // E16015/I9/Security: Support "Has No Expiration Date" document flag
        bool ListADoc1HasNoExpirationDate { get; set; }
        /// <summary>
        /// The "has no expiration date" checkbox value, one per document. Section2 exposes matching
        /// Set*HasExpirationDate methods that take this value.
        /// </summary>
        bool ListADoc2HasNoExpirationDate { get; set; }
        bool ListADoc3HasNoExpirationDate { get; set; }
        bool ListBDocHasNoExpirationDate { get; set; }
        bool ListCDocHasNoExpirationDate { get; set; }

        /// <summary>
        /// Validates the specified field and asynchronously processes additional activities
        /// associated with field validation (i.e. populating issuing authority lists).
        /// </summary>
        /// <param name="field">The field to process.</param>
        /// <returns>An awaitable task.</returns>
        Task ValidateFieldAsync(I9Section2FullFieldsEnum field);

        /// <summary>
        /// Gets the command invoked when the user taps the show expanded form button.
        /// </summary>
        ICommand ShowExpandedFormCommand { get; }
    }
}
