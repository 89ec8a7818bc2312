/*
 * Code-behind for the onboarding page where a candidate sets a new password and can open the
 * terms-of-use and privacy-policy pages or switch the app language. The constructor builds the
 * view model, loads the consent documents and wires the two label taps; OnAppearing clears the
 * fields, re-enables the policy links, attaches the remaining handlers once, and refreshes the
 * language picker. Submitting runs ResetNewPassword, which checks the two entries and either shows
 * an inline error or calls the view model to change the password. After the change it goes to the
 * consent page when documents are mandatory, otherwise it requests an OTP and opens the OTP
 * screen. The consentDocs field decides both the labels shown at load and where the links and the
 * submit lead.
 */
using System;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.UI.Theming;
using Xamarin.Forms;
using DraveRel.UI.Profile.ViewModels;
using Core;
using System.Text.RegularExpressions;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.UI.CandidateSettings.Views;
using DraveRel.Candidate.UI.Profile.Views;
using System.Collections.Generic;
using ErrorInducedIn = DraveRel.Utilities.ErrorInducedIn;

namespace DraveRel.UI.Profile.Views
{
    public partial class CandidateOnBoarding : BaseView
    {
        /// <summary>
        /// Bound as BindingContext; holds NewPassword and ConfirmNewPassword, which
        /// ResetNewPassword reads.
        /// </summary>
        CandidateOnBoardVM vm;
        /// <summary>
        /// Starts as an empty instance, so it is non-null unless GetConsentDocuments returns null.
        /// If that call throws, this initial value stays in place.
        /// </summary>
        ConsentDocuments consentDocs = new ConsentDocuments();
        /// <summary>
        /// Passed to GetConsentDocuments and to the consent page after a password change. An empty
        /// value falls back to the Candidate user type.
        /// </summary>
        string userType;
        /// <summary>
        /// Set while the language picker has been focused from the right bar button, and cleared
        /// when the picker loses focus. Repeated clicks do not refocus it in the meantime.
        /// </summary>
        bool selectLanguageClicked;
        /// <summary>
        /// OnAppearing can run many times for one page instance. This flag makes the submit,
        /// Completed and TextChanged handlers attach only once, so one submit never runs
        /// ResetNewPassword more than once.
        /// </summary>
        bool clickEventsSet;
        /// <summary>
        /// The order matters here: vm and this.userType must be assigned before LoadDocuments,
        /// because that method uses both. The heading is localized before InitializeComponent.
        /// </summary>
        public CandidateOnBoarding(string userType = "")
        {
            HeadingValue = Localize.GetString("res_can_login_welcome_screen_msg_new", string.Empty);
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            if (string.IsNullOrWhiteSpace(userType))
            {
                userType = CandidateUserType.Candidate.ToString();
            }
            vm = new CandidateOnBoardVM();
            BindingContext = vm;
            this.userType = userType;

            // May hide the bottom section and relabel the terms link and the submit button when
            // consent is mandatory.
            LoadDocuments();

            // Label 3 normally opens terms of use. When consent is mandatory it is routed to the
            // privacy-policy flow inside GoToTermsAndConditions.
            TapGestureRecognizer tap = new TapGestureRecognizer();
            tap.Tapped += async (sender, e) =>
            {
                GoToTermsAndConditions(sender, e);
            };
            can_profile_SignUpOptions_labelBottomPart3.GestureRecognizers.Add(tap);

            TapGestureRecognizer tapPp = new TapGestureRecognizer();
            tapPp.Tapped += async (sender, e) =>
            {
                GoToPrivacyPolicy(sender, e);
            };
            can_profile_SignUpOptions_labelBottomPart5.GestureRecognizers.Add(tapPp);
        }

