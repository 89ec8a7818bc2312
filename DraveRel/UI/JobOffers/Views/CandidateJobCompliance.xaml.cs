/*
 * Shows a candidate's compliance items through CandidateJobComplianceVM and sends each tapped item
 * to the page that handles its tag type. The constructor resolves the loading-page and I-9
 * services, builds the view model from the event flow, and starts a looping indicator animation.
 * OnAppearing reloads the compliance list from the server each time the page is shown. Taps pass
 * through Handle_ComplianceListItemTapped, which uses the `tapped` flag to block re-entry, and
 * then reach HandleComplianceTapped, which switches on TagType. For the Everify tag it first
 * brings the cached I-9 status and stored I-9 step in line with the fresh status, and only then
 * picks a page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Core.Base;
using ImageCircle.Forms.Plugin.Abstractions;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.UI.JobOffers.Views;
using DraveRel.Candidate.UI.Profile.Views;
using DraveRel.Controller.Interfaces;
using DraveRel.Core;
using DraveRel.Services.Interfaces;
using DraveRel.UI.JobOffers.ViewModels;
using DraveRel.UI.Profile.Views;
using DraveRel.UI.Profile.Views.I9;
using DraveRel.UI.Profile.Views.SkillAssessment;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.JobOffers.Views
{
    public partial class CandidateJobCompliance : BaseView
    {
        /// <summary>
        /// Loading overlay, shown only in the Everify branch and hidden again there or in the catch
        /// blocks of HandleComplianceTapped.
        /// </summary>
        private readonly ILoadingPageService _loadingPageService;

        /// <summary>
        /// Flow passed to the constructor. It decides where Skip leads, and whether upload pages
        /// open in MyProfileFlow or in this flow with vm.JobCompliances.
        /// </summary>
        private readonly EventFlow flow;
        /// <summary>
        /// Re-entry guard for list taps. It is set while a tap is handled, cleared in that
        /// handler's finally block, and also cleared on each OnAppearing.
        /// </summary>
        private bool tapped = false;
        private readonly CandidateJobComplianceVM vm;
        /// <summary>
        /// Holds the cached I-9 status and the current I-9 step, which the Everify branch reads and
        /// writes.
        /// </summary>
        private readonly II9Controller _i9Controller;

        public CandidateJobCompliance(EventFlow eventFlow = EventFlow.MyProfileFlow)
        {
            // If Resolve returns null, the constructor throws, so the page never exists without
            // both services.
            _loadingPageService = DependencyService.Resolve<ILoadingPageService>() ?? throw new ArgumentNullException("loadingPageService");
            _i9Controller = DependencyService.Resolve<II9Controller>() ?? throw new ArgumentNullException("i9Controller");

            // InitializeComponent must run before the named XAML controls below, such as the
            // heading and indicator images, are used.
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // The same view model is the binding context and the `vm` field, so the handlers act
            // on the data the UI shows.
            BindingContext = vm = new CandidateJobComplianceVM(eventFlow);
            flow = eventFlow;
            // Screens shorter than 600 units get an 18-point heading; taller screens keep the size
            // set in XAML.
            if (App.ScreenHeight < 600)
            {
                cand_applycomplete_successapplied_heading.FontSize = 18;
            }

            vm.SetBindingsForUI(flow);
            // LoadIndicator is async void and is not awaited, so the constructor returns while the
            // animation is still running.
            LoadIndicator();
        }

        /// <summary>
        /// Runs 12 steps 300 ms apart, about 3.6 s in total, lighting one image yellow and the rest
        /// grey by i % 3. For example, i = 1, 4, 7 and 10 light the first image, and i = 3, 6, 9
        /// and 12 light the third. Errors are logged and not rethrown, and no caller can await the
        /// result.
        /// </summary>
        public async void LoadIndicator()
        {
            try
            {
                for (int i=1;i<13;i++)
                {
                    if(i%3==1)
                    {
                        can_applycomplete_img1.Source = "applyindicatoryellow.png";
                        can_applycomplete_img2.Source = "applyindicatorgrey.png";
                        can_applycomplete_img3.Source = "applyindicatorgrey.png";
                    }
                    else if (i % 3 == 2)
                    {
                        can_applycomplete_img1.Source = "applyindicatorgrey.png";
                        can_applycomplete_img2.Source = "applyindicatoryellow.png";
						can_applycomplete_img3.Source = "applyindicatorgrey.png";
                    }
                    else
                    {
                        can_applycomplete_img1.Source = "applyindicatorgrey.png";
                        can_applycomplete_img2.Source = "applyindicatorgrey.png";
						can_applycomplete_img3.Source = "applyindicatoryellow.png";
					}
					await Task.Delay(300);
				}
                // After the loop the third image is still yellow from step 12. It is greyed, then
                // the images fill in order 1, 2, 3 at 300 ms intervals, ending with all three
                // yellow.
                can_applycomplete_img3.Source = "applyindicatorgrey.png";
                can_applycomplete_img1.Source = "applyindicatoryellow.png";
				await Task.Delay(300);
				can_applycomplete_img2.Source = "applyindicatoryellow.png";
				await Task.Delay(300);
				can_applycomplete_img3.Source = "applyindicatoryellow.png";
                
            }
            catch(Exception ex)
            {
                Logger.Log("CandidateJobCompliance_Indicator_Animation", ex, Utilities.AppLogLevel.Error);
            }
        }


        /// <summary>
        /// Also runs when the user returns from a page pushed by a tap, so the list reflects any
        /// progress made there.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                vm.IsBusy = true;
                // Clears the tap guard so a returning user can tap again.
                tapped = false;
				// If this throws, the next line is skipped. The general catch sets IsBusy back to
				// false, while the disabled-candidate catch leaves the page for the dashboard.
				await vm.GetComplianceFromServer(flow);
				vm.IsBusy = false;
			}
            catch (CandidateDisabledException cde)
            {
                // A disabled candidate sees an alert, is switched to the dashboard, and the event
                // is logged as client side.
                await DisplayAlert(Localize.GetString("res_cand_disabledAlertTitle"),
                            Localize.GetString("res_cand_disabledAlertMessage"),
                               Localize.GetString("res_cand_ok"));
                App.ActiveDashBoard();

                Logger.Log("CandidateJobCompliance OnAppearing - when worker got disabled from Ops", cde, Utilities.AppLogLevel.Error, Utilities.ErrorInducedIn.Client_Side);
            }
            catch (Exception e)
            {
                vm.IsBusy = false;
                Logger.Log("CandidateJobCompliance_OnAppearing", e, Utilities.AppLogLevel.Error);
                await HandleExceptionAlert(e);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        /// <summary>
        /// Expects the tap parameter to be a ComplianceListTemplate. Any failure, including a
        /// parameter of another type, is logged and swallowed, and the guard is still released in
        /// finally.
        /// </summary>
        public async void Handle_ComplianceListItemTapped(object sender, EventArgs args)
        {
            if (!tapped)
            {
                try
                {
                    tapped = true;
                    TappedEventArgs eventArgs = args as TappedEventArgs;
					ComplianceListTemplate tagDetails = eventArgs.Parameter as ComplianceListTemplate;
					// Disabled items open nothing. Clearing SelectedItem stops the row from
					// staying highlighted.
					if (tagDetails.IsEnabled)
					{
						await HandleComplianceTapped(tagDetails);
					}
					else
					{
						cand_profile_compliance_list.SelectedItem = null;
					}
				}
                catch (Exception ignored)
                {
                    Logger.Log("Ignored Exception", ignored, Utilities.AppLogLevel.Error);
                }
                finally
                {
                    tapped = false;
                }
            }
        }

        /// <summary>
        /// Fetches the current workflow step first for every tag, because several target pages take
        /// it. The catch blocks hide the overlay with no delay, so a failure after
        /// ShowLoadingPageAsync does not leave it on screen. A disabled candidate is then sent to
        /// the dashboard, while other errors show an alert and clear IsBusy.
        /// </summary>
        private async Task HandleComplianceTapped(ComplianceListTemplate tagDetails)
        {
            try
            {
                bool verification;
                EvvatraI9Status evvatraI9Status;
                CandidateComplianceStatus cached_i9_status;
                WorkFlowStepType currentWorkFlow = await vm.GetCurrentWorkFlowStep(tagDetails.TagId);
                switch (tagDetails.TagType)
                {
                    case TagTypes.Everify:
                        // Reads both the fresh status and the last cached one so that a change can
                        // be detected.
                        evvatraI9Status = await _i9Controller.GetEvvatraI9StatusAsync();
                        EvvatraI9Status cachedEvvatraI9Status = await _i9Controller.GetCurrentCachedEvvatraI9StatusAsync();

                        // A cached NeverVerified value is overwritten with the fresh status. The
                        // comparison below then sees no change, and the stored step is left alone
                        // on this pass.
                        if (cachedEvvatraI9Status == EvvatraI9Status.NeverVerified)
                        {
                            await _i9Controller.UpdateCurrentCachedEvvatraI9Status(evvatraI9Status);
                            cachedEvvatraI9Status = evvatraI9Status;
                        }
                        // From here the overlay stays up until the end of this case, where it is
                        // hidden with a 500 ms delay, or until a catch block hides it.
                        await _loadingPageService.ShowLoadingPageAsync(DraveRel.Resources.CustomResourceManager.Instance.GetString("LoadingText"));
                        // When the status has changed, the new status is cached and the step is
                        // moved. DocumentsExpired or Verified go to Section2_Tutorial1,
                        // ReverificationRequired or VerificationFailure go to I9Submitted, and any
                        // other status goes to Section1_EmployeeInfo. For example, cached Verified
                        // with fresh VerificationFailure sets the step to I9Submitted.
                        if (cachedEvvatraI9Status != evvatraI9Status)
                        {
                            await _i9Controller.UpdateCurrentCachedEvvatraI9Status(evvatraI9Status);
                            switch (evvatraI9Status)
                            {
                                case EvvatraI9Status.DocumentsExpired:
                                case EvvatraI9Status.Verified:
                                    await _i9Controller.UpdateI9CurrentStepAsync(Enums.I9CurrentI9PageEnum.Section2_Tutorial1);
                                    break;
                                case EvvatraI9Status.ReverificationRequired:
                                case EvvatraI9Status.VerificationFailure:
                                    await _i9Controller.UpdateI9CurrentStepAsync(Enums.I9CurrentI9PageEnum.I9Submitted);
                                    break;
                                default:
                                    await _i9Controller.UpdateI9CurrentStepAsync(Enums.I9CurrentI9PageEnum.Section1_EmployeeInfo);
                                    break;
                            }
                        }

                        // candidate_id_time joins the candidate id, an underscore and the current
                        // UTC time string.
                        LogAnalyticsEvents("i9_verification", new Dictionary<string, string> { { "phone_number", ProfileService.Instance().GetPhoneNo() }, { "email_id", ProfileService.Instance().GetEmail() }, { "candidate_id", Helpers.Settings.getSettings("candidateId") }, { "candidate_id_time", Helpers.Settings.getSettings("candidateId") + "_" + DateTime.UtcNow.ToString() } });



                        // The step is read after the updates above, so navigation uses the value
                        // just stored.
                        Enums.I9CurrentI9PageEnum currentPage = await _i9Controller.GetI9CurrentStepAsync();
                        // Order matters here. An E-Verify workflow step wins whatever the status.
                        // Next come the fresh-start statuses, including
                        // VerificationOrOpsIssueActionNeeded only while the step is
                        // Section1_Tutorial1. Everything else resumes through I9WelcomeBackPage.
                        if (currentWorkFlow == WorkFlowStepType.CandidateEmployeeEVerify)
                        {
                            await navigateToEVerifyPageAsync(currentPage);
                        }
                        else if (evvatraI9Status == EvvatraI9Status.NeverVerified
                            || evvatraI9Status == EvvatraI9Status.ReverificationRequested
                            || (evvatraI9Status == EvvatraI9Status.VerificationOrOpsIssueActionNeeded && currentPage == Enums.I9CurrentI9PageEnum.Section1_Tutorial1))
                        {
                            // A fresh start marks the I-9 workflow step InProgress, clears the
                            // cached I-9 details and resets the step to Section1_Tutorial1 before
                            // opening the first tutorial page.
                            string stepIdI9 = await _i9Controller.GetI9WorkflowStep(tagDetails.TagId);
                            await vm.UpdateStatus(tagDetails.TagId, stepIdI9, Utilities.CandidateWorkflowStatus.InProgress);
                            ProfileService.Instance().ClearI9CacheDetails();
                            await _i9Controller.UpdateI9CurrentStepAsync(Enums.I9CurrentI9PageEnum.Section1_Tutorial1);
                            await NavigateToNextPage(new I9Tutorial1Page());
                        }
                        else
                        {
                            await NavigateToNextPage(new I9WelcomeBackPage(currentPage, evvatraI9Status));
                        }
                        await _loadingPageService.HideLoadingPageAsync(500);
                        break;
                    case TagTypes.ADIAI9:
                        LogAnalyticsEvents("evvatra_agreement", new Dictionary<string, string> { { "phone_number", ProfileService.Instance().GetPhoneNo() }, { "email_id", ProfileService.Instance().GetEmail() }, { "candidate_id", Helpers.Settings.getSettings("candidateId") } });
                        await NavigateToNextPage(new ConsentForm(tagDetails.TagId, tagDetails.TagType, CandidateComplianceVerificationFlow.ADIAI9, currentWorkFlow));
                        break;
                    case TagTypes.ADPI9:
                        // The TagTypes value is converted to CandidateComplianceVerificationFlow
                        // through its integer, so the two enums must share numeric values for
                        // ADPI9 and BackgroundCheck.
                        await NavigateToNextPage(new ConsentForm(tagDetails.TagId, tagDetails.TagType, (CandidateComplianceVerificationFlow)(int)TagTypes.ADPI9, currentWorkFlow));
                        break;
                    case TagTypes.BackgroundCheck:
                        LogAnalyticsEvents("background_check", new Dictionary<string, string> { { "phone_number", ProfileService.Instance().GetPhoneNo() }, { "email_id", ProfileService.Instance().GetEmail() }, { "candidate_id", Helpers.Settings.getSettings("candidateId") } });
                        // Background checks have three routes. The SkillSet category goes to
                        // diploma upload. Items with any I-9 or E-Verify workflow step go to a
                        // status page. All others go to the tutorial or the consent form.
                        if (tagDetails.Category == CategoryType.SkillSet)
                        {
                            // Profile, registration and cookie flows open the upload page in
                            // MyProfileFlow without a job list. Other flows mark the EOC entry
                            // whose Code matches as Tapped and pass the whole list on.
                            if (flow == EventFlow.MyProfileFlow || flow == EventFlow.RegistrationFlow || flow == EventFlow.CookieFlow)
                            {
                                await NavigateToNextPage(new UploadDiplomaName(EventFlow.MyProfileFlow));
                            }
                            else
                            {
                                if (vm.JobCompliances != null)
                                    vm.JobCompliances.Find(Y => Y.TagType == WorkFlowStepType.CandidateEmployeeEOC && Y.Code == tagDetails.Code).Tapped = true;
                                await NavigateToNextPage(new UploadDiplomaName(flow, vm.JobCompliances));
                            }
                        }
                        else if (tagDetails.WorkFlowSteps != null && tagDetails.TagType == TagTypes.BackgroundCheck
                            && tagDetails.WorkFlowSteps.Any(Y => Y.Type == WorkFlowStepType.CandidateEmployeeI9Resolution
                                                       || Y.Type == WorkFlowStepType.CandidateEmployeeEVerifyResolution
                                                       || Y.Type == WorkFlowStepType.CandidateEmployeeI9
                                                       || Y.Type == WorkFlowStepType.CandidateEmployeeEVerify))
                        {
                            verification = await vm.CheckFormI9FilledStatus(tagDetails.TagId);
                            // The status page receives the type of the first workflow step in the
                            // list, which need not be the I-9 or E-Verify step that matched above.
                            await NavigateToNextPage(new ComplianceStatusInfoPage(tagDetails.TagId, TagTypes.BackgroundCheck, tagDetails.WorkFlowSteps.FirstOrDefault().Type, verification));
                        }
                        else if (tagDetails.TagType == TagTypes.BackgroundCheck)
                        {
                            // The background-check status decides between the tutorial page, which
                            // also needs the fresh and cached I-9 statuses, and the consent form.
                            if (BackgroundCheckPage.TutorialAvailable(tagDetails.BackgroundCheckStatus))
                            {
                                // Without an Everify entry in vm.Compliances, the cached I-9
                                // status falls back to its default value.
                                ComplianceModel i9TagDetails = vm.Compliances.FirstOrDefault(c => c.TagType == TagTypes.Everify);
                                evvatraI9Status = await _i9Controller.GetEvvatraI9StatusAsync();
                                cached_i9_status = i9TagDetails != null ? vm.GetI9Status(i9TagDetails.TagId) : default(CandidateComplianceStatus);
                                await NavigateToNextPage(new BackgroundCheckPage(tagDetails, currentWorkFlow, evvatraI9Status, cached_i9_status));
                            }
                            else
                            {
                                await NavigateToNextPage(new ConsentForm(tagDetails.TagId, tagDetails.TagType, (CandidateComplianceVerificationFlow)(int)TagTypes.BackgroundCheck, currentWorkFlow));
                            }
                        }
                        break;
                    case TagTypes.Photo:
                        // Photo uses the same flow split as diploma upload, marking the
                        // CandidateEmployeePhoto entry before passing the list.
                        if (flow == EventFlow.MyProfileFlow || flow == EventFlow.RegistrationFlow || flow == EventFlow.CookieFlow)
                        {
                            await NavigateToNextPage(new UploadPhoto(EventFlow.MyProfileFlow));
                        }
                        else
                        {
                            if (vm.JobCompliances != null)
                                vm.JobCompliances.Find(Y => Y.TagType == WorkFlowStepType.CandidateEmployeePhoto).Tapped = true;
                            await NavigateToNextPage(new UploadPhoto(flow, vm.JobCompliances));
                        }
                        break;
                    case TagTypes.CV:
                        // CV follows the same pattern, marking the CandidateEmployeeCV entry.
                        if (flow == EventFlow.MyProfileFlow || flow == EventFlow.RegistrationFlow || flow == EventFlow.CookieFlow)
                        {
                            await NavigateToNextPage(new UploadCV(EventFlow.MyProfileFlow));
                        }
                        else
                        {
                            if (vm.JobCompliances != null)
                                vm.JobCompliances.Find(Y => Y.TagType == WorkFlowStepType.CandidateEmployeeCV).Tapped = true;
                            await NavigateToNextPage(new UploadCV(flow, vm.JobCompliances));
                        }
                        break;
                    case TagTypes.OverseasVettingWorkflow:
                        // Overseas vetting uses the same route as a SkillSet background check,
                        // matching the EOC entry by Code.
                        if (flow == EventFlow.MyProfileFlow || flow == EventFlow.RegistrationFlow || flow == EventFlow.CookieFlow)
                        {
                            await NavigateToNextPage(new UploadDiplomaName(EventFlow.MyProfileFlow));
                        }
                        else
                        {
                            if (vm.JobCompliances != null)
                                vm.JobCompliances.Find(Y => Y.TagType == WorkFlowStepType.CandidateEmployeeEOC && Y.Code == tagDetails.Code).Tapped = true;
                            await NavigateToNextPage(new UploadDiplomaName(flow, vm.JobCompliances));
                        }
                        break;
                    case TagTypes.EntryInterview:
                        LogAnalyticsEvents("schedule_interview", new Dictionary<string, string> { { "phone_number", ProfileService.Instance().GetPhoneNo() }, { "email_id", ProfileService.Instance().GetEmail() }, { "candidate_id", Helpers.Settings.getSettings("candidateId") } });
                        // The interview step id comes synchronously from the view model.
                        // NavigateToScheduleInterviewPage then picks the page from the interview
                        // status.
                        string Intwstep = vm.GetI9WorkflowStep(tagDetails.TagId);
                        await NavigateToScheduleInterviewPage(tagDetails.TagId, Intwstep);

                        break;
                    // Other tag types open nothing, and the caller's finally block still releases
                    // the tap guard.
                    default:
                        break;
                }
            }
            catch (CandidateDisabledException cde)
            {
                await _loadingPageService.HideLoadingPageAsync(0);
                await DisplayAlert(Localize.GetString("res_cand_disabledAlertTitle"),
                            Localize.GetString("res_cand_disabledAlertMessage"),
                               Localize.GetString("res_cand_ok"));
                App.ActiveDashBoard();

                Logger.Log("CandidateJobCompliance HandleComplanceTapped - worker got disabled from Ops", cde, Utilities.AppLogLevel.Error, Utilities.ErrorInducedIn.Client_Side);
            }
            catch (Exception ex)
            {
                Logger.Log("CandidateJobCompliance HandleComplanceTapped", ex, Utilities.AppLogLevel.Error);
                await _loadingPageService.HideLoadingPageAsync(0);
                await HandleExceptionAlert(ex);
                vm.IsBusy = false;
            }
        }

        /// <summary>
        /// Makes sure the stored step is I9Submitted before showing the waiting page, writing it
        /// only when it differs. This is the one route here that pushes through
        /// Navigation.PushAsync directly.
        /// </summary>
        private async Task navigateToEVerifyPageAsync(Enums.I9CurrentI9PageEnum currentI9Page)
        {

            if (currentI9Page != Enums.I9CurrentI9PageEnum.I9Submitted)
            {
                await _i9Controller.UpdateI9CurrentStepAsync(Enums.I9CurrentI9PageEnum.I9Submitted);
            }
            await Navigation.PushAsync(new I9WaitingForEVerifyPage());
        }

        /// <summary>
        /// Ignored while IsBusy. MatchedOfferFlow goes to the dashboard when no matched offers
        /// remain and to the job offers card otherwise. MyJobsFlow pops to the root,
        /// OffersFilterFlowMap and CookieFlow go back one page, and every other flow goes to the
        /// dashboard.
        /// </summary>
        private async void Handle_SkipClicked(object sender, EventArgs e)
        {
            if (vm.IsBusy)
                return;
            switch (flow)
            {
                case EventFlow.MatchedOfferFlow:
                    if (JobOfferService.Instance().GetMatchedOfferCount() == 0)
                        App.ActiveDashBoard();
                    else
                        App.SetJobOffersCard();
                    break;
                case EventFlow.OffersFilterFlow:
                    App.ActiveDashBoard();
                    break;
                case EventFlow.MyJobsFlow:
                    await NavigateToRootPage();
                    break;
                case EventFlow.RegistrationFlow:
                    App.ActiveDashBoard();
                    break;
                case EventFlow.OffersFilterFlowMap:
                case EventFlow.CookieFlow:
                    await NavigateBackToPreviousPage();
                    break;
                default:
                    App.ActiveDashBoard();
                    break;
            }
        }

        /// <summary>
        /// Returning true consumes the hardware back button, so the user leaves only through Skip
        /// or the pages opened from the list.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        private async void Handle_InfoTapped(object sender, EventArgs args)
        {
            // Requirements open only when the compliance list exists and has at least one item.
            if (vm.Compliances != null && vm.Compliances.Count() > 0)
            {
                await NavigateToNextPage(new ComplianceRequirements(vm.TagDescriptionList(), ComplianceRequirementScreen.All));
            }
        }

        public async void CandidateComplianceIssueButtonClicked(object sender, EventArgs args)
        {
            await NavigateToNextPage(new CandidateSettings.Views.SupportPage(false, "Candidate Job Complaince Screen", false));
        }
        /// <summary>
        /// Assigned opens QuestionnaireStart, and InProgress opens AutonomousInterviewPage.
        /// Scheduled opens QuestionnaireFlow, Submitted opens the submitted stepper, and Noshow
        /// opens the all-set stepper with PlannedDate. Any other status navigates nowhere. If a
        /// navigation throws, IsBusy is cleared by HandleComplianceTapped's catch instead of the
        /// last line here.
        /// </summary>
        private async Task NavigateToScheduleInterviewPage(string tagId, string stepId)
        {
            vm.IsBusy = true;
            var status = vm.GetInterviewWorkflowStatus();
            if (status == Utilities.CandidateWorkflowStatus.Assigned || status == Utilities.CandidateWorkflowStatus.InProgress)
            {
                if (status.Equals(Utilities.CandidateWorkflowStatus.Assigned))
                {
                    await NavigateToNextPage(new QuestionnaireStart(tagId, stepId));
                }
                else
                {
                    // Both loads are awaited in order, so they finish before the interview page is
                    // created.
                    await ProfileService.Instance().GetInterviewQuestionnaire();
                    await ProfileService.Instance().GetAllSubmittedQuestionsFromCache();
                    await NavigateToNextPage(new AutonomousInterviewPage(tagId, stepId));
                }
            }
            else if (status == Utilities.CandidateWorkflowStatus.Scheduled)
            {
                await NavigateToNextPage(new QuestionnaireFlow());
            }
            else if (status == Utilities.CandidateWorkflowStatus.Submitted)
            {
                await NavigateToNextPage(new QuestionnaireSubmittedStepper());
            }
            else if (status == Utilities.CandidateWorkflowStatus.Noshow)
            {
                await NavigateToNextPage(new QuestionnaireAllSetStepper(vm.PlannedDate));
            }
            vm.IsBusy = false;
        }
    }
}
