/*
 * Drives the consent form page through its compliance workflow steps: paperwork, pre-onboarding
 * agreements, law notices and background-check disclosures. Each Set… method reconfigures the
 * shared page controls for one step and loads that step's document into the web view, resolving
 * executor URLs and SAS links through the view model. The next-button handlers mark the current
 * step Done on the server and record it locally. They then advance currentStepType via
 * vm.GetNextWorkFlowCompliance and either render the next step or leave the page when no step
 * remains. State shared across these calls lives in currentStepType, vm.WorkFlowsSteps,
 * vm.ESignature and vm.CopyRequested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;
using DraveRel.Controllers;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Helpers;
using DraveRel.Utilities;
using System.Diagnostics;
using Core;
using Core.Base;
using static Core.Common;
using I18N = DraveRel.Localize;

namespace DraveRel.UI.Profile.Views
{
	public partial class ConsentForm : BaseView
	{
        /// <summary>
        /// Completes the current paperwork step and moves to the next one. Nothing changes unless
        /// the status update returns true. On success the local compliance record is updated before
        /// currentStepType advances. When the next type is NONE the page is left instead of
        /// rendering another step.
        /// </summary>
        async Task HandleNextButtonForPaperworkFlow()
        {           
            try
            {
                isNavigationFinished = false;
                EnableDisableIndicator(true);                
                if (vm.WorkFlowsSteps != null)
                {
                    // The id is looked up from the step type, so it must be read before
                    // currentStepType is advanced below.
                    var stepId = vm.GetCurrentStepId(currentStepType); //Guid
                    // vm.ESignature is sent with the Done status; a false result leaves the
                    // current step and its UI as they are.
                    if (await vm.UpdateStatus(TagId, stepId, CandidateWorkflowStatus.Done, vm.ESignature))
                    {
                        vm.UpdateCandidateCompliance(TagId, stepId, CandidateWorkflowStatus.Done);
                        currentStepType = vm.GetNextWorkFlowCompliance(currentStepType);
                        if (currentStepType == WorkFlowStepType.NONE)
                        {
                            await NavigateBackToPreviousPage();
                            return;
                        }
                        // SetEmploymentPaperWorkFlow renders the page for the newly selected
                        // currentStepType.
                        await SetEmploymentPaperWorkFlow();
                    }
                }
            }
            catch (CandidateDisabledException ex)
            {
                // A disabled candidate gets an alert and is sent to the dashboard. The exception
                // is logged at Info level instead of going through HandleExceptionAlert.
                await DisplayAlert(Localize.GetString("res_cand_disabledAlertTitle"), Localize.GetString("res_cand_disabledAlertMessage"), Localize.GetString("res_cand_ok"));
                App.ActiveDashBoard();
                Logger.Log("ConsentForm HandleNextButtonForAgreementFlow- worker got disabled from Ops", ex, AppLogLevel.Info, ErrorInducedIn.API);
                return;
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
                return;
            }
            finally
            {
                // Runs on every exit, including the early returns, so the buttons disabled at the
                // start are enabled again.
                EnableDisableIndicator(false);
            }
        }
        #region Paper Work Flow
        /// <summary>
        /// Handbook acknowledgement step: fills four text labels and relabels the next button.
        /// Executors of the EMPPAPERWORK step are assigned to vm.Executers only when present, so a
        /// missing or empty list leaves the previous value in place.
        /// </summary>
        void SetPaperWorkPageWorkerHandbook()
        {
            main_content_grid.IsVisible = true;
            can_compliance_verification_content_label1.Text = Localize.GetString("res_cand_consent_form_handbook_text1");
            can_compliance_verification_content_label2.Text = Localize.GetString("res_cand_consent_form_handbook_text2");
            can_compliance_verification_content_label3.Text = Localize.GetString("res_cand_consent_form_handbook_text3");
            can_compliance_verification_content_label4.Text = Localize.GetString("res_cand_consent_form_handbook_text4");
            can_concent_form_next_btn.Text = Localize.GetString("res_btn_acknowledge").ToUpper();
            var executeUrl = GetComplianceExecutorUrls(WorkFlowStepType.EMPPAPERWORK);
            if (executeUrl != null && executeUrl.Count > 0)
            {
                vm.Executers = executeUrl;
            }
            EnableNextButton();
        }

        /// <summary>
        /// Shows the arbitration agreement for the current step. The step is found by id and its
        /// first executor is used, so the step must exist with at least one executor; otherwise
        /// Find yields null or First throws. The {candidateId} placeholder is filled from stored
        /// settings. Protected executors go through GetSASUrls, while others load the URL as it is.
        /// </summary>
        async Task SetPaperWorkPageArbitationAgreement()
        {
            main_content_grid.IsVisible = true;
            can_concent_form_next_btn.IsVisible = true;
            can_concent_form_next_btn.IsEnabled = true;
            can_conset_form_status_img.Source = "agreementstatus2.png";
            can_consent_form_webview.IsVisible = true;
            can_consent_form_date_signature_grid.IsVisible = true;
            can_consent_form_paper_work_handbook_grid.IsVisible = false;
            can_consent_form_webview.IsVisible = true;
            can_consent_form_type_label.Text = Localize.GetString("can_compliance_arbitration_head");
            can_concent_form_next_btn.Text = Localize.GetString("res_can_consent_form_agree_label").ToUpper();
            var currentStep = vm.GetCurrentStepId(currentStepType);
            if (!string.IsNullOrEmpty(currentStep))
            {
                var currentExecutor = vm.WorkFlowsSteps.Find(step => step.Id == currentStep).Executors.First();
                var dataUrl = currentExecutor.ExecutorUrl.Replace("{candidateId}", Settings.getSettings("candidateId"));
                List<string> sasData;
                if (currentExecutor.IsProtected)
                {
                    sasData = await GetSASUrls(new List<string> { dataUrl });
                }
                else
                {
                    sasData = new List<string> { dataUrl };
                }
                // GetSASUrls returns an empty list on failure, so nothing is loaded then; only the
                // first URL is ever used.
                if (sasData != null && sasData.Count > 0)
                {
                    LoadWebViewContent(currentExecutor.ExecutorId, sasData[0].Trim());
                }
            }
            EnableNextButton();
        }

        #endregion
        #region PreOnboarding Flow
        /// <summary>
        /// Pre-onboarding signing page. Common labels and visibility are set first, and the switch
        /// then overrides them per step type. Any type other than the two handled keeps only the
        /// common setup.
        /// </summary>
        async Task SetEmployeeSignAgreementPage(WorkFlowStepType workFlow)
        {
            main_content_grid.IsVisible = true;
            can_consent_form_type_label.Text = Localize.GetString("res_cand_consent_form_electronic_sign_optout_form");
            can_consent_form_webview.IsVisible = true;
            candi_settings_About_headingLabel_About.Text = Localize.GetString("res_cand_consent_form_sign_evvatra_page_head", string.Empty);
            vm.HelpReqScreenName = "Sign Evvatra Agrement Screen";
            can_conset_form_status_img.Source = "agreementstatus1.png";
            can_consent_form_date_signature_grid.IsVisible = true;
            can_consent_form_i9_verification_grid.IsVisible = false;
            can_consent_form_paper_work_handbook_grid.IsVisible = false;
            can_concent_form_next_btn.Text = Localize.GetString("res_can_consent_form_agree_label").ToUpper();
            switch (workFlow)
            {
                case WorkFlowStepType.EMPSIGNADIA:
                    can_consent_form_type_label.Text = Localize.GetString("res_can_consent_form_signature_label", string.Empty).ToUpper();
                    // Only the first resolved executor is loaded into the web view, keyed by its
                    // ExecutorId.
                    var emppaperworkLink = await GetExecutorUrl(GetComplianceExecutorUrls(WorkFlowStepType.EMPSIGNADIA));
                    if (emppaperworkLink != null && emppaperworkLink.Count > 0)
                    {
                        LoadWebViewContent(emppaperworkLink.ElementAt(0).Key, emppaperworkLink.ElementAt(0).Value.Trim());
                    }
                    break;
                case WorkFlowStepType.PREONBOARDING_MC:
                    var nextWorkFlowLabel = Localize.GetString("res_cd_jobcontract_workeragreementlabel");
                    can_conset_form_status_img.Source = "agreementstatus2.png";
                    can_concent_form_next_btn.Text = Localize.GetString("res_lbl_ESignature").ToUpper();
                    // The label falls back to the localized worker-agreement text when the current
                    // step is not in the list. A null item then makes GetIndexNumber return -2,
                    // because IndexOf gives -1.
                    var workFlowItem = vm.WorkFlowsSteps.Find(type => type.Type == currentStepType);
                    if (workFlowItem != null)
                    {
                        nextWorkFlowLabel = workFlowItem.Name ?? string.Empty;
                    }
                    var indexNumber = GetIndexNumber(workFlowItem);
                    can_consent_form_type_label.Text = GetStepNameLabel(nextWorkFlowLabel, indexNumber);
                    can_consent_form_date_signature_grid.ESignatureHeading = Localize.GetString("res_lbl_ESign").ToUpper() + " " + nextWorkFlowLabel.ToUpper();
                    var sasUrl = await GetMasterContractURL();
                    // The master contract has no executor id, so "0" is passed as the content id.
                    // An empty string is passed as the URL when no contract link is available.
                    LoadWebViewContent("0", sasUrl);
                    break;
            }
            EnableNextButton();
        }

        /// <summary>
        /// Renders an agreement step. With hasPopUp the step after currentStepType is shown; for
        /// steps [A, B, C] with current A it picks B. Without hasPopUp the current step itself is
        /// shown. If the current type is not in the list, SkipWhile consumes everything and nothing
        /// is rendered.
        /// </summary>
        async Task SetAgreementPage(bool hasPopUp)
        {
            if (vm.WorkFlowsSteps != null && vm.WorkFlowsSteps.Count > 0)
            {
                ComplianceWorkFlowStep nextWorkFlowItem = hasPopUp ? vm.WorkFlowsSteps.SkipWhile(type => type.Type != currentStepType).Skip(1).FirstOrDefault() : vm.WorkFlowsSteps.Find(type => type.Type == currentStepType);
                if (nextWorkFlowItem != null)
                {
                    var indexNumber = GetIndexNumber(nextWorkFlowItem);
                    var NextFlowItemName = nextWorkFlowItem.Name ?? string.Empty;
                    //This condition is hitting when BCAN is showing to worker in which it's name is coming as empty from API and hence index 0 always send.
                    if (indexNumber < 0)
                    {
                        Logger.Log($"{nameof(SetAgreementPage)} {NextFlowItemName}", NextFlowItemName, AppLogLevel.Debug, ErrorInducedIn.UI);
                        await NavigateBackToPreviousPage();
                        return;
                    }
                    // The agreement UI is already in place when SetExecutorUrl shows its BCAN copy
                    // dialog.
                    SetCandidateAgreementUI(NextFlowItemName, indexNumber);
                    await SetExecutorUrl(nextWorkFlowItem.Type);
                    EnableNextButton();
                }
            }
        }

        /// <summary>
        /// Loads the first executor's document for a step type. For BCAN the user is asked whether
        /// a copy is wanted. The answer stays in vm.CopyRequested until
        /// HandleNextButtonForAgreementFlow sends it with the status update and clears it.
        /// </summary>
        async Task SetExecutorUrl(WorkFlowStepType workFlowStepType)
        {
            var externalLink = await GetExecutorUrl(GetComplianceExecutorUrls(workFlowStepType));
            if (externalLink != null && externalLink.Count > 0)
            {
                var url = externalLink.ElementAt(0).Value;
                if (workFlowStepType == WorkFlowStepType.BCAN) 
                {
                    vm.CopyRequested = await DisplayAlert(string.Empty, Localize.GetString("res_cand_needCopyPopUp"), Localize.GetString("res_can_yes"), Localize.GetString("res_can_no"));
                    if (vm.CopyRequested && !string.IsNullOrEmpty(url))
                    {
                        // Inserts "_true" four characters before the end, so "doc.pdf" becomes
                        // "doc_true.pdf". Insert throws if the URL is shorter than four
                        // characters.
                        url = url.Insert(url.Length - 4, "_true");                        
                    }
                }
                else if (workFlowStepType == WorkFlowStepType.PREONBOARDING_MC)
                {
                    // The master contract link replaces the executor URL, but the first executor's
                    // id is still used as the content key.
                    url = await GetMasterContractURL();
                }
                LoadWebViewContent(externalLink.ElementAt(0).Key, url);
            }
        }
        /// <summary>
        /// Shared layout for agreement steps. nextFlowName must not be null, because ToUpper is
        /// called on it for the signature heading, even though GetStepNameLabel itself tolerates
        /// null.
        /// </summary>
        void SetCandidateAgreementUI(string nextFlowName, int indexNumber)
        {
            main_content_grid.IsVisible = true;
            can_consent_form_type_label.Text = GetStepNameLabel(nextFlowName, indexNumber);
            candi_settings_About_headingLabel_About.Text = Localize.GetString("res_lbl_Agreement");
            vm.HelpReqScreenName = "Sign Evvatra Agrement Screen";
            can_consent_form_webview.IsVisible = true;
            can_conset_form_status_img.Source = "agreementstatus2.png";
            can_consent_form_date_signature_grid.IsVisible = true;
            can_consent_form_i9_verification_grid.IsVisible = false;
            can_consent_form_paper_work_handbook_grid.IsVisible = false;
            can_concent_form_next_btn.Text = Localize.GetString("res_lbl_ESignature").ToUpper();
            can_consent_form_date_signature_grid.ESignature = vm.ESignature;
            can_consent_form_date_signature_grid.ESignatureHeading = Localize.GetString("res_lbl_ESign").ToUpper() + " " + nextFlowName.ToUpper();
        }

        /// <summary>
        /// Returns the first SAS link for the profile's master contract. It returns an empty string
        /// when the profile, the URL or the SAS lookup yields nothing.
        /// </summary>
        public async Task<string> GetMasterContractURL()
        {
            if (businessModel != null && businessModel.profileData != null && !string.IsNullOrWhiteSpace(businessModel.profileData.MasterContractUrl))
            {
                var sasData = await GetSASUrls(new List<string> { businessModel.profileData.MasterContractUrl });
                if (sasData != null && sasData.Count > 0)
                {
                    return sasData.FirstOrDefault();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds a label like "NAME (index/total)". The total is the step count minus 2 when
        /// stateCode is "CA" and minus 1 otherwise. With six steps, name "Handbook" and index 2, it
        /// gives "HANDBOOK (2/5)", or "HANDBOOK (2/4)" for "CA". A null name or stateCode gives an
        /// empty string.
        /// </summary>
        public string GetStepNameLabel(string NextFlowItemName, int indexNumber)
        {
            var FormLabel = string.Empty;
            if (NextFlowItemName != null && stateCode != null)
            {
                FormLabel = NextFlowItemName.ToUpper() + " (" + indexNumber.ToString() + "/" + ((stateCode.Equals("CA") ? vm.WorkFlowsSteps.Count - 2 : vm.WorkFlowsSteps.Count - 1).ToString()) + ")";
            }
            return FormLabel;
        }

        /// <summary>
        /// Counts positions from the second step: an item at list index 3 gives 2, the first item
        /// gives -1, and an item not in the list (or null) gives -2.
        /// </summary>
        public int GetIndexNumber(ComplianceWorkFlowStep nextWorkFlowItem)
        {
            return vm.WorkFlowsSteps.IndexOf(nextWorkFlowItem) - 1;
        }

        #endregion

        #region OnBoarding flow
        /// <summary>
        /// Shows the current step's name and description as a dialog. OK completes the step through
        /// the agreement flow, and Cancel leaves the page. The current step must be in the list,
        /// since notice is used without a null check.
        /// </summary>
        public async Task DisplayNoticesAboutLaws()
        {
            var notice = vm.WorkFlowsSteps.Find(type => type.Type == currentStepType);
            var isNext = await DisplayAlert(notice.Name, notice.Description, Localize.GetString("res_can_ok"), Localize.GetString("res_can_cancel"));
            if (!isNext)
            {
                await NavigateBackToPreviousPage();
            }
            else
            {
                await HandleNextButtonForAgreementFlow();
            }
        }
        #endregion
        #region Background checks
        //Background checks 
        async Task SetConsentFormPageConsumerDisclosure()
        {
            // First background-check page: hides the signature grid, enables the next button
            // directly instead of through EnableNextButton, then loads the FCRA executor document.
            main_content_grid.IsVisible = true;
            candi_settings_About_headingLabel_About.Text = Localize.GetString("res_cand_joboffer_complianceform_national_compliance_label");
            vm.HelpReqScreenName = "Submit Background Check screen";

            can_conset_form_status_img.Source = "consentformstatus1.png";
            can_consent_form_signature_grid.IsVisible = false;
            can_consent_form_type_label.Text = Localize.GetString("res_can_consent_form_disclosure_labe");
            can_concent_form_next_btn.IsVisible = true;
            can_concent_form_next_btn.IsEnabled = true;

            var externalLink = await GetExecutorUrl(GetComplianceExecutorUrls(WorkFlowStepType.FCRA));
            if (externalLink != null && externalLink.Count > 0)
            {
                LoadWebViewContent(externalLink.ElementAt(0).Key, externalLink.ElementAt(0).Value.Trim());
            }
        }
        async Task SetConsentFormPageInvestigativeDisclosure()
        {
            // Same layout as the consumer disclosure page, but with the investigative label,
            // status image and INVESTIGATIVE executor.
            main_content_grid.IsVisible = true;
            candi_settings_About_headingLabel_About.Text = Localize.GetString("res_cand_joboffer_complianceform_national_compliance_label");
            vm.HelpReqScreenName = "Submit Background Check screen";
            can_conset_form_status_img.Source = "consentformstatus2.png";
            can_consent_form_signature_grid.IsVisible = false;
            can_consent_form_type_label.Text = Localize.GetString("res_can_consent_form_investigative_disclosure_labe");
            can_concent_form_next_btn.IsVisible = true;
            can_concent_form_next_btn.IsEnabled = true;

            var externalLink = await GetExecutorUrl(GetComplianceExecutorUrls(WorkFlowStepType.INVESTIGATIVE));
            if (externalLink != null && externalLink.Count > 0)
            {
                LoadWebViewContent(externalLink.ElementAt(0).Key, externalLink.ElementAt(0).Value.Trim());
            }
        }

        async Task SetConsentFormPageAuthorization()
        {
            // The authorization page is the only disclosure page that shows the signature grid;
            // the next button is enabled after the BCKCHK document is requested.
            main_content_grid.IsVisible = true;
            candi_settings_About_headingLabel_About.Text = Localize.GetString("res_cand_joboffer_complianceform_national_compliance_label");
            vm.HelpReqScreenName = "Submit Background Check screen";
            can_conset_form_status_img.Source = "consentformstatus3.png";
            can_consent_form_signature_grid.IsVisible = true;
            can_consent_form_type_label.Text = Localize.GetString("res_can_consent_form_authorization_label");

            var externalLink = await GetExecutorUrl(GetComplianceExecutorUrls(WorkFlowStepType.BCKCHK));
            if (externalLink != null && externalLink.Count > 0)
            {
                LoadWebViewContent(externalLink.ElementAt(0).Key, externalLink.ElementAt(0).Value.Trim());
            }
            EnableNextButton();
        }

        void SetConsentFormPageConsentFormSubmission()
        {
            // Final background-check page: replaces the web view and signature grid with the
            // submission form, and greys the date-of-birth text and the SSN placeholder.
            can_consent_form_submit_backgroundForm.IsVisible = true;
            can_consent_form_signature_grid.IsVisible = false;
            can_consent_form_webview.IsVisible = false;
            candi_settings_About_headingLabel_About.Text = Localize.GetString("res_cand_joboffer_complianceform_national_compliance_label");
            vm.HelpReqScreenName = "Submit Background Check screen";
            can_concent_form_next_btn.Text = Localize.GetString("res_cand_jobmatches_pass_submit_text", string.Empty);
            can_concent_form_next_btn.IsEnabled = true;
            can_conset_form_status_img.Source = "consentformstatus4.png";
            cand_joboffer_complianceform_dobPicker.TextColor = Color.Silver;
            cand_joboffer_complianceform_ssnEntry.PlaceholderColor = Color.Silver;
            can_consent_form_type_label.Text = Localize.GetString("res_cand_consent_form_background_head");
        }

        public void SSNTappedIcon(object sender, EventArgs args)
        {
            // Lets a tap on the icon next to the SSN field move focus into the entry.
            cand_joboffer_complianceform_ssnEntry.Focus();
        }
        public void DateOfBirthTappedIcon(object sender, EventArgs args)
        {
            cand_joboffer_complianceform_dobPicker.Focus();
        }
        
        async void Handle_InfoImageTapp(object sender, EventArgs args)
        {
            // Shows the consumer report information text in a plain alert with a single OK button.
            await DisplayAlert(string.Empty, Localize.GetString("res_cand_joboffer_complianceform_consumerreport_info_label", string.Empty), Localize.GetString("res_can_ok", string.Empty));
        }

        #endregion

        /// <summary>
        /// Agreement counterpart of HandleNextButtonForPaperworkFlow. It skips the update when the
        /// current step has no id, and it also sends vm.CopyRequested. After success it clears that
        /// flag and locks the signature field, then advances and calls SetUIforSignAgreement.
        /// </summary>
        async Task HandleNextButtonForAgreementFlow()
        {
            try
            {
                EnableDisableIndicator(true);                
                isNavigationFinished = false;
                var stepId = vm.GetCurrentStepId(currentStepType); //Guid
                if (!string.IsNullOrEmpty(stepId))
                {                  
                    if (await vm.UpdateStatus(TagId, stepId, CandidateWorkflowStatus.Done, vm.ESignature, vm.CopyRequested))
                    {
                        vm.CopyRequested = false;
                        can_consent_form_date_signature_grid.IsSignatureNonEditable = true;
                        vm.UpdateCandidateCompliance(TagId, stepId, CandidateWorkflowStatus.Done);
                        currentStepType = vm.GetNextWorkFlowCompliance(currentStepType);
                        if (currentStepType == WorkFlowStepType.NONE)
                        {
                            await NavigateBackToPreviousPage();
                            return;
                        }
                        await SetUIforSignAgreement();
                    }
                }
            }
            catch(CandidateDisabledException ex)
            {
                await DisplayAlert(Localize.GetString("res_cand_disabledAlertTitle"), Localize.GetString("res_cand_disabledAlertMessage"), Localize.GetString("res_cand_ok"));
                App.ActiveDashBoard();
                Logger.Log("ConsentForm HandleNextButtonForAgreementFlow- worker got disabled from Ops", ex, AppLogLevel.Info, ErrorInducedIn.API);
                return;
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
                return;
            }
            finally
            {
                EnableDisableIndicator(false);
            }
        }

        /// <summary>
        /// Requests SAS links for the given URLs and returns them from vm.SASJobContractList. Null
        /// or empty input returns an empty list without a call. On failure the error is shown, the
        /// page is left and an empty list is returned. The finally block turns the loading
        /// indicator off and enables the buttons even when a caller had switched it on.
        /// </summary>
        public async Task<List<string>> GetSASUrls(List<string> dataUrls)
        {
            var SASUrls = new List<string>();
            try
            {
                EnableDisableIndicator(true);
                if (dataUrls != null && dataUrls.Count > 0)
                {
                    await vm.GetSASDocumentUrl(dataUrls);
                    // ToList builds a new list, so the returned list is separate from the view
                    // model's list object.
                    SASUrls = vm.SASJobContractList.Select(item => item).ToList();
                    return SASUrls;
                }
            }
            catch (Exception e)
            {
                Logger.Log("ConsentForm", e, AppLogLevel.Warn);
                await HandleExceptionAlert(e);
                await NavigateBackToPreviousPage();
            }
            finally
            {
                EnableDisableIndicator(false);
            }
            return SASUrls;
        }

        public async void ConsentFormBackButtonClicked(object sender, EventArgs args)
        {
            // Opens a new job compliance page, passing the ConsentForm event flow.
            await NavigateToNextPage(new JobOffers.Views.CandidateJobCompliance(EventFlow.ConsentForm));
        }
        public async void ConsentFormIssueButtonClicked(object sender, EventArgs args)
        {
            // Opens the support page with the onboarding-issue identifier.
            await NavigateToNextPage(new CandidateSettings.Views.SupportPage(false, "CandidateIssuewithOnboarding"));
        }

        /// <summary>
        /// Opens a paperwork document from a tapped link whose parameter is a ComplianceExecutor.
        /// An executor named "Worker Agreement", compared case-insensitively through ToUpper, is
        /// redirected to the profile's master contract and marked protected on the executor object
        /// itself. The loading page is hidden after the try/catch, so it closes after both success
        /// and a handled failure.
        /// </summary>
        async void Employee_PaperWork_link_Clicked(object sender, EventArgs e)
        {
            try
            {
                await _loadingPageService.ShowLoadingPageAsync("Loading...", 0);
                var executor = (e as TappedEventArgs).Parameter as ComplianceExecutor;
                if (businessModel != null && businessModel.profileData !=null && executor.ExecutorName != null && executor.ExecutorName.ToUpper() == "Worker Agreement".ToUpper())
                {
                    executor.ExecutorUrl = businessModel.profileData.MasterContractUrl;
                    executor.IsProtected = true;
                }
                var sasUrlData = await vm.GetExecuteUrl(executor);
                if (!string.IsNullOrEmpty(sasUrlData))
                {
                    await DependencyService.Resolve<IOpenDocumentController>().OpenDocument(sasUrlData, this.Navigation);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Employee_PaperWork_link_Clicked", ex, AppLogLevel.Debug, ErrorInducedIn.Document);
                await HandleExceptionAlert(ex);
            }
            await _loadingPageService.HideLoadingPageAsync();
        }

        /// <summary>
        /// Resolves each executor to a URL via vm.GetExecuteUrl, keyed by ExecutorId. Only the
        /// first executor has its {candidateId} placeholder filled from settings. A null or empty
        /// list returns null, and a repeated ExecutorId makes Dictionary.Add throw.
        /// </summary>
        async Task<Dictionary<string, string>> GetExecutorUrl(List<ComplianceExecutor> listComplianceExecutor)
        {
            if (listComplianceExecutor != null && listComplianceExecutor.Count > 0)
            {
                listComplianceExecutor[0].ExecutorUrl = listComplianceExecutor[0].ExecutorUrl.Replace("{candidateId}", Settings.getSettings("candidateId"));
            }
            Dictionary<string, string> executorIdUrlList = new Dictionary<string, string>();
            if (listComplianceExecutor != null && listComplianceExecutor.Count > 0)
            {                
                foreach (ComplianceExecutor item in listComplianceExecutor)
                {
                    var sasUrl = string.Empty;
                    sasUrl = await vm.GetExecuteUrl(item);
                    executorIdUrlList.Add(item.ExecutorId, sasUrl);
                }
                return executorIdUrlList;
            }
            return null;
        }

        /// <summary>
        /// Returns the executors of the first step whose type matches, or null when no step
        /// matches.
        /// </summary>
        List<ComplianceExecutor> GetComplianceExecutorUrls(WorkFlowStepType workFlowType)
        {
            return vm.WorkFlowsSteps.Where(s=>s.Type == workFlowType).Select(s=>s.Executors).FirstOrDefault();
        }

        /// <summary>
        /// Validate ESignature
        /// </summary>
        public bool ValidateSignature()
        {
            // ValidateESignature is evaluated again for each check. A result of -1 or -99 means
            // invalid, while 1 and any other result count as valid.
            if (ValidateESignature(vm.ESignature).Equals(-1))
            {
                return false;
            }
            else if (ValidateESignature(vm.ESignature).Equals(-99))
            {
                return false;
            }
            else if (ValidateESignature(vm.ESignature).Equals(1))
            {
                return true;
            }
            return true;
        }
        /// <summary>
        /// Ties the loading flag to the buttons. On true both the issue and next buttons are
        /// disabled; on false both are enabled, whatever their state was before.
        /// </summary>
        void EnableDisableIndicator(bool IsEnable)
        {
            vm.IsLoading = IsEnable;
            can_consent_form_issuebtn.IsEnabled = !IsEnable;
            can_concent_form_next_btn.IsEnabled = !IsEnable;
        }
        /// <summary>
        /// Shows and enables the next button; the step setup methods call it once their content has
        /// been requested.
        /// </summary>
        void EnableNextButton()
        {
            can_concent_form_next_btn.IsVisible = true;
            can_concent_form_next_btn.IsEnabled = true;
        }
    }
}
