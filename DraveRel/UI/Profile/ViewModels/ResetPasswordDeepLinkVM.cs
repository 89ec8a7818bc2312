/*
 * Keeps the new password and its confirmation typed on the page opened from a reset link, and
 * fills four localized labels as soon as the object is built. The page's language choice goes
 * through the two DataService helpers. ResetPassword then hands only NewPassword to the shared
 * ProfileService instance, where a later step reads it.
 */
using System.Collections.Generic;
using Core.Base;
using DraveRel.Candidate.Business;

namespace DraveRel.UI.Profile.ViewModels
{
    /// <summary>
    /// View model of the page opened from a forgotten-password link: the new password, its
    /// confirmation and the localized labels.
    /// </summary>
    public class ResetPasswordDeepLinkVM : BaseViewModel
    {
        /// <summary>
        /// Backing fields stay null until a binding or SetPage writes them, so both password fields
        /// start null rather than empty.
        /// </summary>
        string newPassword, confirmNewPassword, headingValue, newPasswordLabel, confirmPasswordLabel, submitLabel;

        public ResetPasswordDeepLinkVM()
        {
            // Labels are set here so they are ready before the view first binds.
            SetPage();
        }

        public string NewPassword { get => newPassword; set { newPassword = value; OnPropertyChanged(nameof(NewPassword)); } }
        public string ConfirmNewPassword { get => confirmNewPassword; set { confirmNewPassword = value; OnPropertyChanged(nameof(ConfirmNewPassword)); } }
        public string HeadingValue { get => headingValue; set { headingValue = value; OnPropertyChanged(nameof(HeadingValue)); } }
        public string NewPasswordLabel { get => newPasswordLabel; set { newPasswordLabel = value; OnPropertyChanged(nameof(NewPasswordLabel)); } }
        public string ConfirmPasswordLabel { get => confirmPasswordLabel; set { confirmPasswordLabel = value; OnPropertyChanged(nameof(ConfirmPasswordLabel)); } }
        public string SubmitLabel { get => submitLabel; set { submitLabel = value; OnPropertyChanged(nameof(SubmitLabel)); } }

        /// <summary>
        /// Each assignment goes through a property setter, so every bound label is notified;
        /// calling SetPage again reads the four strings once more.
        /// </summary>
        public void SetPage()
        {
            HeadingValue = Localize.GetString("res_cand_reset_password_heading");
            NewPasswordLabel = Localize.GetString("res_cand_profile_resetlinkforgetpassword_newpassword_label");
            ConfirmPasswordLabel = Localize.GetString("res_cand_profile_resetlinkforgetpassword_confirmpassword_label");
            SubmitLabel = Localize.GetString("res_cand_profile_changePassword_submitLabel");
        }

        /// <summary>
        /// Keeps the new password for the reset that the code screen sends.
        /// </summary>
        public void ResetPassword()
        {
            // ConfirmNewPassword is not read here, so any check that the two entries match is left
            // to the caller.
            ProfileService.Instance().ResetPasswordWithDeepLink.NewPassword = NewPassword;
        }

        public List<string> GetSupportedLanguages()
        {
            // Uses the country code saved under "selectedCountryCode" in settings to choose which
            // languages are offered.
            return DataService.Instance().GetSupportedLanguages(Helpers.Settings.getSettings("selectedCountryCode"));
        }

        public void SetLanguage(int SelectedIndex)
        {
            // The index is passed on unchanged, with no range check here.
            DataService.Instance().SetLanguage(SelectedIndex);
        }
    }
}
