using DraveRel.Enums;
using System.Collections.Generic;
using System.Windows.Input;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages
{
	/// <summary>
	/// Page view model for the citizenship attestation step. The three option lists feed pickers,
	/// and the matching Selected*Index properties hold the chosen positions in those lists.
	/// </summary>
	public interface II9CitizenshipAttestationPageViewModel : II9BasePageViewModel
	{
		// This supports a binding to an ItemsSource of a picker for choosing which citizen or alien attestation was provided.
		IList<string> CitizenshipOptions { get; }

		// This supports a binding to an ItemsSource of a picker for choosing which Permament Resident document was provided.
		IList<string> PermanentResidentDocumentOptions { get; }

		// This supports a binding to an ItemsSource of a picker for choosing which Alien Authorized to Work document was provided.
		IList<string> AlienAuthorizedToWorkDocumentOptions { get; }

		// The picker on the page will set this value when selected to reflect the selected attestation or option to change it.
		int SelectedCitizenshipOptionIndex { get; set; }

		// The picker on the page will set this value when selected to reflect the selected document or option to change it.
		int SelectedPermanentResidentDocOptionIndex { get; set; }

		// The picker on the page will set this value when selected to reflect the selected document or option to change it.
		int SelectedAlienDocTypeOptionIndex { get; set; }

		// The view model doesn't care if this is created by itself or given over from the parent, as it does no real data manipulation.
		II9Section1ViewModel Section1 { get; set; }

		// Command that is invoked when the entry control for the page loses focus.
		ICommand EntryFocusedCommand { get; }

		// Command that is invoked when the user taps the 'Next' button on the page.
		ICommand NextPageCommand { get; }

		// This supports the E16015 piece to provide additional validation if the entry is unfocused.
		I9CitizenshipAttestationFieldsEnum CurrentlyFocusedField { get; set; }

		// Command that is invoked on each entry even to make sure it is valid.
		ICommand ValidateFieldCommand { get; }

		// Determines if the "next page" button should be enabled or disabled.
		bool IsPageValid { get; set; }

		// Command that is invoked when the user taps the peek footer to show content.
		ICommand ShowExpandedFormCommand { get; }

		// Determines which form of Alien Authorized to Work should be shown.
		bool IsAlienWorkExpirationDatePickerVisible { get; }

		// Determines which form of Permanent Resident document should be shown.
		bool IsPermanentResidentDocTypePickerVisible { get; }

		// Whether the A-Number entry for Permanent Residents is visible
		bool IsPermanentResidentANumberEntryVisible { get; }

		// Whether the USCIS Number entry for Permanent Residents is visible
		bool IsPermanentResidentUscisNumberEntryVisible { get; }

		// Whether the Alien Authorized to Work document picker should be shown.
		bool IsAlienDocTypePickerVisible { get; }

		// Whether the A-Number entry for Alien Authorized To Work is visible
		bool IsAlienANumberEntryVisible { get; }

		// Whether the USCIS entry for Alien Authorized To Work is visible
		bool IsAlienUscisNumberEntryVisible { get; }

		// Whether the I-94 Admission Number entry for Alien Authorized To Work is visible
		bool IsAlienI94AdmissionNumberEntryVisible { get; }

		// Whether the Foreign Passport entry for Alien Authorized To Work is visible
		bool IsAlienForeignPassportNumberEntryVisible { get; }

		// Whether the Passport country picker for Alien Authorized To Work is visible
		bool IsAlienPassportCountryPickerVisible { get; }
	}
}
