/*
 * Backs the onboarding password page. The constructor reads every heading, label and footer text
 * from Localize once, through SetPage. The two password fields are bound to the page, and
 * ChangePassword only copies the new password into ProfileService.ValidateDeepLinkModel for a
 * later step to send. GetConsentDocuments, GetSupportedLanguages and SetLanguage pass straight
 * through to DataService.
 */
using System.Collections.Generic;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Utilities;

namespace DraveRel.UI.Profile.ViewModels
{
    /// <summary>
    /// View model of the page where a candidate whose account a recruiter created sets a password
    /// from the onboarding link: the password pair, the terms and privacy texts and the
    /// candidate's terms document.
    /// </summary>
    public class CandidateOnBoardVM : BaseViewModel
    {
        /// <summary>
        /// Backing fields for the password pair and the page texts; each has a property below that
        /// raises its own change.
        /// </summary>
        string newPassword, confirmNewPassword, clientDisclaimer, clientInfoHeading, newpasswordLabelText, confirmPasswordLabel, uploadPhotoSubmitBtnlabel;
        /// <summary>
        /// Backing fields for the sign-up footer texts, numbered 1 to 3 and 5 to 7 like their
        /// resource keys.
        /// </summary>
        string bottomPart1, bottomPart2, bottomPart3, bottomPart5, bottomPart6, bottomPart7;

        public CandidateOnBoardVM()
        {
            // The texts are filled here, once; calling SetPage again reads them afresh from
            // Localize.
            SetPage();
        }

        /// <summary>
        /// ConfirmNewPassword is only held here; nothing in this class compares it with
        /// NewPassword.
        /// </summary>
        public string NewPassword { get => newPassword; set { newPassword = value; OnPropertyChanged(nameof(NewPassword)); } }
        public string ConfirmNewPassword { get => confirmNewPassword; set { confirmNewPassword = value; OnPropertyChanged(nameof(ConfirmNewPassword)); } }
        public string ClientDisclaimer { get => clientDisclaimer; set { clientDisclaimer = value; OnPropertyChanged(nameof(ClientDisclaimer)); } }
        public string ClientInfoHeading { get => clientInfoHeading; set { clientInfoHeading = value; OnPropertyChanged(nameof(ClientInfoHeading)); } }
        public string NewpasswordLabelText { get => newpasswordLabelText; set { newpasswordLabelText = value; OnPropertyChanged(nameof(NewpasswordLabelText)); } }
        public string ConfirmPasswordLabel { get => confirmPasswordLabel; set { confirmPasswordLabel = value; OnPropertyChanged(nameof(ConfirmPasswordLabel)); } }
        public string UploadPhotoSubmitBtnlabel { get => uploadPhotoSubmitBtnlabel; set { uploadPhotoSubmitBtnlabel = value; OnPropertyChanged(nameof(UploadPhotoSubmitBtnlabel)); } }
        public string SignUpOptions_LabelBottomPart1 { get => bottomPart1; set { bottomPart1 = value; OnPropertyChanged(nameof(SignUpOptions_LabelBottomPart1)); } }
        public string SignUpOptions_LabelBottomPart2 { get => bottomPart2; set { bottomPart2 = value; OnPropertyChanged(nameof(SignUpOptions_LabelBottomPart2)); } }
        public string SignUpOptions_LabelBottomPart3 { get => bottomPart3; set { bottomPart3 = value; OnPropertyChanged(nameof(SignUpOptions_LabelBottomPart3)); } }
        public string SignUpOptions_LabelBottomPart5 { get => bottomPart5; set { bottomPart5 = value; OnPropertyChanged(nameof(SignUpOptions_LabelBottomPart5)); } }
        public string SignUpOptions_LabelBottomPart6 { get => bottomPart6; set { bottomPart6 = value; OnPropertyChanged(nameof(SignUpOptions_LabelBottomPart6)); } }
        public string SignUpOptions_LabelBottomPart7 { get => bottomPart7; set { bottomPart7 = value; OnPropertyChanged(nameof(SignUpOptions_LabelBottomPart7)); } }

        public void SetPage()
        {
            // The heading resource is a format string whose {0} takes the candidateName
            // configuration value.
            ClientInfoHeading = string.Format(Localize.GetString("res_cand_OnboardingTitle"), Configuration.GetConfigValue("candidateName"));
            ClientDisclaimer = Localize.GetString("res_cand_dashboard_profile_aboutClientInfoEvvatraDesc");
            NewpasswordLabelText = Localize.GetString("res_cand_profile_resetlinkforgetpassword_newpassword_label");
            ConfirmPasswordLabel = Localize.GetString("res_cand_profile_resetlinkforgetpassword_confirmpassword_label");
            UploadPhotoSubmitBtnlabel = Localize.GetString("res_cand_profile_changePassword_submitLabel");
            // The six footer parts share one key prefix and are set in key order.
            SignUpOptions_LabelBottomPart1 = Localize.GetString("res_can_50_profile_SignUpOptions_labelBottomPart1");
            SignUpOptions_LabelBottomPart2 = Localize.GetString("res_can_50_profile_SignUpOptions_labelBottomPart2");
            SignUpOptions_LabelBottomPart3 = Localize.GetString("res_can_50_profile_SignUpOptions_labelBottomPart3");
            SignUpOptions_LabelBottomPart5 = Localize.GetString("res_can_50_profile_SignUpOptions_labelBottomPart5");
            SignUpOptions_LabelBottomPart6 = Localize.GetString("res_can_50_profile_SignUpOptions_labelBottomPart6");
            SignUpOptions_LabelBottomPart7 = Localize.GetString("res_can_50_profile_SignUpOptions_labelBottomPart7");
        }

        /// <summary>
        /// The terms document of the user type; when it is mandatory, the consent page follows.
        /// </summary>
        public ConsentDocuments GetConsentDocuments(string userType)
        {
            // The document type is fixed to CandidateTerms; only the user type varies between
            // calls.
            return DataService.Instance().GetConsentDocuments(userType, ConsentDocumentType.CandidateTerms);
        }

        /// <summary>
        /// Keeps the new password for the change that the code screen sends.
        /// </summary>
        public void ChangePassword()
        {
            // No request is sent here. NewPassword is copied as it is, null included.
            ProfileService.Instance().ValidateDeepLinkModel.NewPassword = NewPassword;
        }

        public List<string> GetSupportedLanguages()
        {
            // The languages offered depend on the country code kept in settings under
            // "selectedCountryCode".
            return DataService.Instance().GetSupportedLanguages(Helpers.Settings.getSettings("selectedCountryCode"));
        }

        public void SetLanguage(int SelectedIndex)
        {
            // The index is handed to DataService unchanged.
            DataService.Instance().SetLanguage(SelectedIndex);
        }
    }
}
