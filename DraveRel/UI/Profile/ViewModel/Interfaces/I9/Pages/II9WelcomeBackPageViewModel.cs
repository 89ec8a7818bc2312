/*
 * Adds only a next-page navigation command to the base page members.
 */
using DraveRel.UI.Support;
using System.Windows.Input;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages
{
	public interface II9WelcomeBackPageViewModel : II9BasePageViewModel
	{
		ICommand NavigateToNextPageCommand { get; }
	}
}
