using DraveRel.Enums;
using DraveRel.UI.Support;
using System.Windows.Input;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages
{
	/// <summary>
	/// Page view model for the preparer/translator step. UsedPreparerTranslator reflects the yes/no
	/// answer that UsedPreparerTranslatorCommand toggles, and the page only needs the preparer
	/// fields when that answer is yes.
	/// </summary>
	public interface II9PreparerTranslatorPageViewModel : II9BasePageViewModel
	{
		// This view model contains all the data for I-9 Section 1 that this and subsequent pages need.
		II9Section1ViewModel Section1 { get; set; }

		// Command that is invoked when the entry control for the page loses focus.
		ICommand EntryFocusedCommand { get; }

		// Command that is invoked when the user taps the 'Next' button on the page.
		ICommand NextPageCommand { get; }

		// Command that is invoked to toggle the state of the Y/N button for the preparer/translator question
		ICommand UsedPreparerTranslatorCommand { get; }

		// This supports the E16015 piece to provide additional validation if the entry is unfocused.
		I9PreparerTranslatorFieldsEnum CurrentlyFocusedField { get; set; }

		// Determines if the effect and behavior of the "next button" should be active or not.
		bool IsPageValid { get; set; }

		// Determines if the preparer translate question has been affirmatively answered or not.
		bool UsedPreparerTranslator { get; set; }

		// Command that is invoked when the user taps the peek footer to show content.
		ICommand ShowExpandedFormCommand { get; }

		// Command that is invoked on each entry even to make sure it is valid.
		ICommand ValidateFieldCommand { get; }
	}
}
