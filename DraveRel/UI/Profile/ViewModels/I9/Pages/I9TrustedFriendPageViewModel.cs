/*
 * Walks the candidate through a short Section 2 tutorial in three steps and then prepares the data
 * the document selection page needs. CurrentStep moves from NeedTrustedFriend to ShowingButtons to
 * RepInstructions; any other step makes the next tap navigate. Every change of CurrentStep
 * recomputes whether the next-action button is visible. Moving on marks Section 2 as initiated,
 * loads the submission details and the List A, B and C document options, and passes them into a
 * new Section 2 view model. Going back asks for confirmation, then either returns to an Employee
 * Info page already on the stack or rebuilds Section 1 from the server and opens it in edit mode.
 */
using DraveRel.Candidate.Business;
using DraveRel.Controller.Interfaces;
using DraveRel.Converter.I9;
using DraveRel.Enums;
using DraveRel.Extensions;
using DraveRel.Helpers;
using DraveRel.Models.Response;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.UI.Profile.Views.I9;
using DraveRel.UI.Support;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    public class I9TrustedFriendPageViewModel : I9BasePageViewModel, II9TrustedFriendPageViewModel
    {
        #region Fields

        private Section2TutorialStepEnum _currentStep;
        private bool _nextActionButtonIsVisible;
        private string _repInstructions;

        #endregion

        #region Public Properties

        public ICommand NextStepCommand => new Command(async () => await GoToNextStepAsync());

        public Section2TutorialStepEnum CurrentStep
        {
            get => _currentStep;
            // The third argument runs UpdateIsNextActionButtonVisible after the step is stored,
            // which keeps button visibility tied to the step.
            set => SetProperty(ref _currentStep, value, UpdateIsNextActionButtonVisible);
        }

        public ICommand NextPageCommand => new Command(async () => await NavigateToNextPageAsync());

        public string RepInstructions
        {
            get => _repInstructions;
            set => SetProperty(ref _repInstructions, value);
        }

        public bool NextActionButtonIsVisible
        {
            get => _nextActionButtonIsVisible;
            set => SetProperty(ref _nextActionButtonIsVisible, value);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// profileService is only used here to build the instruction text. When the profile has no
        /// first name, the resource text "Them" is put into the instructions instead.
        /// </summary>
        public I9TrustedFriendPageViewModel(INavigation navigation, ILoadingPageService loadingPageService, IFlyoutPageService flyoutPageService, ISupportController supportController, IProfileService profileService, II9Controller i9Controller, Section2TutorialStepEnum currentStep) : base(navigation, loadingPageService, flyoutPageService, supportController, i9Controller)
        {
            if (profileService == null) throw new ArgumentNullException(nameof(profileService));

            var candidateName = profileService.ProfileDetails.FirstName ?? ResourceManager.GetString("Them");
            RepInstructions = string.Format(ResourceManager.GetString("I9RepInstructionsDescription"), candidateName);

            CurrentStep = currentStep;
            // Also called directly, so visibility is set even if SetProperty skips its callback
            // because currentStep equals the field's initial default value.
            UpdateIsNextActionButtonVisible();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The button is hidden only during ShowingButtons. Every other step shows it.
        /// </summary>
        private void UpdateIsNextActionButtonVisible() => NextActionButtonIsVisible = CurrentStep != Section2TutorialStepEnum.ShowingButtons;

        private async Task GoToNextStepAsync()
        {
            switch (CurrentStep)
            {
                // Only this transition is saved to the controller, as Section2_SomeoneNearby,
                // before the step advances. The move from ShowingButtons to RepInstructions
                // changes local state only.
                case Section2TutorialStepEnum.NeedTrustedFriend:
                    await I9Controller.UpdateI9CurrentStepAsync(I9CurrentI9PageEnum.Section2_SomeoneNearby);
                    CurrentStep = Section2TutorialStepEnum.ShowingButtons;
                    break;

                case Section2TutorialStepEnum.ShowingButtons:
                    CurrentStep = Section2TutorialStepEnum.RepInstructions;
                    break;

                default:
                    await NavigateToNextPageAsync();
                    break;
            }
        }

        /// <summary>
        /// The loading text is swapped before each fetch to show progress. Any exception from
        /// marking Section 2 initiated or from the four fetches goes to
        /// HandleFailedNavigationAsync, and the page is not pushed.
        /// </summary>
        private async Task NavigateToNextPageAsync()
        {
            await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingCitizenship"), MasterDetailPageNavigationEnum.Support);
            
            II9Section2ViewModel section2ViewModel;

            try
            {
                await I9Controller.SetSection2Initiated();

                var i9Details = await I9Controller.GetI9SubmissionDetailsAsync();
                var converter = new IntToCitizenshipEnumConverter();
                var attestedCitizenship = converter.Convert(i9Details.CitizenshipStatus);

                // Get ListA Doc Options
                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingListADocOptions"), MasterDetailPageNavigationEnum.Support);
                // List A options depend on the attested citizenship and on the work-until date in
                // MM/dd/yyyy form. When no date is set, the literal "N/A" is sent.
                var listADocOptions =
                    await I9Controller.GetI9ListADocTitlesAsync(attestedCitizenship, i9Details.AuthorizedToWorkUntil?.ToString("MM/dd/yyyy") ?? "N/A");

                // Get ListB Doc Options
                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingListBDocOptions"), MasterDetailPageNavigationEnum.Support);
                var listBDocOptions =
                    await I9Controller.GetI9ListBDocTitlesAsync(true, false);

                // Get ListC Doc Options
                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingListCDocOptions"), MasterDetailPageNavigationEnum.Support);
                var listCDocOptions = await I9Controller.GetI9ListCDocTitlesAsync(attestedCitizenship, false);

                section2ViewModel = new I9Section2ViewModel
                {
                    AttestedCitizenship = attestedCitizenship,
                    AvailableListADocTypes = listADocOptions,
                    AvailableListBDocTypes = listBDocOptions,
                    AvailableListCDocTypes = listCDocOptions,
                    WorkUntilDate = i9Details.AuthorizedToWorkUntil
                };
            }
            catch (Exception ex)
            {
                await HandleFailedNavigationAsync(ex);
                return;
            }

            var navAction = await Navigation.PushAsync(new I9Section2DocumentSelectionPage(section2ViewModel));

            if (!navAction.Success)
            {
                await HandleFailedNavigationAsync(navAction.Exception);
            }

            await LoadingPageService.HideLoadingPageAsync(MasterDetailPageNavigationEnum.Support);
        }

        /// <summary>
        /// Declining the confirmation leaves the candidate on this page with nothing changed.
        /// </summary>
        protected override async Task NavigateBackAsync()
        {
            if (!await AlertHelper.DisplayAlert(ResourceManager.GetString("EditSection1Question"),
                    ResourceManager.GetString("Section1EditConfirmation"),
                    ResourceManager.GetString("Yes"),
                    ResourceManager.GetString("No")))
                return;

            // Check if user came from Section 1 Employee Info page - if so they just need to go back
            if (Navigation.NavigationStack.FirstOrDefault(x => x.GetType() == typeof(I9EmployeeInfoPage)) != null)
            {
                // An Employee Info page already on the stack means Section 1 is still in memory,
                // so the app simply goes back to it and makes no server call.
                var navActionResult = await Navigation.GoBackToPageAsync(typeof(I9EmployeeInfoPage));

                if (!navActionResult.Success)
                {
                    await HandleFailedNavigationAsync(navActionResult.Exception);
                }
            }
            // Otherwise, get current Section 1 info and take the candidate to the Employee Info page in edit mode
            else
            {
                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingYourInfo"), MasterDetailPageNavigationEnum.Support);

                II9Section1ViewModel section1;

                try
                {
                    var i9Details = await I9Controller.GetI9SubmissionDetailsAsync();
                    var converter = new I9EFormResponseToSection1VmConverter();
                    section1 = converter.Convert(i9Details);
                }
                catch (Exception ex)
                {
                    await HandleFailedNavigationAsync(ex, null, ResourceManager.GetString("RetrievingInfoErrorMessage"));
                    return;
                }

                // Go back to Employee Info page in Edit Mode
                var navActionResult = await Navigation.PushAsync(new I9EmployeeInfoPage(section1, true));
                // Runs after the page has been constructed with section1, so the pre-filled fields
                // are checked against the view model the page is bound to.
                section1.ValidatePopulatedEmployeeInfoFields();

                if (!navActionResult.Success)
                {
                    await HandleFailedNavigationAsync(navActionResult.Exception);
                }

                await LoadingPageService.HideLoadingPageAsync(MasterDetailPageNavigationEnum.Support);
            }
        }

        #endregion
    }
}
