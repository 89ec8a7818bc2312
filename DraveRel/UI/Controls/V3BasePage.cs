/*
 * Base page that keeps to the iOS safe area, hides the navigation bar, turns off App.mdpage's
 * gesture when it exists, and sends the hardware back button to the view model's command.
 */
using Core.Base;
using DraveRel.Resources;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace DraveRel.UI.Controls
{
    public class V3BasePage : BaseView
    {
        public V3BasePage()
        {
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
            if (App.mdpage != null)
                App.mdpage.IsGestureEnabled = false;

            BackgroundColor = (Color) CustomResourceManager.Instance.GetResource("I9PageBackgroundColor");
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as IV3BasePageViewModel)?.BackButtonCommand?.Execute(null);
            // Returning true swallows the press, so nothing pops when no command is bound.
            return true;
        }
    }
}
