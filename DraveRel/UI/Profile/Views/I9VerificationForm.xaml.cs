/*
 * Runs a multi-step I-9 form page by showing one step panel at a time: employee information,
 * attestation, preparer, document choice, document upload, agent details and a preparer detail
 * panel. On first appearance the view model's status string picks the panel to resume on and
 * records a WorkFlowStepType, which every later GetI9VerificationDetails call receives; later
 * appearances copy the loaded I9Verification record into the controls. The next button validates
 * the visible panel through the view model and rotates to the following one, while the back
 * routine uses the recorded step and static OffersDataManager flags to go the other way. Every
 * change in page height re-applies one of three size tiers.
 */
using Core.Base;
using FFImageLoading.Forms;
using DraveRel.Core.CustomControls;
using DraveRel.UI.JobOffers.ViewModels;
using Plugin.Media.Abstractions;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamEffects;

namespace DraveRel.UI.Profile.Views
{
    public partial class I9VerificationForm : BaseView
    {
        #region Screen_resize_variables
        /// <summary>
        /// Height thresholds for the three size tiers in SetCommonHeight: a height below 700 takes
        /// the Small values, below 800 the Medium values, and anything else the Large values. For
        /// example, a height of 750 fails the first test, passes the second, and gets MediumBigFont
        /// 20 and MediumButtonSize 40.
        /// </summary>
        public const int SmallScreenHeight = 700;
        public const int MediumScreenHeight = 800;
        /// <summary>
        /// Starting value for the padding local in SetCommonHeight; each of the three tiers then
        /// overwrites it with its own padding constant.
        /// </summary>
        protected const double DefaultMainContainerPadding = 20;
        /// <summary>
        /// Large tier, used when the height is 800 or more; SetCommonHeight pairs each constant
        /// with its controls.
        /// </summary>
        protected const double LargeSpecialBigFont = 20;
        protected const double LargeBigFont = 24;        
        protected const double LargeMediumFont = 16;
        protected const double LargeSmallFont = 14;
        protected const double LargeExtraBigFont = 27;
        protected const double LargeMainContainerPadding = 20;
        protected const double LargeButtonSize = 41;

        /// <summary>
        /// Small tier, used below a height of 700; here the special, big and extra-big headings all
        /// collapse to 18.
        /// </summary>
        protected const double SmallSpecialBigFont = 18;
        protected const double SmallBigFont = 18;
        protected const double SmallMediumFont = 14;
        protected const double SmallSmallFont = 12;
        protected const double SmallExtraBigFont = 18;
        protected const double SmallMainContainerPadding = 15;
        protected const double SmallButtonSize = 35;

        /// <summary>
        /// Medium tier, used for heights from 700 up to but not including 800.
        /// </summary>
        protected const double MediumSpecialBigFont = 20;
        protected const double MediumBigFont = 20;
        protected const double MediumMediumFont = 16;
        protected const double MediumSmallFont = 14;
        protected const double MediumExtraBigFont = 20;
        protected const double MediumMainContainerPadding = 15;
        protected const double MediumButtonSize = 40;

        /// <summary>
        /// Last height passed to OnSizeAllocated. It starts at 0, so the first allocation with a
        /// real height always differs and applies a tier.
        /// </summary>
        private double _currentHeight;

        #endregion
        /// <summary>
        /// View model created in the constructor and used as the page's BindingContext. It owns the
        /// loaded I9Verification record, the validation calls and the click flags that the next and
        /// back handlers read.
        /// </summary>
        FormI9VerificationVM _vm;
        /// <summary>
        /// Keeps _ApplicableDocumentChanged from opening a second picker prompt while one is still
        /// awaiting the user; it is set before the first prompt and cleared once the pick finishes.
        /// </summary>
        private bool _actionSheetPresented;

        #region private_variables
        private IconView _deleteImage;
        /// <summary>
        /// Media file chosen by the last pick in _ApplicableDocumentChanged; it is set to null at
        /// the start of each pick, so a cancelled pick leaves nothing behind.
        /// </summary>
        private MediaFile _diploma;
        /// <summary>
        /// Set to the attachment type resource only when a pick returns a file; otherwise it stays
        /// empty.
        /// </summary>
        private string _fileType;
        /// <summary>
        /// Recognizer recorded by the List B and List C handlers in DocumentCalssification.
        /// Selection_ListBView and Selection_ListCView compare it by reference with the first
        /// recognizer on each list label.
        /// </summary>
        TapGestureRecognizer _applicableDocumentTap;
        /// <summary>
        /// True from the constructor until the first OnAppearing finishes. That makes the first
        /// appearance route by status and every later one reload and fill the fields.
        /// </summary>
        private bool _isFirstLoad;
        /// <summary>
        /// Step chosen during the first OnAppearing from the status string. The next and back
        /// handlers do not change it, and it is passed to each GetI9VerificationDetails call.
        /// </summary>
        WorkFlowStepType _workFlowStepType;
        /// <summary>
        /// Unfocus handler for the expiry date picker. It is built once and then reused, so the
        /// remove-then-add pair in expiry_date_picker_button_OnClicked keeps a single subscription.
        /// </summary>
        EventHandler<FocusEventArgs> _expiryDateClickUnfocused;
        #endregion

        /// <summary>
        /// A true expiredPasswordLanding makes the constructor run the back-navigation routine
        /// right after setup; with false the page waits for OnAppearing to choose its panel.
        /// </summary>
        public I9VerificationForm(bool expiredPasswordLanding)
        {
            InitializeComponent();
            // The SSN callback is hooked before the view model becomes the BindingContext, so the
            // page is already listening when bindings first read the model.
            _vm = new FormI9VerificationVM();
            _vm.CheckSSNVerificationClicked += CheckSSNVerificationClicked;
            BindingContext = _vm;
            // Static flag shared through OffersDataManager; it is raised as soon as this page is
            // built, before any data is loaded.
            OffersDataManager.I9VerificationFormViewed = true;
            _isFirstLoad = true;

            // All four step error labels start hidden. The next button hides them again at each
            // press and then shows the one for the step it handled.
            cand_i9form_authorised_errorlabel.IsVisible = false;
            cand_i9form_employee_attestation_errorlabel.IsVisible = false;
            cand_i9form_preparer_errorlabel.IsVisible = false;
            cand_i9form_verification_errorlabel.IsVisible = false;

            int day = DateTime.Now.Day;
            // Header text is built from the current month, a calendar resource text, the day and
            // the year, read from the device clock at construction and not refreshed afterwards.
            can_i9Verification_form_type_label.Text = "I-9 Form No.+" + DateTime.Now.Month.ToString() + AppResources.candi_CampaignTermsCalendarStartLabel + day.ToString() + ", " + DateTime.Now.Year;

            // The compliance value is kept on the page, so the link below and the attachment size
            // check in _ApplicableDocumentChanged read their keys from the same source.
            EmploymentPaperworksCompliance = AppResources.EmploymentPaperworksComplianceResource;
            // Replaces the label's text with a single underlined, blue, 14-point span carrying the
            // same text, so the whole label acts as a link.
            can_i9Verification_form_type_more_info.FormattedText = FormattedTextHelper.Create(r =>
            {
                r.UnderLineText
                (c =>
                {
                    c.Text = can_i9Verification_form_type_more_info.Text;
                    c.ForeGroundColor = Color.Blue;
                    c.FontSize = 14;
                    c.FontFamily = AppFontFamily.FontRegular;
                    c.Clicked = delegate
                    {

                        // The link target is looked up under its key only when the span is tapped.
                        // A value that is not an absolute URI makes the Uri constructor throw at
                        // that moment.
                        Device.OpenUri(new Uri(EmploymentPaperworksCompliance["KeyDefaultLanguageValue"].ToString()));

                    };
                });
            });
            candidate_StatusRequestAccess();
            // Reset to 0 here; OnAppearing raises it to 1 once the loaded record has been copied
            // into the fields.
            _vm.CounterForClickFunction = 0;

            // Only on Android are the step panels hidden and disabled and both signature pads
            // disabled during construction; on other platforms they keep their XAML state until
            // OnAppearing decides.
            if (Device.RuntimePlatform == Device.Android)
            {
                OpenVerificationForm();
            }
            // can_i9Verification_form_back_Clicked is async void and is not awaited, so the
            // constructor returns while its GetI9VerificationDetails call is still running. At
            // this point _workFlowStepType still holds its default value.
            if(expiredPasswordLanding)
            {
                can_i9Verification_form_back_Clicked();
            }
        }

        /// <summary>
        /// Puts the page into a blank state: the six step panels are hidden and disabled, and both
        /// signature pads are disabled. A recognizer with no Tapped handler of its own is then
        /// added to the background view.
        /// </summary>
        protected void OpenVerificationForm()
        {
            i9EmployeeInformationGrid.IsVisible = false;
            i9EmployeeInformationGrid.IsEnabled = false;

            i9EmployeeAttestation.IsVisible = false;
            i9EmployeeAttestation.IsEnabled = false;

            i9EmployeePrepaper.IsVisible = false;
            i9EmployeePrepaper.IsEnabled = false;

            i9EmployeeDocument.IsVisible = false;
            i9EmployeeDocument.IsEnabled = false;

            cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsVisible = false;
            cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsEnabled = false;
            cand_i9verificationForm_agentDetails_MainGrid.IsVisible = false;
            cand_i9verificationForm_agentDetails_MainGrid.IsEnabled = false;

            can_i9Verfication_attesattion_sign.IsEnabled = false;
            can_i9Verfication_prepaper_sign.IsEnabled = false;

            var viewVisibilityTapRecognizer = new TapGestureRecognizer();
            candi_settings_About_navigationBackground.GestureRecognizers.Add(viewVisibilityTapRecognizer);
        }

