/*
 * Runs the first I-9 tutorial page, with a video flyout and a way to move on to the second
 * tutorial. The flyout page is built on first use and bound to this view model, so its buttons
 * call these same commands. Full-screen playback opens the video externally on iOS and in an
 * in-app page elsewhere, and either way the flyout is hidden. Moving on records the
 * Section1_Tutorial2 step before pushing the next page.
 */
using DraveRel.Controller.Interfaces;
using DraveRel.Enums;
using DraveRel.Extensions;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.UI.Profile.Views.I9;
using DraveRel.UI.Support;
using Xamarin.Essentials;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    public class I9Tutorial1PageViewModel : I9BasePageViewModel, II9Tutorial1PageViewModel
    {
        #region Fields

        private I9VideoTutorialFlyoutPage _videoTutorialFlyout;

        #endregion

        #region Public Properties

        public ICommand NextPageCommand => new Command(async () => await NavigateToNextPageAsync());

        public ICommand ShowVideoTutorialFlyoutCommand => new Command(async () => await ShowTutorialVideoFlyoutAsync());

        public ICommand HideVideoTutorialFlyoutCommand => new Command(async () => await HideTutorialVideoFlyoutAsync());

        public ICommand ShowFullScreenVideoTutorialCommand => new Command(async () => await ShowFullScreenVideoTutorialAsync());

        #endregion

        #region Constructors

        public I9Tutorial1PageViewModel(INavigation navigation, ILoadingPageService loadingPageService, IFlyoutPageService flyoutPageService, ISupportController supportController, II9Controller i9Controller) : base(navigation, loadingPageService, flyoutPageService, supportController, i9Controller)
        {

        }

        #endregion

        #region Private Methods

        private async Task ShowTutorialVideoFlyoutAsync()
        {
            if (_videoTutorialFlyout == null)
            {
                // Created once and reused, so later shows keep the same page instance and binding.
                _videoTutorialFlyout = new I9VideoTutorialFlyoutPage()
                {
                    BindingContext = this
                };
            }

            await FlyoutPageService.ShowFlyoutAsync(_videoTutorialFlyout);
            await _videoTutorialFlyout.AnimateShowAsync();
        }

        /// <summary>
        /// The command never passes animate, so it is always true when called from there. The
        /// flyout service hide still runs even if the flyout was never created.
        /// </summary>
        private async Task HideTutorialVideoFlyoutAsync(bool animate = true)
        {
            if (_videoTutorialFlyout != null && animate)
            {
                await _videoTutorialFlyout.AnimateHideAsync();
            }

            await FlyoutPageService.HideFlyoutAsync();
        }

        private async Task ShowFullScreenVideoTutorialAsync()
        {
            // On iOS the video opens through the system launcher instead of the in-app page, and
            // the flyout is hidden afterwards.
            if (Device.RuntimePlatform == Device.iOS)
            {
                await Launcher.OpenAsync("https://www.youtube.com/watch?v=rWu_6gKx_aU");
                HideVideoTutorialFlyoutCommand.Execute(null);
                return;
            }
            HideVideoTutorialFlyoutCommand.Execute(null);
            await Navigation.PushAsync(new I9VideoTutorialPage());
        }

        private async Task NavigateToNextPageAsync()
        {
            // The step is saved before the push, so a failed navigation still leaves the stored
            // step at the second tutorial.
            await I9Controller.UpdateI9CurrentStepAsync(I9CurrentI9PageEnum.Section1_Tutorial2);

            var navResults = await Navigation.PushAsync(new I9Tutorial2Page());

            if (!navResults.Success)
            {
                await HandleFailedNavigationAsync(navResults.Exception);
            }
        }

        #endregion
    }
}
