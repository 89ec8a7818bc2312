/*
 * Backs the authorization step of the driving record flow. The constructor takes the first value
 * of the authorization dictionary as the page source and prefills the e-signature with the
 * candidate's full name. The next-step command shows a loading page, asks the profile service for
 * the Checkr driver's license validation criteria, and pushes DrivingRecordInfoPage with those
 * criteria, the profile details and the tag definition id. Every failure goes to
 * HandleNavigationErrorSituation, whether it is an exception or an unsuccessful push result. The
 * loading page is hidden afterwards in both cases.
 */
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Controller.Interfaces;
using DraveRel.Extensions;
using DraveRel.Models.Enums;
using DraveRel.Models.Response;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Controls;
using DraveRel.UI.JobOffers.Views;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.JobOffers.ViewModels
{
    public class DrivingRecordAuthorizationPageViewModel : V3BaseViewModel
    {
        private readonly CandidateProfileDetails _profileDetails;
        private readonly Guid _mvrTagDefinitionId;
        private readonly IProfileService _profileService;

        private string _authorizationSource;
        public string AuthorizationSource
        {
            get => _authorizationSource;
            set => SetProperty(ref _authorizationSource, value);
        }

        private string _candidateESign;
        public string CandidateESign
        {
            get => _candidateESign;
            set => SetProperty(ref _candidateESign, value);
        }

        /// <summary>
        /// A new Command is built on every read of this property, and each one runs
        /// NavigateToNextPageAsync.
        /// </summary>
        public ICommand NextStepCommand { get => new Command(async () => await NavigateToNextPageAsync()); }

        public DrivingRecordAuthorizationPageViewModel(IFlyoutPageService flyoutPageService, ILoadingPageService loadingPageService, Xamarin.Forms.INavigation navigation, ISupportController supportController, System.Collections.Generic.Dictionary<string, string> authorizationUrl, CandidateProfileDetails profileDetails, IProfileService profileService, Guid mvrTagDefinition, bool hideCondensedOptions = false) : base(flyoutPageService, loadingPageService, navigation, supportController, hideCondensedOptions)
        {
            // Only the first entry's value is used. An empty dictionary yields a default pair
            // whose Value is null, so that case throws here as well.
            AuthorizationSource = authorizationUrl.FirstOrDefault().Value ?? throw new ArgumentNullException(nameof(authorizationUrl));
            _profileDetails = profileDetails ?? throw new ArgumentNullException(nameof(profileDetails));
            _profileService = profileService ?? throw new ArgumentNullException(nameof(profileService));
            _mvrTagDefinitionId = mvrTagDefinition;

            // For first name "Ana" and last name "Ruiz" this gives "Ana Ruiz". A null part becomes
            // empty, which leaves just the other name and the space.
            CandidateESign = profileDetails.FirstName + " " + profileDetails.LastName;
        }

        private async Task NavigateToNextPageAsync()
        {
            await LoadingPageService.ShowLoadingPageAsync(IoC.AppDataDictionaryPageService.GetString(AppDataKeyEnum.LoadingText));
            try
            {
                DriverLicenseCriteriaResponse criteria = await _profileService.GetCheckrDriversLicenseValidationCriteriaAsync().ConfigureAwait(true);

                // Missing or empty criteria are turned into an exception, so the catch below
                // routes them through the same error handling as a failed push.
                if (criteria == null || criteria.Criteria == null || !criteria.Criteria.Any())
                {
                    throw new InvalidOperationException("We did not return any Checkr driver's license validation criteria");
                }

                var validLicenseCriteria = criteria.Criteria;
                // ConfigureAwait(true) resumes on the captured context, so the result check and
                // later UI calls run where the navigation started.
                var result = await Navigation.PushAsync(new DrivingRecordInfoPage(Navigation.BaseNavigation, validLicenseCriteria, _profileDetails, _mvrTagDefinitionId), true).ConfigureAwait(true);

                if (!result.Success)
                {
                    await HandleNavigationErrorSituation(result.Exception);
                }
            }
            catch (Exception ex)
            {
                await HandleNavigationErrorSituation(ex);
            }
            await LoadingPageService.HideLoadingPageAsync();
        }
    }
}
