using DraveRel.Enums;
using DraveRel.UI.Support;
using System.Windows.Input;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages
{
	/// <summary>
	/// Page view model that walks through Section 2 tutorial steps. NextStepCommand advances
	/// CurrentStep within the page, and NextPageCommand leaves the page.
	/// </summary>
	public interface II9TrustedFriendPageViewModel : II9BasePageViewModel
	{
		// This supports the next page action for the current flow step.
		ICommand NextStepCommand { get; }

		// The enum value of the current step to control the rotation for the page..
		Section2TutorialStepEnum CurrentStep { get; set; }

		// This supports the next step action for the current flow step.
		ICommand NextPageCommand { get; }

		// This supports the rep instructions content.
		string RepInstructions { get; }

		// This supports the rep action button
		bool NextActionButtonIsVisible { get; }
	}
}