        /// <summary>
        /// Any exception is logged and ignored. The page then keeps the default layout, and
        /// consentDocs keeps its earlier value.
        /// </summary>
        public void LoadDocuments()
        {
            try
            {
                consentDocs = vm.GetConsentDocuments(userType);

                // Mandatory consent hides the bottom section and changes the texts of label 3 and
                // the submit button to other localized resources.
                if (consentDocs != null && consentDocs.isMandatory)
                {
                    res_can_candidate_onboarding_bottompart.IsVisible = false;
                    can_profile_SignUpOptions_labelBottomPart3.Text = Localize.GetString("res_can_50_profile_SignUpOptions_labelBottomPart5", "");
                    cand_profile_onBoardPassword_btnGrid.Text = Localize.GetString("res_cand_profile_cmpnyAddress_nextbtn", "");
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Ignored Exception", ex);
            }
        }


        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so returning to the page always shows empty password
            // entries and neutral underline colours.
            ResetFields();
            // The links disable themselves when tapped to stop double navigation. They are
            // re-enabled here when the user comes back.
            EnableTCandPolicyTaps();
            if (!clickEventsSet)
            {
                clickEventsSet = true;
                SetClickandTapEvents();
                cand_profile_resetPassword_PswdEntry.TextChanged += NewPasswordTextChanged;
                cand_profile_resetPassword_confirmPswdEntry.TextChanged += ConfirmPasswordTextChanged;
            }
            // Called on every appearance, so a change to the supported languages shows up the next
            // time the page is shown.
            SetLanguageSelection(); 
        }

        void EnableTCandPolicyTaps()
        {
            can_profile_SignUpOptions_labelBottomPart3.IsEnabled = true;
            can_profile_SignUpOptions_labelBottomPart5.IsEnabled = true;
            can_profile_SignUpOptions_labelBottomPart_PrivacyButton1.IsEnabled = true;
            can_profile_SignUpOptions_labelBottomPart_TermsButton1.IsEnabled = true;
        }
        /// <summary>
        /// Must be called only once per page instance (guarded by clickEventsSet), or each submit
        /// would start several password changes.
        /// </summary>
        public void SetClickandTapEvents()
        {

            // Pressing return in the first password entry moves focus to the confirm entry.
            // Pressing return there submits, the same as the button.
            cand_profile_resetPassword_PswdEntry.Completed += (object sender, EventArgs e) =>
            {
                cand_profile_resetPassword_confirmPswdEntry.Focus();
            };

            cand_profile_resetPassword_confirmPswdEntry.Completed += async (object sender, EventArgs e) =>
            {
                await ResetNewPassword();
            };

            cand_profile_onBoardPassword_btnGrid.Clicked += async (object sender, EventArgs e) =>
            {
                await ResetNewPassword();
            };
            RightBarButton.Clicked += RightBarButton_Clicked;
        }

