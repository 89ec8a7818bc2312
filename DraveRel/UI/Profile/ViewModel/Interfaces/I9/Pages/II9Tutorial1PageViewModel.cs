using DraveRel.UI.Support;
using System.Windows.Input;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages
{
	/// <summary>
	/// First tutorial page. The flyout commands show and hide the video preview, and the
	/// full-screen command opens the video page.
	/// </summary>
	public interface II9Tutorial1PageViewModel : II9BasePageViewModel
	{
		// Supports the next page action for the current flow step.
		ICommand NextPageCommand { get; }

		// Supports the request to show the video tutorial flyout.
		ICommand ShowVideoTutorialFlyoutCommand { get; }

		// Supports the request to hide the video tutorial flyout.
		ICommand HideVideoTutorialFlyoutCommand { get; }

		// Supports the call to show the full screen video tutorial.
		ICommand ShowFullScreenVideoTutorialCommand { get; }
	}
}
