/*
 * Drives the first Section 2 tutorial page. Next saves Section2_TrustedFriendNeeded as the current
 * I9 step and then pushes the trusted-friend page. Back asks the user to confirm returning to
 * Section 1. It then either unwinds to an existing employee info page or rebuilds Section 1 data
 * from the submission details and pushes a new one.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.Controller.Interfaces;
using DraveRel.Enums;
using DraveRel.Extensions;
using DraveRel.Helpers;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.UI.Profile.Views.I9;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    public class I9Section2Tutorial1PageViewModel : I9BasePageViewModel, II9Section2Tutorial1PageViewModel
    {
        public ICommand NextPageCommand => new Command(async () => await NavigateToNextPageAsync());

        public I9Section2Tutorial1PageViewModel(
            INavigation navigation,
            ILoadingPageService loadingPageService,
            IFlyoutPageService flyoutPageService,
            ISupportController supportController,
            II9Controller i9Controller)
            : base(
                navigation,
                loadingPageService,
                flyoutPageService,
                supportController,
                i9Controller)
        {
        }

        private async Task NavigateToNextPageAsync()
        {
            await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingText"));

            // The step is saved before the push, so a failed navigation still leaves the stored
            // step advanced.
            await I9Controller.UpdateI9CurrentStepAsync(I9CurrentI9PageEnum.Section2_TrustedFriendNeeded);

            var pageResult = await Navigation.PushAsync(
                new I9TrustedFriendPage(Section2TutorialStepEnum.NeedTrustedFriend));

            if (!pageResult.Success)
            {
                await HandleFailedNavigationAsync(pageResult.Exception);
            }

            await LoadingPageService.HideLoadingPageAsync();
        }

        protected override async Task NavigateBackAsync()
        {
            var shouldGoBack = await AlertHelper.DisplayAlert(
                ResourceManager.GetString("EditSection1Question"),
                ResourceManager.GetString("Section1EditConfirmation"),
                ResourceManager.GetString("Yes"),
                ResourceManager.GetString("No"));

            // Answering No leaves the user on this page with nothing changed.
            if (!shouldGoBack)
            {
                return;
            }

            var employeeInfoPage = Navigation.NavigationStack.FirstOrDefault(x => x.GetType() == typeof(I9EmployeeInfoPage));

            // Check if Section 1 page is already in the stack
            if (employeeInfoPage != null)
            {
                // When an employee info page is already in the stack, the app returns to it. On
                // this path no loading page is shown and no data is fetched.
                var pageResult = await Navigation.GoBackToPageAsync(typeof(I9EmployeeInfoPage));

                if (!pageResult.Success)
                {
                    await HandleFailedNavigationAsync(pageResult.Exception);
                }

                return;
            }

            await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingYourInfo"));

            II9Section1ViewModel section1;
            try
            {
                var i9SubmissionDetails = await I9Controller.GetI9SubmissionDetailsAsync();
                var converter = new Converter.I9.I9EFormResponseToSection1VmConverter();
                // Section 1 is rebuilt from the server's submission details. Any fetch or
                // conversion error is reported with the retrieving-info message, and the method
                // stops.
                section1 = converter.Convert(i9SubmissionDetails);
            }
            catch (Exception ex)
            {
                await HandleFailedNavigationAsync(ex, message: ResourceManager.GetString("RetrievingInfoErrorMessage"));
                return;
            }

            var pageResults = await Navigation.PushAsync(new I9EmployeeInfoPage(section1, true));

            // Validation runs after the push, on the same section1 instance the new page received.
            section1.ValidatePopulatedEmployeeInfoFields();

            if (!pageResults.Success)
            {
                await HandleFailedNavigationAsync(pageResults.Exception);
            }

            await LoadingPageService.HideLoadingPageAsync();
        }
    }
}
