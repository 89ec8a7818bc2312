using Core.Base;
using DraveRel.Resources;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// Base of the I-9 pages; the same as V3BasePage, with the back press sent to the I-9 page
    /// view model.
    /// </summary>
    public class I9BasePage : BaseView
    {
        public I9BasePage()
        {
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
            if (App.mdpage != null)
                App.mdpage.IsGestureEnabled = false;

            BackgroundColor = (Color) CustomResourceManager.Instance.GetResource("I9PageBackgroundColor");
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as II9BasePageViewModel)?.BackButtonCommand?.Execute(null);
            return true;
        }
    }
}