        /// <summary>
        /// Runs on every appearance and is async void, so the framework does not wait for it. The
        /// first call asks the view model for the saved status and shows the matching panel; later
        /// calls reload the details for the recorded step and copy them into the controls.
        /// </summary>
        protected override async void OnAppearing()
        {
            // Refreshed on every appearance, so the view model's page reference points at this
            // instance.
            _vm.I9VerificationView = this;

            if (_isFirstLoad)
            {
                // The status string is compared with resource keys one by one. The first match
                // wins, and any unmatched value, including null, falls to the final else.
                await _vm.CheckI9Verification();

                // Each matching branch enables and shows exactly one panel, hides and disables the
                // other five, hides the back button and enables next. The same pattern repeats in
                // every branch, so a new panel has to be hidden in all of them.
                if (_vm.CheckI9VerificationStatus == AppResources.KeyPage_Personal)
                {
                    i9EmployeeInformationGrid.IsEnabled = true;
                    i9EmployeeInformationGrid.IsVisible = true;

                    i9EmployeeAttestation.IsEnabled = false;
                    i9EmployeeAttestation.IsVisible = false;
                    i9EmployeePrepaper.IsEnabled = false;
                    i9EmployeePrepaper.IsVisible = false;
                    i9EmployeeDocument.IsEnabled = false;
                    i9EmployeeDocument.IsVisible = false;
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsEnabled = false;
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsVisible = false;
                    cand_i9verificationForm_agentDetails_MainGrid.IsEnabled = false;
                    cand_i9verificationForm_agentDetails_MainGrid.IsVisible = false;

                    can_i9_form_backbtn.IsVisible = false;
                    can_i9Verification_form_next_btn.IsEnabled = true;
                    // The recorded step decides which back transition runs and which step
                    // GetI9VerificationDetails loads from now on.
                    _workFlowStepType = global::WorkFlowStepType.I9ApplicantInformation;
                }
                else if (_vm.CheckI9VerificationStatus == AppResources.KeyPage_Attestation)
                {
                    i9EmployeeAttestation.IsEnabled = true;
                    i9EmployeeAttestation.IsVisible = true;

                    i9EmployeeInformationGrid.IsEnabled = false;
                    i9EmployeeInformationGrid.IsVisible = false;
                    i9EmployeePrepaper.IsEnabled = false;
                    i9EmployeePrepaper.IsVisible = false;
                    i9EmployeeDocument.IsEnabled = false;
                    i9EmployeeDocument.IsVisible = false;
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsEnabled = false;
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsVisible = false;
                    cand_i9verificationForm_agentDetails_MainGrid.IsEnabled = false;
                    cand_i9verificationForm_agentDetails_MainGrid.IsVisible = false;

                    can_i9_form_backbtn.IsVisible = false;
                    can_i9Verification_form_next_btn.IsEnabled = true;

                    _workFlowStepType = global::WorkFlowStepType.I9EmployeeAttestation;
                }
                else if (_vm.CheckI9VerificationStatus == AppResources.KeyPage_Preparer)
                {
                    i9EmployeePrepaper.IsEnabled = true;
                    i9EmployeePrepaper.IsVisible = true;

                    i9EmployeeInformationGrid.IsEnabled = false;
                    i9EmployeeInformationGrid.IsVisible = false;
                    i9EmployeeAttestation.IsEnabled = false;
                    i9EmployeeAttestation.IsVisible = false;
                    i9EmployeeDocument.IsEnabled = false;
                    i9EmployeeDocument.IsVisible = false;
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsEnabled = false;
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsVisible = false;
                    cand_i9verificationForm_agentDetails_MainGrid.IsEnabled = false;
                    cand_i9verificationForm_agentDetails_MainGrid.IsVisible = false;

                    can_i9_form_backbtn.IsVisible = false;
                    can_i9Verification_form_next_btn.IsEnabled = true;

                    _workFlowStepType = global::WorkFlowStepType.I9PreparerAndOrTranslator;
                }
                else if (_vm.CheckI9VerificationStatus == AppResources.KeyPage_Document)
                {
                    i9EmployeeDocument.IsEnabled = true;
                    i9EmployeeDocument.IsVisible = true;

                    i9EmployeeInformationGrid.IsEnabled = false;
                    i9EmployeeInformationGrid.IsVisible = false;
                    i9EmployeeAttestation.IsEnabled = false;
                    i9EmployeeAttestation.IsVisible = false;
                    i9EmployeePrepaper.IsEnabled = false;
                    i9EmployeePrepaper.IsVisible = false;
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsEnabled = false;
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsVisible = false;
                    cand_i9verificationForm_agentDetails_MainGrid.IsEnabled = false;
                    cand_i9verificationForm_agentDetails_MainGrid.IsVisible = false;

                    can_i9_form_backbtn.IsVisible = false;
                    can_i9Verification_form_next_btn.IsEnabled = true;

                    _workFlowStepType = global::WorkFlowStepType.I9EmployeeDocument;
                }
                else if (_vm.CheckI9VerificationStatus == AppResources.KeyPage_UploadDocument)
                {
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsEnabled = true;
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsVisible = true;

                    i9EmployeeDocument.IsEnabled = false;
                    i9EmployeeDocument.IsVisible = false;
                    i9EmployeeInformationGrid.IsEnabled = false;
                    i9EmployeeInformationGrid.IsVisible = false;
                    i9EmployeeAttestation.IsEnabled = false;
                    i9EmployeeAttestation.IsVisible = false;
                    i9EmployeePrepaper.IsEnabled = false;
                    i9EmployeePrepaper.IsVisible = false;
                    cand_i9verificationForm_agentDetails_MainGrid.IsEnabled = false;
                    cand_i9verificationForm_agentDetails_MainGrid.IsVisible = false;

                    can_i9_form_backbtn.IsVisible = false;
                    can_i9Verification_form_next_btn.IsEnabled = true;

                    _workFlowStepType = global::WorkFlowStepType.I9EmployeeDocumentStep2;
                }
                else if (_vm.CheckI9VerificationStatus == AppResources.KeyPage_AgentDetails)
                {
                    cand_i9verificationForm_agentDetails_MainGrid.IsEnabled = true;
                    cand_i9verificationForm_agentDetails_MainGrid.IsVisible = true;

                    i9EmployeeDocument.IsEnabled = false;
                    i9EmployeeDocument.IsVisible = false;
                    i9EmployeeInformationGrid.IsEnabled = false;
                    i9EmployeeInformationGrid.IsVisible = false;
                    i9EmployeeAttestation.IsEnabled = false;
                    i9EmployeeAttestation.IsVisible = false;
                    i9EmployeePrepaper.IsEnabled = false;
                    i9EmployeePrepaper.IsVisible = false;
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsEnabled = false;
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsVisible = false;

                    can_i9_form_backbtn.IsVisible = false;
                    can_i9Verification_form_next_btn.IsEnabled = true;

                    // On both agent steps the email entry is disabled, so it shows the loaded
                    // address but cannot be edited here.
                    cand_i9verificationForm_agentDetails_EmailAddressEntry.IsEnabled = false;
                    _workFlowStepType = global::WorkFlowStepType.I9AgentDetails;
                }
                else if (_vm.CheckI9VerificationStatus == AppResources.KeyPage_PreparerAgentDetails)
                {
                    cand_i9verificationForm_agentDetails_MainGrid.IsEnabled = true;
                    cand_i9verificationForm_agentDetails_MainGrid.IsVisible = true;

                    i9EmployeeDocument.IsEnabled = false;
                    i9EmployeeDocument.IsVisible = false;
                    i9EmployeeInformationGrid.IsEnabled = false;
                    i9EmployeeInformationGrid.IsVisible = false;
                    i9EmployeeAttestation.IsEnabled = false;
                    i9EmployeeAttestation.IsVisible = false;
                    i9EmployeePrepaper.IsEnabled = false;
                    i9EmployeePrepaper.IsVisible = false;
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsEnabled = false;
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsVisible = false;

                    can_i9_form_backbtn.IsVisible = false;
                    can_i9Verification_form_next_btn.IsEnabled = true;

                    cand_i9verificationForm_agentDetails_EmailAddressEntry.IsEnabled = false;
                    _workFlowStepType = global::WorkFlowStepType.I9PreparerAgentDetails;
                }
                else
                {
                    // No known status: the six step panels stay hidden, the step becomes None, and
                    // the loading grid with a running indicator is shown.
                    i9EmployeePrepaper.IsEnabled = false;
                    i9EmployeePrepaper.IsVisible = false;

                    i9EmployeeInformationGrid.IsEnabled = false;
                    i9EmployeeInformationGrid.IsVisible = false;
                    i9EmployeeAttestation.IsEnabled = false;
                    i9EmployeeAttestation.IsVisible = false;
                    i9EmployeeDocument.IsEnabled = false;
                    i9EmployeeDocument.IsVisible = false;
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsEnabled = false;
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsVisible = false;
                    cand_i9verificationForm_agentDetails_MainGrid.IsEnabled = false;
                    cand_i9verificationForm_agentDetails_MainGrid.IsVisible = false;
                    _workFlowStepType = global::WorkFlowStepType.None;
                    can_i9Verify_loadingGrid.IsVisible = true;
                    can_i9Verify_loading_Indicator.IsVisible = true;
                    can_i9Verify_loading_Indicator.IsRunning = true;
                }

                // Cleared after routing, so each later appearance takes the reload path below.
                _isFirstLoad = false;
            }
            else
            {
                // Reload for the step recorded at first appearance; the fields below are filled
                // from whatever record this leaves in the view model.
                await _vm.GetI9VerificationDetails(_workFlowStepType);

                // This is to Support the Gesture Popup
                var viewVisibilityTapRecognizer = new TapGestureRecognizer();

                // A null detail model hides and disables the six step panels and fills nothing.
                // The loading grid keeps whatever state it had.
                if (_vm.Get_I9VerificationDetailModel() == null)
                {
                    i9EmployeePrepaper.IsEnabled = false;
                    i9EmployeePrepaper.IsVisible = false;

                    i9EmployeeInformationGrid.IsEnabled = false;
                    i9EmployeeInformationGrid.IsVisible = false;
                    i9EmployeeAttestation.IsEnabled = false;
                    i9EmployeeAttestation.IsVisible = false;
                    i9EmployeeDocument.IsEnabled = false;
                    i9EmployeeDocument.IsVisible = false;
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsEnabled = false;
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsVisible = false;
                    cand_i9verificationForm_agentDetails_MainGrid.IsEnabled = false;
                    cand_i9verificationForm_agentDetails_MainGrid.IsVisible = false;
                }
                else
                {
                    // The numbered address labels do not follow field order: label1 holds the
                    // house number, label2 the street, label3 the city, label4 the apartment and
                    // label5 the state. Only the city label is switched to word wrap.
                    can_i9Form_verification_address_label4.Text = _vm.I9Verification.apt_num;

                    can_i9Form_verification_address_label2.Text = _vm.I9Verification.street;

                    can_i9Form_verification_address_label1.Text = _vm.I9Verification.HouseNumber;

                    can_i9Form_verification_address_label5.Text = _vm.I9Verification.state;

                    can_i9Form_verification_address_label3.Text = _vm.I9Verification.city;
                    can_i9Form_verification_address_label3.LineBreakMode = LineBreakMode.WordWrap;

                    // Name labels follow the same loose numbering: label1 first name, label2 last
                    // name, label3 middle name, label4 other name.
                    can_i9Form_verification_content_label1.Text = _vm.I9Verification.first_name;

                    can_i9Form_verification_content_label4.Text = _vm.I9Verification.other_name;

                    can_i9Form_verification_content_label3.Text = _vm.I9Verification.MiddleName;

                    can_i9Form_verification_content_label2.Text = _vm.I9Verification.last_name;

                    // Ssn and Taken are copied into the view model first, because the checkbox
                    // block below reads Taken from there.
                    _vm.Ssn = _vm.I9Verification.ssn;

                    _vm.Taken = _vm.I9Verification.taken_from_candidate;

                    cand_i9Verification_ssn.Text = _vm.I9Verification.ssn;

                    // Taken true leaves the checkbox unchecked with the 'applied for an SSN' text;
                    // Taken false checks it with the 'do not have an SSN' text. A null Taken
                    // matches neither test, so the checkbox and its label keep their current
                    // values.
                    if (_vm.Taken == true)
                    {
                        arb_ssnapply.Checked = false;

                        can_i9Verification_ssn_check_label.Text = "I attest that I applied for an SSN, but have not received it.";
                    }
                    else if (_vm.Taken == false)
                    {
                        arb_ssnapply.Checked = true;

                        can_i9Verification_ssn_check_label.Text = "I attest that I do not have an SSN.";
                    }

                    // Each supplement answer is written only when it is non-null, so a missing
                    // answer leaves the control's existing text or selection in place.
                    if (_vm.I9Verification.SupplementAQuestions.security_question1 != null)
                    {
                        i9verfication_security_question.SelectedItem = _vm.I9Verification.SupplementAQuestions.security_question1;
                    }

                    if (_vm.I9Verification.SupplementAQuestions.security_answer1 != null)
                    {
                        i9verfication_security_answer.Text = _vm.I9Verification.SupplementAQuestions.security_answer1;
                    }

                    if (_vm.I9Verification.SupplementBQuestions.audit_reason != null)
                    {
                        cand_i9Verification_Residence.SelectedItem = _vm.I9Verification.SupplementBQuestions.audit_reason;
                    }

                    if (_vm.I9Verification.SupplementBQuestions.passport_number != null)
                    {
                        cand_i9Verification_foreginPassport.Text = _vm.I9Verification.SupplementBQuestions.passport_number;
                    }

                    if (_vm.I9Verification.SupplementBQuestions.country_of_issuance != null)
                    {
                        cand_i9Verification_countryIssurance.SelectedItem = _vm.I9Verification.SupplementBQuestions.country_of_issuance;
                    }

                    if (_vm.I9Verification.SupplementBQuestions.alien_number != null)
                    {
                        cand_i9Verification_alien_reg.Text = _vm.I9Verification.SupplementBQuestions.alien_number;
                    }

                    if (_vm.I9Verification.SupplementBQuestions.form_admission != null)
                    {
                        cand_i9Verification_formAdminssion.Text = _vm.I9Verification.SupplementBQuestions.form_admission;
                    }

                    // The stored expiry string is parsed with Convert.ToDateTime under the current
                    // culture and shown as month/day/year; the same value also sets the date
                    // picker.
                    if (_vm.I9Verification.SupplementBQuestions.expiry_date != null)
                    {
                        var a = Convert.ToDateTime(_vm.I9Verification.SupplementBQuestions.expiry_date);

                        cand_dashboard_personnelDetails_DateOfBirthEntry.Text = a.ToString("MM/dd/yyyy");

                        cand_i9Verification_expiry_date.Date = Convert.ToDateTime(_vm.I9Verification.SupplementBQuestions.expiry_date);
                    }

                    // A stored value equal to the invalid-date label replaces the text with the
                    // calendar placeholder. Any other non-null value is parsed and written a
                    // second time, giving the same text and picker date as the block above.
                    if (_vm.I9Verification.SupplementBQuestions.expiry_date?.ToString() == AppResources.CAND_GeneralInformationDateInvalidLabel)
                    {
                        cand_dashboard_personnelDetails_DateOfBirthEntry.Text = AppResources.CAND_GeneralInformationCalenderLabel;
                    }
                    else
                    {
                        if (_vm.I9Verification.SupplementBQuestions.expiry_date != null)
                        {
                            var a = Convert.ToDateTime(_vm.I9Verification.SupplementBQuestions.expiry_date);

                            cand_dashboard_personnelDetails_DateOfBirthEntry.Text = a.ToString("MM/dd/yyyy");

                            cand_i9Verification_expiry_date.Date = Convert.ToDateTime(_vm.I9Verification.SupplementBQuestions.expiry_date);
                        }
                    }

                    if (_vm.I9Verification.SupplementBQuestions.alien_number1 != null)
                    {
                        cand_i9Verification_alien_no1.Text = _vm.I9Verification.SupplementBQuestions.alien_number1;
                    }

                    if (_vm.I9Verification.SupplementBQuestions.document_title != null)
                    {
                        cand_i9Verification_authorizationDoc.SelectedItem = _vm.I9Verification.SupplementBQuestions.document_title;
                    }

                    if (_vm.I9Verification.SupplementBQuestions.uscis_number != null)
                    {
                        cand_i9Verification_uscisNumber.Text = _vm.I9Verification.SupplementBQuestions.uscis_number;
                    }

                    // An upload time of exactly "0" shows the no-time text. Otherwise the date and
                    // time are joined with 'T', the ISO 8601 separator, then parsed and shown as
                    // month/day/year with a 12-hour clock and AM/PM. If either part is blank, the
                    // no-time text is used instead.
                    if (_vm.I9Verification.UploadedSignatureDetails.uploaded_time == "0")
                    {
                        can_i9Verification_attestaion_infotext.Text = AppResources.cand_i9verificationForm_noTime;
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(_vm.I9Verification.UploadedSignatureDetails.uploaded_date) && !string.IsNullOrWhiteSpace(_vm.I9Verification.UploadedSignatureDetails.uploaded_time))
                        {
                            var a = _vm.I9Verification.UploadedSignatureDetails.uploaded_date + 'T' + _vm.I9Verification.UploadedSignatureDetails.uploaded_time;
                            DateTime output = Convert.ToDateTime(a);

                            can_i9Verification_attestaion_infotext.Text = output.ToString("MM/dd/yyyy hh:mm:ss tt");
                        }
                        else
                        {
                            can_i9Verification_attestaion_infotext.Text = AppResources.cand_i9verificationForm_noTime;
                        }

                    }

                    // nameof returns only the last identifier, so the ItemsSource binding path is
                    // "AttestationDocuments". It is resolved against _vm, the list's
                    // BindingContext, not against I9Verification.
                    can_i9Verification_attestation_list.BindingContext = _vm;
                    can_i9Verification_attestation_list.SetBinding(ItemsView.ItemsSourceProperty, nameof(_vm.I9Verification.AttestationDocuments));

                    // Each row view removes and then adds the view model handler for ItemDeleted,
                    // so one row never carries it twice and a delete from any row notifies the
                    // view model.
                    can_i9Verification_attestation_list.ItemTemplate = new DataTemplate(() =>
                    {
                        var view = new I9VerifcationAttestationView();
                        view.BindingContext = _vm;
                        view.SetBinding(I9VerifcationAttestationView.CommonTextProperty, ".");
                        view.ItemDeleted -= _vm.NotfiyListOnDocumentChange;
                        view.ItemDeleted += _vm.NotfiyListOnDocumentChange;
                        return view;
                    });

                    // Uneven rows let each attestation row size to its own content.
                    can_i9Verification_attestation_list.HasUnevenRows = true;

                    // Same setup for the Supplement C list: the path is "SupplementCDocuments" on
                    // _vm, and each row's ItemDeleted also goes to NotfiyListOnDocumentChange.
                    can_i9Verification_document_list.BindingContext = _vm;
                    can_i9Verification_document_list.SetBinding(ItemsView.ItemsSourceProperty, nameof(_vm.I9Verification.SupplementCDocuments));

                    can_i9Verification_document_list.ItemTemplate = new DataTemplate(() =>
                    {
                        var view = new I9SupplementCDocumentsView();
                        view.BindingContext = _vm;
                        view.SetBinding(I9VerifcationAttestationView.CommonTextProperty, ".");
                        view.ItemDeleted -= _vm.NotfiyListOnDocumentChange;
                        view.ItemDeleted += _vm.NotfiyListOnDocumentChange;
                        return view;
                    });
                    can_i9Verification_document_list.HasUnevenRows = true;

                    // Agent entries are filled from the preparer agent fields on each reload,
                    // overwriting whatever the entries held before.
                    cand_i9verificationForm_agentDetails_firstNameEntry.Text = _vm.I9Verification.preparer_agent_first_name;
                    cand_i9verificationForm_agentDetails_SecondNameEntry.Text = _vm.I9Verification.preparer_agent_last_name;
                    cand_i9verificationForm_agentDetails_EmailAddressEntry.Text = _vm.I9Verification.preparer_agent_email;
                    cand_i9verificationForm_agentDetails_PhoneNumberEntry.Text = _vm.I9Verification.preparer_agent_phone;

                    // Raised to 1 to mark that the fields now hold loaded data; the constructor
                    // set it to 0.
                    _vm.CounterForClickFunction = 1;

                    #region document_classification
                    // Only a DocumentChoice of 1 restores the saved document classification. Any
                    // other value skips this whole region and leaves the list B and C controls
                    // unwired.
                    if (_vm.Get_I9VerificationDetailModel().DocumentChoice == 1)
                    {

                        // Without Supplement A data, the item source is reloaded into
                        // DocumentCountries and no SelectedDocument is chosen before
                        // DocumentCalssification runs.
                        if (_vm.Get_I9VerificationDetailModel() == null || _vm.Get_I9VerificationDetailModel().SupplementAQuestions == null)
                        {
                            _vm.DocumentCountries = _vm.Get_I9VerificationDetailItemsSource();
                        }
                        else
                        {
                            var path = _vm.Get_I9VerificationDetailModel().SupplementAQuestions.ImagePath;

                            // The path counts as an image when it contains any listed extension in
                            // the listed lower-case or upper-case form; only a non-image path
                            // becomes UploadDocumentPath and the shown name. For example,
                            // "scan.pdf" sets both and shows "scan.pdf", "photo.jpg" leaves them
                            // unchanged, and a mixed-case ".Png" matches nothing, so it is handled
                            // like "scan.pdf".
                            if (path != null && !path.Contains(".jpg") && !path.Contains(".jpeg") && !path.Contains(".png") && !path.Contains(".jpe") && !path.Contains(".jfif") && !path.Contains(".pjpeg") && !path.Contains(".pjp") && !path.Contains(".gif") && !path.Contains(".JPG") && !path.Contains(".JPEG") && !path.Contains(".PNG") && !path.Contains(".JPE") && !path.Contains(".JFIF") && !path.Contains(".PJPEG") && !path.Contains(".PJP"))
                            {
                                _vm.Get_I9VerificationDetailModel().SupplementAQuestions.UploadDocumentPath = path;
                                _vm.UploadDiplomaText = Path.GetFileName(path);
                            }

                            // The saved list picks the entry: index 2 is the one
                            // DocumentCalssification treats as List A, index 1 as List B, and
                            // index 0 falls to List C.
                            _vm.SelectedDocument = _vm.Get_I9VerificationDetailItemsSource()[_vm.Get_I9VerificationDetailModel().I9EmployeeDocument.list_a == true ? 2 : _vm.Get_I9VerificationDetailModel().I9EmployeeDocument.list_b == true ? 1 : 0];
                        }
                        // Wires the List B and List C controls and shows the view for the chosen
                        // list; it runs on every reload that reaches this point.
                        DocumentCalssification();
                    }
                    #endregion

                    // Split(null) splits on whitespace, so a value holding a date followed by a
                    // time keeps only the first token, which is parsed into the expiry picker.
                    // This runs after the expiry_date blocks above, so when valid_until is present
                    // it decides the picker's date.
                    if (_vm.I9Verification.SupplementBQuestions != null && _vm.I9Verification.SupplementBQuestions.valid_until != null)
                    {
                        var splitString = _vm.I9Verification.SupplementBQuestions.valid_until.Split(null);

                        if (splitString.Count() > 0)
                        {
                            if (splitString.Count() >= 1)
                            {
                                cand_i9Verification_expiry_date.Date = Convert.ToDateTime(splitString[0]);

                            }
                        }
                    }
                    // When the attestation or preparer panel is showing, the background's
                    // recognizers are replaced by the fresh recognizer created above, which has no
                    // Tapped handler of its own.
                    if (i9EmployeeAttestation.IsVisible == true)
                    {
                        candi_settings_About_navigationBackground.GestureRecognizers.Clear();
                        candi_settings_About_navigationBackground.GestureRecognizers.Add(viewVisibilityTapRecognizer);
                    }
                    if (i9EmployeePrepaper.IsVisible == true)
                    {
                        candi_settings_About_navigationBackground.GestureRecognizers.Clear();
                        candi_settings_About_navigationBackground.GestureRecognizers.Add(viewVisibilityTapRecognizer);
                    }
                }
            }
        }

