/*
 * A Xamarin.Forms page where a candidate chooses between direct deposit and paper check and
 * submits payment details. The constructor binds a DirectDepositSubmissionVM, then posts a
 * main-thread task that loads its data and sets the account-type radios from what was loaded.
 * Saving branches on vm.PaymentPreference. Direct deposit validates the fields, submits them
 * through the view model, requests an OTP for the profile phone and opens the OTP screen. Paper
 * check calls vm.UpdatePaperCheck and goes back on success. Each async action is wrapped in
 * EnableDisableControl, which shows the view model's loading page and then hides it.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Business;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.UI.CandidateSettings.Views;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModels;
using DraveRel.UI.Theming;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class DirectDepositSubmission : BaseView
    {
        /// <summary>
        /// The one view model for this page; it is also the BindingContext, so the handlers below
        /// and the XAML bindings read and write the same instance.
        /// </summary>
        DirectDepositSubmissionVM vm;
        public DirectDepositSubmission()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            vm = new DirectDepositSubmissionVM();
            BindingContext = vm;
            // The approve button's enabled state follows the view model's SaveEnabled one way; the
            // view never writes it back.
            directDepositSubmission_approveButton.SetBinding(IsEnabledProperty, "SaveEnabled", BindingMode.OneWay);
            // Loading is posted to the UI thread so the constructor returns at once. The account type
            // radio is set only after the view model data has loaded, because it reads
            // vm.AccountType.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await GetDataFromBusiness();
                    SelectDirectDepositAccountType(vm.AccountType);
                }
                catch (Exception ex)
                {
                    Logger.Log("Work in the constructor failed", ex);
                }
            });
            // Click handlers are attached in the constructor, so each page instance subscribes
            // them once.
            SetClickEvents();
        }

        private void SetClickEvents()
        {
            LeftBarButton.Clicked += GoBack;
            RightBarButton.Clicked += DonotHaveDirectDepositTapped;
            // Exceptions that escape the save are shown as an alert. The finally block hides the
            // loading page a second time, after the save's own finally has already done so.
            directDepositSubmission_approveButton.Clicked += async (sender, e) =>
            {
                try
                {
                    await SaveDirectDepositSubmissionData();
                }
                catch (Exception ex)
                {
                    await HandleExceptionAlert(ex);
                }
                finally
                {
                    await EnableDisableControl(false);
                }
            };
        }

        async Task SaveDirectDepositSubmissionData()
        {
            try
            {
                // The loading page is shown before any work, and the finally below hides it on
                // every path, including the early return in the default case.
                await EnableDisableControl(true);
                // Now do the actual work
                ClearErrorMessages();
                switch (vm.PaymentPreference)
                {
                    case PaymentPreference.DirectDeposit:
                        {
                            if (ValidateData())
                            {
                                vm.SubmitDirectDepositSubmissionDetails();
                                // The number is a plain concatenation with no separator, e.g.
                                // phoneCode "+1" and "5551234567" give "+15551234567".
                                string formatedPhoneNumber = ProfileService.Instance().ProfileDetails.phoneCode + ProfileService.Instance().ProfileDetails.phoneNumberWithoutExtension;
                                // The flag is set before the OTP request and navigation, so it is
                                // already true when the OTP screen opens.
                                App.EditsArePersonalOrBank = true;
                                await ProfileService.Instance().RequestOTP(OTPEventType.DirectDepositEdited, formatedPhoneNumber, false);
                                await NavigateToNextPage(new OTPSingleScreen(false, true));
                            }
                        }
                        break;
                    case PaymentPreference.PaperCheck:
                        {
                            // The preference and e-signature are passed to the view model. When
                            // the update returns false, the page stays open and this code shows no
                            // message.
                            if (await vm.UpdatePaperCheck(vm.PaymentPreference, vm.ESignature))
                            {
                                await NavigateBackToPreviousPage();
                            }

                        }
                        break;
                    default:
                        {
                            // An unknown preference is only logged: no alert is shown and nothing
                            // is submitted.
                            Logger.Log("SaveDirectDepositSubmissionData", new Exception($"Unhandled payment preference: {vm.PaymentPreference}"));
                            return;
                        }
                }
            }
            catch (Exception exe)
            {
                // The alert is awaited before the error is logged; the exception is not rethrown.
                await HandleExceptionAlert(exe);
                Logger.Log("SaveDirectDepositSubmissionData", exe, AppLogLevel.Error, ErrorInducedIn.Device, false);
            }
            finally
            {
                await EnableDisableControl(false);
            }
        }
        /// <summary>
        /// Hides the form error label and returns all five field underlines to the theme colour
        /// "zircon".
        /// </summary>
        private void ClearErrorMessages()
        {
            can_directDepositSubmission_form_error_label.Text = string.Empty;
            can_directDepositSubmission_form_error_label.IsVisible = false;
            cand_profile_directDepositSubmission_bankBoxView.Color = ResourceManager.Instance.GetColor("zircon");
            cand_profile_directDepositSubmission_routingNumberBoxView.Color = ResourceManager.Instance.GetColor("zircon");
            cand_profile_directDepositSubmission_accountNumberBoxView.Color = ResourceManager.Instance.GetColor("zircon");
            cand_profile_directDepositSubmission_reEnter_routingNumberBoxView.Color = ResourceManager.Instance.GetColor("zircon");
            cand_profile_directDepositSubmission_reEnter_accountNumberBoxView.Color = ResourceManager.Instance.GetColor("zircon");
        }

        /// <summary>
        /// Runs the checks in a fixed order: bank, routing present, routing format, account
        /// present, account format, signature, then both re-entry matches. It stops at the first
        /// failure, shows one localized message and colours that field's underline. A signature
        /// failure colours no field.
        /// </summary>
        bool ValidateData()
        {

            if (string.IsNullOrEmpty(vm.Bank))
            {
                can_directDepositSubmission_form_error_label.Text = Localize.GetString("res_cand_ukbank_error");
                can_directDepositSubmission_form_error_label.IsVisible = true;
                cand_profile_directDepositSubmission_bankBoxView.Color = Colors.ErrorLabelColor;
                return false;
            }
            if (string.IsNullOrEmpty(vm.RoutingNumber))
            {
                can_directDepositSubmission_form_error_label.Text = Localize.GetString("res_cand_ukbank_error");
                can_directDepositSubmission_form_error_label.IsVisible = true;
                cand_profile_directDepositSubmission_routingNumberBoxView.Color = Colors.ErrorLabelColor;
                return false;
            }

            // The routing number must be exactly nine ASCII digits, e.g. "12345678" (eight digits)
            // or "12345678A" fails here.
            if (!Regex.IsMatch(vm.RoutingNumber, "^[0-9]{9}$"))
            {
                can_directDepositSubmission_form_error_label.Text = Localize.GetString("res_cand_routingNumber");
                can_directDepositSubmission_form_error_label.IsVisible = true;
                cand_profile_directDepositSubmission_routingNumberBoxView.Color = Colors.ErrorLabelColor;
                return false;
            }

            if (string.IsNullOrEmpty(vm.AccountNumber))
            {
                can_directDepositSubmission_form_error_label.Text = Localize.GetString("res_cand_ukbank_error");
                can_directDepositSubmission_form_error_label.IsVisible = true;
                cand_profile_directDepositSubmission_accountNumberBoxView.Color = Colors.ErrorLabelColor;
                return false;
            }

            // Any non-empty run of digits passes, of any length; "12-34" fails.
            if (!Regex.IsMatch(vm.AccountNumber, "^[0-9]+$"))
            {
                can_directDepositSubmission_form_error_label.Text = Localize.GetString("res_cand_accountNumber");
                can_directDepositSubmission_form_error_label.IsVisible = true;
                cand_profile_directDepositSubmission_accountNumberBoxView.Color = Colors.ErrorLabelColor;
                return false;
            }
            if (string.IsNullOrEmpty(vm.ESignature))
            {
                can_directDepositSubmission_form_error_label.Text = Localize.GetString("res_cand_directDeposit_signature_error");
                can_directDepositSubmission_form_error_label.IsVisible = true;
                return false;
            }
            // RoutingNumber is known to be non-empty here, so Equals is safe to call on it. An
            // empty or null re-entry never matches and shows the verify message.
            if (!(vm.RoutingNumber.Equals(vm.ReEnterRoutingNumber)))
            {
                can_directDepositSubmission_form_error_label.Text = Localize.GetString("res_cand_routingNumber_verify");
                can_directDepositSubmission_form_error_label.IsVisible = true;
                cand_profile_directDepositSubmission_reEnter_routingNumberBoxView.Color = Colors.ErrorLabelColor;
                return false;
            }
            // An ordinal, exact comparison; the account number is already known to be non-empty by
            // this point.
            if (!vm.AccountNumber.Equals(vm.ReEnterAccountNumber))
            {
                can_directDepositSubmission_form_error_label.Text = Localize.GetString("res_cand_accountNumber_verify");
                can_directDepositSubmission_form_error_label.IsVisible = true;
                cand_profile_directDepositSubmission_reEnter_accountNumberBoxView.Color = Colors.ErrorLabelColor;
                return false;
            }

            return true;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // FocusNext subscribes with +=, so the focus chain is attached again each time the
            // page appears.
            FocusNext();
        }
        public void FocusNext()
        {
            // The Completed (return key) chain moves bank → routing → re-enter routing → account →
            // re-enter account. The last entry unfocuses itself, which ends the chain.
            cand_profile_directDepositSubmission_bankEntry.Completed += (object sender, EventArgs e) => { this.cand_profile_directDepositSubmission_routingNumberEntry.Focus(); };
            cand_profile_directDepositSubmission_routingNumberEntry.Completed += (object sender, EventArgs e) => { this.cand_profile_directDepositSubmission_reEnter_routingNumberEntry.Focus(); };
            cand_profile_directDepositSubmission_reEnter_routingNumberEntry.Completed += (object sender, EventArgs e) => { this.cand_profile_directDepositSubmission_accountNumberEntry.Focus(); };
            cand_profile_directDepositSubmission_accountNumberEntry.Completed += (object sender, EventArgs e) => { this.cand_profile_directDepositSubmission_reEnter_accountNumberEntry.Focus(); };
            cand_profile_directDepositSubmission_reEnter_accountNumberEntry.Completed += (object sender, EventArgs e) => { this.cand_profile_directDepositSubmission_reEnter_accountNumberEntry.Unfocus(); };

        }

        /// <summary>
        /// The tap parameter is expected to be the view model. A non-TappedEventArgs argument
        /// throws InvalidCastException, which is caught and logged; a different parameter type
        /// leaves plan null, and nothing changes. Marks Checking selected and Savings unselected.
        /// </summary>
        private void CheckBoxTapped(object sender, System.EventArgs e)
        {
            try
            {
                var plan = ((TappedEventArgs)e).Parameter as DirectDepositSubmissionVM;
                if (plan != null)
                {
                    plan.Selected = true;
                    plan.ImageSource = "radio_selected.png";
                    plan.Selected1 = false;
                    plan.ImageSource1 = "radio_unselected.png";
                    plan.AccountType = DirectDepositAccountTypes.Checking;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Checkbox tapped Plan selection page", ex, AppLogLevel.Error, ErrorInducedIn.Screen, false);
            }
        }
        /// <summary>
        /// Mirrors CheckBoxTapped for Savings. The flags and images are written to the tap
        /// parameter, while AccountType is written to the vm field.
        /// </summary>
        private void CheckBoxTapped1(object sender, System.EventArgs e)
        {
            try
            {
                var plan = ((TappedEventArgs)e).Parameter as DirectDepositSubmissionVM;
                if (plan != null)
                {
                    plan.Selected1 = true;
                    plan.ImageSource1 = "radio_selected.png";
                    plan.Selected = false;
                    plan.ImageSource = "radio_unselected.png";
                    vm.AccountType = DirectDepositAccountTypes.Savings;                  
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Checkbox tapped Plan selection page", ex, AppLogLevel.Error, ErrorInducedIn.Screen, false);
            }
        }

        public async void DonotHaveDirectDepositTapped(object sender, EventArgs args)
        {
            // Opens the support page and passes a fixed screen label as its source.
            await NavigateToNextPage(new SupportPage(false, "Payment Preference Screen", false));
        }

        /// <summary>
        /// Method shall be used to get all the data from the business layer
        /// Pay Check Info
        /// </summary>
        public async Task GetDataFromBusiness()
        {
            try
            {
                // Errors from loading are alerted and logged but not rethrown. The constructor's
                // continuation therefore still runs SelectDirectDepositAccountType with whatever
                // AccountType the view model holds.
                await EnableDisableControl(true);
                await this.vm.DisplayData();
            }
            catch (Exception exe)
            {
                await HandleExceptionAlert(exe);
                Logger.Log("GetDirectDepositDetailsService", exe, AppLogLevel.Error, ErrorInducedIn.Service, false);
            }
            finally
            {
                await EnableDisableControl(false);
            }
        }
        private void DisableBackandSaveButtons()
        {
            this.directDepositSubmission_approveButton.IsEnabled = false;
        }

        private void EnableBackandSaveButtons()
        {
            this.directDepositSubmission_approveButton.IsEnabled = true;
        }

        public async void GoBack(object sender, EventArgs e)
        {
            // When this page is the only entry on the stack, there is nothing to pop, so the
            // dashboard is activated instead. A null Navigation or stack falls through to the
            // normal back navigation.
            if (Navigation != null && Navigation.NavigationStack != null && Navigation.NavigationStack.Count == 1)
            {
                App.ActiveDashBoard();
            }
            else
            {
                await NavigateBackToPreviousPage();
            }
        }
        /// <summary>
        /// Select Direct deposit account type based on spcified AccountType
        /// </summary>
        /// <param name="accountType">Account type between checking and saving</param>
        private void SelectDirectDepositAccountType(DirectDepositAccountTypes accountType)
        {
            // Selected/ImageSource belong to Checking and Selected1/ImageSource1 to Savings. Both
            // pairs are always set together so the flags and images agree. Any other value leaves
            // the radios as they are.
            switch (accountType)
            {
                case DirectDepositAccountTypes.Checking:
                    vm.Selected = true;
                    vm.ImageSource = "radio_selected.png";
                    vm.Selected1 = false;
                    vm.ImageSource1 = "radio_unselected.png";
                    break;
                case DirectDepositAccountTypes.Savings:
                    vm.Selected1 = true;
                    vm.ImageSource1 = "radio_selected.png";
                    vm.Selected = false;
                    vm.ImageSource = "radio_unselected.png";
                    break;
                default:
                    break;
            }
        }
        private async Task EnableDisableControl(bool isEnable)
        {
            // true shows the view model's loading page and false hides it.
            await vm.ShowHideLoadingPageAsync(isEnable);
        }

        /// <summary>
        /// The left item of the switch means direct deposit and the right means paper check. Errors
        /// are cleared, the heading and PaymentPreference are updated, and exactly one of the two
        /// layouts is made visible.
        /// </summary>
        private void OnAccountTypeSwitched(object sender, LabelSwitchEventArgs e)
        {
            ClearErrorMessages();
            vm.SelectedPaymentTypeText = e.IsLeftItemSelected ? Localize.GetString("res_cand_profile_directDepositSubmission_headingLabel") : Localize.GetString("res_can_lbl_PaperCheck");
            vm.PaymentPreference = e.IsLeftItemSelected ? PaymentPreference.DirectDeposit : PaymentPreference.PaperCheck;
            directDeposite_layout.IsVisible = e.IsLeftItemSelected;
            paperCheck_layout.IsVisible = !e.IsLeftItemSelected;
        }
    }
}
