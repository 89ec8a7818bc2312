using System;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Helpers;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    /// <summary>
    /// The splash screen's start-up work: the country set-up it boots from, and the sign-out and
    /// link checks its link flows run before they open a page.
    /// </summary>
    public class SplashScreenVM : BaseViewModel
    {
        /// <summary>
        /// Applies the cached (or bundled) country list for the stored country, "US" when none is
        /// stored yet, and refreshes it from the server in the background.
        /// </summary>
        public Task LoadMultiCountryConfiguration()
        {
            var countryCode = Settings.getSettings("selectedCountryCode");
            return DataService.Instance().LoadMultiCountryConfiguration(string.IsNullOrEmpty(countryCode) ? "US" : countryCode);
        }

        /// <summary>
        /// A link for another account starts from a clean state: a full sign-out (the server is
        /// told only when signed in).
        /// </summary>
        public Task LogoutOnDeepLink()
        {
            return ProfileService.Instance().LogOut();
        }

        /// <summary>Checks a password link and keeps its details for the change-password page.</summary>
        public Task ValidateDeepLink(string email, string token)
        {
            return ProfileService.Instance().ValidateDeepLink(email, token);
        }

        /// <summary>Checks a forgot-password, onboarding or registration link for the page it names.</summary>
        public Task ValidateDeepLink(string email, string token, string pageId)
        {
            return ProfileService.Instance().ValidateDeepLinkForgetPassword(email, token, pageId);
        }

        public Task<bool> ValidateReferralDeepLink(string email, string token)
        {
            return ProfileService.Instance().ValidateReferralDeepLink(email, token);
        }

        /// <summary>
        /// Onboarding links carry the candidate's country and type: the country's services and
        /// consent documents are set up for them, the documents in the background.
        /// </summary>
        public void UpdateDocuments(string countryCode, string candidateType)
        {
            if (!string.IsNullOrEmpty(countryCode))
                DataService.Instance().SetServerDomainForCountry(countryCode);
            Task.Run(async () =>
            {
                try
                {
                    await DataService.Instance().LoadCountryDataFromServerAsync();
                    await DataService.Instance().UpdateConsentDocumentCache(candidateType ?? string.Empty);
                }
                catch (Exception ex)
                {
                    DraveRel.Core.Logger.Log("SplashScreenVM UpdateDocuments", ex);
                }
            });
        }
    }
}