        #region Events

        #region click event

        /// <summary>
        /// Empty handler: any event wired to it does nothing.
        /// </summary>
        void _ItemClickEvent(object sender, EventArgs e)
        {
        }

        #endregion

        #region DOCUMENT_CLASSIFICATION

        /// <summary>
        /// Hooks three inputs, the List C label tap and the List B and List C dropdown buttons,
        /// then shows the view for the saved choice. Index 2 of the item source is treated as List
        /// A, which hides the selection grid; any other selection shows the grid and refreshes a
        /// list label from the model's I9EmployeeDocumentStep2. Handlers are added with +=, so each
        /// call adds another set.
        /// </summary>
        private void DocumentCalssification()
        {
            // One recognizer instance serves as the marker that all three handlers store in
            // _applicableDocumentTap, though it is attached only to the List C label below.
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (s, e) =>
            {
                // The tap highlights the List B underline, greys the List C one and then refreshes
                // the List C label; the List B dropdown button below does exactly the same.
                cand_i9verificationFormListB_documentSeperator.Color = Color.FromHex("#0f76d4");
                cand_i9verificationFormListC_documentSeperator.Color = Color.FromHex("#c9c9c9");
                if (_vm.SelectedDocument == _vm.Get_I9VerificationDetailItemsSource()[2])
                {
                    Selection_ListAView();
                }
                else
                {
                    cand_i9verificationFormListBCView();
                    cand_i9verificationFormListCView(cand_i9verificationFormListC_documentSeperator, _vm.Get_I9VerificationDetailModel().I9EmployeeDocumentStep2);
                }

                // After any list choice, the pending file name is cleared and DocumentFileItems
                // drops to "0", so a file picked for the previous list no longer counts.
                // _ApplicableDocumentChanged raises it to "1" again after an accepted pick.
                _applicableDocumentTap = tapGestureRecognizer;
                _vm.FileNameToUploadNext = null;
                _vm.DocumentFileItems = "0";
            };
            cand_i9verificationFormListB_dropdown_btn.Clicked += delegate
            {
                cand_i9verificationFormListB_documentSeperator.Color = Color.FromHex("#0f76d4");
                cand_i9verificationFormListC_documentSeperator.Color = Color.FromHex("#c9c9c9");
                if (_vm.SelectedDocument == _vm.Get_I9VerificationDetailItemsSource()[2])
                {
                    Selection_ListAView();
                }
                else
                {
                    cand_i9verificationFormListBCView();
                    cand_i9verificationFormListCView(cand_i9verificationFormListC_documentSeperator, _vm.Get_I9VerificationDetailModel().I9EmployeeDocumentStep2);
                }

                _applicableDocumentTap = tapGestureRecognizer;
                _vm.FileNameToUploadNext = null;
                _vm.DocumentFileItems = "0";
            };

            cand_i9verificationFormDocumentSelectionListC_Label.GestureRecognizers.Add(tapGestureRecognizer);

            // The List C button mirrors the other two with the underline colors swapped, and it
            // refreshes the List B label instead.
            cand_i9verificationFormListC_dropdown_btn.Clicked += delegate
            {
                cand_i9verificationFormListB_documentSeperator.Color = Color.FromHex("#c9c9c9");
                cand_i9verificationFormListC_documentSeperator.Color = Color.FromHex("#0f76d4");
                if (_vm.SelectedDocument == _vm.Get_I9VerificationDetailItemsSource()[2])
                {
                    Selection_ListAView();
                }
                else
                {
                    cand_i9verificationFormListBCView();
                    cand_i9verificationFormListBView(cand_i9verificationFormListB_documentSeperator, _vm.Get_I9VerificationDetailModel().I9EmployeeDocumentStep2);
                }

                _applicableDocumentTap = tapGestureRecognizer;
                _vm.FileNameToUploadNext = null;
                _vm.DocumentFileItems = "0";
            };

            // A saved ImagePath pre-fills both the pending upload name and the shown name with its
            // file-name part; for example, a path ending in "/docs/id.png" gives "id.png".
            if (_vm.I9Verification != null && _vm.I9Verification.SupplementAQuestions != null && _vm.I9Verification.SupplementAQuestions.ImagePath != null)
            {
                _vm.FileNameToUploadNext = Path.GetFileName(_vm.I9Verification.SupplementAQuestions.ImagePath);

                _vm.UploadDiplomaText = Path.GetFileName(_vm.I9Verification.SupplementAQuestions.ImagePath);
            }

            // With DocumentChoice 1, item source index 1 shows the List B view, index 2 shows the
            // List A view together with the US citizen section, and anything else shows the List C
            // view; the US citizen section is hidden for B and C. Any other DocumentChoice only
            // refreshes the List C label.
            if (_vm.Get_I9VerificationDetailModel().DocumentChoice == 1)
            {
                if (_vm.SelectedDocument == _vm.Get_I9VerificationDetailItemsSource()[1])
                {
                    Selection_ListBView();
                    USCitizen_StackLayout.IsVisible = false;
                }
                else if (_vm.SelectedDocument == _vm.Get_I9VerificationDetailItemsSource()[2])
                {
                    Selection_ListAView();

                    USCitizen_StackLayout.IsVisible = true;
                }
                else
                {
                    Selection_ListCView();
                    USCitizen_StackLayout.IsVisible = false;
                }
            }
            else
            {
                cand_i9verificationFormListCView(cand_i9verificationFormListC_documentSeperator, _vm.Get_I9VerificationDetailModel().I9EmployeeDocumentStep2);

            }
        }

