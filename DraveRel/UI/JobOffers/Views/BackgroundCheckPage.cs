/*
 * Shows a background-check page whose body is picked from the compliance tag's background check
 * status each time the page appears, then routes the user's taps from that body onward. A
 * not-started status, and any status without its own case, lead to a consent form. Review statuses
 * show a processing view whose button enters the I-9 flow. Pending-submit and inactive statuses
 * show views that lead back to the compliance list or to support. The I-9 entry reconciles the
 * status passed in with the controller's cached status and saved step, then opens a tutorial,
 * resume, waiting or compliance page.
 */
using System;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Controller.Interfaces;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.JobOffers.ViewModels;
using DraveRel.UI.JobOffers.Views.BackgroundCheckTutorial;
using DraveRel.UI.Profile.Views;
using DraveRel.Utilities;

using Xamarin.Forms;
using DraveRel.Enums;
using DraveRel.UI.Profile.Views.I9;
using NavigationResult = DraveRel.Extensions.NavigationResult;

namespace DraveRel.UI.JobOffers.Views
{
    public partial class BackgroundCheckPage : BaseView
    {
        /// <summary>
        /// Supplies the status that picks the body in OnAppearing, and the tag id and type passed
        /// on to the consent form.
        /// </summary>
        private readonly ComplianceListTemplate _tagDetails;
        private readonly WorkFlowStepType _currentFlow;
        /// <summary>
        /// Status handed in by the caller; it sets the processing view's step and is compared with
        /// the controller's cached status when the I-9 button is tapped.
        /// </summary>
        private readonly EvvatraI9Status _evvatraI9Status;
        private readonly CandidateComplianceStatus _i9ComplianceStatus;
        private readonly II9Controller _i9Controller;
        private readonly ILoadingPageService _loadingPageService;

        public BackgroundCheckPage(
            ComplianceListTemplate tagDetails,
            WorkFlowStepType currentFlow,
            EvvatraI9Status evvatraI9Status,
            CandidateComplianceStatus i9ComplianceStatus)
        {
            _tagDetails = tagDetails;
            _currentFlow = currentFlow;
            _evvatraI9Status = evvatraI9Status;
            _i9ComplianceStatus = i9ComplianceStatus;

            AutomationId = "background_check_tutorial";

            _loadingPageService = DependencyService.Resolve<ILoadingPageService>();
            // Throws at construction if Resolve returns null, so the tap handlers use the
            // controller without further checks.
            _i9Controller = DependencyService.Resolve<II9Controller>()
                            ?? throw new ArgumentNullException(paramName: "i9Controller");

            NavigationPage.SetHasNavigationBar(this, false);
        }

        /// <summary>
        /// Declared async void because it overrides a void lifecycle method. The content is rebuilt
        /// on every appearance, so returning to this page re-reads the status from _tagDetails and
        /// creates fresh views with fresh handlers.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            await SetContentBasedBackgroundCheckStatus(_tagDetails.BackgroundCheckStatus);
        }

        /// <summary>
        /// Each case creates a new view and subscribes its button handlers before assigning it to
        /// Content. Only the default case navigates instead of setting content, so a status outside
        /// the listed ones pushes the consent form straight away.
        /// </summary>
        private async Task SetContentBasedBackgroundCheckStatus(BackgroundCheckStatus backgroundCheckStatus)
        {
            switch (backgroundCheckStatus)
            {
                case BackgroundCheckStatus.NotStarted:
                    NotStartedView notStartedView = new NotStartedView();
                    notStartedView.OnActionTapped += OnActionTapped;
                    Content = notStartedView;
                    break;

                case BackgroundCheckStatus.ClientPendingReview:
                case BackgroundCheckStatus.EvvatraPendingReview:
                case BackgroundCheckStatus.ClientPendingReviewSection2:
                    // The processing view's step comes from the I-9 status, not from the
                    // background check status; e.g. Section2EvvatraPendingReview gives
                    // Section2PendingReview.
                    ProcessingView processingView = new ProcessingView(ConvertToWorkflowStepType(_evvatraI9Status));
                    processingView.OnActionTapped += OnI9ActionTapped;
                    Content = processingView;
                    break;

                case BackgroundCheckStatus.EvvatraPendingSubmit:
                case BackgroundCheckStatus.ClientPendingSubmit:
                    EmailSentView emailSentView = new EmailSentView();
                    // Both buttons are wired here; the action returns to the compliance list and
                    // help opens the support page.
                    emailSentView.OnActionTapped += NavigateOnboardingScreen;
                    emailSentView.OnHelpTapped += NavigateToSupportPage;
                    Content = emailSentView;
                    break;

                case BackgroundCheckStatus.Inactive:
                    SupportView supportView = new SupportView();
                    supportView.OnActionTapped += NavigateOnboardingScreen;
                    Content = supportView;
                    break;

                default:
                    await NavigateToExternalCompliance();
                    break;
            }
        }

        /// <summary>
        /// Converts to workflow step type.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <returns>WorkFlowStepType.</returns>
        private WorkFlowStepType ConvertToWorkflowStepType(EvvatraI9Status status)
        {
            // The Evvatra and client variants of each review stage map to the same step. Submitted
            // and Reinstated count as approved, and Unknown or any other value falls to
            // InProgress.
            switch (status)
            {
                case EvvatraI9Status.EvvatraPendingReview:
                case EvvatraI9Status.ClientPendingReview:
                    return WorkFlowStepType.ClientPendingReview;
                case EvvatraI9Status.Section2EvvatraPendingReview:
                case EvvatraI9Status.ClientPendingReviewSection2:
                    return WorkFlowStepType.Section2PendingReview;
                case EvvatraI9Status.Submitted:
                case EvvatraI9Status.Reinstated:
                    return WorkFlowStepType.ClientApproved;
                default:
                    return WorkFlowStepType.InProgress;
            }
        }