        /// <summary>
        /// Checks run in this order: both entries non-empty, then equal, then at least 6
        /// characters, then the pattern. Only the first failing check shows its message. Only a
        /// fully valid password reaches vm.ChangePassword and the navigation.
        /// </summary>
        public async System.Threading.Tasks.Task ResetNewPassword()
        {
            try
            {
                // Resets the error label and the submit-time underlines to the neutral colour
                // before checking, so a stale error from an earlier attempt is not left showing.
                cand_profile_resetPassword_errorLabel.IsVisible = true;
                cand_profile_resetPassword_errorLabel.Text = "";
                cand_profile_resetPassword_confirmPswdBoxView1.IsVisible = true;
                cand_profile_newPassword_PswdBoxView.IsVisible = true;
                cand_profile_resetPassword_confirmPswdBoxView1.Color = ResourceManager.Instance.GetColor("zircon");
                cand_profile_newPassword_PswdBoxView.Color = ResourceManager.Instance.GetColor("zircon");
                if (!(string.IsNullOrEmpty(vm.NewPassword))
               && !(string.IsNullOrEmpty(vm.ConfirmNewPassword)))
                {
                    if (vm.NewPassword.Equals(vm.ConfirmNewPassword))
                    {
                        // Example: "Pass1" matches in both entries but has length 5, so it stops
                        // here with the length message. "Pass12" goes on to the pattern check.
                        if (vm.NewPassword.Length < 6)
                        {
                            cand_profile_resetPassword_errorLabel.Text = Localize.GetString("res_cand_profile_invalidpwdlen");
                            cand_profile_resetPassword_errorMsg.Text = "";
                            cand_profile_resetPassword_confirmPswdBoxView.Color = Utilities.Colors.LabelColorErrorMessage;
                            cand_profile_resetPassword_PswdBoxView.Color = Utilities.Colors.LabelColorErrorMessage;
                        }
                        else if (Regex.IsMatch(vm.NewPassword, @"^(.*[0-9].*[A-Z].*)|(.*[A-Z].*[0-9].*)$"))
                        {
                            // Disables the submit button while the request runs, so the flow
                            // cannot be started twice.
                            EnableActivityIndicator();
                            vm.ChangePassword();
                            // The OTP is sent to the phone number held in the profile service's
                            // deep-link model. This line throws into the outer catch if that model
                            // or its number is null.
                            var changedPhoneNumber = ProfileService.Instance().ValidateDeepLinkModel.PhoneNumber.ToString();
                            try
                            {
                                // Mandatory consent takes priority over OTP verification: the user
                                // goes to the consent page tagged with the ChangePassword screen
                                // name and the user type.
                                if (consentDocs!=null && consentDocs.isMandatory)
                                {
                                    DisableActivityIndicator();
                                    await NavigateToNextPage(new TermsOfUseAndPrivacyPolicy(TermsOfUseAndPrivacyPolicyScreenName.ChangePassword,userType));     
                                }
                                else
                                {
                                    // The indicator stays running until the OTP request completes.
                                    // It is turned off before navigation so the button is usable
                                    // if the user returns.
                                    await ProfileService.Instance().RequestOTP(OTPEventType.OTPOnPasswordChange, changedPhoneNumber);
                                    DisableActivityIndicator();

                                    await NavigateToNextPage(new OTPSingleScreen(false));
                                }
                           
                            }
                            catch (Exception ex)
                            {
                                DisableActivityIndicator();
                                Logger.Log("CandidateOnBoarding", ex);
                                await HandleExceptionAlert(ex, false, ErrorInducedIn.Network);
                            }

                        }
                        else
                        {
                            cand_profile_resetPassword_errorLabel.Text = Localize.GetString("res_cand_profile_invalidpwd");
                            cand_profile_resetPassword_errorMsg.Text = "";
                            cand_profile_resetPassword_confirmPswdBoxView1.Color = Utilities.Colors.LabelColorErrorMessage;
                            cand_profile_newPassword_PswdBoxView.Color = Utilities.Colors.LabelColorErrorMessage;
                        }
                    }
                    else
                    {
                        cand_profile_resetPassword_errorLabel.Text = Localize.GetString("res_cand_profile_forgotpwd_1");
                        cand_profile_resetPassword_errorMsg.Text = "";
                        cand_profile_resetPassword_confirmPswdBoxView1.Color = Utilities.Colors.LabelColorErrorMessage;
                        cand_profile_newPassword_PswdBoxView.Color = Utilities.Colors.LabelColorErrorMessage;
                    }
                }
                else
                {
                    cand_profile_resetPassword_errorLabel.Text = Localize.GetString("res_cand_profile_forgotpwd_2");
                    cand_profile_resetPassword_errorMsg.Text = "";
                    cand_profile_resetPassword_confirmPswdBoxView1.Color = Utilities.Colors.LabelColorErrorMessage;
                    cand_profile_newPassword_PswdBoxView.Color = Utilities.Colors.LabelColorErrorMessage;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("CandidateOnBoard", ex, Utilities.AppLogLevel.Warning);
                await HandleExceptionAlert(ex, false, ErrorInducedIn.Network);
                DisableActivityIndicator();
            }


        }

        /// <summary>
        /// Enables the submit button only when the confirm-field validator allows it. It also
        /// clears any submit-time error and swaps the underline to the while-typing view of that
        /// field.
        /// </summary>
        private void ConfirmPasswordTextChanged(object sender, TextChangedEventArgs e)
        {
            if (confirmPasswordValidator.IsSubmitButtonEnable)
            {
                cand_profile_onBoardPassword_btnGrid.IsEnabled = true;
            }
            else
            {
                cand_profile_onBoardPassword_btnGrid.IsEnabled = false;
            }
            cand_profile_resetPassword_errorLabel.IsVisible = false;
            cand_profile_resetPassword_errorLabel.Text = "";
            cand_profile_resetPassword_confirmPswdBoxView1.Color = ResourceManager.Instance.GetColor("zircon");
            cand_profile_newPassword_PswdBoxView.Color = ResourceManager.Instance.GetColor("zircon");
            cand_profile_resetPassword_confirmPswdBoxView1.IsVisible = false;
            cand_profile_resetPassword_confirmPswdBoxView.IsVisible = true;
            cand_profile_newPassword_errorLabel.IsVisible = false;
            cand_profile_confirmPassword_errorLabel.IsVisible = true;
        }

        /// <summary>
        /// Works the same way as the confirm handler but for the first field. It uses the
        /// new-password validator, and the last keystroke in either field sets the button state.
        /// </summary>
        private void NewPasswordTextChanged(object sender, TextChangedEventArgs e)
        {
            if (newPasswordValidator.IsSubmitButtonEnable)
            {
                cand_profile_onBoardPassword_btnGrid.IsEnabled = true;
            }
            else
            {
                cand_profile_onBoardPassword_btnGrid.IsEnabled = false;
            }
            cand_profile_resetPassword_errorLabel.IsVisible = false;
            cand_profile_resetPassword_errorLabel.Text = "";
            cand_profile_resetPassword_confirmPswdBoxView1.Color = ResourceManager.Instance.GetColor("zircon");
            cand_profile_newPassword_PswdBoxView.Color = ResourceManager.Instance.GetColor("zircon");
            cand_profile_newPassword_PswdBoxView.IsVisible = false;
            cand_profile_resetPassword_PswdBoxView.IsVisible = true;
            cand_profile_confirmPassword_errorLabel.IsVisible = false;
            cand_profile_newPassword_errorLabel.IsVisible = true;
        }

        public void EnableActivityIndicator()
        {
            cand_profile_onBoardPassword_btnGrid.IsEnabled = false;
            cand_profile_resetPassword_activityInd.IsRunning = true;
            cand_profile_resetPassword_activityInd.IsEnabled = true;
        }

        public void DisableActivityIndicator()
        {
            cand_profile_onBoardPassword_btnGrid.IsEnabled = true;
            cand_profile_resetPassword_activityInd.IsRunning = false;
            cand_profile_resetPassword_activityInd.IsEnabled = false;
        }

        /// <summary>
        /// Returns early while the upload-photo indicator is enabled. It also disables the
        /// button-style links and label 3 before navigating, so a second tap during the transition
        /// does nothing. OnAppearing undoes this.
        /// </summary>
        async void GoToTermsAndConditions(object sender, EventArgs e)
        {
            if (consentDocs!=null && consentDocs.isMandatory)
            {
                await NavigateToPrivacyPolicy();
            }
            else
            {
                if (cand_profile_uploadPhoto_accInd.IsEnabled)
                {
                    return;
                }
                can_profile_SignUpOptions_labelBottomPart_PrivacyButton1.IsEnabled = false;
                can_profile_SignUpOptions_labelBottomPart_TermsButton1.IsEnabled = false;
                if (can_profile_SignUpOptions_labelBottomPart3.IsEnabled)
                {
                    can_profile_SignUpOptions_labelBottomPart3.IsEnabled = false;
                    await NavigateToNextPage(new TermsOfUseAndPrivacyPolicy(TermsOfUseAndPrivacyPolicyScreenName.TermsOfUse, null));
                }
            }
        }
        async void GoToPrivacyPolicy(object sender, EventArgs e)
        {
            await NavigateToPrivacyPolicy();
        }
        /// <summary>
        /// Used both by the privacy label and, when consent is mandatory, by the terms label. The
        /// IsEnabled check on label 5 means only the first tap navigates.
        /// </summary>
        async System.Threading.Tasks.Task NavigateToPrivacyPolicy()
        {
            if (cand_profile_uploadPhoto_accInd.IsEnabled)
            {
                return;
            }
            can_profile_SignUpOptions_labelBottomPart_PrivacyButton1.IsEnabled = false;
            can_profile_SignUpOptions_labelBottomPart_TermsButton1.IsEnabled = false;
            if (can_profile_SignUpOptions_labelBottomPart5.IsEnabled)
            {
                can_profile_SignUpOptions_labelBottomPart5.IsEnabled = false;
                await NavigateToNextPage(new TermsOfUseAndPrivacyPolicy(TermsOfUseAndPrivacyPolicyScreenName.PrivacyPolicy, null));
            }
        }
        /// <summary>
        /// Clearing the entries fires the TextChanged handlers once they are attached, which also
        /// resets the error label and the button state.
        /// </summary>
        public void ResetFields()
        {
            cand_profile_resetPassword_PswdEntry.Text = "";
            cand_profile_resetPassword_confirmPswdEntry.Text = "";
            cand_profile_resetPassword_errorLabel.Text = "";
            cand_profile_newPassword_PswdBoxView.Color = ResourceManager.Instance.GetColor("zircon");
            cand_profile_resetPassword_confirmPswdBoxView1.Color = ResourceManager.Instance.GetColor("zircon");
        }

        /// <summary>
        /// Returning true consumes the hardware back button, so the user cannot leave this page
        /// that way and must go through the password flow.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        void SetLanguageSelection()
        {
            try
            {
                // A null list leaves the right bar button as it is. An empty list hides it, and
                // one or more languages show it and fill the picker.
                List<string> _supportLanguages = vm.GetSupportedLanguages();
                if (_supportLanguages != null)
                {
                    if (_supportLanguages.Count >= 1)
                    {
                        IsRightBarButtonVisible = true;
                        RightBarButtonImageSource = "Language_icon.png";
                        cand_supportLanguages.ItemsSource = _supportLanguages;
                    }
                    else
                    {
                        IsRightBarButtonVisible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("SetLanguageSelection", ex, Utilities.AppLogLevel.Error, ErrorInducedIn.UI);
            }
        }

        /// <summary>
        /// Applies the picked index through the view model and then re-reads the heading so it
        /// appears in the new language. It clears the flag so the bar button can open the picker
        /// again, and finally has the view model refresh the page.
        /// </summary>
        void UnfocusedItem(object sender, FocusEventArgs e)
        {
            vm.SetLanguage((sender as MyPicker).SelectedIndex);
            HeadingValue = Localize.GetString("res_can_login_welcome_screen_msg_new", string.Empty);
            selectLanguageClicked = false;
            vm.SetPage();
        }

        private void RightBarButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Focusing the picker opens it. The flag blocks repeated focus calls until
                // UnfocusedItem runs.
                if (!selectLanguageClicked)
                {
                    cand_supportLanguages.Focus();
                    selectLanguageClicked = true;
                }
            }
            catch (Exception ex)
            {
                // The flag is also set when focusing fails, so further clicks do nothing until the
                // picker raises an unfocus.
                selectLanguageClicked = true;
                Logger.Log("RightBarButton_Clicked", ex, Utilities.AppLogLevel.Error, ErrorInducedIn.UI);
            }
        }

    }
}