        /// <summary>
        /// List A needs no further document choice, so the B/C selection grid is hidden and
        /// disabled and the passport upload error is cleared.
        /// </summary>
        private void Selection_ListAView()
        {
            cand_i9verificationFormDocumentSelectionGrid.IsVisible = false;
            cand_i9verificationFormDocumentSelectionGrid.IsEnabled = false;
            cand_i9_usPassportUpload_Error_Label.IsVisible = false;
        }

        //To show the document selection if List B or C is chosen
        private void cand_i9verificationFormListBCView()
        {
            cand_i9verificationFormDocumentSelectionGrid.IsVisible = true;
            cand_i9verificationFormDocumentSelectionGrid.IsEnabled = true;
        }

        // To update the _vm with the current data selection
        public void cand_i9verificationFormListBView(BoxView sender, Document document)
        {
            // Writes the given document into the model's I9EmployeeDocumentStep2, shows its title
            // on the List B label in black, and resets the passed separator to the neutral color.
            // Callers pass the model's current I9EmployeeDocumentStep2, so the model value is
            // unchanged. A null document throws at the title read.
            _vm.Get_I9VerificationDetailModel().I9EmployeeDocumentStep2 = document;
            cand_i9verificationFormDocumentSelectionListB_documentSelected.Text = document.document_title;
            cand_i9verificationFormDocumentSelectionListB_documentSelected.TextColor = Color.FromHex("#000000");
            sender.Color = Color.FromHex("#c9c9c9");
        }

        public void cand_i9verificationFormListCView(BoxView sender, Document document)
        {
            // Same as cand_i9verificationFormListBView, but for the List C label.
            _vm.Get_I9VerificationDetailModel().I9EmployeeDocumentStep2 = document;
            cand_i9verificationFormDocumentSelectionListC_documentSelected.Text = document.document_title;
            cand_i9verificationFormDocumentSelectionListC_documentSelected.TextColor = Color.FromHex("#000000");
            sender.Color = Color.FromHex("#c9c9c9");
        }

        private void Selection_ListBView()
        {
            // Whichever recognizer was recorded, all three branches make the same call, refreshing
            // the List B label from the stored step-2 document.
            if (_applicableDocumentTap == cand_i9verificationFormDocumentSelectionListB_Label.GestureRecognizers.FirstOrDefault())
            {
                cand_i9verificationFormListBView(cand_i9verificationFormListB_documentSeperator, _vm.Get_I9VerificationDetailModel().I9EmployeeDocumentStep2);
            }
            else if (_applicableDocumentTap == cand_i9verificationFormDocumentSelectionListC_Label.GestureRecognizers.FirstOrDefault())
            {
                cand_i9verificationFormListBView(cand_i9verificationFormListB_documentSeperator, _vm.Get_I9VerificationDetailModel().I9EmployeeDocumentStep2);
            }
            else
            {
                cand_i9verificationFormListBView(cand_i9verificationFormListB_documentSeperator, _vm.Get_I9VerificationDetailModel().I9EmployeeDocumentStep2);
            }
        }

        private void Selection_ListCView()
        {
            // Both branches make the same call, refreshing the List C label from the stored step-2
            // document.
            if (_applicableDocumentTap == cand_i9verificationFormDocumentSelectionListB_Label.GestureRecognizers.FirstOrDefault())
            {
                cand_i9verificationFormListCView(cand_i9verificationFormListC_documentSeperator, _vm.Get_I9VerificationDetailModel().I9EmployeeDocumentStep2);
            }
            else
            {
                cand_i9verificationFormListCView(cand_i9verificationFormListC_documentSeperator, _vm.Get_I9VerificationDetailModel().I9EmployeeDocumentStep2);
            }
        }
        #endregion

