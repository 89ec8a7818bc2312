/*
 * Collects a candidate's state withholding form on a Xamarin.Forms page: marital status from three
 * tap targets, a tax-exempt switch and an allowance count, all held in the view model. The
 * constructor binds a view model built for the given form name, applies its starting marital
 * status and builds the localized instruction text. Each appearance reloads state data, which
 * re-applies the marital status and switch, and only then wires the back button. Disappearing
 * unwires it, so handlers don't pile up when the page reappears. Marital status is shown as three
 * Selected/ImageSource pairs on the view model that SelectMaritalStatus keeps to exactly one
 * selected.
 */
using System;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;
using DraveRel.UI.CandidateSettings.Views;
using Xamarin.Forms;
using Theming = DraveRel.UI.Theming;


namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class StateSubmission : BaseView
    {
        /// <summary>
        /// Binding context and sole store of form state; every handler reads and writes through it.
        /// </summary>
        private DraveRel.UI.Profile.ViewModels.StateSubmissionVM vm;

        public StateSubmission(string formName)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            this.vm = new DraveRel.UI.Profile.ViewModels.StateSubmissionVM(formName);
            BindingContext = this.vm;
            SelectMaritalStatus(vm.MaritalStatus);
            FormatString();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // The back button is subscribed only after this load finishes, so taps during loading
            // are not handled by GoBack.
            await GetData();
            LeftBarButton.Clicked += GoBack;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            LeftBarButton.Clicked -= GoBack;
        }

        public async void NextButtonTapped(object sender, EventArgs e)
        {
            try
            {
                // The error label is set before the loader is shown; on a failed check the method
                // returns early, but the finally block still hides the loader.
                if (!ValidateAllowance(vm.Allowance))
                {
                    vm.IsErrorLabelVisible = true;
                    return;
                }
                else
                    vm.IsErrorLabelVisible = false;

                vm.IsLoadingVisible = true;
                // Navigation back happens only if submission completes; any exception is logged,
                // alerted, and leaves the user on the page.
                await vm.SubmitStateForm();
                await NavigateBackToPreviousPage();
            }
            catch (Exception ex)
            {
                Logger.Log("State Submission error", ex, AppLogLevel.Error, ErrorInducedIn.Api);
                await HandleExceptionAlert(ex);
            }
            finally
            {
                vm.IsLoadingVisible = false;
            }
        }
        private void FormatString()
        {
            // Three localized spans joined by single spaces, with the middle one in the highlight
            // colour and the outer ones in the theme's off-black.
            FormattedString Signature = new FormattedString();
            Signature.Spans.Add(new Span { Text = Localize.GetString("res_cand_federal_allowances_instructions"), ForegroundColor = Theming.ResourceManager.Instance.GetColor("off-black") });
            Signature.Spans.Add(new Span { Text = " " });
            Signature.Spans.Add(new Span { Text = Localize.GetString("res_cand_state_submission_instructions"), ForegroundColor = Colors.SignUpOptionsBottomLabelHighLightColor });
            Signature.Spans.Add(new Span { Text = " " });
            Signature.Spans.Add(new Span { Text = Localize.GetString("res_cand_state_submission_instructions_part2"), ForegroundColor = Theming.ResourceManager.Instance.GetColor("off-black") });
            res_cand_instructions.FormattedText = Signature;
            // The resource string's format placeholder receives the current calendar year.
            res_cand_state_payroll_info_main.Text = string.Format(Localize.GetString("res_cand_state_payroll_exempt_info1"), DateTime.Now.Year);
        }

        private void TaxSwitch_Toggled(object sender, ToggledEventArgs e)
        {
            // Both flags are kept as exact complements of the switch value.
            vm.TaxExempted = e.Value;
            vm.TaxNotExempted = !e.Value;
        }

        /// <summary>
        /// The three tap handlers differ only in the status they set; each then re-applies all
        /// three radio pairs.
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
                Logger.Log("Checkbox tapped Plan selection page", ex, AppLogLevel.Error, ErrorInducedIn.UI);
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
                Logger.Log("Checkbox tapped Plan selection page", ex, AppLogLevel.Error, ErrorInducedIn.UI);
            }
        }

        void CheckBoxTapped2(object sender, EventArgs e)
        {
            try
            {
                vm.MaritalStatus = PayrollMaritalStatus.MarriedWhereBothSpousesWork;
                SelectMaritalStatus(vm.MaritalStatus);
            }
            catch (Exception ex)
            {
                Logger.Log("Checkbox tapped Plan selection page", ex, AppLogLevel.Error, ErrorInducedIn.UI);
            }
        }

        private async void Handle_InfoTapped(object sender, EventArgs e)
        {
            // Tapping does nothing unless the view model's URL is a non-blank, well-formed
            // absolute URI.
            if (!string.IsNullOrWhiteSpace(vm.IrsUrl) && Uri.IsWellFormedUriString(vm.IrsUrl, UriKind.Absolute))
            {
                await NavigateToNextPage(new PDFViewer(Localize.GetString("res_cand_state_submission_instructions", string.Empty), vm.IrsUrl));
            }
        }

        public async void GoBack(object sender, EventArgs e)
        {
            await NavigateBackToPreviousPage();
        }

        void SelectMaritalStatus(PayrollMaritalStatus maritalStatus)
        {
            // A status outside these three cases leaves every radio pair as it was.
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
                case PayrollMaritalStatus.MarriedWhereBothSpousesWork:
                    vm.Selected2 = true;
                    vm.ImageSource2 = "radio_selected.png";

                    vm.Selected = false;
                    vm.ImageSource = "radio_unselected.png";

                    vm.Selected1 = false;
                    vm.ImageSource1 = "radio_unselected.png";
                    break;
            }
        }

        public async Task GetData()
        {
            try
            {
                vm.IsLoadingVisible = true;
                await vm.GetStateData();
                // Re-applies the radio images because loading may have replaced the status set in
                // the constructor.
                SelectMaritalStatus(vm.MaritalStatus);
                SetTaxValue();
            }
            catch (Exception ex)
            {
                Logger.Log("State Submission Get Data Error", ex, AppLogLevel.Error, ErrorInducedIn.Api);
                await HandleExceptionAlert(ex);
            }
            finally
            {
                vm.IsLoadingVisible = false;
            }
        }

        private void SetTaxValue()
        {
            // Changing IsToggled raises TaxSwitch_Toggled, which writes both tax flags back to the
            // view model.
            can_state_submission_switch.IsToggled = vm.TaxExempted;
        }

        private bool ValidateAllowance(string allowance)
        {
            // Text that fails to parse, including empty or null, leaves peopleCount at 0 and
            // passes; for example "999" passes and "1000" fails.
            int.TryParse(allowance, out int peopleCount);
            if (peopleCount > 999)
                return false;
            else
                return true;
        }
    }
}
