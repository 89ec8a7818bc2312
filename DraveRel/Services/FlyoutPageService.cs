/*
 * Shows and hides a flyout page. After an optional millisecond delay, the derived class's show or
 * hide step and the page's own animation run on the main thread.
 */
using System.Threading.Tasks;
using DraveRel.UI.Controls;
using Xamarin.Forms;

namespace DraveRel.Services
{
    public abstract class FlyoutPageService : Interfaces.IFlyoutPageService
    {
        private BaseFlyoutPage flyoutPage;

        protected abstract Task ShowPageAsync(BaseFlyoutPage page);

        protected abstract Task HidePageAsync();

        public bool IsShowingFlyoutPage { get; protected set; }

        public async Task ShowFlyoutAsync(BaseFlyoutPage page, int delay = 0)
        {
            flyoutPage = page;
            if (delay > 0)
            {
                await Task.Delay(delay);
            }

            // Posted without waiting, so the returned task completes before the page appears or
            // animates.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await ShowPageAsync(page);
                await page.AnimateShowAsync();
            });
        }

        public async Task HideFlyoutAsync(int delay = 0)
        {
            if (delay > 0)
            {
                await Task.Delay(delay);
            }

            Device.BeginInvokeOnMainThread(async () =>
            {
                // Relies on the page stored by the last show call, so show must come first.
                await flyoutPage.AnimateHideAsync();
                await HidePageAsync();
            });
        }
    }
}