        #region Document Upload
        /// <summary>
        /// Lets the user pick a document file and records its name in the view model when it is
        /// under the size limit. On Android an alert first offers Photos, which goes to
        /// TakePhotoAsync, or Camera, which falls through to the action sheet; other platforms go
        /// straight to the action sheet with an empty title. Cancelling or dismissing the sheet
        /// leaves _diploma null.
        /// </summary>
        private async void _ApplicableDocumentChanged(object sender, EventArgs e)
        {
            // A second call while the prompt is open returns at once; the flag is cleared after
            // the pick completes.
            if (_actionSheetPresented) return;

            _actionSheetPresented = true;
            _diploma = null;
            _fileType = string.Empty;

            bool uploadPhotos = false;
            if (Device.RuntimePlatform == Device.Android)
            {
                uploadPhotos = await DisplayAlert(AppResources.KeySelection, AppStrings.SelectTypeMessage, AppStrings.KeyPhotos, AppStrings.KeyCamera);
            }

            if (uploadPhotos)
            {
                _diploma = await Plugins.MediaService.TakePhotoAsync();

                if (_diploma != null)
                    _fileType = AppResources.KeyAttachmentType;
            }
            else
            {
                var title = string.Empty;
                if (Device.RuntimePlatform == Device.Android)
                {
                    title = AppStrings.SelectTypeMessage;
                }

                var result = await DisplayActionSheet(title, AppStrings.Cancel, null, AppStrings.KeyCamera, AppStrings.KeyPhotos, AppStrings.KeyFiles);

                if (result == AppStrings.KeyCamera)
                {
                    _diploma = await Plugins.MediaService.CapturePhotoAsync();

                    if (_diploma != null)
                        _fileType = AppResources.KeyAttachmentType;
                }
                else if (result == AppStrings.KeyPhotos)
                {
                    _diploma = await Plugins.MediaService.PickPhotoAsync();

                    if (_diploma != null)
                        _fileType = AppResources.KeyAttachmentType;
                }
                else if (result == AppStrings.KeyFiles)
                {
                    _diploma = await Plugins.MediaService.UploadFileAsync(true);

                    if (_diploma != null)
                        _fileType = AppResources.KeyAttachmentType;
                }
            }

            // Cleared before the size check, so the next tap can prompt again even when this file
            // is rejected.
            _actionSheetPresented = false;

            if (_diploma != null)
            {
                // Size is measured from the file's stream, which the using block disposes once the
                // check is done.
                using (var rs = _diploma.GetStream())
                {
                    long myLength = rs.Length;
                    // Bytes divided by 1048576, the bytes in one MiB, give megabytes; for example,
                    // 3,145,728 bytes gives 3.0.
                    double DiplomaFileSize = Convert.ToDouble(myLength) / 1048576;
                    int maxFileSizeInMB = 0;

                    // The limit is read from the compliance entry; a blank or non-numeric value
                    // leaves maxFileSizeInMB at 0.
                    var fileSizeLimit = EmploymentPaperworksCompliance["KeyMaxAttachmentSize"].ToString();
                    if (!string.IsNullOrWhiteSpace(fileSizeLimit))
                    {
                        int.TryParse(fileSizeLimit, out maxFileSizeInMB);
                    }

                    // The comparison is strict: with a limit of 5, a 4.9 MB file passes but
                    // exactly 5.0 MB is rejected. With a limit of 0, every file is rejected
                    // because no size is below zero.
                    if (DiplomaFileSize < maxFileSizeInMB)
                    {

                        // When _IsCurrentVM is false, the accepted file is dropped without
                        // updating the view model or telling the user.
                        if (!_IsCurrentVM)
                            return;

                        // Only the file-name part is kept, and DocumentFileItems "1" marks that a
                        // file is now pending.
                        _vm.FileNameToUploadNext = Path.GetFileName(_diploma.Path);

                        _vm.DocumentFileItems = "1";
                    }
                    else
                    {
                        // The rejection message gets the limit substituted for its {number}
                        // placeholder.
                        await Navigation.PushPopupAsync(new StateSelectTransparntView() { Message = AppResources.KeyAttachmentSizeValidationMessage.Replace("{number}", maxFileSizeInMB.ToString()) });
                    }
                }

            }
        }

        //This is to delete the Document added in the I9 Verification
        private async void _DeleteImageClicked(object sender, EventArgs e)
        {
            // Only a document with a saved ImagePath can be deleted; otherwise the tap does
            // nothing. The confirmation popup cannot be dismissed by tapping outside it and offers
            // a cancel button.
            if (_vm.I9Verification != null && _vm.I9Verification.SupplementAQuestions != null && _vm.I9Verification.SupplementAQuestions.ImagePath != null)
            {
                StateSelectTransparntView _stateScreen = new StateSelectTransparntView
                {
                    TransparentViewBackgroundColor = Color.Transparent,
                    IsLightDismissEnabled = false,
                    HasKnow = false,
                    MessageLineBreakMode = LineBreakMode.WordWrap,
                    Alingment = TextAlignment.Center,
                    Message = "Are you sure you want to delete this Document. This action cannot be undone",
                    HasCancel = true
                };

                // On confirmation the local model is cleared first, meaning the image path,
                // DocumentChoice, upload path and step-2 document, and DocumentFileItems goes to
                // "0". DeleteDocument is awaited only after that.
                _stateScreen.OkGotIt += async (s, args) =>
                {
                    _vm.Get_I9VerificationDetailModel().SupplementAQuestions.ImagePath = null;
                    _vm.Get_I9VerificationDetailModel().DocumentChoice = 0;
                    _vm.Get_I9VerificationDetailModel().SupplementAQuestions.UploadDocumentPath = null;
                    _vm.Get_I9VerificationDetailModel().I9EmployeeDocumentStep2 = null;
                    _vm.DocumentFileItems = "0";
                    await _vm.DeleteDocument();
                };

                // When the popup raises PopupClosed, the document title is reset to "0" and the
                // country list is reloaded from the item source.
                _stateScreen.PopupClosed += (s, args) =>
                {
                    _vm.I9Verification.DocumentTitle = "0";
                    _vm.DocumentCountries = _vm.Get_I9VerificationDetailItemsSource();
                };

                await Navigation.PushPopupAsync(_stateScreen);
            }
        }

        /// <summary>
        /// Opens the stored document only while _IsCurrentVM is true and DocumentPath is not blank;
        /// DiplomaPath is set just before OpenDocumentCommand runs with a null parameter.
        /// </summary>
        private void Diploma_Clicked(object sender, EventArgs e)
        {
            if (_IsCurrentVM && !string.IsNullOrWhiteSpace(_vm.DocumentPath))
            {
                _vm.DiplomaPath = _vm.DocumentPath;
                _vm.OpenDocumentCommand.Execute(null);
            }
        }
        #endregion

        #region Date_Picker

        /// <summary>
        /// Highlights the expiry underline and focuses the date picker. The unfocus handler,
        /// created on the first click, greys the underline again and resets the text from the
        /// stored expiry_date: the calendar placeholder when it equals the invalid-date label,
        /// otherwise the raw stored string. Removing before adding keeps exactly one subscription
        /// however often the button is pressed.
        /// </summary>
        private void expiry_date_picker_button_OnClicked(object sender, EventArgs e)
        {
            if (_expiryDateClickUnfocused == null)
            {
                _expiryDateClickUnfocused = (s, args) =>
                {
                    cand_i9Verification_expirydateBoxView.Color = Color.FromHex("#c9c9c9");
                    // With no Supplement B data, the handler only restores the underline color.
                    if (_vm.I9Verification.SupplementBQuestions != null)
                    {
                        cand_dashboard_personnelDetails_DateOfBirthEntry.Text = (!string.IsNullOrWhiteSpace(_vm.I9Verification.SupplementBQuestions.expiry_date)
                            && _vm.I9Verification.SupplementBQuestions.expiry_date.ToString() == AppResources.CAND_GeneralInformationDateInvalidLabel) ?
                            AppResources.CAND_GeneralInformationCalenderLabel : _vm.I9Verification.SupplementBQuestions.expiry_date;
                    }
                };
            }
            cand_i9Verification_expirydateBoxView.Color = Color.FromHex("#0f76d4");

            cand_i9Verification_expiry_date.Focus();
            cand_i9Verification_expiry_date.Unfocused -= _expiryDateClickUnfocused;
            cand_i9Verification_expiry_date.Unfocused += _expiryDateClickUnfocused;
        }
        #endregion Date_Picker

        #region SSN
        /// <summary>
        /// Runs when the view model raises CheckSSNVerificationClicked. It shows the stored SSN and
        /// sets the checkbox from Taken: false gives unchecked with the 'applied for an SSN' text,
        /// true gives checked with the 'do not have an SSN' text, and null leaves both. The
        /// security question and answer come from Supplement L's second question, but only when
        /// that supplement exists.
        /// </summary>
        private async void CheckSSNVerificationClicked(object sender, EventArgs e)
        {
            cand_i9Verification_ssn.Text = _vm.I9Verification.ssn;

            if (_vm.Taken == false)
            {
                arb_ssnapply.Checked = false;

                can_i9Verification_ssn_check_label.Text = "I attest that I applied for an SSN, but have not received it.";
            }
            else if (_vm.Taken == true)
            {
                arb_ssnapply.Checked = true;

                can_i9Verification_ssn_check_label.Text = "I attest that I do not have an SSN.";
            }

            if (_vm.I9Verification.SupplementLQuestions != null)
            i9verfication_security_question.SelectedItem = _vm.I9Verification.SupplementLQuestions.security_question2;

            if (_vm.I9Verification.SupplementLQuestions != null)
            i9verfication_security_answer.Text = _vm.I9Verification.SupplementLQuestions.security_answer2;
        }
        #endregion SSN

        #region ClickEvents
        /// <summary>
        /// Starts the back routine without awaiting it, so the click handler returns before the
        /// reload and animation finish.
        /// </summary>
        async void OnBackButtonClick(object sender, EventArgs e)
        {
            can_i9Verification_form_back_Clicked();
        }

