/*
 * Backs the investigative disclosure step, which sits between the disclosure and authorization
 * pages. Its source is the first value of the investigative disclosure dictionary. The next-step
 * command pushes DrivingRecordAuthorizationPage with the authorization dictionary, the tag
 * definition id and the profile details read from the ProfileService singleton when the command
 * runs. Errors from the push, thrown or returned, go to HandleNavigationErrorSituation before the
 * loading page is hidden.
 */
using DraveRel.Candidate.Business;
using DraveRel.Controller.Interfaces;
using DraveRel.Extensions;
using DraveRel.Models.Enums;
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
    public class DrivingRecordInvestigativeDisclosurePageViewModel : V3BaseViewModel
    {
        private readonly System.Collections.Generic.Dictionary<string, string> _authorizationUrl;

        private string _investigativeDisclosureSource;
        private readonly Guid _mvrTagDefinitionId;
        public ICommand NextStepCommand { get => new Command(async () => await NavigateToNextPageAsync()); }

        public string InvestigativeDisclosureSource
        {
            get => _investigativeDisclosureSource;
            set => SetProperty(ref _investigativeDisclosureSource, value);
        }

        public DrivingRecordInvestigativeDisclosurePageViewModel(IFlyoutPageService flyoutPageService, ILoadingPageService loadingPageService, Xamarin.Forms.INavigation navigation, ISupportController supportController, System.Collections.Generic.Dictionary<string, string> investigativeDisclosureUrl, System.Collections.Generic.Dictionary<string, string> authorizationUrl, Guid mvrTagDefinitionId, bool hideCondensedOptions = false) : base(flyoutPageService, loadingPageService, navigation, supportController, hideCondensedOptions)
        {
            // Only the first entry's value becomes the source. An empty dictionary throws because
            // that Value is null.
            InvestigativeDisclosureSource = investigativeDisclosureUrl.FirstOrDefault().Value ?? throw new ArgumentNullException(nameof(investigativeDisclosureUrl));
            _authorizationUrl = authorizationUrl ?? throw new ArgumentNullException(nameof(authorizationUrl));
            _mvrTagDefinitionId = mvrTagDefinitionId;
        }

        private async Task NavigateToNextPageAsync()
        {
            await LoadingPageService.ShowLoadingPageAsync(IoC.AppDataDictionaryPageService.GetString(AppDataKeyEnum.LoadingText));
            try
            {
                // Read when the command runs rather than in the constructor, so the authorization
                // step gets the details the singleton holds at that moment.
                var profileDetails = ProfileService.Instance().ProfileDetails;
                var result = await Navigation.PushAsync(new DrivingRecordAuthorizationPage(Navigation.BaseNavigation, _authorizationUrl, profileDetails, _mvrTagDefinitionId), true).ConfigureAwait(true);
                if (!result.Success)
                {
                    await HandleNavigationErrorSituation(result.Exception);
                }
            }
            catch (Exception ex)
            {
                await HandleNavigationErrorSituation(ex);
            }
            // Runs after either branch, so the loading page shown at the start is dismissed unless
            // HandleNavigationErrorSituation itself throws.
            await LoadingPageService.HideLoadingPageAsync();
        }
    }
}
