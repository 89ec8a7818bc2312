using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels
{
    /// <summary>
    /// What the e-mail sign-in page does next when its button is pressed: look the address up,
    /// log in an existing account, or register a new one.
    /// </summary>
    public enum NextAction
    {
        ValidateEmail,
        Login,
        Register
    }

    /// <summary>
    /// View model of the e-mail sign-in page (and of the sign-in options helper): first the e-mail
    /// address alone; once it is looked up, the password for a known account or a new password
    /// and its confirmation for a new one.
    /// </summary>
    public class SignInWithEmailVM : BaseViewModel
    {
        const string EmailPattern = @"^(([^<>()[\]\\.,;:\s@\""]+(\.[^<>()[\]\\.,;:\s@\""]+)*)|(\"".+\""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))$";

        NextAction nextAction = NextAction.ValidateEmail;
        string headingValue, status, emailLabel, email, passwordLabel, password, confirmPassword, loginButtonText, forgotPasswordLabel;
        string loginHeading, signinMessage, signinFacebookBtn, signinGoogle, signinLinkedin, signinEmail;
        bool isLanguageButtonVisible, isEmailEnabled = true, isPasswordVisible, isConfirmPasswordVisible, loginEnabled = true, isForgotPasswordVisible, isLoadingVisible;

        public SignInWithEmailVM()
        {
            SetPage();
        }

        public string HeadingValue { get => headingValue; set { headingValue = value; OnPropertyChanged(nameof(HeadingValue)); } }
        public string Status { get => status; set { status = value; OnPropertyChanged(nameof(Status)); } }
        public string EmailLabel { get => emailLabel; set { emailLabel = value; OnPropertyChanged(nameof(EmailLabel)); } }
        public string Email { get => email; set { email = value; OnPropertyChanged(nameof(Email)); } }
        public string PasswordLabel { get => passwordLabel; set { passwordLabel = value; OnPropertyChanged(nameof(PasswordLabel)); } }
        public string Password { get => password; set { password = value; OnPropertyChanged(nameof(Password)); } }
        public string ConfirmPassword { get => confirmPassword; set { confirmPassword = value; OnPropertyChanged(nameof(ConfirmPassword)); } }
        public string LoginButtonText { get => loginButtonText; set { loginButtonText = value; OnPropertyChanged(nameof(LoginButtonText)); } }
        public string ForgotPasswordLabel { get => forgotPasswordLabel; set { forgotPasswordLabel = value; OnPropertyChanged(nameof(ForgotPasswordLabel)); } }
        public bool IsLanguageButtonVisible { get => isLanguageButtonVisible; set { isLanguageButtonVisible = value; OnPropertyChanged(nameof(IsLanguageButtonVisible)); } }
        public bool IsEmailEnabled { get => isEmailEnabled; set { isEmailEnabled = value; OnPropertyChanged(nameof(IsEmailEnabled)); } }
        public bool IsPasswordVisible { get => isPasswordVisible; set { isPasswordVisible = value; OnPropertyChanged(nameof(IsPasswordVisible)); } }
        public bool IsConfirmPasswordVisible { get => isConfirmPasswordVisible; set { isConfirmPasswordVisible = value; OnPropertyChanged(nameof(IsConfirmPasswordVisible)); } }
        public bool isLoginEnabled { get => loginEnabled; set { loginEnabled = value; OnPropertyChanged(nameof(isLoginEnabled)); } }
        public bool IsForgotPasswordVisible { get => isForgotPasswordVisible; set { isForgotPasswordVisible = value; OnPropertyChanged(nameof(IsForgotPasswordVisible)); } }
        public bool IsLoadingVisible { get => isLoadingVisible; set { isLoadingVisible = value; OnPropertyChanged(nameof(IsLoadingVisible)); } }

        // Texts of the sign-in options helper page.
        public string LoginHeading { get => loginHeading; set { loginHeading = value; OnPropertyChanged(nameof(LoginHeading)); } }
        public string SigninMessage { get => signinMessage; set { signinMessage = value; OnPropertyChanged(nameof(SigninMessage)); } }
        public string SigninFacebookBtn { get => signinFacebookBtn; set { signinFacebookBtn = value; OnPropertyChanged(nameof(SigninFacebookBtn)); } }
        public string SigninGoogle { get => signinGoogle; set { signinGoogle = value; OnPropertyChanged(nameof(SigninGoogle)); } }
        public string SigninLinkedin { get => signinLinkedin; set { signinLinkedin = value; OnPropertyChanged(nameof(SigninLinkedin)); } }
        public string SigninEmail { get => signinEmail; set { signinEmail = value; OnPropertyChanged(nameof(SigninEmail)); } }

        public void SetPage()
        {
            HeadingValue = Localize.GetString("res_can_login_title_top");
            EmailLabel = Localize.GetString("res_can_profile_login_emailLabel");
            ForgotPasswordLabel = Localize.GetString("res_can_profile_login_forgotPswdBtn");
            switch (nextAction)
            {
                case NextAction.ValidateEmail:
                    SetStatus(Localize.GetString("res_can_login_status1"), Localize.GetString("res_can_loginbtn_nxt"));
                    break;
                case NextAction.Login:
                    PasswordLabel = Localize.GetString("res_can_profile_login_pswdLabel");
                    LoginButtonText = Localize.GetString("res_can_loginbtn_signIn");
                    break;
                case NextAction.Register:
                    PasswordLabel = Localize.GetString("res_cand_profile_signup_pwdLabel");
                    LoginButtonText = Localize.GetString("res_cand_profile_signup_signUpBtn");
                    break;
            }
        }

        public void SetStatus(string statusText, string buttonText)
        {
            Status = statusText;
            LoginButtonText = buttonText;
        }

        /// <summary>
        /// The action of the page's button in the current step.
        /// </summary>
        public NextAction LoginButtonClick()
        {
            return nextAction;
        }

        public bool IsValidEmail()
        {
            return IsValidEmail(Email);
        }

        public bool IsValidEmail(string emailId)
        {
            return !string.IsNullOrWhiteSpace(emailId) && Regex.IsMatch(emailId.Trim(), EmailPattern, RegexOptions.IgnoreCase);
        }

        public bool IsValidPassword()
        {
            return !string.IsNullOrEmpty(Password);
        }

        /// <summary>
        /// Looks the address up on the server (which may move the session to the account's
        /// country) and opens the next step: the password of a known account, or a new password
        /// with its confirmation. Returns whether the account exists.
        /// </summary>
        public async Task<bool> CheckEmailExist()
        {
            Email = Email.Trim();
            bool exists = await ProfileService.Instance().ValidateEmailId(Email);
            nextAction = exists ? NextAction.Login : NextAction.Register;
            IsPasswordVisible = true;
            IsConfirmPasswordVisible = !exists;
            IsForgotPasswordVisible = exists;
            Status = Localize.GetString(exists ? "res_can_login_status_enterpassword" : "res_can_login_status_createpassword");
            SetPage();
            return exists;
        }

        public async Task ValidateLogin()
        {
            await ProfileService.Instance().CandidateLogin(Email, Password);
        }

        public async Task ValidateSocialLogin(string emailId)
        {
            await ProfileService.Instance().CandidateLogin(emailId, string.Empty);
        }

        /// <summary>
        /// A candidate who chose a job before signing in is matched to it once logged in.
        /// </summary>
        public async Task ForceMatchTempJobIfLoggingInFromParticularJob()
        {
            var profileService = ProfileService.Instance();
            if (profileService.AppliedJobOrderId > 0 && profileService.AppliedGroupId > 0 && int.TryParse(Helpers.Settings.getSettings("candidateId"), out var candidateId))
            {
                await OrderService.Instance().ForceMatchCandidate(new ForceMatchRequest { CandidateId = candidateId, JobOrderId = profileService.AppliedJobOrderId, GroupId = profileService.AppliedGroupId });
                profileService.ClearSelectedJobDetails();
            }
        }

        /// <summary>
        /// Loads the signed-in profile and shows the dashboard, or the compliance page while job
        /// compliances are pending.
        /// </summary>
        public async Task LoadServerDataAndNavigateToDashBoard()
        {
            await ProfileService.Instance().GetProfileDetails();
            var page = await App.GetNaviGationPageBasedOnComplianceStatus();
            App.mdpage = page;
            Device.BeginInvokeOnMainThread(() => Application.Current.MainPage = page);
        }

        public void SetRegistrationFlowinBusiness()
        {
            ProfileService.Instance().IsRegistrationFlow = true;
        }

        /// <summary>
        /// Starts the profile of a new e-mail account with its address and password.
        /// </summary>
        public void SignUp()
        {
            ProfileService.Instance().ProfileDetails = new CandidateProfileDetails { Email = Email, Password = Password };
            ProfileService.Instance().IsMobilenumberVisible = true;
        }

        /// <summary>
        /// Starts the profile of a new social account; it has no password.
        /// </summary>
        public void SignUpSocial(CandidateProfileDetails profileDetails)
        {
            profileDetails.IsSocialAccount = true;
            ProfileService.Instance().ProfileDetails = profileDetails;
            ProfileService.Instance().IsRegistrationFlow = true;
            ProfileService.Instance().IsMobilenumberVisible = true;
        }

        /// <summary>
        /// Return codes: 0 valid, -1 all fields empty, -2 e-mail empty, -10 e-mail malformed, -9 a
        /// password field empty, -8 password of 5 or fewer characters, -3 passwords differ, -7
        /// password without an upper-case letter or a digit. The first failing check decides.
        /// </summary>
        public int ValidateEntryFields()
        {
            if (string.IsNullOrEmpty(Email) && string.IsNullOrEmpty(Password) && string.IsNullOrEmpty(ConfirmPassword))
                return -1;
            if (string.IsNullOrWhiteSpace(Email))
                return -2;
            if (!IsValidEmail())
                return -10;
            if (string.IsNullOrEmpty(Password) || string.IsNullOrEmpty(ConfirmPassword))
                return -9;
            if (Password.Length <= 5)
                return -8;
            if (!Password.Equals(ConfirmPassword))
                return -3;
            if (!Regex.IsMatch(Password, @"^(.*[0-9].*[A-Z].*)|(.*[A-Z].*[0-9].*)$"))
                return -7;
            return 0;
        }

        public async Task TrackUserForegistration(RegistrationTrackPageEvents pageEvent)
        {
            await ProfileService.Instance().TrackRegistration(pageEvent);
        }

        public List<string> GetSupportedLanguages()
        {
            return DataService.Instance().GetSupportedLanguages(Helpers.Settings.getSettings("selectedCountryCode"));
        }

        public void SetLanguage(int SelectedIndex)
        {
            DataService.Instance().SetLanguage(SelectedIndex);
        }

        /// <summary>
        /// Back to the first step with empty fields.
        /// </summary>
        public void ResetControls()
        {
            nextAction = NextAction.ValidateEmail;
            Email = Password = ConfirmPassword = string.Empty;
            IsPasswordVisible = IsConfirmPasswordVisible = IsForgotPasswordVisible = false;
            IsEmailEnabled = true;
            IsLoadingVisible = false;
            SetPage();
        }
    }
}
