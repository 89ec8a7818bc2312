/*
 * Shows one step of a candidate compliance workflow (agreements, I-9 verification, employment
 * paperwork or background-check consent) in a single page with a web view and a Next button. The
 * constructor binds a ConsentFormVM and hooks the web view's Navigated and Navigating events.
 * OnAppearing loads the compliance data, then branches on the verification flow and the current
 * step type to configure the layout. The isNavigationFinished and currentLoadedUrl fields are
 * shared by the web view handlers: links to other URLs are opened in the system browser only after
 * the current document has finished loading. NextButtonClicked records the step's status, then
 * either rebuilds the page for the next step or navigates away.
 */
using Core;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.Services.Interfaces;
using DraveRel.UI.JobOffers.Views;
using DraveRel.UI.Profile.ViewModels;
using DraveRel.Utilities;
using System;
using System.Net;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Candidate.Models;

namespace DraveRel.UI.Profile.Views
{
    public partial class ConsentForm : BaseView
    {
        private ConsentFormVM vm;
        private string TagId;
        private TagTypes externalComplianceType;
        private CandidateComplianceVerificationFlow verificationFlow;
        /// <summary>
        /// Gate for sending links to the system browser. It is false until the web view raises
        /// Navigated, and it is reset whenever a new document is about to load.
        /// </summary>
        private bool isNavigationFinished;
        /// <summary>
        /// Step shown by the page; the background-check flow reassigns it as each step is agreed.
        /// </summary>
        private WorkFlowStepType currentStepType;
        private ActiveDashboardModel businessModel;
        /// <summary>
        /// Taken from the dashboard profile address on appearing; it keeps its earlier value when
        /// the profile or address is missing.
        /// </summary>
        private string stateCode;

