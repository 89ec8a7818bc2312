/*
 * Backs the in-app full-screen tutorial video page with a fixed video address set at construction.
 * Its close command pops the page and turns any failure into a debug message, so the command
 * itself does not throw.
 */
using DraveRel.Controller.Interfaces;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.UI.Profile.Views.I9;
using DraveRel.UI.Support;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    public class I9VideoTutorialPageViewModel : I9BasePageViewModel, II9VideoTutorialPageViewModel
    {
        #region Fields

        private string _tutorialVideoUrl;

        #endregion

        #region Public Properties

        public ICommand CloseFullScreenVideoTutorialCommand => new Command(async () => await closeFullScreenVideoTutorial());

        public string TutorialVideoUrl
        {
            get => _tutorialVideoUrl;
            // The setter is private, so the address can only change from inside this class, and
            // only the constructor sets it.
            private set => SetProperty(ref _tutorialVideoUrl, value);
        }

        #endregion
        

        #region Constructors

        public I9VideoTutorialPageViewModel(INavigation navigation, ILoadingPageService loadingPageService, IFlyoutPageService flyoutPageService, ISupportController supportController, II9Controller i9Controller) : base(navigation, loadingPageService, flyoutPageService, supportController, i9Controller)
        {
            TutorialVideoUrl = "https://www.youtube.com/watch?v=rWu_6gKx_aU";
        }

        #endregion

        #region Private Methods

        private async Task closeFullScreenVideoTutorial()
        {
            // Any exception from the pop is caught and written to debug output only. The page
            // stays open and the user sees no error.
            try { await Navigation.PopAsync(); } catch {
                Debug.WriteLine("Video tutorial failed to close");
            }
        }

        #endregion
    }
}
