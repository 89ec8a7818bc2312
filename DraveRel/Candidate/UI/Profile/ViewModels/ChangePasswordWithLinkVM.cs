/*
 * Backs the screen that sets a new password from a link. It holds the entered email and passwords,
 * fills localized labels through SetPage, and checks the entries with ValidateEntryFields, which
 * returns a numeric code. ChangePassword copies the new password into the profile service's
 * deep-link model. Language listing and selection are passed through to the data service, with the
 * list based on the stored country code.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Core.Base;
using DraveRel.Candidate.Business;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    public class ChangePasswordWithLinkVM : BaseViewModel
    {
        private string emailId;
        private string changedPassword;
        private string reconfirmPassword;
        private string headingValue;
        private string newPasswordLabel;
        private string confirmPasswordLabel;
        private string submitLabel;
        private string oldPasswordLabel;
        private string emailLabel;
        public ChangePasswordWithLinkVM()
        {

        }
        /// <summary>
        /// Only the new password goes onto the deep-link model; the email and the confirmation stay
        /// in this object.
        /// </summary>
        public void ChangePassword()
        {

            ProfileService.Instance().ValidateDeepLinkModel.NewPassword = ChangedPassword;

        }

        /// <summary>
        /// Like every property here, this one raises a change notification only when the value
        /// differs.
        /// </summary>
        public string EmailId
        {
            set
            {
                if (emailId != value)
                {
                    emailId = value;
                    OnPropertyChanged("EmailId");
                }
            }
            get
            {
                return emailId;
            }
        }

        public string ChangedPassword
        {
            set
            {
                if (changedPassword != value)
                {
                    changedPassword = value;
                    OnPropertyChanged("ChangedPassword");
                }
            }
            get
            {
                return changedPassword;
            }
        }

        public string ReconfirmPassword
        {
            set
            {
                if (reconfirmPassword != value)
                {
                    reconfirmPassword = value;
                    OnPropertyChanged("ReconfirmPassword");
                }
            }
            get
            {
                return reconfirmPassword;
            }
        }

        public string HeadingValue
        {
            set
            {
                if (headingValue != value)
                {
                    headingValue = value;
                    OnPropertyChanged("HeadingValue");
                }
            }
            get
            {
                return headingValue;
            }
        }

        public string NewPasswordLabel
        {
            set
            {
                if (newPasswordLabel != value)
                {
                    newPasswordLabel = value;
                    OnPropertyChanged("NewPasswordLabel");
                }
            }
            get
            {
                return newPasswordLabel;
            }
        }

        public string ConfirmPasswordLabel
        {
            set
            {
                if (confirmPasswordLabel != value)
                {
                    confirmPasswordLabel = value;
                    OnPropertyChanged("ConfirmPasswordLabel");
                }
            }
            get
            {
                return confirmPasswordLabel;
            }
        }

        public string SubmitLabel
        {
            set
            {
                if (submitLabel != value)
                {
                    submitLabel = value;
                    OnPropertyChanged("SubmitLabel");
                }
            }
            get
            {
                return submitLabel;
            }
        }
        public string OldPasswordLabel
        {
            set
            {
                if (oldPasswordLabel != value)
                {
                    oldPasswordLabel = value;
                    OnPropertyChanged("OldPasswordLabel");
                }
            }
            get
            {
                return oldPasswordLabel;
            }
        }

        public string EmailLabel
        {
            set
            {
                if (emailLabel != value)
                {
                    emailLabel = value;
                    OnPropertyChanged("EmailLabel");
                }
            }
            get
            {
                return emailLabel;
            }
        }

        /// <summary>
        /// Each label is looked up by its localization key and set through its property, so bound
        /// views are notified.
        /// </summary>
        public void SetPage()
        {
            HeadingValue = Localize.GetString("res_candi_settings__Label_passwordchange");
            NewPasswordLabel = Localize.GetString("res_cand_profile_updatePassword_newPswdLabel");
            ConfirmPasswordLabel = Localize.GetString("res_cand_profile_resetlinkforgetpassword_confirmpassword_label");
            SubmitLabel = Localize.GetString("res_cand_profile_changePassword_submitLabel");
            OldPasswordLabel = Localize.GetString("res_cand_profile_changePassword_oldPswdLabel");
            EmailLabel = Localize.GetString("res_can_profile_login_emailLabel");
        }

        /// <summary>
        /// Checks run in a fixed order and the first match wins. It returns -1 when the email and
        /// both passwords are empty, -9 when either password is empty, and -2 when the email is
        /// empty or fails the case-insensitive pattern. It returns -8 when the new password has
        /// fewer than six characters, -3 when the two passwords differ, -7 when the new password
        /// lacks a digit or an uppercase letter, and 0 otherwise. For example, "abcdef" typed twice
        /// with a valid email gives -7, and "Ab1" gives -8.
        /// </summary>
        public int ValidateEntryFields()
        {
            if (string.IsNullOrEmpty(EmailId) && string.IsNullOrEmpty(ChangedPassword) && string.IsNullOrEmpty(ReconfirmPassword))
                return -1;
            else if (string.IsNullOrEmpty(ChangedPassword) || string.IsNullOrEmpty(ReconfirmPassword))
                return -9;
            else if (string.IsNullOrEmpty(EmailId) || !Regex.IsMatch(EmailId, @"^(([^<>()[\]\\.,;:\s@\""]+(\.[^<>()[\]\\.,;:\s@\""]+)*)|(\"".+\""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))$", RegexOptions.IgnoreCase))
                return -2;
            else if (ChangedPassword.Length > 5)
            {
                // Reached only for passwords of six or more characters. The equality test compares
                // ordinally, so case matters. The pattern below also matches case-sensitively and
                // accepts the digit and the uppercase letter in either order.
                if (!ChangedPassword.Equals(ReconfirmPassword))
                    return -3;
                // regex for minimum one upper case and number
                else if (!Regex.IsMatch(ChangedPassword, @"^(.*[0-9].*[A-Z].*)|(.*[A-Z].*[0-9].*)$"))
                    return -7;
                else return 0;
            }
            else
                return -8;

        }

        /// <summary>
        /// The list depends on the country code stored in settings under "selectedCountryCode".
        /// </summary>
        public List<string> GetSupportedLanguages()
        {
            return DataService.Instance().GetSupportedLanguages(Helpers.Settings.getSettings("selectedCountryCode"));
        }

        /// <summary>
        /// The index is handed to the data service unchanged.
        /// </summary>
        public void SetLanguage(int SelectedIndex)
        {
            DataService.Instance().SetLanguage(SelectedIndex);
        }

    }
}
