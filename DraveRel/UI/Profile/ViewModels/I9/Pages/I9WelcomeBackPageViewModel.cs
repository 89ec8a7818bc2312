/*
 * Backs the I-9 welcome-back page, whose command resumes the I-9 flow at a previously saved step.
 * The saved step and the status, which may not be Unknown, are fixed at construction. A saved step
 * of Unknown is replaced by a start page chosen from the status, and that new step is written back
 * through the controller. The section 1 steps rebuild their view model from the cached section 1
 * details and run that section's validation first. Every failure, whether thrown or reported by
 * the push, goes to the base class's failed-navigation handler.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.Candidate.Business;
using DraveRel.Controller.Interfaces;
using DraveRel.Converter.I9;
using DraveRel.Enums;
using DraveRel.Extensions;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Models.Response;
using DraveRel.Resources;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.UI.Profile.Views.I9;
using DraveRel.UI.Support;
using DraveRel.Services.Interfaces;
using DraveRel.Utilities;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    /// <summary>
    /// View model for I-9 Welcome Back Page.
    /// </summary>
    public class I9WelcomeBackPageViewModel : I9BasePageViewModel, II9WelcomeBackPageViewModel
    {
        /// <summary>
        /// Step saved earlier; it picks the case in NavigateToNextPageAsync.
        /// </summary>
        private readonly I9CurrentI9PageEnum currentI9Page;
        private readonly EvvatraI9Status _evvatraI9Status;

        /// <summary>
        /// Gets the navigate to next page command.
        /// </summary>
        /// <value>The navigate to next page command.</value>
        public ICommand NavigateToNextPageCommand
        {
            get
            {
                // Built anew on each get; Execute starts the async navigation and returns at its
                // first await.
                return new Command(async () => await NavigateToNextPageAsync());
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="I9WelcomeBackPageViewModel"/> class.
        /// </summary>
        /// <param name="navigation">The navigation.</param>
        /// <param name="loadingPageService">The loading page service.</param>
        /// <param name="flyoutPageService">The flyout page service.</param>
        /// <param name="supportController">The Support Controller.</param>
        /// <param name="i9Controller">The I9 Controller.</param>
        /// <param name="currentI9Page">The current step from wehere we left the I9 process.</param>
        /// <param name="evvatraI9Status">Evvatra I9 status can not be Unknown.</param>
        public I9WelcomeBackPageViewModel(
            INavigation navigation,
            ILoadingPageService loadingPageService,
            IFlyoutPageService flyoutPageService,
            ISupportController supportController,
            II9Controller i9Controller,
            I9CurrentI9PageEnum currentI9Page,
            EvvatraI9Status evvatraI9Status)
            : base(
                 navigation,
                 loadingPageService,
                 flyoutPageService,
                 supportController,
                 i9Controller)
        {
            this.currentI9Page = currentI9Page;
            // Rejected here so the status switch in NavigateToNextPageAsync never sees Unknown;
            // the base constructor has already run by the time this throws.
            if (evvatraI9Status == EvvatraI9Status.Unknown)
            {
                throw new InvalidOperationException("Evvatra status cannot be Unknown");
            }

            _evvatraI9Status = evvatraI9Status;
        }

        private async Task NavigateToNextPageAsync()
        {
            await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingText"));

            // Runs before the switch, so any step below that reads cached details does so after
            // this clear.
            if (_evvatraI9Status == EvvatraI9Status.EvvatraPendingReview || _evvatraI9Status == EvvatraI9Status.Unknown)
            {
                // Clear Cache - old cached I9 shouldn't be Valid.
                ProfileService.Instance().ClearI9CacheDetails();
            }

            // Set by every case that completes normally; a case that throws leaves it null, but
            // the catch returns before the Success check.
            NavigationResult navResult = null;

            try
            {
                switch (currentI9Page)
                {
                    // No saved step, so the start page follows the status: both review statuses
                    // restart the section 1 tutorial, both section 2 review statuses start the
                    // section 2 tutorial, Submitted opens the E-Verify wait page, and any other
                    // status such as Reinstated falls back to section 1. E.g.
                    // ClientPendingReviewSection2 stores Section2_Tutorial1 and pushes
                    // I9Section2Tutorial1Page.
                    case I9CurrentI9PageEnum.Unknown:
                        Page pageToNavigateTo;

                        I9CurrentI9PageEnum updatedCurrentI9Page;

                        switch (_evvatraI9Status)
                        {
                            case EvvatraI9Status.ClientPendingReview:
                            case EvvatraI9Status.EvvatraPendingReview:
                                updatedCurrentI9Page = I9CurrentI9PageEnum.Section1_Tutorial1;
                                pageToNavigateTo = new I9Tutorial1Page();
                                break;
                            case EvvatraI9Status.Section2EvvatraPendingReview:
                            case EvvatraI9Status.ClientPendingReviewSection2:
                                updatedCurrentI9Page = I9CurrentI9PageEnum.Section2_Tutorial1;
                                pageToNavigateTo = new I9Section2Tutorial1Page();
                                break;
                            case EvvatraI9Status.Submitted:
                                updatedCurrentI9Page = I9CurrentI9PageEnum.I9Submitted;
                                pageToNavigateTo = new I9WaitingForEVerifyPage();
                                break;
                            default:
                                updatedCurrentI9Page = I9CurrentI9PageEnum.Section1_Tutorial1;
                                pageToNavigateTo = new I9Tutorial1Page();
                                break;
                        }

                        // The new step is saved before the push, so it persists even if the push
                        // fails.
                        await I9Controller.UpdateI9CurrentStepAsync(updatedCurrentI9Page);
                        navResult = await Navigation.PushAsync(pageToNavigateTo);
                        break;

                    case I9CurrentI9PageEnum.Section1_Tutorial1:
                        navResult = await Navigation.PushAsync(new I9Tutorial1Page());
                        break;

                    case I9CurrentI9PageEnum.Section1_Tutorial2:
                        navResult = await Navigation.PushAsync(new I9Tutorial2Page());
                        break;

                    // Each section 1 form step gets a view model rebuilt from the cache, with only
                    // its own section's validation run.
                    case I9CurrentI9PageEnum.Section1_EmployeeInfo:
                        II9Section1ViewModel employeeInfoOnlyVM =
                            await GetSection1DataViewModelAsync(Section1SectionEnum.EmployeeInfo);
                        navResult = await Navigation.PushAsync(new I9EmployeeInfoPage(employeeInfoOnlyVM, false));
                        break;

                    case I9CurrentI9PageEnum.Section1_Attestation:
                        II9Section1ViewModel attestationVm =
                            await GetSection1DataViewModelAsync(Section1SectionEnum.Attestation);

                        navResult = await Navigation.PushAsync(new I9CitizenshipAttestationPage(attestationVm, false));
                        break;

                    case I9CurrentI9PageEnum.Section1_PreparerTranslator:
                        II9Section1ViewModel prepTranslViewModel =
                            await GetSection1DataViewModelAsync(Section1SectionEnum.PreparerTranslator);

                        navResult = await Navigation.PushAsync(new I9PreparerTranslatorPage(prepTranslViewModel));
                        break;

                    case I9CurrentI9PageEnum.Section1_ReviewEdit:
                        // Review runs all three section checks. If the full model then fails
                        // Validate(false), the flow saves and restarts at the section 1 tutorial
                        // instead of opening the review page.
                        II9Section1ViewModel section1Vm = await GetSection1DataViewModelAsync(Section1SectionEnum.ReviewEdit);

                        if (!section1Vm.Validate(false))
                        {
                            await I9Controller.UpdateI9CurrentStepAsync(I9CurrentI9PageEnum.Section1_Tutorial1);
                            navResult = await Navigation.PushAsync(new I9Tutorial1Page());
                            break;
                        }

                        navResult = await Navigation.PushAsync(new I9Section1ReviewEditPage(section1Vm));
                        break;

                    case I9CurrentI9PageEnum.Section2_Tutorial1:
                        navResult = await Navigation.PushAsync(new I9Section2Tutorial1Page());
                        break;

                    // Both section 2 helper steps reopen the trusted-friend page at its
                    // ShowingButtons stage.
                    case I9CurrentI9PageEnum.Section2_TrustedFriendNeeded:
                    case I9CurrentI9PageEnum.Section2_SomeoneNearby:
                        navResult =
                            await Navigation.PushAsync(
                                new I9TrustedFriendPage(Section2TutorialStepEnum.ShowingButtons));
                        break;

                    case I9CurrentI9PageEnum.I9Submitted:
                        navResult = await Navigation.PushAsync(new I9SubmittedPage());
                        break;

                    default:
                        // A step without its own case throws here and is routed through the catch
                        // in the same way as a failed push.
                        throw new InvalidOperationException($"Unhandled current step: {currentI9Page}");
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the cache read, the conversion, the step update or the push all
                // end here; the method returns without hiding the loading page itself.
                await HandleFailedNavigationAsync(ex);
                return;
            }

            // A failed push result goes to HandleFailedNavigationAsync, like failures inside the
            // switch, and skips the final hide.
            if (!navResult.Success)
            {
                await HandleFailedNavigationAsync(navResult.Exception);
                return;
            }

            await LoadingPageService.HideLoadingPageAsync();
        }

        /// <summary>
        /// Builds a compliance status payload holding one tag with one step and sends it for the
        /// candidate id read from settings; a null response or a null tagStatus gives false.
        /// </summary>
        private async Task<bool> UpdateStatusAsync(
            string tagId,
            string stepId,
            CandidateWorkflowStatus tagStatus)
        {
            ComplianceTagStatus complianceStatus = new ComplianceTagStatus();
            CandidateTags candidateTag = new CandidateTags();
            ComplianceStep complianceStep = new ComplianceStep();

            candidateTag.TagId = tagId;
            complianceStep.StepId = stepId;
            complianceStep.Status = tagStatus;

            candidateTag.Steps = new List<ComplianceStep>() { complianceStep };

            complianceStatus.tags = new List<CandidateTags>() { candidateTag };

            string candidateId = Settings.getSettings("candidateId");

            bool? statusUpdate = (await ProfileService.Instance()
                                                      .UpdateComplianceTagStatus(
                                                          complianceStatus,
                                                          candidateId,
                                                          string.Empty))?.tagStatus;

            return statusUpdate ?? false;
        }

        /// <summary>
        /// Returns a fresh empty view model, with no validation run, when the cache holds no
        /// section 1 details; otherwise converts the cached details back into a view model.
        /// </summary>
        private async Task<II9Section1ViewModel> GetSection1DataViewModelAsync(Section1SectionEnum sectionToValidate)
        {
            I9VerificationFormDetails section1DetailsFromCache = await I9Controller.GetSection1DetailsFromCacheAsync();

            if (section1DetailsFromCache == null)
            {
                return new I9Section1ViewModel();
            }

            II9Section1ViewModel section1Vm =
                new I9Section1VmToI9VerificationFormDetailsConverter().ConvertBack(section1DetailsFromCache);

            // These checks are called for their effect on the view model and their results are not
            // used, so the page opens with that section's validation state already set. ReviewEdit
            // runs all three checks and Unknown runs none.
            switch (sectionToValidate)
            {
                case Section1SectionEnum.EmployeeInfo:
                    section1Vm.IsEmployeeInfoSectionValid(true, false);
                    break;

                case Section1SectionEnum.Attestation:
                    section1Vm.IsCitizenshipAttestationSectionValid(true);
                    break;

                case Section1SectionEnum.PreparerTranslator:
                    section1Vm.IsPreparerTranslatorSectionValid(true);
                    break;

                case Section1SectionEnum.ReviewEdit:
                    section1Vm.IsEmployeeInfoSectionValid(true, false);
                    section1Vm.IsCitizenshipAttestationSectionValid(true);
                    section1Vm.IsPreparerTranslatorSectionValid(true);
                    break;
            }

            return section1Vm;
        }

        /// <summary>
        /// Selects which section 1 checks GetSection1DataViewModelAsync runs; Unknown has no case
        /// there.
        /// </summary>
        private enum Section1SectionEnum
        {
            Unknown = 0,
            EmployeeInfo = 1,
            Attestation = 2,
            PreparerTranslator = 3,
            ReviewEdit = 4
        }
    }
}
