/*
 * Wires the page's navigation bar exit, help, back and next commands to the section 1 review view
 * model's commands through data bindings.
 */
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using DraveRel.UI.Profile.Views;
using Xamarin.Forms;
using DraveRel.UI.Controls;
using DraveRel.UI;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9Section1ReviewEditPage : I9BasePage
	{
        private void BindNavigationBar()
        {
            // nameof only supplies the path string, so a renamed view model command breaks
            // compilation here; each binding resolves against the control's BindingContext.
            NavigationBarControl.SetBinding(I9ToolbarControl.ExitCommandProperty, nameof(I9Section1ReviewEditPageViewModel.ExitCommand));
            NavigationBarControl.SetBinding(I9ToolbarControl.HelpCommandProperty, nameof(I9Section1ReviewEditPageViewModel.ShowHelpFlyoutCommand));
            NavigationBarControl.SetBinding(I9ToolbarControl.BackCommandProperty, nameof(I9Section1ReviewEditPageViewModel.BackButtonCommand));
            NavigationBarControl.SetBinding(I9ToolbarControl.NextCommandProperty, nameof(I9Section1ReviewEditPageViewModel.NextPageCommand));
        }
	}
}
