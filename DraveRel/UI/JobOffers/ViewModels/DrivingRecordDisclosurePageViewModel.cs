/*
 * Backs the first disclosure step of the driving record flow and shows the first value of the
 * disclosure dictionary as its source. The next-step command pushes
 * DrivingRecordInvestigativeDisclosurePage and hands it the investigative disclosure and
 * authorization dictionaries plus the tag definition id unchanged, so later steps pick their own
 * first entries. Loading is shown before the push and hidden after it, whether the push succeeded,
 * returned a failed result or threw.
 */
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
    public class DrivingRecordDisclosurePageViewModel : V3BaseViewModel
    {
        /// <summary>
        /// Held only so it can be passed on to the next page. This view model reads nothing from
        /// it.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, string> _authorizationUrl;
        private readonly System.Collections.Generic.Dictionary<string, string> _investigativeDisclosureUrl;

        private string _disclosureSource;
        private string _investigativeDisclosureSource;
        private readonly Guid _mvrTagDefinitionId;
        public string DisclosureSource
        {
            get => _disclosureSource;
            set => SetProperty(ref _disclosureSource, value);
        }


        public ICommand NextStepCommand { get => new Command(async () => await NavigateToNextPageAsync()); }

        public DrivingRecordDisclosurePageViewModel(IFlyoutPageService flyoutPageService, ILoadingPageService loadingPageService, Xamarin.Forms.INavigation navigation, ISupportController supportController,
            System.Collections.Generic.Dictionary<string, string> disclosureUrl,
            System.Collections.Generic.Dictionary<string, string> investigativeDisclosureUrl,
            System.Collections.Generic.Dictionary<string, string> authorizationUrl, Guid mvrTagDefinitionId, bool hideCondensedOptions = false) : base(flyoutPageService, loadingPageService, navigation, supportController, hideCondensedOptions)
        {
            // An empty disclosure dictionary gives a null Value and throws. The other two
            // dictionaries are only checked for null, not for having entries.
            DisclosureSource = disclosureUrl.FirstOrDefault().Value ?? throw new ArgumentNullException(nameof(disclosureUrl));
            _authorizationUrl = authorizationUrl ?? throw new ArgumentNullException(nameof(authorizationUrl));
            _investigativeDisclosureUrl = investigativeDisclosureUrl ?? throw new ArgumentException(nameof(investigativeDisclosureUrl));
            _mvrTagDefinitionId = mvrTagDefinitionId;
        }

        private async Task NavigateToNextPageAsync()
        {
            await LoadingPageService.ShowLoadingPageAsync(IoC.AppDataDictionaryPageService.GetString(AppDataKeyEnum.LoadingText));
            try
            {
                var result = await Navigation.PushAsync(new DrivingRecordInvestigativeDisclosurePage(Navigation.BaseNavigation, _investigativeDisclosureUrl, _authorizationUrl, _mvrTagDefinitionId), true).ConfigureAwait(true);
                // PushAsync can report a failure through its result instead of throwing, so both
                // paths reach HandleNavigationErrorSituation.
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