        /// <summary>
        /// Steps back one panel according to _workFlowStepType, the step recorded on first
        /// appearance, not the panel that happens to be showing. Each branch sets one
        /// OffersDataManager back flag, clears another, and clears the matching view-model click
        /// flags. When the page is visible, it rotates the current panel out and the earlier one
        /// in. Details are reloaded both before and after the transition.
        /// </summary>
        async void can_i9Verification_form_back_Clicked()
        {
            await _vm.GetI9VerificationDetails(_workFlowStepType);

            if (_workFlowStepType == WorkFlowStepType.I9EmployeeAttestation)
            {
                OffersDataManager.can_i9Verification_form_back_AttestCLicked = true;

                OffersDataManager.can_i9Verification_form_back_I9InfoClicked = false;

                _vm.I9Clicked = false;

                // When the page is not visible, the flags still change but the panels keep their
                // visibility.
                if (IsVisible == true)
                {
                    // RotateYTo is not awaited. The outgoing panel starts turning to 90 degrees,
                    // and the incoming one starts turning back to 0 after 100 ms of the 300 ms
                    // animation. Visibility swaps right after that, without waiting for either
                    // rotation to finish.
                    AnimationExtensions.RotateYTo(i9EmployeeAttestation, 90, 300, Easing.Linear);

                    await Task.Delay(100);

                    AnimationExtensions.RotateYTo(i9EmployeeInformationGrid, 0, 300, Easing.Linear);

                    can_i9_form_backbtn.IsVisible = false;
                    can_i9Verification_form_next_btn.IsEnabled = true;

                    i9EmployeeAttestation.IsEnabled = false;
                    i9EmployeeAttestation.IsVisible = false;

                    i9EmployeeInformationGrid.IsEnabled = true;
                    i9EmployeeInformationGrid.IsVisible = true;
                }
            }
            else if (_workFlowStepType == WorkFlowStepType.I9PreparerAndOrTranslator)
            {
                // From the preparer step, the routine raises the preparer back flag, clears the
                // attestation one and returns to the attestation panel.
                OffersDataManager.can_i9Verification_form_back_PrepaperClicked = true;

                OffersDataManager.can_i9Verification_form_back_AttestCLicked = false;
                _vm.Prepaper_Clicked = false;

                if (IsVisible == true)
                {
                    AnimationExtensions.RotateYTo(i9EmployeePrepaper, 90, 300, Easing.Linear);

                    await Task.Delay(100);

                    AnimationExtensions.RotateYTo(i9EmployeeAttestation, 0, 300, Easing.Linear);

                    can_i9_form_backbtn.IsVisible = false;
                    can_i9Verification_form_next_btn.IsEnabled = true;

                    i9EmployeePrepaper.IsEnabled = false;
                    i9EmployeePrepaper.IsVisible = false;

                    i9EmployeeAttestation.IsEnabled = true;
                    i9EmployeeAttestation.IsVisible = true;
                }
            }
            else if (_workFlowStepType == WorkFlowStepType.I9EmployeeDocument)
            {
                // From the document step, it returns to the preparer panel and clears the preparer
                // flags.
                OffersDataManager.can_i9Verification_form_back_DocumentClicked = true;

                OffersDataManager.can_i9Verification_form_back_PrepaperClicked = false;
                _vm.Prepaper_Clicked = false;

                if (IsVisible == true)
                {
                    AnimationExtensions.RotateYTo(i9EmployeeDocument, 90, 300, Easing.Linear);

                    await Task.Delay(100);

                    AnimationExtensions.RotateYTo(i9EmployeePrepaper, 0, 300, Easing.Linear);

                    can_i9_form_backbtn.IsVisible = false;

                    can_i9Verification_form_next_btn.IsEnabled = true;

                    i9EmployeeDocument.IsEnabled = false;
                    i9EmployeeDocument.IsVisible = false;

                    i9EmployeePrepaper.IsEnabled = true;
                    i9EmployeePrepaper.IsVisible = true;
                }
            }
            else if (_workFlowStepType == WorkFlowStepType.I9EmployeeDocumentStep2)
            {
                // From the upload step, it clears the upload and preparer click flags and returns
                // to the document panel.
                OffersDataManager.can_i9Verification_form_back_UploaddocumentClicked = true;

                _vm.Uploaddoc_Clicked = false;
                OffersDataManager.can_i9Verification_form_back_PrepaperClicked = false;
                _vm.Prepaper_Clicked = false;

                if (IsVisible == true)
                {
                    AnimationExtensions.RotateYTo(cand_i9verificationForm_uploadDocument_scrollcontentGrid, 90, 300, Easing.Linear);

                    await Task.Delay(100);

                    AnimationExtensions.RotateYTo(i9EmployeeDocument, 0, 300, Easing.Linear);

                    can_i9_form_backbtn.IsVisible = false;
                    can_i9Verification_form_next_btn.IsEnabled = true;

                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsEnabled = false;
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsVisible = false;

                    i9EmployeeDocument.IsEnabled = true;
                    i9EmployeeDocument.IsVisible = true;
                }
            }
            else if (_workFlowStepType == WorkFlowStepType.I9AgentDetails)
            {
                // From the agent step, it returns to the upload panel and clears the upload click
                // flags.
                OffersDataManager.can_i9Verification_form_back_AgentClicked = true;

                _vm.AgentDetails_Clicked = false;
                OffersDataManager.can_i9Verification_form_back_UploaddocumentClicked = false;
                _vm.Uploaddoc_Clicked = false;

                if (IsVisible == true)
                {
                    AnimationExtensions.RotateYTo(cand_i9verificationForm_agentDetails_MainGrid, 90, 300, Easing.Linear);

                    await Task.Delay(100);

                    AnimationExtensions.RotateYTo(cand_i9verificationForm_uploadDocument_scrollcontentGrid, 0, 300, Easing.Linear);

                    can_i9_form_backbtn.IsVisible = false;
                    can_i9Verification_form_next_btn.IsEnabled = true;

                    cand_i9verificationForm_agentDetails_MainGrid.IsEnabled = false;
                    cand_i9verificationForm_agentDetails_MainGrid.IsVisible = false;

                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsEnabled = true;
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsVisible = true;
                }
            }
            else if (_workFlowStepType == WorkFlowStepType.I9PreparerAgentDetails)
            {
                // The preparer agent step goes back to the preparer detail panel, not to the
                // upload panel as the plain agent step does.
                OffersDataManager.can_i9Verification_form_back_AgentClicked = true;

                _vm.AgentDetails_Clicked = false;
                OffersDataManager.can_i9Verification_form_back_PrepaperAgentClicked = false;
                _vm.Prepaper_Agent_Clicked = false;

                if (IsVisible == true)
                {
                    AnimationExtensions.RotateYTo(cand_i9verificationForm_agentDetails_MainGrid, 90, 300, Easing.Linear);

                    await Task.Delay(100);

                    AnimationExtensions.RotateYTo(i9verification_preparer_detail, 0, 300, Easing.Linear);

                    can_i9_form_backbtn.IsVisible = false;
                    can_i9Verification_form_next_btn.IsEnabled = true;

                    cand_i9verificationForm_agentDetails_MainGrid.IsEnabled = false;
                    cand_i9verificationForm_agentDetails_MainGrid.IsVisible = false;

                    i9verification_preparer_detail.IsEnabled = true;
                    i9verification_preparer_detail.IsVisible = true;
                }
            }
            //API call
            await _vm.GetI9VerificationDetails(_workFlowStepType);
        }

        /// <summary>
        /// For each signature pad whose model signature is null, clears the pad's THasSignature
        /// value and raises a HasSignature change so anything bound to it re-reads. Pads with a
        /// stored signature are left alone.
        /// </summary>
        private void cloudButton_Clicked(object sender, EventArgs e)
        {
            if (_vm.Get_I9VerificationDetailModel().I9EmployeeAttestation.EmployeeSignature == null)
            {
                can_i9Verfication_attesattion_sign.THasSignature = null;
                can_i9Verfication_attesattion_sign.RaisePropertyChanged("HasSignature");
            }
            if (_vm.Get_I9VerificationDetailModel().I9PreparerAndOrTranslator.PrepareOrTranslatorSignature == null)
            {
                can_i9Verfication_prepaper_sign.THasSignature = null;
                can_i9Verfication_prepaper_sign.RaisePropertyChanged("HasSignature");
            }
        }

