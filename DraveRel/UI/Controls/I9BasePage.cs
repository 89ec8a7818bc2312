using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// Base of the I-9 pages; the same as V3BasePage, with the back press sent to the I-9 page
    /// view model.
    /// </summary>
    public class I9BasePage : V3BasePage
    {
        protected override bool OnBackButtonPressed()
        {
            (BindingContext as II9BasePageViewModel)?.BackButtonCommand?.Execute(null);
            return true;
        }
    }
}
