/*
 * Shows and edits a federal W-4 withholding form for one named form, keeping the on-screen
 * controls and the view model in step. Each appearance loads saved answers through the view model
 * and pushes them into the radio groups, check box, entries and exemption switch. Change handlers
 * write each answer back to the view model, show or hide dependent sections and recolour the
 * submit button. Submitting sends the form and returns to the previous page; with the exemption
 * switch on, the other answers are cleared first.
 */
using System;
using Core.Base;
using DraveRel.UI.Profile.ViewModels;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.UI.CandidateSettings.Views;
using DraveRel.UI.Theming;
using Xamarin.Essentials;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using System.Threading.Tasks;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class FederalAllowances : BaseView
    {
        /// <summary>
        /// Created once in the constructor from the form name and used as the binding context, so
        /// every binding and handler shares this one instance.
        /// </summary>
        private FederalAllowancesVM vm;

        /// <summary>
        /// Backing field for IsLessThanVisible, the section shown only after the "claim dependants"
        /// question is answered with its first option.
        /// </summary>
        private bool isLessThanVisible;

        public FederalAllowances(string formName)
        {
            InitializeComponent();
            // The page hides the platform navigation bar and relies on its own LeftBarButton,
            // wired in OnAppearing, for going back.
            NavigationPage.SetHasNavigationBar(this, false);
            vm = new FederalAllowancesVM(formName);
            BindingContext = vm;
            // Sets the submit button's first colour before any data has loaded.
            CheckSubmitStatus();
        }

        public bool IsTaxExemptionDescriptionVisible
        {
            // Reads true only while the other-adjustments panel is open, so collapsing that panel
            // hides the description whatever the stored flag holds.
            get { return IsOtherAdjustmentsVisible && isTaxExemptionDescriptionVisible; }
            set
            {
                isTaxExemptionDescriptionVisible = value;
                OnPropertyChanged(nameof(IsTaxExemptionDescriptionVisible));
            }
        }

        public bool IsTaxExemptionVisible
        {
            // Same gating as the description: hidden whenever the other-adjustments panel is
            // collapsed.
            get { return IsOtherAdjustmentsVisible && isTaxExemptionVisible; }
            set
            {
                isTaxExemptionVisible = value;
                // Hiding the exemption section also hides its description, clears the view model's
                // exemption flag and turns the switch off, so no hidden answer is kept.
                if(!isTaxExemptionVisible)
                {
                    IsTaxExemptionDescriptionVisible = isTaxExemptionVisible;
                    vm.TaxExempted = isTaxExemptionVisible;
                    ClaimTaxSwitch.IsToggled = isTaxExemptionVisible;
                }
                else
                {
                    // The scroll is started but not awaited, so the setter returns before the
                    // scroll animation ends.
                    ScrollScreen.ScrollToAsync(grdW4Form, ScrollToPosition.End, true);
                    // The description reappears only if the switch was already on when the section
                    // became visible.
                    if (ClaimTaxSwitch.IsToggled)
                    {
                        IsTaxExemptionDescriptionVisible = isTaxExemptionVisible;
                    }
                }
                OnPropertyChanged(nameof(IsTaxExemptionVisible));
            }
        }

        public bool IsOnly2JobsVisible
        {
            get
            {
                return isOnly2JobsVisible;
            }
            set
            {
                isOnly2JobsVisible = value;
                OnPropertyChanged(nameof(IsOnly2JobsVisible));
            }
        }

        public bool IsLessThanVisible
        {
            get
            {
                return isLessThanVisible;
            }
            set
            {
                isLessThanVisible = value;
                // Hiding the section resets the follow-up answer: IsLessThan200True=false clears
                // the child entries, and the radio group is moved to index 1, the second option.
                if (!isLessThanVisible)
                {
                    IsLessThan200True = false;
                    vm.IsLessThan200True = false;
                    IsLessThan200RadioGroup.SelectedIndex = 1;
                }
                OnPropertyChanged(nameof(IsLessThanVisible));
            }
        }

        bool isLessThan200True = false;
        public bool IsLessThan200True
        {
            get
            {
                return isLessThan200True;
            }
            set
            {
                isLessThan200True = value;
                // A false answer empties both the children-under-17 entry and the
                // additional-dependants entry, on screen and in the view model.
                if (!isLessThan200True)
                {
                    ChildrenUnder17CustomEntry.Text = string.Empty;
                    vm.TotalQualifyingChildren = string.Empty;
                    AdditionalDependants.Text = string.Empty;
                    vm.AdditionalDependants = string.Empty;
                }
                OnPropertyChanged(nameof(IsLessThan200True));
            }
        }

        private bool isOtherAdjustmentsVisible = false;
        private bool isOnly2JobsVisible = false;
        private bool isTaxExemptionVisible;
        private bool isTaxExemptionDescriptionVisible;

        public bool IsOtherAdjustmentsVisible
        {
            get
            {
                return isOtherAdjustmentsVisible;
            }
            set
            {
                isOtherAdjustmentsVisible = value;
                // Opening or closing the panel changes the result of the exemption getters, so
                // their visibility is worked out again.
                CheckTaxExemptionVisibility();
                OnPropertyChanged(nameof(IsOtherAdjustmentsVisible));
            }
        }

        async Task RotateElement(VisualElement element, bool toTheTop)
        {
            // Turns the element to 180 degrees when opening and back to 0 when closing, over 150
            // ms at a constant rate.
            await element.RotateTo(toTheTop ? 180 : 0, 150u, Easing.Linear);
        }

        void FormatString()
        {
            FormattedString formattedString = new FormattedString();
            formattedString.Spans.Add(new Span { Text = Localize.GetString("res_cand_federal_allowances_instructions"), ForegroundColor = ResourceManager.Instance.GetColor("off-black") });
            formattedString.Spans.Add(new Span { Text = " " });

            formattedString.Spans.Add(new Span { Text = Localize.GetString("res_cand_federal_allowances_instructions_irs"), ForegroundColor = Colors.SignUpOptionsBottomLabelHighLightColor });
            formattedString.Spans.Add(new Span { Text = " " });

            formattedString.Spans.Add(new Span { Text = Localize.GetString("res_cand_federal_allowances_instructions_part2"), ForegroundColor = ResourceManager.Instance.GetColor("off-black") });
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Subscribed here and removed in OnDisappearing, so coming back to the page never adds
            // a second handler.
            LeftBarButton.Clicked += GoBack;
            // Not awaited; the data is reloaded on every appearance while the loading overlay is
            // shown.
            GetData();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            LeftBarButton.Clicked -= GoBack;
        }

        /// <summary>
        /// Loads saved answers, then sets the marital-status flags and images before SetValues
        /// pushes every answer into the controls. Any exception is shown as an alert, and the
        /// overlay is hidden in all cases.
        /// </summary>
        public async Task GetData()
        {
            try
            {
                vm.LoadingMessage = Localize.GetString("res_cand_load_loading_message");
                vm.IsLoadingVisible = true;

                await vm.GetFederalData();

                SelectMaritalStatus(vm.MaritalStatus);
                SetTaxValue();
                SetValues();
            }
            catch (Exception e)
            {
                await HandleExceptionAlert(e);
            }
            finally
            {
                vm.IsLoadingVisible = false;
            }
        }

        void SetTaxValue()
        {
        }

        /// <summary>
        /// The index comes from the marital-status radio group: 0 is Single, 1 Married, 2
        /// MarriedButWithheldSepParately, and any other value, including -1, maps to None.
        /// </summary>
        void MaritalStatusChanged(object sender, int e)
        {
            switch (e)
            {
                case 0:
                    SelectMaritalStatus(PayrollMaritalStatus.Single);
                    vm.MaritalStatus = PayrollMaritalStatus.Married;
                    vm.MaritalStatus = PayrollMaritalStatus.Single;
                    break;
                case 1:
                    SelectMaritalStatus(PayrollMaritalStatus.Married);
                    vm.MaritalStatus = PayrollMaritalStatus.Married;
                    break;
                case 2:
                    SelectMaritalStatus(PayrollMaritalStatus.MarriedButWithheldSepParately);
                    vm.MaritalStatus = PayrollMaritalStatus.MarriedButWithheldSepParately;
                    break;
                default:
                    SelectMaritalStatus(PayrollMaritalStatus.None);
                    vm.MaritalStatus = PayrollMaritalStatus.None;
                    break;
            }
            CheckSubmitStatus();
        }

        /// <summary>
        /// The three tap handlers set one status each and refresh the radio images; a failure is
        /// logged, not shown.
        /// </summary>
        void CheckBoxTapped(object sender, EventArgs e)
        {
            try
            {
                vm.MaritalStatus = PayrollMaritalStatus.Single;
                SelectMaritalStatus(vm.MaritalStatus);
            }
            catch (Exception ex)
            {
                Logger.Log("Checkbox tapped Plan selection page", ex);
            }
        }

        void CheckBoxTapped1(object sender, EventArgs e)
        {
            try
            {
                vm.MaritalStatus = PayrollMaritalStatus.Married;
                SelectMaritalStatus(vm.MaritalStatus);
            }
            catch (Exception ex)
            {
                Logger.Log("Checkbox tapped Plan selection page", ex);
            }
        }

        void CheckBoxTapped2(object sender, EventArgs e)
        {
            try
            {
                vm.MaritalStatus = PayrollMaritalStatus.MarriedButWithheldSepParately;
                SelectMaritalStatus(vm.MaritalStatus);
            }
            catch (Exception ex)
            {
                Logger.Log("Checkbox tapped Plan selection page", ex);
            }
        }

        async void Handle_InfoTapped(Object sender, EventArgs e)
        {
            // Opens the viewer only for a non-blank, well-formed absolute URL; a blank or relative
            // value makes the tap do nothing.
            if (!string.IsNullOrWhiteSpace(vm.IrsUrl) && Uri.IsWellFormedUriString(vm.IrsUrl, UriKind.Absolute))
            {
                await NavigateToNextPage(new PDFViewer(Localize.GetString("res_cand_federal_allowances_instructions_irs"), vm.IrsUrl));
            }
        }

        void TaxSwitch_Toggled(object sender, ToggledEventArgs e)
        {
            // Keeps the two flags opposite: switching on gives TaxExempted=true and
            // TaxNotExempted=false.
            vm.TaxExempted = e.Value;
            vm.TaxNotExempted = !e.Value;
        }

        public async void GoBack(object sender, EventArgs e)
        {
            await NavigateBackToPreviousPage();
        }

        public async void NextButtonTapped(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens while the view model reports the submit button as disabled, even
                // though the button can still be tapped.
                if (vm != null && vm.IsSubmitButtonEnabled)
                {
                    // An exempt submission clears every other W-4 answer first, so only the
                    // exemption is sent.
                    if (ClaimTaxSwitch.IsToggled)
                    {
                        CleanForm();
                    }
                    vm.LoadingMessage = Localize.GetString("res_cand_submit_loading_message");
                    vm.IsLoadingVisible = true;

                    await vm.SubmitFederalForm();
                    // Navigation back happens only after the submit has completed without
                    // throwing; on failure the page stays and shows an alert.
                    await NavigateBackToPreviousPage();
                }
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
            }
            finally
            {
                vm.IsLoadingVisible = false;
            }
        }

        private async Task NavigateBack()
        {
        }

        /// <summary>
        /// Keeps the three Selected flags and their radio images consistent: at most one is
        /// selected, and None clears all three. A value not listed leaves them unchanged.
        /// </summary>
        private void SelectMaritalStatus(PayrollMaritalStatus maritalStatus)
        {
            switch (maritalStatus)
            {
                case PayrollMaritalStatus.Single:
                    vm.Selected = true;
                    vm.ImageSource = "radio_selected.png";
                    vm.Selected1 = false;
                    vm.ImageSource1 = "radio_unselected.png";
                    vm.Selected2 = false;
                    vm.ImageSource2 = "radio_unselected.png";
                    break;
                case PayrollMaritalStatus.Married:
                    vm.Selected1 = true;
                    vm.ImageSource1 = "radio_selected.png";
                    vm.Selected = false;
                    vm.ImageSource = "radio_unselected.png";
                    vm.Selected2 = false;
                    vm.ImageSource2 = "radio_unselected.png";
                    break;
                case PayrollMaritalStatus.MarriedButWithheldSepParately:
                    vm.Selected2 = true;
                    vm.ImageSource2 = "radio_selected.png";
                    vm.Selected = false;
                    vm.ImageSource = "radio_unselected.png";
                    vm.Selected1 = false;
                    vm.ImageSource1 = "radio_unselected.png";
                    break;
                case PayrollMaritalStatus.None:
                    vm.Selected = false;
                    vm.ImageSource = "radio_unselected.png";
                    vm.Selected1 = false;
                    vm.ImageSource1 = "radio_unselected.png";
                    vm.Selected2 = false;
                    vm.ImageSource2 = "radio_unselected.png";
                    break;
            }
        }

        void ClaimDependantChecked(Object sender, int e)
        {
            // Index 0 is the first option of the dependants group; any other index, -1 included,
            // hides the follow-up section.
            IsLessThanVisible = e == 0;

            if (vm != null)
            {
                // Maps the index to a tri-state answer: -1 gives null, 0 gives true, any other
                // index gives false.
                vm.HasClaimDependants = e == -1 ? null : (bool?)(e == 0);

                // Unless dependants are claimed, the follow-up answer is cleared both in the view
                // model and on the radio group.
                if (vm.HasClaimDependants != true)
                {
                    vm.IsLessThan200True = null;
                    IsLessThan200RadioGroup.SelectedIndex = -1;
                }
            }
            CheckSubmitStatus();
        }
        void IsLessThan200Checked(Object sender, int e)
        {
            // Only index 0 counts as true; 1 or -1 gives false, which clears the children entries
            // through the property setter.
            IsLessThan200True = e == 0;
            if (vm != null)
            {
                vm.IsLessThan200True = e == 0;

                // Deselecting the group stores null instead of the false set just above, so
                // "unanswered" is kept apart from "no".
                if (e == -1)
                {
                    vm.IsLessThan200True = null;
                    IsLessThan200RadioGroup.SelectedIndex = -1;
                }
            }
            CheckSubmitStatus();
        }
        /// <summary>
        /// A text that fails to parse leaves entry at 0, so it passes; for example "abc" gives true
        /// and "1000" gives false.
        /// </summary>
        bool ValidateAllowance(string allowance)
        {
            int entry;
            int.TryParse(allowance, out entry);
            return entry <= 999;
        }

        /// <summary>
        /// Copies every saved answer from the view model into its control. Each group is first
        /// cleared to -1 and then set only when the stored value is not null, using 0 for true and
        /// 1 for false.
        /// </summary>
        void SetValues()
        {
            if (vm != null)
            {
                switch (vm.MaritalStatus)
                {
                    case PayrollMaritalStatus.Single:
                        MaritalStatusRadioGroup.SelectedIndex = 1;
                        MaritalStatusRadioGroup.SelectedIndex = 0;
                        break;
                    case PayrollMaritalStatus.Married:
                        MaritalStatusRadioGroup.SelectedIndex = 1;
                        break;
                    case PayrollMaritalStatus.MarriedButWithheldSepParately:
                        MaritalStatusRadioGroup.SelectedIndex = 2;
                        break;
                    default:
                        break;
                }

                HasMoreThan1Job.SelectedIndex = -1;
                if (vm.IsMoreThan1JobSelected != null)
                {
                    HasMoreThan1Job.SelectedIndex = vm.IsMoreThan1JobSelected.Value ? 0 : 1;
                    // The two-jobs option depends on both the jobs and spouse answers, so it is
                    // checked again after each one is restored.
                    CheckOnly2JobsVisibility();
                }

                SpouseWorkingRadioGroup.SelectedIndex = -1;
                if (vm.IsSpouseWorking != null)
                {
                    SpouseWorkingRadioGroup.SelectedIndex = vm.IsSpouseWorking.Value ? 0 : 1;
                    CheckOnly2JobsVisibility();
                }

                if (vm.HasOnly2Jobs != null)
                {
                    Only2JobsCheckBox.Checked = vm.HasOnly2Jobs.Value;
                }

                ClaimDependantRadioGroup.SelectedIndex = -1;
                if (vm.HasClaimDependants != null)
                {
                    // Set before the radio index so the follow-up section's visibility matches; a
                    // false value runs the setter's reset of the follow-up answer.
                    IsLessThanVisible = vm.HasClaimDependants.Value;
                    ClaimDependantRadioGroup.SelectedIndex = vm.HasClaimDependants.Value ? 0 : 1;

                    if (!vm.HasClaimDependants.Value)
                        vm.IsLessThan200True = null;
                }

                // The follow-up group is cleared again, then restored from the stored answer, or
                // left empty with IsLessThan200True=false when there is none.
                IsLessThan200RadioGroup.SelectedIndex = -1;
                if (vm.IsLessThan200True != null)
                {
                    IsLessThan200True = vm.IsLessThan200True.Value;
                    IsLessThan200RadioGroup.SelectedIndex = vm.IsLessThan200True.Value ? 0 : 1;
                }
                else
                {
                    IsLessThan200RadioGroup.SelectedIndex = -1;
                    IsLessThan200True = false;
                }


                ChildrenUnder17CustomEntry.Text = vm.TotalQualifyingChildren;
                AdditionalDependants.Text = vm.AdditionalDependants;

                TaxExemptionCurrentYearRadioGroup.SelectedIndex = -1;
                if (vm.IsTaxExemptionCurrentYear != null)
                    TaxExemptionCurrentYearRadioGroup.SelectedIndex = vm.IsTaxExemptionCurrentYear.Value ? 0 : 1;

                TaxExemptionNextYearRadioGroup.SelectedIndex = -1;
                if (vm.IsTaxExemptionNextYear != null)
                    TaxExemptionNextYearRadioGroup.SelectedIndex = vm.IsTaxExemptionNextYear.Value ? 0 : 1;

                // Restored last, after both exemption-year answers are in the controls.
                ClaimTaxSwitch.IsToggled = vm.TaxExempted;
            }
        }

        /// <summary>
        /// Shows the exemption section only when both year questions are answered with their second
        /// option (false). Both null, or both answered with either one true, hides it. Exactly one
        /// answered also turns the switch off and clears TaxExempted.
        /// </summary>
        void CheckTaxExemptionVisibility()
        {
            if (vm != null)
            {
                if (vm.IsTaxExemptionCurrentYear == null && vm.IsTaxExemptionNextYear == null)
                    IsTaxExemptionVisible = false;

                else if (vm.IsTaxExemptionCurrentYear != null && vm.IsTaxExemptionNextYear != null)
                {
                    if (!vm.IsTaxExemptionCurrentYear.Value && vm.IsTaxExemptionNextYear == false)
                        IsTaxExemptionVisible = true;
                    else
                        IsTaxExemptionVisible = false;
                }
                else if (vm.IsTaxExemptionCurrentYear == null || vm.IsTaxExemptionNextYear == null)
                {
                    IsTaxExemptionVisible = false;
                    ClaimTaxSwitch.IsToggled = false;
                    vm.TaxExempted = false;
                }
                OnPropertyChanged(nameof(CheckTaxExemptionVisibility));
            }
        }

        void CheckOnly2JobsVisibility()
        {
            if (vm != null)
            {
                // Either answer being true shows the option; for example more-than-one-job false
                // and spouse working null gives false.
                IsOnly2JobsVisible = vm.IsMoreThan1JobSelected == true || vm.IsSpouseWorking == true;

                // Hiding the option unchecks the box and stores null in HasOnly2Jobs, not false.
                if (!IsOnly2JobsVisible)
                {
                    Only2JobsCheckBox.Checked = IsOnly2JobsVisible;
                    vm.HasOnly2Jobs = null;
                }
                OnPropertyChanged(nameof(CheckOnly2JobsVisibility));
            }
        }

        void MoreThan1JobChanged(Object sender, int e)
        {
            if (vm != null)
            {
                // A deselected group (-1) stores null and writes -1 back to the group; otherwise
                // index 0 means yes.
                if (e == -1)
                {
                    vm.IsMoreThan1JobSelected = null;
                    HasMoreThan1Job.SelectedIndex = e;
                }
                else
                {
                    vm.IsMoreThan1JobSelected = e == 0;
                }
                CheckOnly2JobsVisibility();
            }
            CheckSubmitStatus();
        }
             
        void SpouseWorkingChanged(Object sender, int e)
        {
            if (vm != null)
            {
                // Same -1/0 handling as the jobs question, followed by the same two-jobs
                // visibility check.
                if (e == -1)
                {
                    vm.IsSpouseWorking = null;
                    SpouseWorkingRadioGroup.SelectedIndex = e;
                }
                else
                {
                    vm.IsSpouseWorking = e == 0;
                }
                CheckOnly2JobsVisibility();
            }
            CheckSubmitStatus();
        }

        /// <summary>
        /// The typed value reaches the view model only when the entry loses focus, so text still
        /// being typed is not yet in the view model.
        /// </summary>
        void ChildrenUnder17Unfocused(Object sender, FocusEventArgs e)
        {
            if (vm != null)
            {
                CustomEntry cstmEntry = (CustomEntry)sender;
                vm.TotalQualifyingChildren = cstmEntry.Text;
            }
            CheckSubmitStatus();
        }

        /// <summary>
        /// Same copy-on-unfocus rule as the children entry.
        /// </summary>
        void AdditionalDependantsUnfocused(Object sender, FocusEventArgs e)
        {
            if (vm != null)
            {
                CustomEntry cstmEntry = (CustomEntry)sender;
                vm.AdditionalDependants = cstmEntry.Text;
            }
            CheckSubmitStatus();
        }

        /// <summary>
        /// These three handlers only refresh the submit colour; their values reach the view model
        /// some other way.
        /// </summary>
        void TotalAdditionalIncomeUnfocused(Object sender, FocusEventArgs e)
        {
            CheckSubmitStatus();
        }

        void DeductionsUnfocused(Object sender, FocusEventArgs e)
        {
            CheckSubmitStatus();
        }

        void ExtraWithholdingUnfocused(Object sender, FocusEventArgs e)
        {
            CheckSubmitStatus();
        }

        void CheckSubmitStatus()
        {
            // Grey marks a disabled submit; otherwise the background is transparent, including
            // when no view model exists. The text stays white in both cases.
            W4_Submit_Button.BackgroundColor = vm != null && !vm.IsSubmitButtonEnabled ? Color.LightGray : Colors.Transparent;
            W4_Submit_Button.TextColor = Color.White;
        }

        void Only2JobsCheckBoxChanged(Object sender, int e)
        {
            if (vm != null)
            {
                // The check box reports -1 when unchecked; any other value is stored as true.
                vm.HasOnly2Jobs = e != -1;
            }
            CheckSubmitStatus();
        }

        void Only2JobsCheckBoxTapped(Object sender, EventArgs e)
        {
            // The box's own tap has toggled it already.
            Only2JobsCheckBoxChanged(sender, Only2JobsCheckBox.Checked ? 0 : -1);
        }

        /// <summary>
        /// Each year answer becomes null when deselected and true only for index 0, then the
        /// exemption visibility is worked out again.
        /// </summary>
        void TaxExemptionCurrentYearChanged(Object sender, int e)
        {
            if (vm != null)
            {
                if (e == -1)
                    vm.IsTaxExemptionCurrentYear = null;
                else
                    vm.IsTaxExemptionCurrentYear = e == 0;

                CheckTaxExemptionVisibility();
            }
            CheckSubmitStatus();
        }

        void TaxExemptionNextYearChanged(Object sender, int e)
        {
            if (vm != null)
            {

                if (e == -1)
                    vm.IsTaxExemptionNextYear = null;
                else
                    vm.IsTaxExemptionNextYear = e == 0;

                CheckTaxExemptionVisibility();
            }
            CheckSubmitStatus();
        }

        async void MoreInfoTapped(Object sender, EventArgs args)
        {
            // Opens the IRS W-4 form in the system browser, not in the in-app PDF viewer.
            await Browser.OpenAsync("https://www.irs.gov/pub/irs-pdf/fw4.pdf");
        }

        async void HereTapped(Object sender, EventArgs args)
        {
            // Opens the IRS withholding estimator in the system browser.
            await Browser.OpenAsync("https://apps.irs.gov/app/tax-withholding-estimator-2019");
        }

        async void OtherAdjustmentClicked(Object sender, EventArgs e)
        {
            // Toggles from the backing field; the setter also works out the exemption visibility
            // again.
            IsOtherAdjustmentsVisible = !isOtherAdjustmentsVisible;
            await RotateElement(ImgArrow, IsOtherAdjustmentsVisible);
            if (IsOtherAdjustmentsVisible)
            {
                // Once open, the page scrolls so the additional-income part of the panel comes
                // into view.
                await ScrollScreen.ScrollToAsync(FederalW4AdditionalIncome, ScrollToPosition.End, true);
            }
        }

        /// <summary>
        /// Resets every W-4 answer in both the view model and its control, so the two still agree.
        /// Ends with the three additional-adjustment amounts set to null and a submit colour
        /// refresh.
        /// </summary>
        private void CleanForm()
        {
            vm.MaritalStatus = PayrollMaritalStatus.None;
            MaritalStatusRadioGroup.SelectedIndex = -1;

            vm.IsMoreThan1JobSelected = null;
            HasMoreThan1Job.SelectedIndex = -1;

            vm.IsSpouseWorking = null;
            SpouseWorkingRadioGroup.SelectedIndex = -1;

            vm.HasOnly2Jobs = null;
            Only2JobsCheckBox.Checked = false;

            vm.HasClaimDependants = null;
            ClaimDependantRadioGroup.SelectedIndex = -1;

            vm.IsLessThan200True = null;
            IsLessThan200RadioGroup.SelectedIndex = -1;

            vm.TotalQualifyingChildren = string.Empty;
            ChildrenUnder17CustomEntry.Text = string.Empty;

            vm.AdditionalDependants = string.Empty;
            AdditionalDependants.Text = string.Empty;

            vm.TotalAdditionalIncome = null;
            vm.TotalDeductions = null; ;
            vm.TotalExtraWithholding = null;

            CheckSubmitStatus();
        }

        /// <summary>
        /// The switch state drives both the description's visibility and the view model's exemption
        /// flag, so they cannot differ.
        /// </summary>
        void TaxExemptionToggled(Object sender, int e)
        {
            Switch sw = (Switch)sender;
            IsTaxExemptionDescriptionVisible = sw.IsToggled;
            vm.TaxExempted = sw.IsToggled;

            if (sw.IsToggled)
            {
                // As in the IsTaxExemptionVisible setter, the scroll is started without waiting
                // for it to end.
                ScrollScreen.ScrollToAsync(grdW4Form, ScrollToPosition.End, true);
            }
            CheckSubmitStatus();
        }
    }
}