        /// <summary>
        /// Validates the visible panel and moves to the next. It first hides every error label,
        /// then clears the first raised back flag in the order info, attestation, preparer,
        /// document, authorise. Only one flag is cleared per press, and clearing the authorise flag
        /// also sets Next_Clicked; when none is raised, all five are set false.
        /// </summary>
        private async void can_i9Verification_form_next_btn_Clicked(object sender, EventArgs e)
        {
            cand_i9form_verification_errorlabel.IsVisible = false;
            cand_i9form_employee_attestation_errorlabel.IsVisible = false;
            cand_i9form_preparer_errorlabel.IsVisible = false;
            cand_i9form_authorised_errorlabel.IsVisible = false;

            if (OffersDataManager.can_i9Verification_form_back_I9InfoClicked == true)
            {
                OffersDataManager.can_i9Verification_form_back_I9InfoClicked = false;
            }
            else if (OffersDataManager.can_i9Verification_form_back_AttestCLicked == true)
            {
                OffersDataManager.can_i9Verification_form_back_AttestCLicked = false;
            }
            else if (OffersDataManager.can_i9Verification_form_back_PrepaperClicked == true)
            {
                OffersDataManager.can_i9Verification_form_back_PrepaperClicked = false;
            }
            else if (OffersDataManager.can_i9Verification_form_back_DocumentClicked == true)
            {
                OffersDataManager.can_i9Verification_form_back_DocumentClicked = false;
            }

            else if (OffersDataManager.can_i9Verification_form_back_AuthoriseClicked == true)
            {
                OffersDataManager.can_i9Verification_form_back_AuthoriseClicked = false;
                _vm.Next_Clicked = true;

            }

            else
            {
                OffersDataManager.can_i9Verification_form_back_I9InfoClicked = false;
                OffersDataManager.can_i9Verification_form_back_AttestCLicked = false;
                OffersDataManager.can_i9Verification_form_back_PrepaperClicked = false;
                OffersDataManager.can_i9Verification_form_back_DocumentClicked = false;

                OffersDataManager.can_i9Verification_form_back_AuthoriseClicked = false;
            }

            //If Document type is List A
            if (i9EmployeeDocument.IsVisible == true && _vm.Get_I9VerificationDetailModel().I9EmployeeDocument.list_a == true)

                {
                    // On the document panel with List A chosen, a null US_Citizen answer shows the
                    // passport upload error, which then blocks the move below.
                    if (_vm.Get_I9VerificationDetailModel().SupplementAQuestions.US_Citizen == null)
                    {
                        cand_i9_usPassportUpload_Error_Label.IsVisible = true;
                    }
                    else
                    {
                        cand_i9_usPassportUpload_Error_Label.IsVisible = false;
                    }
                }
            // Off the document panel the passport error is always cleared, so it cannot block
            // other steps.
            if(i9EmployeeDocument.IsVisible != true)
            {
                cand_i9_usPassportUpload_Error_Label.IsVisible = false;
            }

            // Anonymous item with an empty File, passed to the upload popup constructor.
            var item = new { File = "" };

            var msgModal = new UploadDiplomaPopup(_vm.Model.DiplomaEnable, item, _vm.Model.DiplomaCancellationText);

            // On the document panel, whenever List A is not chosen, the upload popup is pushed
            // before validation runs.
            if (i9EmployeeDocument.IsVisible == true && _vm.Get_I9VerificationDetailModel().I9EmployeeDocument.list_a != true)
            {
                await Navigation.PushPopupAsync(msgModal);
            }
            

            _vm.I9PopupFlow = true;

            // ValidateSecondStep is always awaited, since it is the left operand. The branch
            // proceeds when validation passes and no passport error shows, or when the document
            // panel is hidden whatever the result. For example, with the information panel showing
            // and a false result, the second half is true and the branch still runs.
            if ((await _vm.ValidateSecondStep() && cand_i9_usPassportUpload_Error_Label.IsVisible != true) || i9EmployeeDocument.IsVisible == false)
            {
                // The panels are tested in order and only the first visible one is handled, so one
                // press moves at most one step.
                if (i9EmployeeInformationGrid.IsVisible == true)
                {
                    // On success, the SSN, security question and answer typed on the panel are
                    // copied into the view model before the panel turns away. The question is cast
                    // with as, so a selection of another type becomes null.
                    if (_vm.GetDataValidation())
                    {
                        can_i9_form_backbtn.IsVisible = true;
                        _vm.Ssn = cand_i9Verification_ssn.Text;
                        _vm.SelectedSecurityQuestion = i9verfication_security_question.SelectedItem as SecurityQuestion;
                        _vm.SecurityAnswer = i9verfication_security_answer.Text;

                        AnimationExtensions.RotateYTo(i9EmployeeInformationGrid, 90, 300, Easing.Linear);
                        AnimationExtensions.RotateYTo(i9EmployeeAttestation, 0, 300, Easing.Linear);

                        await Task.Delay(100);

                        i9EmployeeInformationGrid.IsEnabled = false;
                        i9EmployeeInformationGrid.IsVisible = false;


                        i9EmployeeAttestation.IsEnabled = true;
                        i9EmployeeAttestation.IsVisible = true;

                        await _vm.GetI9VerificationDetails(_workFlowStepType);
                    }
                    // The information error label is shown on every pass through this branch,
                    // whether validation passed or not, and the background is laid out again.
                    cand_i9form_verification_errorlabel.IsVisible = true;
                    candi_settings_About_navigationBackground.ForceLayout();
                }



                //If 'Details of I9' or 'Employee Attestation' tab is active then evaluate
                else if (i9EmployeeAttestation.IsVisible == true && _vm.ValidateAttestationCommand.CanExecute(null))
                {
                    // The attestation panel is handled only when ValidateAttestationCommand can
                    // execute; otherwise later tests run. With I9Clicked false, ValidateEmployees
                    // gates the move toward the preparer panel.
                    if (_vm.I9Clicked == false)
                    {
                        if (await _vm.ValidateEmployees())
                        {
                            can_i9_form_backbtn.IsVisible = true;

                            AnimationExtensions.RotateYTo(i9EmployeeAttestation, 90, 300, Easing.Linear);

                            AnimationExtensions.RotateYTo(i9EmployeePrepaper, 0, 300, Easing.Linear);

                            await Task.Delay(100);

                            i9EmployeeAttestation.IsEnabled = false;
                            i9EmployeeAttestation.IsVisible = false;

                            await _vm.GetI9VerificationDetails(_workFlowStepType);

                        }
                        // As in the information step, the attestation error label is shown whether
                        // or not validation passed.
                        cand_i9form_employee_attestation_errorlabel.IsVisible = true;
                        candi_settings_About_navigationBackground.ForceLayout();

                    }
                    else
                    {

                        // With I9Clicked true, the details are reloaded first so the heading test
                        // below reads the fresh record.
                        await _vm.GetI9VerificationDetails(_workFlowStepType);


                        // Any of the three employee, translator or preparer-translator headings
                        // turns the preparer panel toward the document panel; any other non-null
                        // heading turns attestation toward preparer. OnSwipeLeft only rotates, so
                        // IsVisible and IsEnabled stay as they were.
                        if (_vm.I9Verification.preparer_heading != null)
                        {
                            if (_vm.I9Verification.preparer_heading == AppResources.KeyI9PreparerAndOrTranslatorEmployeeLabel || _vm.I9Verification.preparer_heading == AppResources.KeyI9PreparerAndOrTranslatorTranslatorLabel || _vm.I9Verification.preparer_heading == AppResources.KeyI9PreparerAndOrTranslatorPreparerTranslatorLabel)
                            {
                                can_i9_form_backbtn.IsVisible = true;
                                await Task.Delay(100);
                                OnSwipeLeft(i9EmployeePrepaper, i9EmployeeDocument);
                            }
                            else
                            {
                                can_i9_form_backbtn.IsVisible = true;
                                await Task.Delay(100);
                                OnSwipeLeft(i9EmployeeAttestation, i9EmployeePrepaper);
                            }
                        }

                        // With no attestation documents and this exact literal heading, I9Clicked
                        // is reset, so the next press validates employees again.
                        if (_vm.I9Verification.AttestationDocuments.Count == 0 && _vm.I9Verification.preparer_heading == "Preparer and OR Translator")
                        {
                            _vm.I9Clicked = false;
                        }
                    }

                }

                //If 'I-9 Preparer' or 'Preparer and or Translator' tab is active then evaluate  
                else if (i9EmployeePrepaper.IsVisible == true)
                {
                    // The preparer-only heading forces Prepaper_Clicked false, so
                    // ValidatesPreparer always runs for it.
                    if (_vm.I9Verification.preparer_heading == AppResources.KeyI9PreparerAndOrTranslatorPreparerLabel)
                    {
                        _vm.Prepaper_Clicked = false;
                    }

                    if (_vm.Prepaper_Clicked == false)
                    {
                        if (await _vm.ValidatesPreparer())
                        {
                            can_i9_form_backbtn.IsVisible = true;
                            AnimationExtensions.RotateYTo(i9EmployeePrepaper, 90, 300, Easing.Linear);
                            AnimationExtensions.RotateYTo(i9EmployeeDocument, 0, 300, Easing.Linear);
                            await Task.Delay(100);
                            i9EmployeePrepaper.IsEnabled = false;
                            i9EmployeePrepaper.IsVisible = false;

                            await _vm.GetI9VerificationDetails(_workFlowStepType);

                        }
                        // The preparer error label is shown whether or not ValidatesPreparer
                        // passed.
                        cand_i9form_preparer_errorlabel.IsVisible = true;
                        candi_settings_About_navigationBackground.ForceLayout();

                    }
                    else if (_vm.Is_Preparer == true)
                    {
                        // When Is_Preparer is true, the preparer list validation is awaited and
                        // the page then moves on to the upload panel.
                        await _vm.ValidatesPreparerList();

                        can_i9_form_backbtn.IsVisible = true;
                        AnimationExtensions.RotateYTo(i9EmployeePrepaper, 90, 300, Easing.Linear);
                        AnimationExtensions.RotateYTo(cand_i9verificationForm_uploadDocument_scrollcontentGrid, 0, 300, Easing.Linear);
                        await Task.Delay(100);
                        i9EmployeePrepaper.IsEnabled = false;
                        i9EmployeePrepaper.IsVisible = false;

                        await _vm.GetI9VerificationDetails(_workFlowStepType);
                    }
                    else
                    {
                        // Otherwise the list is validated and the details reloaded, and the panel
                        // stays where it is.
                        await _vm.ValidatesPreparerList();

                        await _vm.GetI9VerificationDetails(_workFlowStepType);
                    }

                }

                //If' Document' tab is active then evaluate
                else if (i9EmployeeDocument.IsVisible == true && _vm.ValidateDocumentCommand.CanExecute(null))
                {
                    // The document panel is handled only when ValidateDocumentCommand can execute.
                    // With Uploaddoc_Clicked false, the page checks for an upload and then moves
                    // on when any list or US citizen answer is set; with it true, the page moves
                    // to the upload panel at once.
                    if (_vm.Uploaddoc_Clicked == false)
                    {
                        var file = new { File = "" };
                        msgModal = new UploadDiplomaPopup(_vm.Model.DiplomaEnable, file, _vm.Model.DiplomaCancellationText);

                        // List B, List C or a true US citizen answer without an uploaded path
                        // pushes a fresh upload popup and clears the static employee-next flag.
                        if ((_vm.Get_I9VerificationDetailModel().I9EmployeeDocument.list_b == true || _vm.Get_I9VerificationDetailModel().I9EmployeeDocument.list_c == true || _vm.Get_I9VerificationDetailModel().SupplementAQuestions.US_Citizen == true) && (_vm.Get_I9VerificationDetailModel().SupplementAQuestions == null || _vm.Get_I9VerificationDetailModel().SupplementAQuestions.UploadDocumentPath == null))
                        {

                           
                            await Navigation.PushPopupAsync(msgModal);

                            OffersDataManager.can_i9Verification_form_next_btn_Employee_Clicked = false;

                        }

                        // The popup's FileType is read as soon as its push call completes; a
                        // non-blank value triggers a reload of the details.
                        if ((_vm.Get_I9VerificationDetailModel().I9EmployeeDocument.list_b == true || _vm.Get_I9VerificationDetailModel().I9EmployeeDocument.list_c == true || _vm.Get_I9VerificationDetailModel().SupplementAQuestions.US_Citizen == true) && (_vm.Get_I9VerificationDetailModel().SupplementAQuestions == null || _vm.Get_I9VerificationDetailModel().SupplementAQuestions.UploadDocumentPath == null) && !string.IsNullOrWhiteSpace(msgModal.FileType))
                        {
                            await _vm.GetI9VerificationDetails(_workFlowStepType);
                        }

                        // Any list flag or a true US_Citizen answer is enough to move to the
                        // upload panel, even when the upload popup was shown above.
                        if (_vm.Get_I9VerificationDetailModel().I9EmployeeDocument.list_a == true || _vm.Get_I9VerificationDetailModel().I9EmployeeDocument.list_b == true || _vm.Get_I9VerificationDetailModel().I9EmployeeDocument.list_c == true || _vm.Get_I9VerificationDetailModel().SupplementAQuestions.US_Citizen == true)
                        {
                            can_i9_form_backbtn.IsVisible = true;
                            AnimationExtensions.RotateYTo(i9EmployeeDocument, 90, 300, Easing.Linear);
                            AnimationExtensions.RotateYTo(cand_i9verificationForm_uploadDocument_scrollcontentGrid, 0, 300, Easing.Linear);
                            await Task.Delay(100);
                            i9EmployeeDocument.IsEnabled = false;
                            i9EmployeeDocument.IsVisible = false;

                            await _vm.GetI9VerificationDetails(_workFlowStepType);
                        }
                    }
                    else
                    {
                        can_i9_form_backbtn.IsVisible = true;
                        AnimationExtensions.RotateYTo(i9EmployeeDocument, 90, 300, Easing.Linear);
                        AnimationExtensions.RotateYTo(cand_i9verificationForm_uploadDocument_scrollcontentGrid, 0, 300, Easing.Linear);
                        await Task.Delay(100);
                        i9EmployeeDocument.IsEnabled = false;
                        i9EmployeeDocument.IsVisible = false;
                        await _vm.GetI9VerificationDetails(_workFlowStepType);

                    }
                }

                else if (cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsVisible == true)
                {
                    // The upload panel moves to agent details with no further checks in this
                    // method.
                    can_i9_form_backbtn.IsVisible = true;
                    AnimationExtensions.RotateYTo(cand_i9verificationForm_uploadDocument_scrollcontentGrid, 90, 300, Easing.Linear);
                    AnimationExtensions.RotateYTo(cand_i9verificationForm_agentDetails_MainGrid, 0, 300, Easing.Linear);
                    await Task.Delay(100);
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsEnabled = false;
                    cand_i9verificationForm_uploadDocument_scrollcontentGrid.IsVisible = false;

                    await _vm.GetI9VerificationDetails(_workFlowStepType);
                }
                else if (i9verification_preparer_detail.IsVisible == true)
                {
                    // The preparer detail panel also moves to agent details without checks here.
                    can_i9_form_backbtn.IsVisible = true;
                    AnimationExtensions.RotateYTo(i9verification_preparer_detail, 90, 300, Easing.Linear);
                    AnimationExtensions.RotateYTo(cand_i9verificationForm_agentDetails_MainGrid, 0, 300, Easing.Linear);
                    await Task.Delay(100);
                    i9verification_preparer_detail.IsEnabled = false;
                    i9verification_preparer_detail.IsVisible = false;

                    await _vm.GetI9VerificationDetails(_workFlowStepType);
                }
            }
        }