        /// <summary>
        /// Entry into the I-9 flow from the processing view: shows a loading page, syncs the cached
        /// status, reads the saved step, pushes one page chosen by the branches below, then hides
        /// the loading page.
        /// </summary>
        private async void OnI9ActionTapped(object sender, EventArgs e)
        {
            await _loadingPageService.ShowLoadingPageAsync(CustomResourceManager.Instance.GetString("LoadingText"));

            EvvatraI9Status cachedEvvatraI9Status = await _i9Controller.GetCurrentCachedEvvatraI9StatusAsync();

            // An Unknown cache means nothing is stored yet, so the current status is stored and
            // treated as matching, which keeps any saved step.
            if (cachedEvvatraI9Status == EvvatraI9Status.Unknown)
            {
                await _i9Controller.UpdateCurrentCachedEvvatraI9Status(_evvatraI9Status);
                cachedEvvatraI9Status = _evvatraI9Status;
            }

            // A different cached status means the status moved since the step was saved, so the
            // step is reset to Unknown before the new status is cached; e.g. a cached
            // ClientPendingReview with current Submitted drops the saved step.
            if (cachedEvvatraI9Status != _evvatraI9Status)
            {
                await _i9Controller.UpdateI9CurrentStepAsync(I9CurrentI9PageEnum.Unknown);
                await _i9Controller.UpdateCurrentCachedEvvatraI9Status(_evvatraI9Status);
            }

            // Read after the possible reset above, so it is Unknown whenever the status changed.
            I9CurrentI9PageEnum currentI9PageEnum = await _i9Controller.GetI9CurrentStepAsync();

            // Branch order matters: Reinstated and Submitted win over any saved step, and a saved
            // Section1_Tutorial1 restarts the tutorial for every other status.
            if (_evvatraI9Status == EvvatraI9Status.Reinstated)
            {
                // Navigate to Compliance list
                await NavigateToNextPage(new CandidateJobCompliance(EventFlow.AddSSNCertified));
            }
            else if (_evvatraI9Status == EvvatraI9Status.Submitted)
            {
                // The Submitted status goes to the E-Verify waiting page whatever step was saved.
                await navigateToEVerifyPageAsync(currentI9PageEnum);
            }
            else if (_evvatraI9Status == EvvatraI9Status.Unknown ||
                     _evvatraI9Status == EvvatraI9Status.EvvatraPendingReview ||
                     (_evvatraI9Status == EvvatraI9Status.ClientPendingReview &&
                      currentI9PageEnum == I9CurrentI9PageEnum.Unknown) ||
                     currentI9PageEnum == I9CurrentI9PageEnum.Section1_Tutorial1)
            {
                // No hints back from backend, or starting fresh, so go to the Tutorials.
                await _i9Controller.UpdateI9CurrentStepAsync(I9CurrentI9PageEnum.Section1_Tutorial1);

                await NavigateToNextPage(new I9Tutorial1Page());
            }
            else
            {
                // Resume where we left off, as long as we have hints from the Store.
                await NavigateToNextPage(new I9WelcomeBackPage(currentI9PageEnum, _evvatraI9Status));
            }

            await _loadingPageService.HideLoadingPageAsync();
        }

        private async Task navigateToEVerifyPageAsync(I9CurrentI9PageEnum currentI9Page)
        {
            // Writes the step only when it differs, so the stored step is I9Submitted before the
            // waiting page opens.
            if (currentI9Page != I9CurrentI9PageEnum.I9Submitted)
            {
                await _i9Controller.UpdateI9CurrentStepAsync(I9CurrentI9PageEnum.I9Submitted);
            }

            // Pushes directly on Navigation rather than through NavigateToNextPage, unlike the
            // other routes on this page.
            await Navigation.PushAsync(new I9WaitingForEVerifyPage());
        }

        private async void OnActionTapped(object sender, EventArgs e)
        {
            await NavigateToExternalCompliance();
        }

        private async Task NavigateToExternalCompliance()
        {
            // Opens the consent form for this tag with the AddSSNCertified verification flow and
            // the workflow step given at construction; used by the not-started button and by the
            // status switch's default case.
            await NavigateToNextPage(
                new ConsentForm(
                    _tagDetails.TagId,
                    _tagDetails.TagType,
                    CandidateComplianceVerificationFlow.AddSSNCertified,
                    _currentFlow));
        }

        private async void NavigateToSupportPage(object sender, EventArgs e)
        {
            // Opens the support page with fixed strings naming this screen and its topic.
            await NavigateToNextPage(
                new CandidateSettings.Views.SupportPage(
                    false,
                    "Submit Background Check screen",
                    "Background Check & Skills Assessment"));
        }

        private async void NavigateOnboardingScreen(object sender, EventArgs e)
        {
            // Returns to the compliance list with the AddSSNCertified event flow; shared by the
            // email-sent and support views.
            await NavigateToNextPage(new CandidateJobCompliance(EventFlow.AddSSNCertified));
        }
    }
}
