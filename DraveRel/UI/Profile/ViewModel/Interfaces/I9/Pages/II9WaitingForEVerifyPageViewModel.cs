/*
 * Adds one review command to the base page members.
 */
using DraveRel.UI.Support;
using System.Windows.Input;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages
{
	public interface II9WaitingForEVerifyPageViewModel : II9BasePageViewModel
	{
		ICommand ReviewMyInfoCommand { get; }
	}
}
