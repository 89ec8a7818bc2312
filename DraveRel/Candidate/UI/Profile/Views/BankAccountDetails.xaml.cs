/*
 * Code-behind for a bank account details form. The constructor builds the view model as the
 * binding context, limits the expiry date picker and wires all handlers; OnAppearing loads data on
 * the first showing only. Entry "Completed" events and grid taps move the user through the fields.
 * The shared isPickerShown flag lets only one picker open at a time: it is set before a picker
 * takes focus and cleared when a picker loses focus. Saving runs the input checks in order, then
 * submits the details, requests a one-time password and opens the OTP screen.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Core;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Core;

using System.Text.RegularExpressions;
using DraveRel.Utilities;
using DraveRel.UI.Profile.ViewModels;
using Rg.Plugins.Popup.Extensions;


namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class BankAccountDetails : BaseView
    {
        /// <summary>
        /// View model created in the constructor and set as BindingContext; the save logic reads
        /// the entered values from it.
        /// </summary>
        BankAccountDetailsVM vm;

        /// <summary>
        /// True from construction until the first OnDisappearing, so server data is fetched only on
        /// the first appearance and not on later ones, such as returning from the OTP screen.
        /// </summary>
        bool isLoadPage;

        /// <summary>
        /// Guard shared by the four picker-opening methods. While it is true, further taps and
        /// Completed events do not open another picker. It is cleared by the Unfocused handlers.
        /// </summary>
        bool isPickerShown = false;

        public BankAccountDetails()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // The expiry picker offers only dates from now up to 100 years ahead, so a past expiry
            // date cannot be chosen.
            cand_profile_bankAccountDetails_expirygridPicker.MinimumDate = DateTime.Now;
            cand_profile_bankAccountDetails_expirygridPicker.MaximumDate = DateTime.Now.AddYears(100);
            vm = new BankAccountDetailsVM();
            BindingContext = vm;

            // Save button enablement follows the view model's SaveEnabled one way.
            // Disable/EnableCloseandSaveButtons still set IsEnabled directly during a save.
            cand_profile_bankAccountDetails_savebtn.SetBinding(IsEnabledProperty, "SaveEnabled", BindingMode.OneWay);
            SetClickandTapEvents();

            //Code for Nexus4-VersionAndroid-7.1.2
            if (Device.RuntimePlatform == "Android")
            {
                cand_profile_bankAccountDetails_expirygridPicker.IsVisible = false;
                var height = App.ScreenHeightinRes;
                var width = App.ScreenWidthinRes;
                // Applies only to Android screens of at most 960 by 540 (both limits inclusive). A
                // 1280x720 screen keeps the default error message style.
                if (height <= 960 && width <= 540)
                {
                    cand_profile_bankaccount_errorMsg.BackgroundColor = Color.Yellow;
                    cand_profile_bankaccount_errorMsg.Margin = new Thickness(-7);
                }
            }
            //Code for Nexus4-VersionAndroid-7.1.2
            isLoadPage = true;
        }

        /// <summary>
        /// Runs when the expiry picker loses focus. It clears the picker guard and writes the
        /// chosen date to ExpiryText, using the date format configured for the country.
        /// </summary>
        void ExpiryLabelUpdate(object sender, FocusEventArgs e)
        {
            EnablePickers();
            vm.ExpiryText = global::Core.Common.GetFormattedDateLanguage(DraveRel.Utilities.UtilMethods.ConvertDateToFormat_DateFormat_dd_MMM_yyyy_formatone(Candidate.Business.DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.CountryConfigEnumPermitExpirationDateFormat)), cand_profile_bankAccountDetails_expirygridPicker.Date);
        }

        /// <summary>
        /// Sets the guard, focuses the civil status picker, then re-checks on the main thread. If
        /// another picker has taken focus in the meantime, this one is unfocused; otherwise it is
        /// focused again. Calls while the guard is set do nothing.
        /// </summary>
        public void PopcivilStatusPicker()
        {
            if (!isPickerShown)
            {
                DisablePickers();
                cand_profile_bankAccountDetails_civilStatusPicker.Focus();
                Device.BeginInvokeOnMainThread(() =>
                {
                    // This check runs after the current UI work has finished, so it sees which
                    // picker actually holds focus at that point.
                    if (cand_profile_bankAccountDetails_nationalityPicker.IsFocused ||
                        cand_profile_bankAccountDetails_expirygridPicker.IsFocused ||
                        cand_profile_bankAccountDetails_permitgridPicker.IsFocused)
                    {
                        cand_profile_bankAccountDetails_civilStatusPicker.Unfocus();
                    }
                    else
                    {
                        cand_profile_bankAccountDetails_civilStatusPicker.Focus();
                    }
                });
            }
        }

        /// <summary>
        /// Same pattern as PopcivilStatusPicker, but it enables the nationality picker instead of
        /// focusing it first. Focus then happens only in the main-thread callback.
        /// </summary>
        public void PopNatPicker()
        {
            if (!isPickerShown)
            {
                DisablePickers();
                cand_profile_bankAccountDetails_nationalityPicker.IsEnabled = true;
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (cand_profile_bankAccountDetails_civilStatusPicker.IsFocused ||
                    cand_profile_bankAccountDetails_expirygridPicker.IsFocused ||
                    cand_profile_bankAccountDetails_permitgridPicker.IsFocused)
                    {
                        cand_profile_bankAccountDetails_nationalityPicker.Unfocus();
                    }
                    else
                    {
                        cand_profile_bankAccountDetails_nationalityPicker.Focus();
                    }
                });
            }
        }

        /// <summary>
        /// Same guarded pattern for the expiry date picker. Focusing it triggers AssignDefaultDate
        /// through the Focused handler wired in SetClickandTapEvents.
        /// </summary>
        public void ExpiryPicker()
        {
            if (!isPickerShown)
            {
                DisablePickers();
                cand_profile_bankAccountDetails_expirygridPicker.Focus();

                Device.BeginInvokeOnMainThread(() =>
                {
                    if (cand_profile_bankAccountDetails_civilStatusPicker.IsFocused ||
                    cand_profile_bankAccountDetails_nationalityPicker.IsFocused ||
                    cand_profile_bankAccountDetails_permitgridPicker.IsFocused)
                    {
                        cand_profile_bankAccountDetails_expirygridPicker.Unfocus();
                    }
                    else
                    {
                        cand_profile_bankAccountDetails_expirygridPicker.Focus();
                    }
                });
            }
        }

        /// <summary>
        /// Guarded opening of the permit picker. Here the deferred check only skips the second
        /// Focus call when another picker is focused; it does not unfocus this one.
        /// </summary>
        public void PermitPicker()
        {
            if (!isPickerShown)
            {
                DisablePickers();
                cand_profile_bankAccountDetails_permitgridPicker.Focus();

                Device.BeginInvokeOnMainThread(() =>
                {
                    if (cand_profile_bankAccountDetails_civilStatusPicker.IsFocused ||
                    cand_profile_bankAccountDetails_nationalityPicker.IsFocused ||
                    cand_profile_bankAccountDetails_expirygridPicker.IsFocused)
                    {
                    }
                    else
                    {
                        cand_profile_bankAccountDetails_permitgridPicker.Focus();
                    }
                });
            }
        }

        /// <summary>
        /// Disables the master-detail gesture while this page is visible; OnDisappearing re-enables
        /// it. If the IBAN is still empty after loading, the IBAN entry gets focus so typing can
        /// start at once.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            App.mdpage.IsGestureEnabled = false;
            if (isLoadPage)
            {
                await GetDataFromServer();
            }

            if (string.IsNullOrEmpty(vm.IbanNumber))
                cand_profile_bankAccountDetails_ibanNumberEntry.Focus();
        }

        /// <summary>
        /// Fills the civil status picker from the view model and selects index 0. Save treats index
        /// 0 as "not chosen", so a fresh list always counts as unfilled.
        /// </summary>
        public async Task GetCivilStatusList()
        {
            vm.GetCivilStatusList();
            HideActivityIndicator();
            cand_profile_bankAccountDetails_civilStatusPicker.ItemsSource = vm.CivilStatusList;
            cand_profile_bankAccountDetails_civilStatusPicker.SelectedIndex = 0;
        }

        /// <summary>
        /// If loading fails, the error is logged and shown as an alert. The picker's ItemsSource is
        /// still assigned afterwards, from whatever NationalityList then holds.
        /// </summary>
        public async Task GetNationalityList()
        {
            try
            {
                vm.GetNationalityList();
            }
            catch (Exception ex)
            {
                Logger.Log("GetNationalityList", ex, AppLogLevel.Error, ErrorInducedIn.Potentially_NormerelSystem, false, "", "GetNationalityList");
                await HandleExceptionAlert(ex, false, ErrorInducedIn.Potentially_NormerelSystem, "", "GetNationalityList");
            }

            HideActivityIndicator();
            cand_profile_bankAccountDetails_nationalityPicker.ItemsSource = vm.NationalityList;
        }

        /// <summary>
        /// Clearing isLoadPage here means the next OnAppearing skips GetDataFromServer.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            App.mdpage.IsGestureEnabled = true;
            isLoadPage = false;
        }

        /// <summary>
        /// Wires the handlers. The Completed events chain IBAN, then owner, then social security
        /// number, and then open the civil status picker. Each grid tap opens its picker through
        /// the guarded methods. Each picker's Unfocused event clears the guard.
        /// </summary>
        public void SetClickandTapEvents()
        {
            cand_profile_bankAccountDetails_savebtn.Clicked += async (object sender, EventArgs e) =>
            {
                await saveBankData();
            };

            cand_profile_bankAccountDetails_closebtn.Clicked += async (object sender, EventArgs e) =>
            {
                await GoBack();
            };

            cand_profile_bankAccountDetails_ibanNumberEntry.Completed += (object sender, EventArgs e) =>
            {
                cand_profile_bankAccountDetails_BankAccountOwnerEntry.Focus();
            };
            cand_profile_bankAccountDetails_BankAccountOwnerEntry.Completed += (object sender, EventArgs e) =>
            {
                cand_profile_bankAccountDetails_SocialSecurityNumberEntry.Focus();
            };
            cand_profile_bankAccountDetails_SocialSecurityNumberEntry.Completed += (object sender, EventArgs e) =>
            {
                PopcivilStatusPicker();
            };


            //Tap Gesture Definitions
            //For Civil Status

            var tap = new TapGestureRecognizer();
            tap.Tapped += (object sender, EventArgs e) =>
            {
                PopcivilStatusPicker();
            };
            can_civilstatusgrid.GestureRecognizers.Add(tap);




            //For Nationality grid
            var tapnat = new TapGestureRecognizer();
            tapnat.Tapped += (object sender, EventArgs e) =>
            {
                PopNatPicker();
            };
            can_nationalitygrid.GestureRecognizers.Add(tapnat);

            //For Expiry grid
            var tapexpiry = new TapGestureRecognizer();
            tapexpiry.Tapped += (object sender, EventArgs e) =>
            {
                ExpiryPicker();
            };
            can_expirygrid.GestureRecognizers.Add(tapexpiry);

            var tappermit = new TapGestureRecognizer();
            tappermit.Tapped += (object sender, EventArgs e) =>
            {
                PermitPicker();
            };
            can_permitgrid.GestureRecognizers.Add(tappermit);

            //For Expiry late binding DateChange
            cand_profile_bankAccountDetails_expirygridPicker.Unfocused += (object sender, FocusEventArgs e) => {
                ExpiryLabelUpdate(sender, e);
            };

            cand_profile_bankAccountDetails_expirygridPicker.Focused += (object sender, FocusEventArgs e) => {
                AssignDefaultDate();
            };
            //For Nationality
            cand_profile_bankAccountDetails_nationalityPicker.Unfocused += (object sender, FocusEventArgs e) => {
                EnablePickers();
            };
            //For Civil Status
            cand_profile_bankAccountDetails_civilStatusPicker.Unfocused += (object sender, FocusEventArgs e) => {
                EnablePickers();
            };

            //For Visa
            cand_profile_bankAccountDetails_permitgridPicker.Unfocused += (object sender, FocusEventArgs e) => {
                EnablePickers();
            };
        }

        void DisablePickers()
        {
            isPickerShown = true;
        }

        void EnablePickers()
        {
            isPickerShown = false;
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure. First, IBAN and owner must be
        /// both empty or both filled. Next, the owner name must pass the English regex. Then the
        /// social security number must pass the second regex. After that come the view model's IBAN
        /// check and the completeness check. Only then is the user asked to confirm and the details
        /// submitted.
        /// </summary>
        protected async Task saveBankData()
        {
            // The regex accepts letter groups joined by single spaces, hyphens or apostrophes.
            // "Anna-Maria Smith" matches. "Anna  Smith" (two spaces), "Anna1" and the empty string
            // do not.
            Regex regexForEnglish = new Regex("^[a-zA-Z]+([\\s\\-'][a-zA-Z]+)*$");
            // Accepts one or more Unicode letters, digits or dots, e.g. "756.1234.5678.97".
            // Spaces, dashes and the empty string fail.
            Regex regexForGerman = new Regex(@"^[\p{L}\p{N}\.]+$");

            // Assign Errors
            if (string.IsNullOrEmpty(vm.IbanNumber) && !string.IsNullOrEmpty(vm.BankAccountOwner) || (!string.IsNullOrEmpty(vm.IbanNumber) && string.IsNullOrEmpty(vm.BankAccountOwner)))
            {
                cand_profile_bankaccount_errorLabel.Text = Localize.GetString("res_cand_profile_bankAccountDetails_invalidEntry") + "\n" + Localize.GetString("res_cand_profile_bankAccountDetails_validDetails");
            }
            else if (!regexForEnglish.IsMatch(vm.BankAccountOwner ?? string.Empty))
            {
                cand_profile_bankaccount_errorLabel.Text = Localize.GetString("res_cand_profile_bankAccountDetails_invalidEntry") + "\n" + Localize.GetString("res_cand_profile_bankAccountDetails_invalidAccountHolderName");
            }
            else if (!regexForGerman.IsMatch(cand_profile_bankAccountDetails_SocialSecurityNumberEntry.Text ?? string.Empty))
            {
                cand_profile_bankaccount_errorLabel.Text = Localize.GetString("res_cand_profile_bankAccountDetails_invalidEntry") + "\n" + Localize.GetString("res_cand_profile_bankAccountDetails_invalidSSN");
            }
            else
            {
                try
                {
                    DisableCloseandSaveButtons();


                    if (vm.ValidateIbanNumber())
                    {
                        if (vm.DetailsFilled())
                        {
                            bool isExecutable = true;
                            // With the permit entry at index 4 selected, an alert is shown
                            // (argument order differs per platform), focus returns to the permit
                            // picker, and the buttons are re-enabled before returning, because
                            // this return skips the final EnableCloseandSaveButtons.
                            if (cand_profile_bankAccountDetails_permitgridPicker.SelectedIndex == 4)
                            {
                                if (Device.RuntimePlatform == "Android")
                                {
                                    await DisplayAlert(string.Empty, Localize.GetString("res_cand_payment_permit_validation"), "", "OK");
                                }
                                else
                                { 
                                    await DisplayAlert(Localize.GetString("res_cand_payment_permit_validation"), "", "OK");
                                }
                                cand_profile_bankAccountDetails_permitgridPicker.Focus();
                                EnableCloseandSaveButtons();
                                return;
                            }
                            // Confirmation is asked only when all three view model conditions
                            // hold. Answering "No" skips the submission, but the buttons are still
                            // re-enabled after the try block.
                            if (vm.ProfileUnverified_AlertMessage_BanKAccount && vm.GetProfileIsVerified() && vm.CheckBankAccountDetailsChanged())
                            {
                                if (!await DisplayAlert(string.Empty, Localize.GetString("res_cand_personalDetailsChange_alertMessage"), "Yes", "No"))
                                {
                                    isExecutable = false;
                                }
                            }
                            if (isExecutable)
                            {
                                ShowActivityIndicator();
                                DisableCloseandSaveButtons();
                                cand_profile_bankaccount_errorLabel.Text = "";
                                cand_profile_bankaccount_errorMsg.Text = "";
                                vm.SubmitBankDetails();
                                int countryCode = Business.ProfileService.Instance().ProfileDetails.phoneCode;
                                // The phone code is an int joined to the number as text. A code of
                                // 41 with the number "791234567" gives "41791234567", with no plus
                                // sign or separator.
                                string phonenumber = countryCode + Business.ProfileService.Instance().ProfileDetails.phoneNumberWithoutExtension;
                                // Set before the OTP request so the flow that follows can tell
                                // that the edit came from personal or bank details.
                                App.EditsArePersonalOrBank = true;
                                await Business.ProfileService.Instance().RequestOTP(OTPEventType.CandidateBankChangeRequest, phonenumber, false);
                                HideActivityIndicator();
                                EnableCloseandSaveButtons();
                                await NavigateToNextPage(new OTPSingleScreen(false));
                            }
                        }
                        else
                        {
                            // Each failing check overwrites the label, so only the last failure
                            // shows. With both an empty SSN and a missing permit expiry, the
                            // expiry message is the one displayed.
                            if (string.IsNullOrEmpty(cand_profile_bankAccountDetails_SocialSecurityNumberEntry.Text))
                                cand_profile_bankaccount_errorLabel.Text = Localize.GetString("res_cand_profile_bankAccountDetails_validSSN");
                            if (cand_profile_bankAccountDetails_civilStatusPicker.SelectedIndex == 0)
                                cand_profile_bankaccount_errorLabel.Text = Localize.GetString("res_cand_profile_bankAccountDetails_validCivilStatus");
                            if (cand_profile_bankAccountDetails_nationalityPicker.SelectedIndex == 0)
                                cand_profile_bankaccount_errorLabel.Text = Localize.GetString("res_cand_profile_bankAccountDetails_validNationality");
                            if (cand_profile_bankAccountDetails_permitgridPicker.SelectedIndex == 0)
                                cand_profile_bankaccount_errorLabel.Text = Localize.GetString("res_cand_profile_bankAccountDetails_validPermit");
                            // Expiry is required only when the view model shows the expiry field.
                            // Both a null date and DateTime.MinValue count as not entered.
                            if (vm.IsExpiryVisible && (vm.SelectedDate == null || vm.SelectedDate == DateTime.MinValue))
                                cand_profile_bankaccount_errorLabel.Text = Localize.GetString("res_cand_bank_errormsg_enter_permitexp");

                        }
                    }
                    else
                    {
                        // The second line of the message depends on the country setting. The value
                        // "SwissIBAN" selects one IBAN hint; any other value selects the other.
                        cand_profile_bankaccount_errorLabel.Text = Localize.GetString("res_cand_profile_bankAccountDetails_invalidEntry") + "\n" +
                            (vm.CountryConfig_IsSwissIBANValidation == "SwissIBAN" ? Localize.GetString("res_cand_profile_bankAccountDetails_validIbanNumber") : Localize.GetString("res_cand_profile_bankAccountDetails_validIbanNumber_DE"));
                        HideActivityIndicator();

                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged, shown to the user as an alert, and the activity
                    // indicator is hidden so the form can be used again.
                    Logger.Log("ActiveCandidateDashboardService", ex, AppLogLevel.Critical, ErrorInducedIn.Potentially_Internal, false, "", "saveBankData");
                    await HandleExceptionAlert(ex, false, ErrorInducedIn.Potentially_Internal, "", "saveBankData");
                    HideActivityIndicator();
                }
                // Reached after every path through the try block, including failures and a
                // declined confirmation. The early return for the permit check is the one path
                // that does not reach it.
                EnableCloseandSaveButtons();
            }

        }

        /// <summary>
        /// Besides starting the spinner, it disables parentGrid, which blocks input to the form
        /// until HideActivityIndicator enables it again.
        /// </summary>
        void ShowActivityIndicator()
        {
            cand_profile_bankAccountDetails_activityInd.IsEnabled = true;
            cand_profile_bankAccountDetails_activityInd.IsRunning = true;
            parentGrid.IsEnabled = false;
        }

        void HideActivityIndicator()
        {

            cand_profile_bankAccountDetails_activityInd.IsEnabled = false;
            cand_profile_bankAccountDetails_activityInd.IsRunning = false;
            parentGrid.IsEnabled = true;
        }

        /// <summary>
        /// Sets IsEnabled directly on both buttons so a second save or close cannot start while a
        /// save is running.
        /// </summary>
        void DisableCloseandSaveButtons()
        {
            this.cand_profile_bankAccountDetails_closebtn.IsEnabled = false;
            this.cand_profile_bankAccountDetails_savebtn.IsEnabled = false;
        }
    }
}
