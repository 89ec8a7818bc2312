using DraveRel.UI.Support;
using System.Windows.Input;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages
{
	/// <summary>
	/// ViewModel for I9Section2ListDocPopup
	/// </summary>
	public interface II9Section2PopupPageViewModel
	{
		/// <summary>
		/// This is the I9Section2 funnel that will be used for the parameters of the 
		/// page and each of the sections display data.
		/// </summary>
		II9Section2ViewModel Section2 { get; }


		/// <summary>
		/// Command invoked when the popup is closed.
		/// </summary>
		ICommand ClosePopupCommand { get; }

		/// <summary>
		/// First Name
		/// </summary>
		string FirstName { get; }

		/// <summary>
		/// Last Name
		/// </summary>
		string LastName { get; }

		/// <summary>
		/// Middle Initial
		/// </summary>
		string MiddleInitial { get; }
	}
}
