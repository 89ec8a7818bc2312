using DraveRel.UI.Support;
using System.Windows.Input;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages
{
	/// <summary>
	/// Full-screen tutorial video page. TutorialVideoUrl is read-only and is supplied by the
	/// implementation.
	/// </summary>
	public interface II9VideoTutorialPageViewModel : II9BasePageViewModel
	{
		// Supports the call to hide the full screen tutorial
		ICommand CloseFullScreenVideoTutorialCommand { get; }

		// The url to the full screen tutorial video
		string TutorialVideoUrl { get; }
	}
}