        private readonly ILoadingPageService _loadingPageService;
        /// <summary>
        /// URL most recently passed to LoadWebViewContent. Navigation to exactly this URL stays
        /// inside the web view so the document itself can load.
        /// </summary>
        private string currentLoadedUrl = string.Empty;
        public ConsentForm(string TagId, TagTypes externalCompliance, CandidateComplianceVerificationFlow candVerificationFlow, WorkFlowStepType currentWorkFlow)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            vm = new ConsentFormVM(TagId, candVerificationFlow);
            BindingContext = vm;
            this.TagId = TagId;
            // Today's date, rendered with the date format configured for the country.
            vm.TodayDate = global::Core.Common.GetFormattedDateLanguage(UtilMethods.ConvertDateToFormat_DateFormat_dd_MMM_yyyy(
                DraveRel.Candidate.Business.DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.currentDateFormat)), DateTime.Now);
            externalComplianceType = externalCompliance;
            verificationFlow = candVerificationFlow;
            // The content grid takes 65% of the screen height, e.g. 800 gives 520; the I-9 layout
            // later raises this to 72%.
            var expectedHeightDouble = App.ScreenHeight * 0.65;
            can_consent_form_content_grid.HeightRequest = expectedHeightDouble;
            can_consent_form_backbtn.IsVisible = true;
            // The indicator stays on until the first Navigated event or the end of OnAppearing,
            // whichever hides it first.
            EnableDisableIndicator(true);
            can_consent_form_webview.Navigated += (sender, e) =>
            {
                LoadedWebView();
            };
            SetURLClicked();
            currentStepType = currentWorkFlow;
            _loadingPageService = DependencyService.Resolve<ILoadingPageService>();
        }

        /// <summary>
        /// async void override, so every failure is caught here and shown as an alert instead of
        /// escaping to the caller.
        /// </summary>
        protected async override void OnAppearing()
        {
            try
            {
                // Reset so that navigations raised while the step's document reloads are not
                // diverted to the browser.
                isNavigationFinished = false;
                EnableDisableIndicator(true);
                base.OnAppearing();
                // Compliance data is loaded before the per-flow setup below, which reads from it
                // (e.g. the workflow step count for paperwork).
                await vm.LoadMasterComplianceAsync(TagId);
                
                businessModel = ActiveCandidateDashboardService.Instance().GetDataFromBusiness();
                if (businessModel != null && businessModel.profileData != null && businessModel.profileData.FormattedAddress != null)
                {
                    stateCode = businessModel.profileData.FormattedAddress.StateCode;
                }

                switch (verificationFlow)
                {
                    case CandidateComplianceVerificationFlow.CanVerifyAgreements:
                        LogFirebaseScreenName(CustomScreenNames.ConsentForm.ToString());
                        // Copies the stored signature only when it is not blank, so an empty
                        // stored value never overwrites the bound one.
                        if (!string.IsNullOrWhiteSpace(vm.GetESignature()))
                        {
                            vm.ESignature = vm.GetESignature();
                        }
                        await SetUIforSignAgreement();
                        break;
                    case CandidateComplianceVerificationFlow.CanVerifyI9:
                        // The I-9 setup is synchronous and changes no status; status is recorded
                        // only when Next is tapped.
                        SetUIforI9EVerify();
                        break;
                    case CandidateComplianceVerificationFlow.CanVerifyPaperwork:
                        LogFirebaseScreenName(CustomScreenNames.EmploymentPaperWorkForm.ToString());
                        await SetUIforEmploymentPaperWork();
                        EnableDisableIndicator(false);
                        break;
                    case CandidateComplianceVerificationFlow.CanVerifyBackgroundChecks:
                        LogFirebaseScreenName(CustomScreenNames.BackgroundConsentForm.ToString());
                        vm.CheckIfCopyRequested(TagId);
                        await SetUIforBackgroundCheck();
                        EnableDisableIndicator(false);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
            }
            finally
            {
                // Runs on success and on failure alike, so the indicator never stays on after the
                // page has been set up.
                EnableDisableIndicator(false);
            }
        }

        private void SetURLClicked()
        {
            this.can_consent_form_webview.Navigating += (sender, e) =>
            {
                OpenURLInBrowser(e);
            };
        }
        /// <summary>
        /// Runs for every web view navigation. Before the first load finishes, or for the currently
        /// loaded URL, it does nothing and the web view proceeds. Any other URL is opened
        /// externally and the in-page navigation is cancelled. A relative URL makes the Uri
        /// constructor throw, so the error is logged and the navigation is not cancelled.
        /// </summary>
        private void OpenURLInBrowser(WebNavigatingEventArgs e)
        {
            if (isNavigationFinished && !string.Equals(currentLoadedUrl, e.Url))
            {
                try
                {
                    Launcher.OpenAsync(new Uri(e.Url));
                    e.Cancel = true;
                }
                catch (Exception ex)
                {
                    Logger.Log("OpenURLInBrowser", ex);
                }
            }
        }
        public void LoadedWebView()
        {
            EnableDisableIndicator(false);
            isNavigationFinished = true;
        }

        #region--------------------------Sign Agreement Page Flow--------------------

        /// <summary>
        /// BackgroundVerification and EmploymentVerification share one path, and only
        /// BackgroundVerification makes the signature editable. GovernmentDelaration also shows the
        /// law notices after its page is set, and every other step gets the plain agreement page.
        /// </summary>
        private async Task SetUIforSignAgreement()
        {
            switch (currentStepType)
            {
                case WorkFlowStepType.BackgroundVerification:
                case WorkFlowStepType.EmploymentVerification:
                    if (WorkFlowStepType.BackgroundVerification.Equals(currentStepType))
                    {
                        can_consent_form_date_signature_grid.IsSignatureNonEditable = false;
                    }
                    await SetEmployeeSignAgreementPage(currentStepType);
                    break;
                case WorkFlowStepType.GovernmentDelaration:
                    await SetAgreementPage(true);
                    await DisplayNoticesAboutLaws();
                    break;
                default:
                    await SetAgreementPage(false);
                    break;
            }

        }

        #endregion

        #region-----------------------------I-9 E-Verify Flow----------------------

        /// <summary>
        /// The main content is hidden and the grid rows are re-proportioned: row 1 collapses to 0*,
        /// and rows 2 and 3 take 0.1* and 0.72* against the remaining star rows. The content grid
        /// gets 72% of the screen height, e.g. 800 gives 576.
        /// </summary>
        private void SetUIforI9EVerify()
        {
            main_content_grid.IsVisible = false;
            can_concent_form_next_btn.IsVisible = true;
            candi_settings_About_headingLabel_About.Text = Localize.GetString("res_cand_consent_form_e_verify");
            vm.HelpReqScreenName = "i9 Verification Screen";
            can_consent_form_type_label.Text = Localize.GetString("res_cand_consent_form_Required_for_compliance_verification");
            can_consent_form_page_status_grid.IsVisible = false;
            can_consent_form_main_grid.RowDefinitions[1].Height = new GridLength(0, GridUnitType.Star);
            can_consent_form_main_grid.RowDefinitions[2].Height = new GridLength(0.1, GridUnitType.Star);
            can_consent_form_main_grid.RowDefinitions[3].Height = new GridLength(0.72, GridUnitType.Star);
            var expectedHeightDouble = App.ScreenHeight * 0.72;
            can_consent_form_content_grid.HeightRequest = expectedHeightDouble;
            can_consent_form_i9_verification_grid.IsVisible = true;
            can_consent_form_paper_work_handbook_grid.IsVisible = false;
            can_concent_form_next_btn.Text = Localize.GetString("res_cand_i9_got_it").ToUpper();
        }

        #endregion

        #region-----------------------------Paper Work Page Flow -------------------

        /// <summary>
        /// The handbook grid spans two rows and the signature grid is hidden. The step progress
        /// grid is hidden when the workflow has exactly one step.
        /// </summary>
        private async Task SetUIforEmploymentPaperWork()
        {
            main_content_grid.IsVisible = true;
            Grid.SetRowSpan(can_consent_form_paper_work_handbook_grid, 2);
            can_concent_form_next_btn.IsVisible = true;
            can_consent_form_paper_work_handbook_grid.IsVisible = true;
            candi_settings_About_headingLabel_About.Text = Localize.GetString("res_cand_consent_form_paper_work_page_head");
            vm.HelpReqScreenName = "Employment Paperwork Screen";
            can_conset_form_status_img.Source = "agreementstatus1.png";
            can_consent_form_type_label.Text = Localize.GetString("res_cand_consent_form_handbook_head");
            can_consent_form_signature_grid.IsVisible = false;
            if (vm.WorkFlowsSteps.Count == 1)
            {
                can_consent_form_page_status_grid.IsVisible = false;
            }
            await SetEmploymentPaperWorkFlow();
        }

        /// <summary>
        /// Only ComplianceHandBook and CodeOfConduct set content; any other step leaves just the
        /// shared header set by the caller.
        /// </summary>
        private async Task SetEmploymentPaperWorkFlow()
        {
            switch (currentStepType)
            {
                case WorkFlowStepType.ComplianceHandBook:
                    {
                        SetPaperWorkPageWorkerHandbook();
                        break;
                    }
                case WorkFlowStepType.CodeOfConduct:
                    await SetPaperWorkPageArbitationAgreement();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region-------------------------Background Check Flow-----------------------

        /// <summary>
        /// Maps each of the four background-check steps to its page. An unknown step is only
        /// logged, with an ArgumentOutOfRangeException that is created but not thrown, so the page
        /// keeps its previous content. It is called again after each agreed step, with
        /// currentStepType already advanced.
        /// </summary>
        private async Task SetUIforBackgroundCheck()
        {
            switch (currentStepType)
            {
                case WorkFlowStepType.ConsumerReportDisclosure:
                    await SetConsentFormPageConsumerDisclosure();
                    break;
                case WorkFlowStepType.FCRAFormInvestigaiveConsumerReport:
                    await SetConsentFormPageInvestigativeDisclosure();
                    break;
                case WorkFlowStepType.FCRAFormAuthorization:
                    await SetConsentFormPageAuthorization();
                    break;
                case WorkFlowStepType.FCRAFormSubmission:
                    SetConsentFormPageConsentFormSubmission();
                    break;
                default:
                    Logger.Log("Current Workflow Step not Handled - StepType: " + currentStepType + " ", new ArgumentOutOfRangeException());
                    break;
            }
        }
        #endregion

        #region-------------------------Webview controller -------------------------

        /// <summary>
        /// Picks the web view source in order of precedence: a URL containing ".pdf"
        /// (case-sensitive), then a non-empty cached document for executorId, then the plain URL.
        /// Clearing the source first drops the previous document before a new one is assigned.
        /// </summary>
        private void LoadWebViewContent(string executorId, string url)
        {
            currentLoadedUrl = url;
            can_consent_form_webview.Source = null;
            EnableDisableIndicator(true);
            if (!string.IsNullOrEmpty(url) && url.Contains(".pdf"))
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    // Android's WebView does not display PDFs itself, so the URL is encoded and
                    // passed as a query parameter to an online embedded viewer; other platforms
                    // load the PDF URL directly.
                    var encoded = WebUtility.UrlEncode(url);
                    can_consent_form_webview.Source = "https://drive.google.com/viewerng/viewer?embedded=true&url=" + encoded.Trim();
                }
                else
                    can_consent_form_webview.Source = url.Trim();
                return;
            }

            var cachedComplianceDocument = vm.GetCachedDocs();
            // ContainsKey is checked before the indexer to avoid a KeyNotFoundException, and null
            // or zero-length cached bytes fall through to the URL.
            if (cachedComplianceDocument.ContainsKey(executorId) && cachedComplianceDocument[executorId] != null && cachedComplianceDocument[executorId].Length > 0)
            {
                var htmlResourceModel = GetDocContent(cachedComplianceDocument[executorId]);
                can_consent_form_webview.Source = htmlResourceModel;
                return;
            }

            if (!string.IsNullOrEmpty(url))
                can_consent_form_webview.Source = url.Trim();
        }

        /// <summary>
        /// Decodes the cached bytes as UTF-8 HTML. Null or empty input returns a source whose Html
        /// is left unset.
        /// </summary>
        WebViewSource GetDocContent(byte[] savedDoc)
        {
            HtmlWebViewSource wSource = new HtmlWebViewSource();
            if (savedDoc != null && savedDoc.Length > 0)
            {
                //here we are converting byte array to string.
                wSource.Html = System.Text.Encoding.UTF8.GetString(savedDoc, 0, savedDoc.Length);
            }
            return wSource;
        }
        #endregion 

        #region-------------------Continue button common for all pages------
        /// <summary>
        /// Branches on the verification flow. Background checks are handled first and manage their
        /// own indicator and errors. Agreements save the signature before their step handling. The
        /// I-9 flow marks the current step as verify and navigates only when UpdateStatus returns
        /// true; an empty step id does nothing.
        /// </summary>
        private async void NextButtonClicked(object sender, EventArgs args)
        {
            try
            {
                if (verificationFlow == CandidateComplianceVerificationFlow.CanVerifyBackgroundChecks)
                {
                    await HandleNextButtonForConsentForms();
                    return;
                }

                EnableDisableIndicator(true);
                //save agreement esign on next button clicked
                if (verificationFlow == CandidateComplianceVerificationFlow.CanVerifyAgreements)
                {
                    vm.SaveESignature(vm.ESignature);
                    await HandleNextButtonForAgreementFlow();
                    return;
                }

                if (verificationFlow == CandidateComplianceVerificationFlow.CanVerifyPaperwork)
                {
                    await HandleNextButtonForPaperworkFlow();
                    return;
                }
                if (verificationFlow == CandidateComplianceVerificationFlow.CanVerifyI9)
                {
                    var currentStepId = vm.GetCurrentStepId(currentStepType);
                    if (!string.IsNullOrEmpty(currentStepId))
                    {
                        bool updatedUsingNewApi = await vm.UpdateStatus(TagId, currentStepId, CandidateWorkflowStatus.verify, vm.ESignature);
                        if (updatedUsingNewApi)
                        {
                            vm.UpdateCandidateCompliance(TagId, currentStepId, CandidateWorkflowStatus.verify);
                            await NavigateToNextPage(new CandidateJobCompliance(EventFlow.Verified));
                        }
                    }
                }
            }
            catch(CandidateDisabledException ex)
            {
                await DisplayAlert((Localize.GetString("res_cand_disabledAlertTitle")), Localize.GetString("res_cand_disabledAlertMessage"), Localize.GetString("res_cand_ok"));
                App.ActiveDashBoard();

                Logger.Log("ConsentForm NextButtonClicked - worker got disabled from Ops", ex);
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
                // Re-enables Next so the candidate can retry after a failure.
                EnableNextButton();
            }
            finally
            {
                EnableDisableIndicator(false);
            }
        }

        #region-----------------------Background Check----------------------------
        /// <summary>
        /// The signature is validated on every call but enforced only at the submission step.
        /// Earlier steps are marked agree; on success the local compliance is updated, the step
        /// advances and the page is rebuilt in place. When UpdateStatus returns false, nothing
        /// changes and only the indicators are cleared.
        /// </summary>
        private async Task HandleNextButtonForConsentForms()
        {
            try
            {

                bool validSignature = ValidateSignature();
                if (currentStepType == WorkFlowStepType.FCRAFormSubmission && !validSignature)
                {
                    await DisplayAlert(Localize.GetString("res_cand_Error"), Localize.GetString("res_cand_esignature_validation_error"),
                        Localize.GetString("res_cand_ok"));
                    EnableNextButton();
                    return;
                }
                // The page stays open for the next step, so the gate is reset before its document
                // loads.
                isNavigationFinished = false;
                if (currentStepType != WorkFlowStepType.FCRAFormSubmission)
                {
                    EnableDisableIndicator(true);
                    var currentStepId = vm.GetCurrentStepId(currentStepType);
                    bool updatedUsingNewApi = await vm.UpdateStatus(TagId, currentStepId, CandidateWorkflowStatus.agree, vm.ESignature);
                    if (updatedUsingNewApi)
                    {
                        vm.UpdateCandidateCompliance(TagId, currentStepId, CandidateWorkflowStatus.agree);
                        currentStepType = vm.GetNextWorkFlowCompliance(currentStepType);
                        await SetUIforBackgroundCheck();
                        return;
                    }
                }
                else
                {
                    // The message spinner brackets the submission call; the finally block also
                    // stops it if SubmitBackgroundCheck throws.
                    LoadingWithMessage.IsRunning = true;
                    bool checkInitiated = await SubmitBackgroundCheck();
                    LoadingWithMessage.IsRunning = false;
                    // On success the candidate is alerted and taken to the compliance page;
                    // otherwise Next is re-enabled for a retry.
                    if (checkInitiated)
                    {
                        await DisplayAlert(Localize.GetString("res_cand_compliance_checkr_initiated_alert_header"), Localize.GetString("res_cand_compliance_checkr_initiated_message_label"), Localize.GetString("res_can_ok"));
                        await NavigateToNextPage(new CandidateJobCompliance(EventFlow.Verified));
                    }
                    else
                    {
                        EnableNextButton();
                    }
                    return;
                }
            }
            catch(CandidateDisabledException ex)
            {
                await DisplayAlert((Localize.GetString("res_cand_disabledAlertTitle")), Localize.GetString("res_cand_disabledAlertMessage"), Localize.GetString("res_cand_ok"));
                App.ActiveDashBoard();

                Logger.Log("ConsentForm HandleNextButtonForConsentForms- worker got disabled from Ops", ex);
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
            }
            finally
            {
                // Both indicators are cleared on every exit path, including the early returns
                // above.
                LoadingWithMessage.IsRunning = false;
                EnableDisableIndicator(false);
            }
        }


        #endregion
        #endregion
    }
}
