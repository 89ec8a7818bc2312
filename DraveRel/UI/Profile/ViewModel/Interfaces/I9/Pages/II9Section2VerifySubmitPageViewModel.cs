using DraveRel.Enums;
using DraveRel.UI.Support;
using System.Windows.Input;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages
{
	/// <summary>
	/// Page view model for verifying and submitting Section 2 before it is sent.
	/// </summary>
	public interface II9Section2VerifySubmitPageViewModel : II9BasePageViewModel
	{
		// This is the parameter funnel for the Section 2 data.
		II9Section2ViewModel Section2 { get; set; }

		// This supports the next page action for the current flow step.
		ICommand NextPageCommand { get; }

		/// <summary>
		/// Gates NextPageCommand.
		/// </summary>
		bool IsPageValid { get; set; }

		// This supports the E16015 piece to provide additional validation if the entry is focused.
		ICommand FieldFocusedCommand { get; }

		// This supports the E16015 piece to provide additional validation if the entry is unfocused.
		ICommand FieldUnFocusedCommand { get; }

		// This supports the E16015 piece to provide additional validation if the entry is unfocused.
		I9Section2FullFieldsEnum CurrentlyFocusedField { get; set; }

		/// <summary>
		/// Gets the command invoked when the user taps the show expanded form button.
		/// </summary>
		ICommand ShowExpandedFormCommand { get; }
	}
}
