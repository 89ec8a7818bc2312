using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Utilities;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    /// <summary>
    /// View model of the one-time code screen: the four code boxes, the number the code went to,
    /// the resend countdown, and the save that each kind of code request ends with. Every save
    /// sends the code with the reference id of the last code request and its event type.
    /// </summary>
    public class OTPSingleScreenVM : BaseViewModel
    {
        string otp1, otp2, otp3, otp4, phoneText, resendText;
        bool loading, resendVisible, countDownTimerVisible, appleBlock;

        public OTPSingleScreenVM()
        {
            AppleBlock = App.UserIsUsingAppleSignin || App.EditsArePersonalOrBank;
        }

        public string Otp1 { get => otp1; set { otp1 = value; OnPropertyChanged(nameof(Otp1)); } }
        public string Otp2 { get => otp2; set { otp2 = value; OnPropertyChanged(nameof(Otp2)); } }
        public string Otp3 { get => otp3; set { otp3 = value; OnPropertyChanged(nameof(Otp3)); } }
        public string Otp4 { get => otp4; set { otp4 = value; OnPropertyChanged(nameof(Otp4)); } }
        public string PhoneText { get => phoneText; set { phoneText = value; OnPropertyChanged(nameof(PhoneText)); } }
        public string ResendText { get => resendText; set { resendText = value; OnPropertyChanged(nameof(ResendText)); } }
        public bool Loading { get => loading; set { loading = value; OnPropertyChanged(nameof(Loading)); } }
        public bool ResendVisible { get => resendVisible; set { resendVisible = value; OnPropertyChanged(nameof(ResendVisible)); } }
        public bool CountDownTimerVisible { get => countDownTimerVisible; set { countDownTimerVisible = value; OnPropertyChanged(nameof(CountDownTimerVisible)); } }

        /// <summary>
        /// Covers the code entry while the code is skipped (Apple sign-in, personal or bank
        /// edits), which the screen submits on its own.
        /// </summary>
        public bool AppleBlock { get => appleBlock; set { appleBlock = value; OnPropertyChanged(nameof(AppleBlock)); } }

        public bool IsDirectDeposit { get; set; }

        /// <summary>
        /// The four boxes as one number; 0 while they do not hold digits (the skipped-code flows).
        /// </summary>
        public int OTPCode
        {
            get
            {
                int.TryParse(Otp1 + Otp2 + Otp3 + Otp4, out var code);
                return code;
            }
        }

        public bool ShouldRequestOTP
        {
            get => ProfileService.Instance().shouldRequestOTP;
            set => ProfileService.Instance().shouldRequestOTP = value;
        }

        /// <summary>
        /// Asks for a new code for the profile's number, with the event type of the last request.
        /// </summary>
        public async Task RequestOTP()
        {
            var profile = ProfileService.Instance().ProfileDetails;
            await ProfileService.Instance().RequestOTP(ProfileService.Instance().EventType, profile.phoneCode.ToString() + profile.phoneNumberWithoutExtension);
        }

        /// <summary>
        /// The number the code went to: the one from the link for the password and onboarding
        /// links, else the profile's.
        /// </summary>
        public void SetFormattedPhoneText()
        {
            var profileService = ProfileService.Instance();
            var link = Configuration.GetConfigValue("dynamicLinkSource");
            if (profileService.EventType == OTPEventType.ForgotPassword && (link.Equals("pwdreset") || link.Equals("candidateonboarding") || link.Equals("workerwebregistration"))
                || profileService.EventType == OTPEventType.EditPassword && link.Equals("forgotpassword"))
            {
                PhoneText = "+" + profileService.ValidateDeepLinkModel.PhoneNumber;
            }
            else
            {
                PhoneText = "+" + profileService.ProfileDetails.phoneCode + " " + profileService.ProfileDetails.phoneNumberWithoutExtension;
            }
        }

        Channel CodeChannel()
        {
            return new Channel { ChannelType = (int)ChannelType.SMS, Otp = OTPCode };
        }

        int EventType => ProfileService.Instance().NumDetails.EventType;

        string ReferenceId => ProfileService.Instance().otpTransactionReferenceId;

        public async Task SavePersonalDetails()
        {
            ProfileService.Instance().ProfileDetails.OtpTransactionReferenceId = ReferenceId;
            await ProfileService.Instance().UpdatePersonalDetails(CodeChannel());
        }

        public async Task SaveOtpChangePassword()
        {
            var model = ProfileService.Instance().ChangePassword;
            model.CandidateId = System.Convert.ToInt32(DraveRel.Helpers.Settings.getSettings("candidateId"));
            model.OtpTransactionReferenceId = ReferenceId;
            model.EventType = (int)ProfileService.Instance().EventType;
            model.Channel = CodeChannel();
            await ProfileService.Instance().ChangeOldPassword();
        }

        public async Task SaveOtpChangePasswordWithLink()
        {
            var model = ProfileService.Instance().ValidateDeepLinkModel;
            model.OtpTransactionReferenceId = ReferenceId;
            model.EventType = EventType;
            model.Channel = CodeChannel();
            await ProfileService.Instance().ChangePasswordWithLink();
        }

        public async Task SaveOtpResetPasswordWithLink(string email)
        {
            var model = ProfileService.Instance().ResetPasswordWithDeepLink;
            model.EmailId = email;
            model.OtpTransactionReferenceId = ReferenceId;
            model.EventType = EventType;
            model.Channel = CodeChannel();
            await ProfileService.Instance().ResetPasswordWithLink();
        }

        /// <summary>
        /// Saves the direct-deposit details when the code was asked for them, else the bank
        /// account details.
        /// </summary>
        public async Task SaveOtpPaymentDetails()
        {
            if (IsDirectDeposit)
            {
                var details = ProfileService.Instance().CandidateDirectDepositDetails;
                details.OtpTransactionReferenceId = ReferenceId;
                details.EventType = EventType;
                details.Channel = CodeChannel();
                await ProfileService.Instance().UpdateDirectDepositDetails();
            }
            else
            {
                var details = ProfileService.Instance().CandidateBankDetails;
                details.OtpTransactionReferenceId = ReferenceId;
                details.EventType = EventType;
                details.Channel = CodeChannel();
                await ProfileService.Instance().UpdateBankDetails();
            }
        }

        /// <summary>
        /// The terms and privacy documents shown during link onboarding are not kept afterwards.
        /// </summary>
        public void ClearConsentDocsfromCache()
        {
            DataService.Instance().ClearMasterConsentDocsfromCache();
        }
    }
}
