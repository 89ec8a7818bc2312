using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;

namespace DraveRel.UI.Profile.ViewModels
{
    /// <summary>
    /// View model of the page where a candidate registered on the web sets a password from the
    /// worker registration link.
    /// </summary>
    public class CandidateWebOnboardingVM : BaseViewModel
    {
        string newPassword, confirmNewPassword;

        public string NewPassword { get => newPassword; set { newPassword = value; OnPropertyChanged(nameof(NewPassword)); } }
        public string ConfirmNewPassword { get => confirmNewPassword; set { confirmNewPassword = value; OnPropertyChanged(nameof(ConfirmNewPassword)); } }

        /// <summary>
        /// The terms document of the candidate type, fetched so the terms page can show it.
        /// </summary>
        public ConsentDocuments GetConsentDocuments(string candidateType)
        {
            return DataService.Instance().GetConsentDocuments(candidateType ?? string.Empty, ConsentDocumentType.CandidateTerms);
        }

        /// <summary>
        /// Keeps the new password for the change that the code screen sends.
        /// </summary>
        public void ChangePassword()
        {
            ProfileService.Instance().ValidateDeepLinkModel.NewPassword = NewPassword;
        }
    }
}
