using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    /// <summary>
    /// Results of the sign-up field checks.
    /// </summary>
    public static class ErrorCodeMapper
    {
        public enum ErrorCodes
        {
            Success = 0,
            ValidateAllFieldsError = -1,
            ValidateEmailFormatError = -2,
            ValidatePswdError = -3,
            ValidatePswdLengthError = -4,
            ValidateReconfirmPswdError = -5,
            ValidatePswdEmptyError = -6
        }
    }

    /// <summary>
    /// View model of the e-mail sign-up page: address, password and its confirmation.
    /// </summary>
    public class SignUpWithEmailVM : BaseViewModel
    {
        string email, password, reconfirmPswd;

        public string Email { get => email; set { email = value; OnPropertyChanged(nameof(Email)); } }
        public string Password { get => password; set { password = value; OnPropertyChanged(nameof(Password)); } }
        public string ReconfirmPswd { get => reconfirmPswd; set { reconfirmPswd = value; OnPropertyChanged(nameof(ReconfirmPswd)); } }

        /// <summary>
        /// The first failing check decides: all fields empty, e-mail malformed, a password field
        /// empty, password of 5 or fewer characters, passwords differ, password without an
        /// upper-case letter or a digit.
        /// </summary>
        public int ValidateEntryFields()
        {
            if (string.IsNullOrEmpty(Email) && string.IsNullOrEmpty(Password) && string.IsNullOrEmpty(ReconfirmPswd))
                return (int)ErrorCodeMapper.ErrorCodes.ValidateAllFieldsError;
            if (string.IsNullOrWhiteSpace(Email) || !Regex.IsMatch(Email.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
                return (int)ErrorCodeMapper.ErrorCodes.ValidateEmailFormatError;
            if (string.IsNullOrEmpty(Password) || string.IsNullOrEmpty(ReconfirmPswd))
                return (int)ErrorCodeMapper.ErrorCodes.ValidatePswdEmptyError;
            if (Password.Length <= 5)
                return (int)ErrorCodeMapper.ErrorCodes.ValidatePswdLengthError;
            if (!Password.Equals(ReconfirmPswd))
                return (int)ErrorCodeMapper.ErrorCodes.ValidateReconfirmPswdError;
            if (!Regex.IsMatch(Password, @"^(.*[0-9].*[A-Z].*)|(.*[A-Z].*[0-9].*)$"))
                return (int)ErrorCodeMapper.ErrorCodes.ValidatePswdError;
            return (int)ErrorCodeMapper.ErrorCodes.Success;
        }

        public async Task<bool> CheckEmailExist()
        {
            return await ProfileService.Instance().ValidateEmailId(Email.Trim());
        }

        /// <summary>
        /// Starts the profile of the new account with its address and password.
        /// </summary>
        public void SignUp()
        {
            ProfileService.Instance().ProfileDetails = new CandidateProfileDetails { Email = Email.Trim(), Password = Password };
            ProfileService.Instance().IsRegistrationFlow = true;
            ProfileService.Instance().IsMobilenumberVisible = true;
        }
    }
}