        /// <summary>
        /// Starts both rotations without awaiting them and changes neither IsVisible nor IsEnabled,
        /// so callers that need the panels swapped must set those themselves.
        /// </summary>
        void OnSwipeLeft(View oldView, View newView)
        {
            AnimationExtensions.RotateYTo(oldView, 90, 300, Easing.Linear);
            AnimationExtensions.RotateYTo(newView, 0, 300, Easing.Linear);
        }
        #endregion

        #region Common
        /// <summary>
        /// Picks one size tier from _currentHeight and applies it to the page's labels, entries,
        /// pickers and next button. For example, a height of 650 is below 700, so headings get 18,
        /// medium text 14, small text 12 and the next button a height of 35. The loading indicator
        /// height is 70 in every tier.
        /// </summary>
        private void SetCommonHeight()
        {
            var mainContainerPadding = DefaultMainContainerPadding;
            double specialHeadingSize = 0, headingSize = 0, mediumTextSize = 0, smallTextSize = 0, extraLargeSize = 0, buttonHeight = 0;

            if (_currentHeight < SmallScreenHeight)
            {
                specialHeadingSize = SmallSpecialBigFont;
                headingSize = SmallBigFont;
                mediumTextSize = SmallMediumFont;
                smallTextSize = SmallSmallFont;
                extraLargeSize = SmallExtraBigFont;
                mainContainerPadding = SmallMainContainerPadding;
                buttonHeight = SmallButtonSize;
            }
            else if (_currentHeight < MediumScreenHeight)
            {
                specialHeadingSize = MediumSpecialBigFont;
                headingSize = MediumBigFont;
                mediumTextSize = MediumMediumFont;
                smallTextSize = MediumSmallFont;
                extraLargeSize = MediumExtraBigFont;
                mainContainerPadding = MediumMainContainerPadding;
                buttonHeight = MediumButtonSize;
            }
            else
            {
                specialHeadingSize = LargeSpecialBigFont;
                headingSize = LargeBigFont;
                mediumTextSize = LargeMediumFont;
                smallTextSize = LargeSmallFont;
                extraLargeSize = LargeExtraBigFont;
                mainContainerPadding = LargeMainContainerPadding;
                buttonHeight = LargeButtonSize;
            }

            can_i9Verification_form_type_label.FontSize = specialHeadingSize;
            can_i9Verification_form_type_more_info.FontSize = mediumTextSize;
            can_i9Verification_Personal_Details.FontSize = headingSize;
            can_i9Form_verification_content_label1.FontSize = mediumTextSize;
            can_i9Form_verification_content_label2.FontSize = mediumTextSize;
            can_i9Form_verification_content_label3.FontSize = mediumTextSize;
            can_i9Form_verification_content_label4.FontSize = mediumTextSize;
            can_i9Verification_lbl_expiry_date.FontSize = mediumTextSize;
            can_i9Form_verification_content_label5.FontSize = smallTextSize;

            cand_dashboard_personnelDetails_DateOfBirthEntry.FontSize = smallTextSize;
            can_i9Verification_Address_label.FontSize = headingSize;
            can_i9Form_verification_address_label1.FontSize = smallTextSize;
            can_i9Form_verification_address_label2.FontSize = smallTextSize;
            can_i9Form_verification_address_label3.FontSize = smallTextSize;
            can_i9Form_verification_address_label4.FontSize = smallTextSize;
            can_i9Form_verification_address_label5.FontSize = smallTextSize;

            can_i9Verification_SSN_Number.FontSize = headingSize;
            cand_i9Verification_ssn.FontSize = smallTextSize;
            can_i9Verification_ssn_check_label.FontSize = smallTextSize;
            can_i9Form_verification_content_label6.FontSize = mediumTextSize;
            can_i9Form_verification_content_label7.FontSize = mediumTextSize;
            i9verfication_security_question_label.FontSize = smallTextSize;
            i9verfication_security_question.FontSize = smallTextSize;
            i9verfication_security_answer_label.FontSize = smallTextSize;
            i9verfication_security_answer.FontSize = smallTextSize;

            can_i9Verification_attestaion_infotext.FontSize = smallTextSize;
            cand_i9verificationForm_agentDetails_firstNameLabel.FontSize = smallTextSize;
            cand_i9verificationForm_agentDetails_firstNameEntry.FontSize = smallTextSize;
            cand_i9verificationForm_agentDetails_SecondNameLabel.FontSize = smallTextSize;
            cand_i9verificationForm_agentDetails_SecondNameEntry.FontSize = smallTextSize;
            cand_i9verificationForm_agentDetails_EmailAddressLabel.FontSize = smallTextSize;
            cand_i9verificationForm_agentDetails_EmailAddressEntry.FontSize = smallTextSize;
            cand_i9verificationForm_agentDetails_PhoneNumberLabel.FontSize = smallTextSize;
            cand_i9verificationForm_agentDetails_PhoneNumberEntry.FontSize = smallTextSize;

            cand_i9verificationFormDocumentSelectionListB_Label.FontSize = smallTextSize;
            cand_i9verificationFormDocumentSelectionListB_documentSelected.FontSize = smallTextSize;
            cand_i9verificationFormDocumentSelectionListC_Label.FontSize = smallTextSize;
            cand_i9verificationFormDocumentSelectionListC_documentSelected.FontSize = smallTextSize;



            i9verfication_preparer_security_question_label.FontSize = smallTextSize;
            i9verfication_preparer_security_question.FontSize = smallTextSize;
            i9verfication_preparer_security_answer_label.FontSize = smallTextSize;
            i9verfication_preparer_security_answer.FontSize = smallTextSize;
            can_i9Verification_agentDetails_description.FontSize = smallTextSize;

            res_cand_i9verificationForm_seeinfo_text_label.FontSize = smallTextSize;

            can_i9Verification_document_description.FontSize = smallTextSize;
            can_i9Verification_Attestation_description.FontSize = smallTextSize;
            can_i9Form_verification_identity_label1.FontSize = smallTextSize;

            can_i9Verification_lbl_Residence.FontSize = smallTextSize;
            cand_i9Verification_Residence.FontSize = smallTextSize;

            can_i9Verification_lbl_authorizationDoc.FontSize = smallTextSize;
            cand_i9Verification_authorizationDoc.FontSize = smallTextSize;

            can_i9Verification_lbl_uscisNumber.FontSize = smallTextSize;
            cand_i9Verification_uscisNumber.FontSize = smallTextSize;

            can_i9Verification_lbl_alien_residenceProof.FontSize = smallTextSize;
            cand_i9Verification_alien_residenceProof.FontSize = smallTextSize;

            can_i9Verification_lbl_alien_no1.FontSize = smallTextSize;
            cand_i9Verification_alien_no1.FontSize = smallTextSize;

            can_i9Verification_lbl_alien_reg.FontSize = smallTextSize;
            cand_i9Verification_alien_reg.FontSize = smallTextSize;

            can_i9Verification_lbl_foreginPassport.FontSize = smallTextSize;
            cand_i9Verification_foreginPassport.FontSize = smallTextSize;

            can_i9Verification_lbl_countryIssurance.FontSize = smallTextSize;
            cand_i9Verification_countryIssurance.FontSize = smallTextSize;

            can_i9Verification_lbl_formAdminssion.FontSize = smallTextSize;
            cand_i9Verification_formAdminssion.FontSize = smallTextSize;

            can_i9Verification_lbl_prepaper_content.FontSize = smallTextSize;
            i9verfication_preparer_lastName_label.FontSize = smallTextSize;
            i9verfication_preparer_lastName.FontSize = smallTextSize;
            i9verfication_preparer_FirstName_label.FontSize = smallTextSize;
            i9verfication_preparer_FirstName.FontSize = smallTextSize;
            i9verfication_preparer_street_label.FontSize = smallTextSize;
            i9verfication_preparer_street.FontSize = smallTextSize;
            i9verfication_preparer_city_label.FontSize = smallTextSize;
            i9verfication_preparer_city.FontSize = smallTextSize;
            i9verfication_preparer_state_label.FontSize = smallTextSize;
            i9verfication_preparer_state.FontSize = smallTextSize;
            i9verfication_preparer_zipCode_label.FontSize = smallTextSize;
            i9verfication_preparer_zipCode.FontSize = smallTextSize;
            can_i9Verify_loading_Indicator.HeightRequest = 70;
            candi_i9_form_headingLabel.FontSize = headingSize;
            can_i9Verification_form_next_btn.FontSize = headingSize;
            can_i9Verification_form_next_btn.HeightRequest = buttonHeight;

            // The field underlines are reset to the neutral color, so any height change also
            // clears the highlight left by the expiry picker.
            cand_i9Verification_uscisNumberBoxView.Color = Color.FromHex("#c9c9c9");
            cand_i9Verification_expirydateBoxView.Color = Color.FromHex("#c9c9c9");
            cand_i9Verification_uscisNumberBoxView.Color = Color.FromHex("#c9c9c9");
            cand_i9Verification_alien_residenceProofBoxView.Color = Color.FromHex("#c9c9c9");
            cand_i9Verification_alien_no1BoxView.Color = Color.FromHex("#c9c9c9");
            cand_i9Verification_alien_regBoxView.Color = Color.FromHex("#c9c9c9");
            cand_i9Verification_foreginPassportBoxView.Color = Color.FromHex("#c9c9c9");
            cand_i9Verification_countryIssuranceBoxView.Color = Color.FromHex("#c9c9c9");
            cand_i9Verification_formAdminssionBoxView.Color = Color.FromHex("#c9c9c9");
            cand_i9Verification_authorizationDocBoxView.Color = Color.FromHex("#c9c9c9");
            i9verfication_security_question_boxView.Color = Color.FromHex("#c9c9c9");
            i9verfication_security_answer_boxView.Color = Color.FromHex("#c9c9c9");
            cand_i9Verification_ResidenceBoxView.Color = Color.FromHex("#c9c9c9");
        }

        /// <summary>
        /// Layout may call this many times; the tier is re-applied only when the height differs
        /// from the last one, so width changes alone never re-apply it. The first allocation always
        /// applies, since _currentHeight starts at 0.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (_currentHeight != height)
            {
                _currentHeight = height;
                SetCommonHeight();
            }
        }
        #endregion Common
        #endregion
    }
}
