/*
 * Handles the email step of the sign-in page. It checks the entered email, asks the view model
 * whether the account exists, and then switches the inputs to success or failure colors and
 * messages. When the view model reports supported languages, it also offers a language picker.
 * Language choice runs from the right bar button, which focuses the picker and is guarded by
 * selectLanguageClicked, to UnfocusedItem, which applies the picked index and refreshes the
 * localized texts. The back button raises RegisterSocialCallback, and deviceBackenabled decides
 * whether default navigation proceeds.
 */
using DraveRel.Core;
using Core.Base;
using DraveRel.Core.CustomControls;
using DraveRel.UI.Profile.ViewModels;
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Utilities;


namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class SignInWithEmail : BaseView
    {
        /// <summary>
        /// Removes keyboard focus from the email, password and confirm-password entries.
        /// </summary>
        public void unfocusControls()
        {
            can_profile_login_emailEntry.Unfocus();
            can_profile_login_pswdEntry.Unfocus();
            can_profile_login_confirmpswdEntry.Unfocus();
        }

        #region Error message validation
        /// <summary>
        /// Paints the underline box views of the three inputs with the given colors, in the order
        /// email, password, confirm password.
        /// </summary>
        private void ErrorColorsUi(Color email,Color password,Color confirmPassword)
        {
            can_profile_login_emailBoxView.Color= email;
            can_profile_login_pswdBoxView1.Color = password;
            can_profile_login_confirmpswdBoxView1.Color = confirmPassword;
        }
        private void SetErrorMessage(string message)
        {
            can_profile_login_errorMsg.Text = message;
        }


        #endregion

        /// <summary>
        /// Checking for valid email
        /// </summary>
        private async Task ValidateEmail()
        {
            try
            {
                // On the valid-email path the loading indicator is shown only while
                // CheckEmailExist is awaited.
                if (vm.IsValidEmail())
                {
                    vm.IsLoadingVisible = true;
                    if(await vm.CheckEmailExist())
                    {
                        // When the email exists, the password entry's behaviors are removed and
                        // language selection is prepared before focus moves to the password entry.
                        can_profile_login_pswdEntry.Behaviors.Clear();
                        SetLanguageSelection();
                    }
                    vm.IsLoadingVisible = false;
                    can_profile_login_pswdEntry.Focus();
                    can_profile_login_logInBtn.IsEnabled = true;
                    ChangeColorOnLoginSuccess();
                    ClearErrormessages();
                }
                else
                {
                    can_profile_login_logInBtn.IsEnabled = true;
                    // A null or empty email gets one message, while a non-empty but invalid email
                    // gets a different one.
                    can_profile_login_errorMsg.Text = string.IsNullOrEmpty(vm.Email) ? Localize.GetString("res_can_profile_login_invalidemail") : Localize.GetString("res_can_entervalidemail");
                    ChangeColorOnLoginFailure();
                    Logger.Log("SignInWithEmail", "Email validation failed for the emailid: " + vm.Email, AppLogLevel.Debug);
                }
            }
            catch (Exception ex)
            {
                // The login button stays disabled while the exception alert is awaited, then is
                // enabled again so the user can retry.
                can_profile_login_logInBtn.IsEnabled = false;
                vm.IsLoadingVisible = false;
                Logger.Log("SignInWithEmail.cs validate email error", ex, AppLogLevel.Error);
                await HandleExceptionAlert(ex);
                can_profile_login_logInBtn.IsEnabled = true;
            }
        }

        private void TriggerSocialCallback()
        {
            // Raises RegisterSocialCallback with this page as sender only when a handler is
            // attached.
            if (RegisterSocialCallback != null)
            {
                RegisterSocialCallback(this, new EventArgs());
            }
        }
        private  void DisableBackButton()
        {
            can_profile_login_backBtnImage.IsVisible = false;
            can_profile_login_backBtn.IsEnabled = false;
        }
        protected override bool OnBackButtonPressed()
        {

            TriggerSocialCallback();
            // Returning true marks the press as handled, so default back navigation happens only
            // when deviceBackenabled is true.
            return !deviceBackenabled;
        }

        private void SetLanguageSelection()
        {
            try
            {
                var languages = vm.GetSupportedLanguages();
                if(languages != null)
                {
                    // With one or more languages the right bar button shows the language icon and
                    // the picker is filled. With zero it is hidden, and a null list leaves the
                    // button state unchanged.
                    if (languages.Count >= 1)
                    {
                        //Set right button visible to get selected from supported language
                        vm.IsLanguageButtonVisible = true;
                        cand_profile_signup_rightBtnImage.Source = "Language_icon.png";
                        //Set language to Picker
                        cand_supportLanguages.ItemsSource = languages;
                    }
                    else
                    {
                        vm.IsLanguageButtonVisible = false;
                    }
                }              
            }
            catch (Exception e)
            {
                // Errors are only logged here, so ValidateEmail continues without language
                // selection.
                Logger.Log("SetLanguageSelection", e, AppLogLevel.Error, ErrorInducedIn.UI);
            }
        }

        private void UnfocusedItem(object sender, FocusEventArgs e)
        {
            // Runs when the picker loses focus. The selected index goes to vm.SetLanguage, and the
            // flag is reset so the right button can open the picker again. The status, password
            // label and page texts are then re-read through Localize.
            vm.SetLanguage((sender as MyPicker).SelectedIndex);
            selectLanguageClicked = false;
            vm.SetStatus(Localize.GetString("res_can_login_status_enterpassword"), Localize.GetString("res_can_login_heading"));
            vm.PasswordLabel = Localize.GetString("res_cand_profile_signup_pwdLabel");
            vm.SetPage();
            UpdateScreenTextAccordingToLanguage();
        }

        private void RightBarButton_Clicked(object sender, EventArgs e)
        {
            // The flag stops repeated taps from refocusing the picker while it is already open,
            // and UnfocusedItem clears it.
            if (!selectLanguageClicked)
            {
                cand_supportLanguages.Focus();
                selectLanguageClicked = true;
            }
        }
    }
}
