/*
 * Drives a Xamarin.Forms page that shows a candidate's compliance and I-9 status for one tag and
 * routes the candidate to the next step. The constructor lays out the grid for the tag type, seeds
 * the view model and starts a step-indicator animation without awaiting it. Each time the page
 * appears, OnAppearing loads compliance and I-9 data in a fixed order and lets the view model
 * rewrite the workflow step and the I-9 flag. The tap handlers then branch on those two updated
 * fields to choose between the I-9 tutorial, embedded viewers, the support page, an external
 * browser or going back.
 */
using Core.Base;
using static Core.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using DraveRel.Core.CustomControls;
using DraveRel.UI.JobOffers.ViewModels;
using DraveRel.Candidate.Business;

namespace DraveRel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ComplianceStatusInfoPage : BaseView
    {
        #region Fields
        /// <summary>
        /// Also the BindingContext, so the XAML reads its loading, link and text properties.
        /// </summary>
        private ComplianceStatusInfoPageVM vm;

        private TagTypes tag;
        private string TagId;
        /// <summary>
        /// Can change after construction, because UpdateUI in OnAppearing takes it by ref; every
        /// handler that branches on the step sees the updated value.
        /// </summary>
        private WorkFlowStepType workFlowStepType;
        /// <summary>
        /// Replaced by the result of UpdateUI on each appearance, so Handle_GotitClicked decides
        /// with the refreshed flag, not the constructor argument.
        /// </summary>
        private bool I9FormFilled;
        #endregion Fields

        #region Constructors

        public ComplianceStatusInfoPage(string tagId, TagTypes tagType = TagTypes.Job, WorkFlowStepType _workFlowStepType = WorkFlowStepType.None, bool isI9FormFilled = false)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            vm = new ComplianceStatusInfoPageVM();
            BindingContext = vm;
            tag = tagType;
            TagId = tagId;
            workFlowStepType = _workFlowStepType;
            I9FormFilled = isI9FormFilled;
            // Gig pages collapse row 4 to zero height and give its space to row 3.
            if (tagType == TagTypes.Gig)
            {
                mainGrid.RowDefinitions[3].Height = new GridLength(0.845, GridUnitType.Star);
                mainGrid.RowDefinitions[4].Height = new GridLength(0, GridUnitType.Star);
            }
            vm.SetUIElements(tagType, tagId, _workFlowStepType, isI9FormFilled);
            // The external link label is filled only for recruiting interviews, from vm.Link as it
            // stands after SetUIElements has run.
            if (tagType == TagTypes.Recruiting && _workFlowStepType == WorkFlowStepType.interview)
            {
                SetCheckerExternalUrl();
            }

            // LoadIndicator is async void, so the first frame is set synchronously and the
            // remaining frames run after the constructor returns.
            LoadIndicator();
        }
        #endregion Constructors

        #region Event

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // Steps run in order: compliance data for TagId, executer URL, I-9 master data,
                // then UpdateUI; SetFormContinueButtonText depends on the step that UpdateUI may
                // have just rewritten.
                vm.IsLoading = true;
                await vm.LoadMasterComplianceAsync(TagId);
                vm.GetExecuterURL();
                await vm.LoadI9MasterData(workFlowStepType, I9FormFilled);
                I9FormFilled = vm.UpdateUI(I9FormFilled, tag, TagId, ref workFlowStepType);
                await vm.SetFormContinueButtonText(workFlowStepType);
                // The back button is hidden only for gig_onboarding and gig_released_wom; any
                // other step, including None, shows it.
                backButton.IsVisible = (workFlowStepType == WorkFlowStepType.gig_onboarding || workFlowStepType == WorkFlowStepType.gig_released_wom) ? false : true;
            }
            catch (Exception ex)
            {
                Core.Logger.Log($"Compliance Status Info Page :- {nameof(OnAppearing)}", ex, DraveRel.Utilities.AppLogLevel.DEBUG, DraveRel.Utilities.ErrorInducedIn.UNKNOWN, memberName: nameof(OnAppearing));
                await HandleExceptionAlert(ex, false, DraveRel.Utilities.ErrorInducedIn.CLIENT, memberName: nameof(OnAppearing));
            }

            // Outside the try, so the loading flag is cleared whether loading succeeded or an
            // alert was shown.
            vm.IsLoading = false;
        }

        private async void Handle_GotitClicked(object sender, EventArgs e)
        {
            // The analytics event is logged on every tap before any navigation; candidateIdTime
            // joins the stored candidate id and the current UTC time with an underscore.
            BaseView.LogAnalyticsEvents(AnalyticsConstants.i9formstartClicked, new Dictionary<string, string>()
            {
                { AnalyticsConstants.phonenumber, ProfileService.Instance().GetPhoneNo() },
                { AnalyticsConstants.emailId, ProfileService.Instance().GetEmail() },
                { AnalyticsConstants.candidateId, Helpers.Settings.getSettings(ApplicationConstants.CandidateId) },
                { AnalyticsConstants.candidateIdTime, Helpers.Settings.getSettings(ApplicationConstants.CandidateId)+"_"+DateTime.UtcNow.ToString() }
            });
            // Only a compliance step with no filled I-9 opens the tutorial; all other combinations
            // just return to the previous page.
            if (workFlowStepType == WorkFlowStepType.compliance && !I9FormFilled)
            {
                await NavigateToNextPage(new UI.Profile.Views.I9.I9Tutorial1Page());
            }
            else
            {
                await NavigateBackToPreviousPage();
            }
        }

        private async void Handle_InfoBtn_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The info content is loaded from this page's own assembly, so the resource named
                // by I9InfoPage must be built into it.
                var assembly = typeof(ComplianceStatusInfoPage).GetTypeInfo().Assembly;
                var page = GetFormContent(ApplicationConstants.I9InfoPage, assembly);
                await NavigateToNextPage(new UI.CandidateSettings.Views.PDFViewer(Localize.GetString(ResourceStringConstants.canCompliancei9infoheadingtext, string.Empty), page, true));
            }
            catch (Exception ex)
            {
                // Failures here are only logged; unlike OnAppearing, the user sees no alert.
                Core.Logger.Log("ComplianceStatusInfoPage I9 Info loading", ex, DraveRel.Utilities.AppLogLevel.DEBUG, DraveRel.Utilities.ErrorInducedIn.FRONT_END_CONTROLS, memberName: nameof(Handle_InfoBtn_Clicked));
            }
        }

        public async void Handle_I9ListItemTapped(object sender, EventArgs args)
        {
            // Clearing the selection lets the same row be tapped again and leaves no row
            // highlighted.
            listView.SelectedItem = null;
        }

        private async void Handle_I9LinkClicked(object sender, EventArgs e)
        {
            await NavigateToNextPage(new UI.CandidateSettings.Views.PDFViewer(Localize.GetString(ResourceStringConstants.resCandI9Verification, string.Empty), vm.I9VerificationUrl, false));
        }

        private async void MoreInfo_clicked(object sender, EventArgs e)
        {
            // A null, empty or whitespace URL makes the tap do nothing.
            if (!string.IsNullOrWhiteSpace(vm.MoreInfoURL))
            {
                await NavigateToNextPage(new UI.CandidateSettings.Views.PDFViewer(Localize.GetString(ResourceStringConstants.resCandI9Verification, string.Empty), vm.MoreInfoURL, true));
            }
        }

        private async void Acceptable_documents_clicked(object sender, EventArgs e)
        {
            await NavigateToNextPage(new UI.CandidateSettings.Views.PDFViewer(Localize.GetString(ResourceStringConstants.resCandI9Verification, string.Empty), "https://www.uscis.gov/i-9-central/acceptable-documents/list-documents/form-i-9-acceptable-documents", true));
        }
        private async void Handle_Pending_Verification_Link_Tapped(object sender, EventArgs e)
        {
            // Taps from senders that are not a CustomLabel are ignored.
            CustomLabel label = sender as CustomLabel;
            if (label != null)
            {
                // Compared in lower case, so the label matches the localized view-details text
                // regardless of letter case; any other text, including empty, opens the
                // acceptable-documents page instead.
                if ((!string.IsNullOrEmpty(label.Text)) && (label.Text.ToLower() == (Localize.GetString(ResourceStringConstants.resCandI9FormViewDetails, string.Empty)).ToLower()))
                {
                    await NavigateToNextPage(new UI.Profile.Views.I9.I9Tutorial1Page());
                }
                else
                {
                    await NavigateToNextPage(new UI.CandidateSettings.Views.PDFViewer(Localize.GetString(ResourceStringConstants.resCandI9Verification, string.Empty), "https://www.uscis.gov/i-9-central/acceptable-documents/list-documents/form-i-9-acceptable-documents", true));
                }
            }
        }

        private void SetCheckerExternalUrl()
        {
            res_cand_checker_external_url_lbl.Text = vm.Link;
        }

        public async void CandidateStatusInfoIssueButtonClicked(object sender, EventArgs args)
        {
            // Compliance and gig onboarding share one support context, interview has its own, and
            // any other step makes the button do nothing.
            if (workFlowStepType == WorkFlowStepType.compliance || workFlowStepType == WorkFlowStepType.gig_onboarding)
            {
                await NavigateToNextPage(new UI.CandidateSettings.Views.SupportPage(false, "Candidate Job Complaince Screen", false));
            }
            else if (workFlowStepType == WorkFlowStepType.interview)
            {
                await NavigateToNextPage(new UI.CandidateSettings.Views.SupportPage(false, "Interview Questionnaire", false));
            }
        }

        public async void LoadIndicator()
        {
            try
            {
                // Twelve 300 ms frames, with i % 3 picking the yellow image: i = 1 lights image 1,
                // i = 2 image 2, i = 3 image 3, so the highlight runs across four times in about
                // 3.6 seconds.
                for (int i = 1; i < 13; i++)
                {
                    if (i % 3 == 1)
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
                // After the loop, image 3 goes grey and the images turn yellow one by one, 300 ms
                // apart, ending with all three lit.
                can_applycomplete_img3.Source = "applyindicatorgrey.png";
                can_applycomplete_img1.Source = "applyindicatoryellow.png";
                await Task.Delay(300);
                can_applycomplete_img2.Source = "applyindicatoryellow.png";
                await Task.Delay(300);
                can_applycomplete_img3.Source = "applyindicatoryellow.png";
            }
            catch (Exception e)
            {
                // Logged only; the indicator simply stops in whatever frame it had reached.
                Core.Logger.Log("OfferComplianceComplete_Indicator_Animation", e, DraveRel.Utilities.AppLogLevel.DEBUG, DraveRel.Utilities.ErrorInducedIn.CLIENT, memberName: nameof(LoadIndicator));
            }

        }
        public void OpenUrl(string url)
        {
            try
            {
                // Only absolute, well-formed URIs are passed to the device; a relative or
                // malformed string is logged and nothing opens.
                if (Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    Device.OpenUri(new Uri(url));
                }
                else
                {
                    Core.Logger.Log($"ComplianceStatusInfoPage {nameof(OpenUrl)}", "Not wellformed Url", DraveRel.Utilities.AppLogLevel.DEBUG, DraveRel.Utilities.ErrorInducedIn.FRONT_END,memberName:nameof(OpenUrl));
                }
            }
            catch (Exception ex)
            {
                // Exceptions from opening the URI are logged and not rethrown.
                Core.Logger.Log($"ComplianceStatusInfoPage {nameof(OpenUrl)}", ex, DraveRel.Utilities.AppLogLevel.DEBUG, DraveRel.Utilities.ErrorInducedIn.FRONT_END, memberName:nameof(OpenUrl));
            }
        }

        private void Handle_URLClicked(object sender, EventArgs e)
        {
            // Gig pages ignore the tap; only Job and Recruiting tags open vm.Link in the device
            // browser.
            if (tag == TagTypes.Job || tag == TagTypes.Recruiting)
            {
                OpenUrl(vm.Link);
            }
        }

        private async void Back_clicked(object sender, EventArgs e)
        {
            await NavigateBackToPreviousPage();
        }
        #endregion Event
    }
}
