using DraveRel.UI.Support;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages
{
	/// <summary>
	/// ViewModel interface for I9ReviewEditPage
	/// </summary>
	public interface II9ReviewEditPageViewModel : II9BasePageViewModel
	{
		/// <summary>
		/// This is the parameter funnel for the I9 Section1 information.
		/// </summary>
		II9Section1ViewModel Section1 { get; set; }

		/// <summary>
		/// This is the parameter funnel for the I9 Section2 information.
		/// </summary>
		II9Section2ViewModel Section2 { get; set; }
	}
}
