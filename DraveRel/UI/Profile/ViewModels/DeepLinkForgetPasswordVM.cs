/*
 * Supports a forgot-password screen reached from a deep link. It holds the entered email, checks
 * it against an email pattern, and passes it to ProfileService to request a reset, returning the
 * service's answer. Page id and OTP values are kept alongside, and LogOut forwards to
 * ProfileService.
 */
using Core.Base;
using System;
using System.Threading.Tasks;
using DraveRel.Candidate.Business;
using System.Text.RegularExpressions;
using DraveRel.Helpers;


namespace DraveRel.UI.Profile.ViewModels
{
    public class DeepLinkForgetPasswordVM : BaseViewModel
    {
        private string loginEmail;

        public DeepLinkForgetPasswordVM()
        {

        }
        public bool IsValidEmail()
        {
            // Null, empty or whitespace input is rejected before the pattern runs; the pattern is
            // matched case-insensitively against the whole string.
            if (string.IsNullOrEmpty(LoginEmail) || string.IsNullOrWhiteSpace(LoginEmail) || !Regex.IsMatch(LoginEmail, @"^((\u201c\u201d)(\u201c\u201d.+?(?<!\\)\u201c\u201d@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&\u2018\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))((\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-0-9a-z]*[0-9a-z]*\.)+[a-z0-9][\-a-z0-9]{0,22}[a-z0-9]))$", RegexOptions.IgnoreCase))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        //send reset request
        public async Task<bool> DeepLinkForgetPassword()
        {
            // The service's boolean is returned unchanged to the caller.
            var isUserAvailable = await ProfileService.Instance().ForgetPasswordGoToDeepLink(LoginEmail, "1");
            return isUserAvailable;
        }

        public string LoginEmail
        {
            get => loginEmail;
            set
            {
                if (loginEmail != value)
                {
                    loginEmail = value;
                    OnPropertyChanged("LoginEmail");
                }
            }
        }

        private string pageid;
        /// <summary>
        /// The setter raises a notification only when the value changes.
        /// </summary>
        public string Pageid
        {
            get
            {
                return pageid;
            }
            set
            {
                if (pageid != value)
                {
                    pageid = value;
                    OnPropertyChanged("Pageid");
                }
            }
        }

        private string otpTransactionReferenceId;
        /// <summary>
        /// This property has no change notification, so a bound control does not refresh when it is
        /// assigned.
        /// </summary>
        public string OtpTransactionReferenceId
        {
            get
            {
                return otpTransactionReferenceId;
            }
            set
            {
                otpTransactionReferenceId = value;
            }
        }

        private string otpcode;
        /// <summary>
        /// Like OtpTransactionReferenceId, assigning this raises no PropertyChanged event.
        /// </summary>
        public string Otpcode
        {
            get
            {
                return otpcode;
            }
            set
            {
                otpcode = value;
            }
        }

        public async Task LogOut()
        {
            await ProfileService.Instance().LogOut(false);
        }

    }
}
