/*
 * Runs one page of a multi-step I-9 verification form and keeps its state in a
 * FormI9VerificationVM that is created in the constructor and bound as the page's context. On its
 * first appearance the page loads the citizenship list and the saved profile, then jumps to the
 * current step, or to the requested step in edit mode. After that, taps, pickers and entries write
 * into the view model. Submit asks the view model to validate, then either shows errors or saves
 * or edits the step. Upload buttons record which passport page is wanted, then offer camera,
 * gallery or cloud through an action sheet. The page's height picks one of three font and padding
 * presets.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AngleSharp.Common;
using Core;
using Core.Base;
using Core.CustomControls;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Core.Extensions;
using DraveRel.UI.CandidateSettings.Views;
using DraveRel.UI.JobOffers.ViewModels;
using DraveRel.UI.JobOffers.Views;
using DraveRel.UI.Profile.Views.I9;
using DraveRel.Utilities;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Candidate.UI.Profile.ViewModels;

namespace DraveRel.UI.Profile.Views {
    public partial class I9VerificationForm : BaseView {
        /// <summary>
        /// Raises a property change on every set, so bindings pick up the padding that the size
        /// presets assign.
        /// </summary>
        public Thickness MainContainerPadding {
            get { return _mainContainerPadding; }
            set { _mainContainerPadding = value;
                OnPropertyChanged (nameof (MainContainerPadding));
            }
        }
        /// <summary>
        /// The new modifier hides any inherited member of the same name, and the integer 20
        /// converts implicitly to a Thickness of 20 on every side.
        /// </summary>
        private new Thickness _mainContainerPadding = 20;
        
        #region Resource Font

        /// <summary>
        /// Each font and button size property reads and writes a named resource entry instead of a
        /// field, so the size presets below change these values by resource key.
        /// </summary>
        public double ExtraBigFont {
            get => this.GetDoubleValueFromResourceEx ("ExtraBigFont");
            set => this.SetValueToResourceEx ("ExtraBigFont", value);
        }

        protected double SpecialBigFont {
            get => this.GetDoubleValueFromResourceEx ("SpecialBigFont");
            set => this.SetValueToResourceEx ("SpecialBigFont", value);
        }

        protected double BigFont {
            get => this.GetDoubleValueFromResourceEx ("BigFont");
            set => this.SetValueToResourceEx ("BigFont", value);
        }

        protected double MediumFont {
            get => this.GetDoubleValueFromResourceEx ("MediumFont");
            set => this.SetValueToResourceEx ("MediumFont", value);
        }

        protected double SmallFont {
            get => this.GetDoubleValueFromResourceEx ("SmallFont");
            set => this.SetValueToResourceEx ("SmallFont", value);
        }

        protected double ButtonSize {
            get => this.GetDoubleValueFromResourceEx ("ButtonSize");
            set => this.SetValueToResourceEx ("ButtonSize", value);
        }

        protected double ButtonBorderSize {
            get => this.GetDoubleValueFromResourceEx ("ButtonBorderSize");
            set => this.SetValueToResourceEx ("ButtonBorderSize", value);
        }
        #endregion

        /// <summary>
        /// Handed to the view model on each appearance after the first, then cleared so the same
        /// value is applied only once.
        /// </summary>
        private string editItemText = string.Empty;
        private int _totalRowsUploadDocument = 3;

        /// <summary>
        /// InitializeComponent must run first because the named controls it creates are used below,
        /// and IsEdit must be set before it decides whether the status grid is visible.
        /// </summary>
        public I9VerificationForm(WorkFlowStepType workFlowStep, bool isEdit = false,
            I9WorkFlows screenName = I9WorkFlows.I9EmployeeInformation) {

            InitializeComponent();
            _vm = new FormI9VerificationVM();
            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = _vm;
            _vm.IsEdit = isEdit;
            _vm.EditScreenName = screenName;
            // The step status grid is shown only outside edit mode.
            can_i9Verification_form_page_status_grid.IsVisible = !_vm.IsEdit;
            FormatString ();
            // Makes the next OnAppearing do the full data load instead of the edit refresh.
            _isFirstLoad = true;
            _workFlowStepType = workFlowStep;
            SetGestures ();
        }

        /// <summary>
        /// Shows the busy indicator for the whole load; any failure is shown as an alert and
        /// logged, and the finally block always hides the indicator.
        /// </summary>
        protected override async  void OnAppearing () {
            try {
                EnableDisableIndicator(true);
                base.OnAppearing ();
                if (_isFirstLoad) {
                    // Citizenship data is bound before the profile details are fetched; after that
                    // the step to show is chosen.
                    await _vm.BindCitizenshipDetails();
                    await _vm.Geti9VerificationProfileDetails();
                    // In edit mode the requested screen replaces the stored step; for example,
                    // opening with I9AgentInformation makes that the current workflow and records
                    // its integer value as the previous page index.
                    _vm.CurrentworkFlow = _vm.IsEdit ? _vm.EditScreenName : _vm.CurrentworkFlow;
                    _vm.PreviousPageIndex = (int)_vm.CurrentworkFlow;
                    await SetUpSelectedStep((int)_vm.CurrentworkFlow, false);
                } else {
                    // Later appearances do not reload; they pass editItemText to the view model
                    // and then clear it.
                    _vm.EmployeeEditedData (editItemText);
                    editItemText = string.Empty;
                }
                // Cleared only after the load has succeeded; if an exception skips this line, the
                // flag stays true and the next appearance tries the full load again.
                _isFirstLoad = false;
            } catch (Exception exe) {
                await HandleExceptionAlert (exe);
                Logger.Log ("i9Form Verification OnAppearing", exe, AppLogLevel.Critical, ErrorInducedIn.Candidate);
            } finally {
                EnableDisableIndicator(false);
            }
        }

        protected override void OnDisappearing () {
            base.OnDisappearing ();
        }

        protected override bool OnBackButtonPressed () {
            // Returning true consumes the hardware back press, so the page is not popped; leaving
            // goes through BackToPrevoiusPage or the other navigation handlers.
            return true;
        }

        protected override void OnSizeAllocated (double width, double height) {
            base.OnSizeAllocated (width, height);
            // Height is -1 before layout, and the stored height check makes the presets run only
            // when the allocated height really changes.
            if (Height != -1 && _currentHeight != height) {
                SetUIAdjustments ();
                _currentHeight = height;
            }

        }

        bool IsSmallScreen () {
            // Heights of 700 or less count as small, heights above 700 up to 800 as medium, and
            // anything larger as large; -1 (not yet laid out) is neither small nor medium.
            return Height != -1 && Height <= 700;
        }

        bool IsMediumScreen () {
            return Height != -1 && Height > 700 && Height <= 800;
        }

        void SetUIAdjustments () {
            // The large preset is always applied as the baseline, and at most one override follows
            // because the two checks cannot both hold; for example, a height of 750 gets the large
            // preset then the medium one, and 650 gets large then small.
            SetLargeSizes ();
            if (IsMediumScreen ())
                SetMediumSizes ();
            if (IsSmallScreen ())
                SetSmallSizes ();
        }

        /// <summary>
        /// Presets are virtual so a derived page can supply its own values.
        /// </summary>
        protected virtual void SetSmallSizes () {
            SpecialBigFont = 18;
            BigFont = 18;
            MediumFont = 14;
            SmallFont = SmallSmallFont;
            ExtraBigFont = 18;
            MainContainerPadding = new Thickness (15);
            ButtonSize = SmallButtonSize;
        }

        protected virtual void SetMediumSizes () {
            SpecialBigFont = 20;
            BigFont = 20;
            MediumFont = 16;
            SmallFont = 14;
            ExtraBigFont = 20;
            MainContainerPadding = new Thickness (15);
            ButtonSize = MediumButtonSize;
        }

        protected virtual void SetLargeSizes () {
            SpecialBigFont = 20;
            BigFont = LargeBigFont;
            MediumFont = 16;
            SmallFont = 14;
            ExtraBigFont = LargeExtraBigFont;
            // The integer converts to a uniform Thickness of 20, the same as the field's initial
            // value.
            MainContainerPadding = 20;
            ButtonSize = LargeButtonSize;
        }

        void SetGestures () {
            // Each Completed handler moves focus to the next preparer field and, if that field
            // already holds text, puts the caret at its end.
            i9verfication_preparer_FirstName.Completed += (sender, e) => {
                i9verfication_preparer_lastName.Focus ();
                if (!string.IsNullOrEmpty (i9verfication_preparer_lastName.Text))
                    i9verfication_preparer_lastName.CursorPosition = i9verfication_preparer_lastName.Text.Length;
            };
            i9verfication_preparer_lastName.Completed += (sender, e) => {
                i9verfication_preparer_street.Focus ();
                if (!string.IsNullOrEmpty (i9verfication_preparer_street.Text))
                    i9verfication_preparer_street.CursorPosition = i9verfication_preparer_street.Text.Length;
            };
            i9verfication_preparer_street.Completed += (sender, e) => {
                i9verfication_preparer_city.Focus ();
                if (!string.IsNullOrEmpty (i9verfication_preparer_city.Text))
                    i9verfication_preparer_city.CursorPosition = i9verfication_preparer_city.Text.Length;
            };
            i9verfication_preparer_city.Completed += (sender, e) => {
                i9verfication_preparer_state.Focus ();
            };
            // The state and security question controls advance on Unfocused instead of Completed.
            i9verfication_preparer_state.Unfocused += (sender, e) => {
                i9verfication_preparer_zipCode.Focus ();
                if (!string.IsNullOrEmpty (i9verfication_preparer_zipCode.Text))
                    i9verfication_preparer_zipCode.CursorPosition = i9verfication_preparer_zipCode.Text.Length;
            };
            i9verfication_preparer_zipCode.Completed += (sender, e) => {
                i9verfication_preparer_security_question.Focus ();
            };
            i9verfication_preparer_security_question.Unfocused += (sender, e) => {
                i9verfication_preparer_security_answer.Focus ();
                if (!string.IsNullOrEmpty (i9verfication_preparer_security_answer.Text))
                    i9verfication_preparer_security_answer.CursorPosition = i9verfication_preparer_security_answer.Text.Length;
            };

            SetAgentDetailsGesture ();

            // The cloud button hands its string data to IcloudFileDetails.
            cloudButton.RegisterAction(new Action<string>(async (string data) => await IcloudFileDetails(data)));
            cand_i9Verification_expiry_date_picker_button.Clicked += (sender, e) => AssignDefaultDate();
            // The handler is kept in a field, so the same delegate instance is available to detach
            // from the expiry picker.
            _expiryDateClickUnfocused = (sender, e) => ExpiryDateUpdate(sender, e);
            cand_i9Verification_expiry_date.Unfocused += _expiryDateClickUnfocused;
        }
        /// <summary>
        /// Focuses the expiry picker, shows the date-of-birth entry control, and lowers the
        /// picker's minimum to 100 years before now so that past dates can be chosen.
        /// </summary>
        public void AssignDefaultDate()
        {
            cand_i9Verification_expiry_date.Focus();
            cand_dashboard_personnelDetails_DateOfBirthEntry.IsVisible = true;
            cand_i9Verification_expiry_date.MinimumDate = DateTime.Now.AddYears(-100);
        }

        void ExpiryDateUpdate(object sender, FocusEventArgs e)
        {
            var date = cand_i9Verification_expiry_date.Date;
            // When the picker loses focus, its date is formatted with the USA country setting into
            // ExpiryDateString, which replaces any earlier text such as N/A.
            _vm.ExpiryDateString = DataService.Instance().GetFormattedDate(CountryConfigEnum.USA_COUNTRYID, cand_i9Verification_expiry_date.Date);
        }
        
        /// <summary>
        /// Chains the agent detail entries from first name to second name, email, then phone,
        /// putting the caret at the end of any text already in the next entry.
        /// </summary>
        void SetAgentDetailsGesture()
        {
            cand_i9verificationForm_agentDetails_firstNameEntry.Completed += (sender, e) => {
                cand_i9verificationForm_agentDetails_SecondNameEntry.Focus ();
                if (!string.IsNullOrEmpty (cand_i9verificationForm_agentDetails_SecondNameEntry.Text))
                    cand_i9verificationForm_agentDetails_SecondNameEntry.CursorPosition = cand_i9verificationForm_agentDetails_SecondNameEntry.Text.Length;
            };
            cand_i9verificationForm_agentDetails_SecondNameEntry.Completed += (sender, e) => {
                cand_i9verificationForm_agentDetails_EmailAddressEntry.Focus ();
                if (!string.IsNullOrEmpty (cand_i9verificationForm_agentDetails_EmailAddressEntry.Text))
                    cand_i9verificationForm_agentDetails_EmailAddressEntry.CursorPosition = cand_i9verificationForm_agentDetails_EmailAddressEntry.Text.Length;
            };
            cand_i9verificationForm_agentDetails_EmailAddressEntry.Completed += (sender, e) => {
                cand_i9verificationForm_agentDetails_PhoneNumberEntry.Focus ();

                if (!string.IsNullOrEmpty (cand_i9verificationForm_agentDetails_PhoneNumberEntry.Text))
                    cand_i9verificationForm_agentDetails_PhoneNumberEntry.CursorPosition = cand_i9verificationForm_agentDetails_PhoneNumberEntry.Text.Length;
            };

        }

        /// <summary>
        /// One tap handler serves both the citizenship list and the document list; the tapped
        /// item's I9WorkFlows value decides which branch runs. Errors here are logged only, with no
        /// alert.
        /// </summary>
        private void HandleListItem_Tapped(object sender, EventArgs e)
        {
            try
            {
                EnableDisableIndicator(true);
                ClearErrorMessages();
                // If the event is not a TappedEventArgs, dereferencing null throws and the catch
                // logs it; a parameter that is not a CitizenshipData gives null and nothing
                // happens.
                var citizenshipData = (e as TappedEventArgs).Parameter as CitizenshipData;
                if (citizenshipData != null)
                {
                    if (_vm.CitizenshipData != null)
                    {
                        if (citizenshipData.I9WorkFlows.Equals(I9WorkFlows.I9EmployeeAttestation))
                        {
                            // Single selection: only the item whose Id matches the tapped one
                            // shows the selected radio image.
                            foreach (var data in _vm.CitizenshipData)
                            {
                                data.RadioButtonCheckImage = data.Id == citizenshipData.Id ? 
                                    "radio_selected.png" : 
                                    "radio_unselected.png";
                            }
                            // The item's Id is cast straight to I9CitizenshipType, so list Ids
                            // must match the enum values; changing the type also resets the expiry
                            // date, the alien registration number and the expiry text to N/A.
                            _vm.I9CitizenshipType = (I9CitizenshipType)citizenshipData.Id;
                            _vm.AttestationExpiryDate = DateTime.MinValue;
                            _vm.AuthorisedAlienRegNumber = string.Empty;
                            _vm.ExpiryDateString = "N/A";
                        }
                    }
                    // Document-list items are handled only when document data has been loaded.
                    if (_vm.I9verificationFormDocumentData != null)
                    {
                        if (citizenshipData.I9WorkFlows.Equals(I9WorkFlows.I9PreparerUploadDocument))
                        {
                            HandleDocumentItemTap(citizenshipData);
                        }
                    }
                }
            }
            catch(Exception exe)
            {
                Logger.Log("HandleListItem_Tapped", exe, AppLogLevel.Critical, ErrorInducedIn.Candidate);
            }
            finally
            {
                EnableDisableIndicator(false);
            }
        }

        /// <summary>
        /// Marks the tapped document as selected, binds its upload items, then sets which upload
        /// controls are shown.
        /// </summary>
        private void HandleDocumentItemTap(CitizenshipData citizenshipData)
        {
            foreach (var data in _vm.I9verificationFormDocumentData)
            {
                data.RadioButtonCheckImage = data.Id == citizenshipData.Id ? "radio_selected.png" : "radio_unselected.png";
            }
            _vm.BindUploadDocumentItems(citizenshipData.Id, citizenshipData.ListId);
            // The U.S. Passport document uses separate first-page and last-page uploads instead of
            // the single upload button.
            if (citizenshipData.Description.Equals("U.S. Passport"))
            {
                _vm.ShowUploadButton = false;
                _vm.ShowUploadDecriptionContent = false;
                // The upload is shown only while fewer files exist than are required; for example,
                // with RequiredFileCount 2 it is shown with 1 file and hidden with 2. If CVList is
                // null, the lifted comparison gives false and the upload stays hidden.
                _vm.ShowUSCitizenUploadContent = citizenshipData.RequiredFileCount > 0 &&
                    _vm.CVList?.Count < citizenshipData.RequiredFileCount;
                _vm.ShowUSCitizenUploadFirstPage = _vm.ShowUSCitizenUploadContent;
                _vm.ShowUSCitizenUploadLastPage = _vm.ShowUSCitizenUploadFirstPage;
                _vm.ShowUSPassportUploadError = false;
                _vm.DocumentName = "U.S. Passport";
                CheckShowedContent();
            }
            else
            {
                // Other documents use the same count rule for the single upload button and its
                // description, and clear DocumentName so the passport error path in validation
                // does not apply.
                _vm.ShowUploadButton = citizenshipData.RequiredFileCount > 0 && 
                    _vm.CVList?.Count < citizenshipData.RequiredFileCount;
                _vm.ShowUploadDecriptionContent = _vm.ShowUploadButton;
                _vm.ShowUSCitizenUploadContent = false;
                _vm.ShowUSCitizenUploadFirstPage = false;
                _vm.ShowUSCitizenUploadLastPage = _vm.ShowUSCitizenUploadFirstPage;
                _vm.ShowUSPassportUploadError = false;
                _vm.DocumentName = string.Empty;
            }
            // Tapping a document keeps the page on the upload-document step.
            _vm.CurrentworkFlow = I9WorkFlows.I9PreparerUploadDocument;
            if (citizenshipData.HasFileUpload)
            {
                _vm.IsFileUploadVisible = true;
            }
            else
            {
                _vm.IsFileUploadVisible = false;
            }
            // An item with Id 0 shows the document dropdown lists and hides file upload, whatever
            // HasFileUpload said above.
            if (citizenshipData.Id.Equals(0))
            {
                _vm.IsDocumentDropdownListVisible = true;
                _vm.IsFileUploadVisible = false;
            }
            else
            {
                _vm.IsDocumentDropdownListVisible = false;
            }
        }

        /// <summary>
        /// Clears earlier errors and runs the step logic. The finally block hides the indicator
        /// that HandleI9WorkFlowDirections turns on but never turns off itself.
        /// </summary>
        public async void Handle_SubmitButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                ClearErrorMessages();
                await HandleI9WorkFlowDirections(false);
            }
            catch (Exception exe)
            {
                Logger.Log("I9Form Handle submit button", exe, AppLogLevel.Critical, ErrorInducedIn.Candidate);
                await HandleExceptionAlert(exe);
            }
            finally
            {
                EnableDisableIndicator(false);
            }
        }

        public async Task HandleI9WorkFlowDirections(bool fromNavBar = false)
        {
            EnableDisableIndicator(true);
            // The step is captured before validation so that the save call uses the step that was
            // validated.
            var workFlowType = _vm.CurrentworkFlow;
            if (!_vm.ValidateInput())
            {
                // A failed passport upload on the document step shows its own error inline and
                // scrolls the document view to its end, instead of showing the general validation
                // message.
                if (!string.IsNullOrEmpty(_vm.DocumentName) && 
                    _vm.DocumentName.Equals("U.S. Passport") && 
                    workFlowType == I9WorkFlows.I9PreparerUploadDocument)
                {
                    _vm.ShowUSPassportUploadError = true;
                    // The scroll waits 10 ms after the error flag is set.
                    await Task.Delay(10);
                    await i9EmployeeDocument.ScrollToAsync(i9EmployeeDocument_Grid, ScrollToPosition.End, false);
                }
                else
                {
                    await ShowValidationMessage();
                }
            }
            else
            {
                // Valid input is saved as a new step normally, or saved through the edit path in
                // edit mode; fromNavBar is passed only to the save path.
                if (!_vm.IsEdit)
                {
                    await UpdateFormI9SaveDetails(workFlowType, fromNavBar);
                }
                else
                {
                    await UpdateFormI9EditDetails();
                }
            }
        }

        void Handle_Picker_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClearErrorMessages();
        }

        private void HandlePreparer_Tapped(object sender, EventArgs e)
        {
            try
            {
                EnableDisableIndicator(true);
                ClearErrorMessages();
                // A direct cast, so a sender that is not a Grid throws and is only logged; the
                // without-preparer grid sets PreparerNeeded to false, and any other grid sets it
                // to true.
                var rowData = (Grid)sender;
                if (rowData != null)
                {
                    if (rowData == grid_employee_without_preparer)
                    {
                        _vm.PreparerNeeded = false;
                    }
                    else
                    {
                        _vm.PreparerNeeded = true;
                    }
                }
            }
            catch (Exception exe)
            {
                Logger.Log("HandlePreparer_Tapped", exe, AppLogLevel.Critical, ErrorInducedIn.Candidate);
            }
            finally
            {
                EnableDisableIndicator(false);
            }
        }

        private void Handle_SSN_Tapped(object sender, EventArgs e)
        {
            try
            {
                EnableDisableIndicator(true);
                ClearErrorMessages();
                // Toggles the applied-for-SSN state: marking it applied disables and clears the
                // SSN entry, unmarking re-enables it, and the checkbox is then synced with the
                // view model.
                if (_vm.IsAppliedForSSN)
                {
                    _vm.IsAppliedForSSN = false;
                    _vm.IsEnableSSN = true;
                }
                else
                {
                    _vm.IsAppliedForSSN = true;
                    _vm.IsEnableSSN = false;
                    _vm.SSN = string.Empty;
                }
                arb_ssnapply.Checked = _vm.IsAppliedForSSN;
            }
            catch (Exception exe)
            {
                Logger.Log("Handle_SSN_Tapped", exe, AppLogLevel.Critical, ErrorInducedIn.Candidate);
            }
            finally
            {
                EnableDisableIndicator(false);
            }
        }

        public async void IssueButtonClicked(object sender, EventArgs args)
        {
            // Opens the support page with the issue-report text from the view model.
            await Navigation.PushAsync(new SupportPage(false, _vm.GetIssueReportPageText())); 
        }
        public async void BackToPrevoiusPage(object sender, EventArgs args)
        {
            // Leaves the form for the job compliance page at its initial flow.
            await NavigateToNextPage(new CandidateJobCompliance(EventFlow.InitialPage));
        }

        private async void Handle_Header_StatusBar_Pressed(object sender, EventArgs e)
        {
            var btn = sender as AndroidButton;
            if (btn != null)
            {
                ClearErrorMessages();
                // Each header button's text is the step number, which is parsed and passed with
                // true to SetUpSelectedStep.
                await SetUpSelectedStep(int.Parse(btn.Text),true);
            }
        }

        private async void Handle_ClickedUpload(object sender, EventArgs e)
        {
            if (_vm != null)
            {
                // Records that no passport page is being uploaded, so the generic upload path is
                // used, and hides any passport error before the picker opens.
                _vm.PageNumber = UploadDocumentPageNumber.NoPage;
                _vm.ShowUSPassportUploadError = false;
            }
            await ChooseOption();
        }
        private async void Handle_ClickedUploadFirstPage(object sender, EventArgs e)
        {
            if (_vm != null)
            {
                // The first-page and last-page handlers differ only in the page number they record
                // for the passport upload.
                _vm.PageNumber = UploadDocumentPageNumber.FirstPage;
                _vm.ShowUSPassportUploadError = false;
            }
            await ChooseOption();
        }
        private async void Handle_ClickedUploadLastPage(object sender, EventArgs e)
        {
            if (_vm != null)
            {
                _vm.PageNumber = UploadDocumentPageNumber.LastPage;
                _vm.ShowUSPassportUploadError = false;
            }
            await ChooseOption();
        }

        void Handle_DatePicker_Focused(object sender, FocusEventArgs e)
        {
            // A picker with no real date yet, meaning MinValue or still at its minimum, starts at
            // today; for example, after AssignDefaultDate sets the minimum 100 years back, a
            // picker still at that minimum jumps to now.
            if (cand_i9Verification_expiry_date.Date == DateTime.MinValue ||
                cand_i9Verification_expiry_date.Date == cand_i9Verification_expiry_date.MinimumDate)
            {
                cand_i9Verification_expiry_date.Date = DateTime.Now;
            }
        }

        private async void Handle_See_Instructions_Tapped(object sender, EventArgs e)
        {
            // Opens the verification instructions PDF from the view model's MoreInfoURL.
            await NavigateToNextPage (new PDFViewer (Localize.GetString ("res_cand_i9_verification"), _vm.MoreInfoURL, true));
        }
        private async void Handle_More_Info_Tapped(object sender, EventArgs e)
        {
            await NavigateToNextPage (new I9TutorialStepper (false));
        }

        private async void Handle_List_B_DropDown_TappedAsync (object sender, EventArgs e) {
            try {
                // The popup returns the chosen text; null or empty means nothing was chosen and
                // the previous List B value is kept. The List C handler below follows the same
                // rule.
                string listbDocument = await CustomPopupListView.ShowPopup (_vm.ListBDocumentsData);
                if (!string.IsNullOrEmpty (listbDocument)) {
                    _vm.ListBDocument = listbDocument;
                }
            } catch (Exception exe) {
                DraveRel.Core.Logger.Log("Handle_List_B_DropDown_TappedAsync", exe, DraveRel.Utilities.AppLogLevel.Critical, DraveRel.Utilities.ErrorInducedIn.Server);
            }

        }
        private async void Handle_List_C_DropDown_TappedAsync (object sender, EventArgs e) {
            try {
                string listcDocument = await CustomPopupListView.ShowPopup (_vm.ListCDocumentsData);
                if (!string.IsNullOrEmpty (listcDocument)) {
                    _vm.ListCDocument = listcDocument;
                }
            } catch (Exception exe) {
                DraveRel.Core.Logger.Log("Handle_List_C_DropDown_TappedAsync", exe, DraveRel.Utilities.AppLogLevel.Critical, DraveRel.Utilities.ErrorInducedIn.Server);
            }
        }

        /// <summary>
        /// Makes the section for the step's StepCount visible and sets its heading. The analytics
        /// event logged for each step names the step before it as populated; for example, reaching
        /// I9EmployeeAttestation logs i9_employee_information_populated. Other sections are not
        /// hidden here.
        /// </summary>
        void GetSelectedPage (FormI9WorkFlowStep formI9WorkFlowStep) {
            switch(formI9WorkFlowStep.StepCount)
            {
                case (int)I9WorkFlows.I9EmployeeInformation:
                    LogFirebaseScreenName(nameof(CustomScreenNames.i9EmployeeInformation));
                    i9EmployeeInformationGrid.IsVisible = true;
                    can_i9Verification_form_type_label.Text = Localize.GetString("res_i9details_headcontent1_label");
                    break;
                case (int)I9WorkFlows.I9EmployeeAttestation:
                    LogFirebaseScreenName(nameof(CustomScreenNames.i9EmployeeAttestation));
                    LogAnalyticsEvent("i9_employee_information_populated");
                    i9EmployeeAttestation.IsVisible = true;
                    can_i9Verification_form_type_label.Text = Localize.GetString("res_i9details_headcontent2_label");
                    break;
                case (int)I9WorkFlows.I9PreparerInformation:
                    LogFirebaseScreenName(nameof(CustomScreenNames.i9PrepaperInformation));
                    LogAnalyticsEvent("i9_employee_attestation_populated");
                    i9EmployeePrepaper.IsVisible = true;
                    can_i9Verification_form_type_label.Text = Localize.GetString("res_cand_i9form_preparer_heading").ToUpper();
                    break;
                case (int)I9WorkFlows.I9PreparerUploadDocument:
                    LogFirebaseScreenName(nameof(CustomScreenNames.i9EmployeeDocument));
                    LogAnalyticsEvent("i9_preparer_info_populated");
                    i9EmployeeDocument.IsVisible = true;
                    can_i9Verification_form_type_label.Text = Localize.GetString("res_i9details_headcontent3_label");
                    UpdateUloadedFileInUI();
                    break;
                case (int)I9WorkFlows.I9AgentInformation:
                    LogFirebaseScreenName(nameof(CustomScreenNames.i9AgentInformation));
                    LogAnalyticsEvent("i9_documents_selected");
                    cand_i9verificationForm_agentDetails_MainGrid.IsVisible = true;
                    can_i9Verification_form_type_label.Text = Localize.GetString("res_i9details_headcontent4_label");
                    // On the agent step, the next button gets one of two localized labels
                    // depending on edit mode.
                    can_i9Verification_form_next_btn.Text = _vm.IsEdit ? Localize.GetString("res_cand_jobmatches_partialShiftSelection_Done_txt") : Localize.GetString("res_cand_profile_forgetPassword_submitLabel");
                    break;
            }
        }

        private async Task ChooseOption() {
            try {
                EnableDisableIndicator(true);
                var takePhoto = Localize.GetString("res_cand_profilephoto_takeBtn");
                var chooseFromGallery = Localize.GetString("res_cand_profilephoto_chooseBtn");
                var cloud = Localize.GetString("res_cand_profile_uploadCV_FromCloud");
                // The flag stops a second action sheet from opening while one is already shown,
                // and the catch resets it so a failure does not block later sheets.
                if (!_actionSheetPresented)
                {
                    _actionSheetPresented = true;
                    var actionType = await DisplayActionSheet(null, Localize.GetString("res_cand_profilephoto_cancelBtn"), null, takePhoto, chooseFromGallery, cloud);
                    // A null result skips processing; any other text is matched against the three
                    // option labels.
                    if (actionType != null)
                    {
                        await ProccedwithChooseOption(actionType, takePhoto, chooseFromGallery, cloud);
                    }
                    _actionSheetPresented = false;
                }
            }
            catch(Exception exe)
            {
                EnableDisableIndicator(false);
                _actionSheetPresented = false;
                Logger.Log("UploadDiplomas", exe, AppLogLevel.Critical, default(ErrorInducedIn));
            }
            finally
            {
                EnableDisableIndicator(false);
            }
        }

        /// <summary>
        /// Matches the chosen text against the localized labels, so the cancel label matches none
        /// of them and does nothing.
        /// </summary>
        private async Task ProccedwithChooseOption(string actionType, string takePhoto, string chooseFromGallery, string fromCloud)
        {
            EnableDisableIndicator(true);
            if (actionType.Equals(takePhoto))
            {
                await TakePhoto();
            }
            else if (actionType.Equals(chooseFromGallery))
            {
                await ChoosePhoto();
            }
            else if (actionType.Equals(fromCloud))
            {
                // For the cloud option, the storage permission status is checked and passed
                // through CheckPermissonAccess, and cloudButton is selected only when the result
                // is Granted.
                var cvStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);
                cvStatus = await CheckPermissonAccess(cvStatus);
                if (cvStatus == PermissionStatus.Granted)
                {
                    cloudButton.Selected = true;
                }
            }
            EnableDisableIndicator(false);
        }

    }

}
