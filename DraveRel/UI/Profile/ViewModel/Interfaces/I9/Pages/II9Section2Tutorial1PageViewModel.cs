using DraveRel.UI.Support;
using System.Windows.Input;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages
{
	/// <summary>
	/// Tutorial page before Section 2. It only needs to move the flow forward.
	/// </summary>
	public interface II9Section2Tutorial1PageViewModel : II9BasePageViewModel
	{
		// Supports the next page action for the current flow step.
		ICommand NextPageCommand { get; }
	}
}
