/*
 * Exposes header text, description text and a next-page command beyond the base page members.
 */
using DraveRel.UI.Support;
using System.Windows.Input;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages
{
	public interface II9HandingPhoneBackPageViewModel : II9BasePageViewModel
	{
		string HeaderText { get; }

		string DescriptionText { get; }

		ICommand NextPageCommand { get; }
	}
}
