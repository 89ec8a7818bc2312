/*
 * Shows and hides a loading page with the given text. It waits an optional delay in milliseconds,
 * then hands the derived class's show or hide step to the main thread.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DraveRel.Services
{
    public abstract class LoadingPageService : Interfaces.ILoadingPageService
    {
        protected abstract Task ShowPageAsync(string loadingPageText);

        protected abstract Task HidePageAsync();

        public bool IsShowingLoadingPage { get; protected set; }

        public async Task HideLoadingPageAsync(int delay = 0)
        {
            if (delay > 0)
            {
                await Task.Delay(delay);
            }

            // Queued without awaiting, so callers resume before the page is actually hidden.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await HidePageAsync();
            });
        }

        public async Task ShowLoadingPageAsync(string loadingText, int delay = 0)
        {
            if (delay > 0)
            {
                await Task.Delay(delay);
            }

            Device.BeginInvokeOnMainThread(async () =>
            {
                await ShowPageAsync(loadingText);
            });
        }
    }
}
