/*
 * View model base that turns the back command into a navigation pop gated by the HasBackButton
 * flag, and gives subclasses a shared error path for failed navigation. Both steps are virtual, so
 * derived view models can replace them.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;
using DraveRel.Controller.Interfaces;
using DraveRel.Core;
using DraveRel.Helpers;
using DraveRel.Services;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Support;
using DraveRel.Utilities;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    public class V3BaseViewModel : SupportFlyoutViewModel, IV3BasePageViewModel
    {
        private bool _hasBackButton = true;

        /// <summary>
        /// Each read builds a new Command, and the new modifier hides the base class's member of
        /// the same name.
        /// </summary>
        public new ICommand BackButtonCommand =>
            new Command(async () =>
            {
                await NavigateBackAsync();
            });

        public bool HasBackButton
        {
            get => _hasBackButton;
            set => SetProperty(ref _hasBackButton, value);
        }


        public V3BaseViewModel(IFlyoutPageService flyoutPageService, ILoadingPageService loadingPageService,
            INavigation navigation, ISupportController supportController, bool hideCondensedOptions = false)
            : base(flyoutPageService, loadingPageService, navigation, supportController, hideCondensedOptions)
        {
        }

        protected virtual async Task NavigateBackAsync()
        {
            // With HasBackButton false a back request does nothing, so the page stays put.
            if (HasBackButton)
            {
                await Navigation.PopAsync();
            }
        }

        protected virtual async Task HandleNavigationErrorSituation(Exception exception)
        {
            // The loading page is hidden first so the overlay is gone before the error alert
            // appears.
            await LoadingPageService.HideLoadingPageAsync();
            Logger.Log("Navigation Error", exception);
            await AlertHelper.DisplayAlert(Localize.GetString("GenericErrorTitle"),
                Localize.GetString("GenericNavigationErrorMessage"), Localize.GetString("Ok"), exception);
        }
    }
}
