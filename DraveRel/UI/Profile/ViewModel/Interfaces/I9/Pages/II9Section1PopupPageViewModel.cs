using System.Windows.Input;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages
{
	/// <summary>
	/// Popup contract over Section 1. Section1 is read-only here, so the popup displays the data
	/// but does not replace it.
	/// </summary>
	public interface II9Section1PopupPageViewModel
    {
		/// <summary>
		/// It is expected that onto nthis viewmodel, the entire Section1 will be the parameter
		/// funnel and then it will expose individual properties to feed the page.
		/// </summary>
		II9Section1ViewModel Section1 { get; }

		/// <summary>
		/// This command is invoked when the close button is selected for the popup.
		/// </summary>
		ICommand ClosePopupCommand { get; }

	}
}
