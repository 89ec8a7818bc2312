/*
 * Backs the page that asks the employee to hand the phone back: it builds header and description
 * texts personalised with the first name, and its next command pushes the submitted page, passing
 * any navigation failure to the base handler.
 */
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Forms;

using DraveRel.Controller.Interfaces;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.UI.Profile.Views.I9;

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    public class I9HandingPhoneBackPageViewModel : I9BasePageViewModel, II9HandingPhoneBackPageViewModel
    {
        #region Properties

        public ICommand NextPageCommand => new Command(async () => await navigateToNextPageAsync());

        public string HeaderText { get; }
        public string DescriptionText { get; }

        #endregion

        #region Constructed/Initialized

        public I9HandingPhoneBackPageViewModel(INavigation navigation, ILoadingPageService loadingPageService, IFlyoutPageService flyoutPageService, ISupportController supportController, II9Controller i9Controller, string firstName)
            : base(navigation, loadingPageService, flyoutPageService, supportController, i9Controller)
        {
            // Texts come from the shared CustomResourceManager instance and are formatted once
            // here, with firstName as the only format argument, so they do not change afterwards.
            var resourceManager = CustomResourceManager.Instance;

            HeaderText = string.Format(resourceManager.GetString("TurnAgain"), firstName);
            DescriptionText = string.Format(resourceManager.GetString("ThanksForLookingOverDocs"), firstName);
        }

        /// <summary>
        /// Pushes I9SubmittedPage directly. No loading page is shown and nothing is saved on this
        /// step.
        /// </summary>
        async Task navigateToNextPageAsync()
        {
            var result = await Navigation.PushAsync(new I9SubmittedPage());

            if (!result.Success)
            {
                await HandleFailedNavigationAsync(result.Exception);
            }
        }
        #endregion
    }
}
