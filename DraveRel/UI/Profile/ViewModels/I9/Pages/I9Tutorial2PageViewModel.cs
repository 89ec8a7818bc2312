/*
 * Advances from the second tutorial to an empty Employee Info form. The Section1_EmployeeInfo step
 * is recorded first, then a new Section 1 view model is pushed with edit mode false, all behind a
 * loading page.
 */
using DraveRel.Controller.Interfaces;
using DraveRel.Enums;
using DraveRel.Extensions;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.UI.Profile.Views.I9;
using DraveRel.UI.Support;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    public class I9Tutorial2PageViewModel : I9BasePageViewModel, II9Tutorial2PageViewModel
    {
        #region Fields

        private readonly INavigation _navigation;

        #endregion

        #region Public Properties

        public ICommand NextPageCommand => new Command(async () => await NavigateToNextPageAsync());

        #endregion

        #region Constructors

        public I9Tutorial2PageViewModel(INavigation navigation, ILoadingPageService loadingPageService, IFlyoutPageService flyoutPageService, ISupportController supportController, II9Controller i9Controller) : base(navigation, loadingPageService, flyoutPageService, supportController, i9Controller)
        {
            _navigation = navigation ?? throw new ArgumentNullException(nameof(navigation));
        }

        #endregion

        #region Private Methods

        private async Task NavigateToNextPageAsync()
        {
            await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingText"), MasterDetailPageNavigationEnum.Support);
            await I9Controller.UpdateI9CurrentStepAsync(I9CurrentI9PageEnum.Section1_EmployeeInfo);
            // The push result is not inspected, so the loading page is hidden below whether or not
            // navigation succeeded.
            await _navigation.PushAsync(new I9EmployeeInfoPage(new I9Section1ViewModel(), false));
            await LoadingPageService.HideLoadingPageAsync(MasterDetailPageNavigationEnum.Support);
        }

        #endregion

    }
}
