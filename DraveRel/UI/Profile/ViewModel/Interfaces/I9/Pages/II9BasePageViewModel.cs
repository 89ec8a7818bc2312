/*
 * Shared contract for I-9 page view models: support flyout bindings, exit and back commands, and
 * edit-flow flags.
 */
using DraveRel.UI.Support;
using System.Windows.Input;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages
{
	public interface II9BasePageViewModel : ISupportFlyoutViewModel
	{
		ICommand ExitCommand { get; }

		ICommand BackButtonCommand { get; }

		bool IsEditFlow { get; set; }

		bool CameFromReviewEditPage { get; set; }

		void UpdatePickerIndexes();
	}
}
