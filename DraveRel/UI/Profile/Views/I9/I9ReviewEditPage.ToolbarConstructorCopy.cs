/*
 * Builds the review-and-edit page and binds its toolbar's exit and help commands, plus the
 * two-button toggle's help command, to view-model members named by the interface.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Core.Profile.ProfileOptions.Options;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
namespace DraveRel.UI.Profile.Views.I9
{
	///<summary>
	/// Review and edit page of the immigration form.
	///</summary>
	public partial class I9ReviewEditPage : I9BasePage
	{
		public I9ReviewEditPage ()
		{
			// Must run first, because it creates the named controls bound below.
			InitializeComponent ();
			NavigationBarControl.SetBinding(I9ToolbarControl.ExitCommandProperty, nameof(II9ReviewEditPageViewModel.ExitCommand));
			NavigationBarControl.SetBinding(I9ToolbarControl.HelpCommandProperty, nameof(II9ReviewEditPageViewModel.ShowHelpFlyoutCommand));
			// Both controls share ShowHelpFlyoutCommand, so either one opens the same help flyout.
			TwoButtonControl.SetBinding(TwoButtonToggle.HelpCommandProperty, nameof(II9ReviewEditPageViewModel.ShowHelpFlyoutCommand));
		}
	}
}
