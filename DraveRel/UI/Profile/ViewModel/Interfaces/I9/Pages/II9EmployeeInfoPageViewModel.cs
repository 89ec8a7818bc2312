using DraveRel.Enums;
using DraveRel.UI.Support;
using System.Windows.Input;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages
{
	/// <summary>
	/// Page view model for the employee information step. Field data lives in Section1, which is
	/// shared with the later Section 1 pages, so edits made here carry forward.
	/// </summary>
	public interface II9EmployeeInfoPageViewModel : II9BasePageViewModel
	{
		// Command that is invoked when the entry control for the page loses focus.
		ICommand EntryFocusedCommand { get; }

		// Command that is invoked when the user taps the 'Next' button on the page.
		ICommand NextPageCommand { get; }

		// Command that is invoked on each entry even to make sure it is valid.
		ICommand ValidateFieldCommand { get; }

		// This view model contains all the data for I-9 Section 1 that this and subsequent pages need.
		II9Section1ViewModel Section1 { get; set; }

		// This supports the E16015 piece to provide additional validation if the entry is unfocused.
		I9EmployeeInfoFieldsEnum CurrentlyFocusedField { get; set; }

		// Determines if the effect and behavior of the "next button" should be active or not.
		bool IsPageValid { get; set; }

		// Command that is invoked when the user taps the peek footer to show content.
		ICommand ShowExpandedFormCommand { get; }
	}
}
