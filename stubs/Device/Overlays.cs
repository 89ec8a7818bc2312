// Stands in for the platform head's overlays, which the platform draws over the app: the loading
// screen is only recorded (DeviceServices.Records); a flyout page is shown as the top modal page so
// that its buttons can be tapped, and hidden again if it is still on top.
using System.Linq;
using System.Threading.Tasks;
using DraveRel.Services;
using DraveRel.UI.Controls;
using Xamarin.Forms;

namespace DraveRel.Device
{
    public class LoadingOverlay : LoadingPageService
    {
        protected override Task ShowPageAsync(string loadingPageText)
        {
            IsShowingLoadingPage = true;
            DeviceServices.Record("loading: " + loadingPageText);
            return Task.CompletedTask;
        }

        protected override Task HidePageAsync()
        {
            IsShowingLoadingPage = false;
            return Task.CompletedTask;
        }
    }

    public class FlyoutOverlay : FlyoutPageService
    {
        private BaseFlyoutPage shown;

        protected override async Task ShowPageAsync(BaseFlyoutPage page)
        {
            shown = page;
            IsShowingFlyoutPage = true;
            await Application.Current.MainPage.Navigation.PushModalAsync(page, false);
        }

        protected override async Task HidePageAsync()
        {
            IsShowingFlyoutPage = false;
            var navigation = Application.Current.MainPage.Navigation;
            if (shown != null && navigation.ModalStack.LastOrDefault() == shown)
                await navigation.PopModalAsync(false);
            shown = null;
        }
    }
}
