using System;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    /// <summary>
    /// View model of the forgotten-password page that identifies the account by e-mail and date
    /// of birth and sets a new password after a code sent by SMS.
    /// </summary>
    public class ForgetPasswordVM : BaseViewModel
    {
        string email, newPassword, confirmNewPassword;
        DateTime dateOfBirth = DateTime.Today;

        public string Email { get => email; set { email = value; OnPropertyChanged(nameof(Email)); } }
        public DateTime DateOfBirth { get => dateOfBirth; set { dateOfBirth = value; OnPropertyChanged(nameof(DateOfBirth)); } }
        public string NewPassword { get => newPassword; set { newPassword = value; OnPropertyChanged(nameof(NewPassword)); } }
        public string ConfirmNewPassword { get => confirmNewPassword; set { confirmNewPassword = value; OnPropertyChanged(nameof(ConfirmNewPassword)); } }

        /// <summary>
        /// The account is identified once an e-mail and a new password are given.
        /// </summary>
        public bool IsValidUser()
        {
            return !string.IsNullOrWhiteSpace(Email) && !string.IsNullOrEmpty(NewPassword);
        }

        /// <summary>
        /// Checks the e-mail and date of birth on the server, which gives back the number the code
        /// is sent to, and keeps the new password for the change.
        /// </summary>
        public async Task GetUserDetailsToUpdatePassword()
        {
            var details = new ForgetPasswordModel { EmailId = Email.Trim(), DateOfBirth = DateOfBirth.ToString("yyyy-MM-dd") };
            ProfileService.Instance().ForgotPasswordDetails(details);
            ProfileService.Instance().ForgottPassword.Password = NewPassword;
            await ProfileService.Instance().ValidateForgotPasswordDetails(details.EmailId, details.DateOfBirth);
        }
    }
}
