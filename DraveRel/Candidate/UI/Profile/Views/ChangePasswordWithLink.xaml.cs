/*
 * Lets a user who arrived through a deep link set a new password, showing the email stored in
 * configuration under "deepLinkEmail". Taps, the keyboard's completion keys and the submit button
 * all lead to SaveNewPassword. SaveNewPassword asks the view model to validate both entries and
 * turns the returned code into an error message and red underlines. On a zero code it asks the
 * view model to change the password, clears the form, requests an OTP for the phone number in
 * ProfileService's deep-link model and opens OTPSingleScreen. A language picker, filled in
 * OnAppearing, opens from a header button and applies its choice when it loses focus.
 */
using System;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.UI.Profile.ViewModels;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.UI.Theming;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.UI.Profile.Views
{   
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangePasswordWithLink : BaseView
    {
        /// <summary>
        /// Set once the language picker has been focused and cleared in UnfocusedItem after the
        /// choice is applied. While it is true, RightBarButton_Clicked does nothing, so the picker
        /// is not refocused while it is already open.
        /// </summary>
        private bool selectLanguageClicked = false;
        /// <summary>
        /// Created once in the constructor and used as the BindingContext. Every validation,
        /// password change and language call on this page goes through this instance.
        /// </summary>
        private ChangePasswordWithLinkVM vm;
        public ChangePasswordWithLink()
        {
            InitializeComponent();

            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);

            vm = new ChangePasswordWithLinkVM();
            this.BindingContext = vm;

            // Seeds the view model with the same configuration value that OnAppearing writes into
            // the email label.
            vm.EmailId = Configuration.GetConfigValue("deepLinkEmail");
            SetClickandTapEvents();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Puts the cursor in the new-password entry so the user can type at once.
            cand_profile_changePasswordWithDL_newPswdEntry.Focus();
            cand_profile_changePasswordWithDL_email_label.Text = Configuration.GetConfigValue("deepLinkEmail");
            // The same call follows each language change in UnfocusedItem.
            vm.SetPage();
            SetLanguageSelection();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            cand_profile_changePasswordWithDL_submitBtn.Clicked -= async (sender, e) => await SaveNewPassword();
        }

        public void SetClickandTapEvents()
        {
            // One recognizer per password row, so a tap anywhere on a row moves focus into that
            // row's entry.
            TapGestureRecognizer cand_profile_changePasswordWithDL_newPswdGrid_grid = new TapGestureRecognizer();
            TapGestureRecognizer cand_profile_changePasswordWithDL_reconfirmPswdGrid_grid = new TapGestureRecognizer();

            cand_profile_changePasswordWithDL_newPswdGrid_grid.Tapped += (sender, e) =>
            {
                cand_profile_changePasswordWithDL_newPswdEntry.Focus();
            };
            cand_profile_changePasswordWithDL_newPswdGrid.GestureRecognizers.Add(
                cand_profile_changePasswordWithDL_newPswdGrid_grid);

            cand_profile_changePasswordWithDL_reconfirmPswdGrid_grid.Tapped += (sender, e) =>
            {
                cand_profile_changePasswordWithDL_reconfirmPswdEntry.Focus();
            };
            cand_profile_changePasswordWithDL_reconfirmPswdGrid.GestureRecognizers.Add(
                cand_profile_changePasswordWithDL_reconfirmPswdGrid_grid);

            //Entry completed events
            cand_profile_changePasswordWithDL_newPswdEntry.Completed += (s, e) =>
            {
                // Completing the new password moves to the confirmation field. Completing the
                // confirmation submits through the same SaveNewPassword path as the button, so the
                // keyboard and the button share one set of validation rules.
                cand_profile_changePasswordWithDL_reconfirmPswdEntry.Focus();
            };

            cand_profile_changePasswordWithDL_reconfirmPswdEntry.Completed += async (s, e) =>
            {
                await SaveNewPassword();
            };

            // Submit button click
            cand_profile_changePasswordWithDL_submitBtn.Clicked += async (sender, e) =>
            {
               await SaveNewPassword();
            };
        }

        protected override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }

        public void EnableActivityIndicator()
        {
            // Disabling submit while work is running blocks a second submission from repeated
            // taps. DisableActivityIndicator reverses all three settings.
            cand_profile_changePasswordWithDL_submitBtn.IsEnabled = false;
            cand_profile_changePasswordWithDL_activityInd.IsRunning = true;
            cand_profile_changePasswordWithDL_activityInd.IsEnabled = true;
        }

        public void DisableActivityIndicator()
        {
            cand_profile_changePasswordWithDL_submitBtn.IsEnabled = true;
            cand_profile_changePasswordWithDL_activityInd.IsRunning = false;
            cand_profile_changePasswordWithDL_activityInd.IsEnabled = false;
        }

        public async Task GoBack()
        {
            await NavigateBackToPreviousPage();
        }

        public async Task SaveNewPassword()
        {
            // A code of 0 means the entries are valid. The codes -1, -9, -3, -8 and -7 each select
            // their own localized message and mark both underlines red. Any other nonzero code
            // only resets the underlines to "zircon" and leaves the current message text
            // unchanged.
            int changePasswordValidation = vm.ValidateEntryFields();
            if (changePasswordValidation.Equals(0))
            {
                try
                {
                    EnableActivityIndicator();

                    vm.ChangePassword();
                    // The typed passwords and any earlier error styling are cleared before moving
                    // on to the OTP step.
                    cand_profile_changePasswordWithDL_newPswdEntry.Text = "";
                    cand_profile_changePasswordWithDL_reconfirmPswdEntry.Text = "";

                    cand_profile_changePasswordWithDL_errorMsg.Text = "";
                    cand_profile_changePasswordWithDL_newPswdBoxView.Color = ResourceManager.Instance.GetColor("zircon");
                    cand_profile_changePasswordWithDL_reconfirmPswdBoxView.Color = ResourceManager.Instance.GetColor("zircon");

                    // Needs ProfileService's ValidateDeepLinkModel to be populated before
                    // submission. If reading it throws, control goes to the catch block below,
                    // which logs and alerts.
                    string phoneNumber = ProfileService.Instance().ValidateDeepLinkModel.PhoneNumber.ToString();
                    // Requests an OTP tagged with the ChangePassword event for the deep-link phone
                    // number; OTPSingleScreen is where that OTP is entered.
                    ProfileService.Instance().RequestOTP(OTPEventType.ChangePassword, phoneNumber, false);

                    // The button is re-enabled before navigation, so it is usable again if the
                    // user comes back to this page.
                    DisableActivityIndicator();
                    await NavigateToNextPage(new OTPSingleScreen(false, false));
                }
                catch (Exception ex)
                {
                    // After a failure the error is logged, an alert is shown, and the button is
                    // re-enabled so the user can retry.
                    Logger.Log("ChangePassword", ex, AppLogLevel.Error);
                    await HandleExceptionAlert(ex);
                    DisableActivityIndicator();
                }
            }
            else if (changePasswordValidation.Equals(-1))
            {
                cand_profile_changePasswordWithDL_newPswdBoxView.Color = Colors.LabelColorErrorMessage;
                cand_profile_changePasswordWithDL_reconfirmPswdBoxView.Color = Colors.LabelColorErrorMessage;
                cand_profile_changePasswordWithDL_errorMsg.Text = Localize.GetString("res_cand_signup_validationAllFields");
            }
            else if (changePasswordValidation.Equals(-9))
            {
                cand_profile_changePasswordWithDL_newPswdBoxView.Color = Colors.LabelColorErrorMessage;
                cand_profile_changePasswordWithDL_reconfirmPswdBoxView.Color = Colors.LabelColorErrorMessage;
                cand_profile_changePasswordWithDL_errorMsg.Text = Localize.GetString("res_cand_signUp_errormsg_enter_password");
            }
            else if (changePasswordValidation.Equals(-3))
            {
                cand_profile_changePasswordWithDL_newPswdBoxView.Color = Colors.LabelColorErrorMessage;
                cand_profile_changePasswordWithDL_reconfirmPswdBoxView.Color = Colors.LabelColorErrorMessage;
                cand_profile_changePasswordWithDL_errorMsg.Text = Localize.GetString("res_cand_profile_forgotpwd_1");
            }
            else if (changePasswordValidation.Equals(-8))
            {
                cand_profile_changePasswordWithDL_newPswdBoxView.Color = Colors.LabelColorErrorMessage;
                cand_profile_changePasswordWithDL_reconfirmPswdBoxView.Color = Colors.LabelColorErrorMessage;
                cand_profile_changePasswordWithDL_errorMsg.Text = Localize.GetString("res_cand_profile_invalidpwdlen");
            }
            else if (changePasswordValidation.Equals(-7))
            {
                cand_profile_changePasswordWithDL_newPswdBoxView.Color = Colors.LabelColorErrorMessage;
                cand_profile_changePasswordWithDL_reconfirmPswdBoxView.Color = Colors.LabelColorErrorMessage;
                cand_profile_changePasswordWithDL_errorMsg.Text = Localize.GetString("res_cand_profile_invalidpwd");
            }
            else
            {
                // For example, a code of -2 reaches this branch: it is not in the list above, so
                // only the underline colors are reset.
                cand_profile_changePasswordWithDL_newPswdBoxView.Color = ResourceManager.Instance.GetColor("zircon");
                cand_profile_changePasswordWithDL_reconfirmPswdBoxView.Color = ResourceManager.Instance.GetColor("zircon");
            }
        }
        #region Select Language

        private void SetLanguageSelection()
        {
            try
            {
                // One or more languages shows the button and fills the picker. An empty list hides
                // the right bar button. A null list leaves visibility as it is.
                var language = vm.GetSupportedLanguages();
                if (language != null)
                {
                    if (language.Count >= 1)
                    {
                        cand_profile_changePassword_languageBtnImage.IsVisible = true;
                        cand_profile_changePassword_languageBtn.IsVisible = true;
                        cand_profile_changePassword_languageBtn.Clicked += RightBarButton_Clicked;
                        cand_supportLanguages.ItemsSource = language;
                    }
                    else
                    {
                        this.IsRightBarButtonVisible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged at Info level; the rest of the page keeps working
                // without a language choice.
                Logger.Log("SetLanguageSelection", ex, AppLogLevel.Info,ErrorInducedIn.Client);
            }
        }

        /// <summary>
        /// Runs when the picker loses focus. It applies the selected index even if the user did not
        /// change it, clears the flag so the button can open the picker again, and calls SetPage.
        /// </summary>
        private void UnfocusedItem(object sender, FocusEventArgs e)
        {
            vm.SetLanguage((sender as MyPicker).SelectedIndex);
            this.selectLanguageClicked = false;
            vm.SetPage();
        }

        private void RightBarButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (!this.selectLanguageClicked)
                {
                    // Focusing the picker is what opens its selection list.
                    cand_supportLanguages.Focus();
                    this.selectLanguageClicked = true;
                }
            }
            catch (Exception ex)
            {
                // The flag is also set when focusing fails, so further clicks are ignored until
                // UnfocusedItem clears it.
                this.selectLanguageClicked = true;
                Logger.Log("RightBarButton_Clicked", ex, AppLogLevel.Info,ErrorInducedIn.Client);
            }
        }

        #endregion
    }
}
