/*
 * Base view model for the I9 form pages. It holds the I9 controller, the loading-page service and
 * the edit-flow flags that subclasses read, and it supplies shared exit, back-navigation and
 * error-reporting steps. Subclasses override UpdatePickerIndexes and the two virtual navigation
 * methods, and they call the protected error handlers. Those handlers hide the loading page before
 * showing an alert and then report the exception to App Center crash tracking.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.Controller.Interfaces;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.JobOffers.Views;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.UI.Support;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    [Preserve(AllMembers = true)]
    public class I9BasePageViewModel : SupportFlyoutViewModel, II9BasePageViewModel
    {
        protected readonly ILoadingPageService LoadingPageService;
        /// <summary>
        /// Taken from the shared CustomResourceManager.Instance rather than injected; every alert
        /// text below is looked up through it by key.
        /// </summary>
        protected readonly ICustomResourceManager ResourceManager = CustomResourceManager.Instance;

        private bool _cameFromReviewEditPage;
        /// <summary>
        /// Starts true, so NavigateBackAsync pops the page unless a subclass or binding turns it
        /// off.
        /// </summary>
        private bool _hasBackButton = true;
        private bool _isEditFlow;

        /// <summary>
        /// Throws ArgumentNullException when loadingPageService or i9Controller is null. The same
        /// loading service is also handed to the base class.
        /// </summary>
        public I9BasePageViewModel(INavigation navigation, ILoadingPageService loadingPageService,
            IFlyoutPageService flyoutPageService, ISupportController supportController, II9Controller i9Controller) : base(
            flyoutPageService, loadingPageService, navigation, supportController, false)
        {
            LoadingPageService = loadingPageService ?? throw new ArgumentNullException(nameof(loadingPageService));
            I9Controller = i9Controller ?? throw new ArgumentNullException(nameof(i9Controller));
        }

        public II9Controller I9Controller { get; }

        /// <summary>
        /// A null command parameter is treated as true, so the exit asks for confirmation unless
        /// false is passed explicitly.
        /// </summary>
        public ICommand ExitCommand =>
            new Command<bool?>(async showWarning => await NavigateToOnboardingOverviewAsync(showWarning ?? true));

        public bool HasBackButton
        {
            get => _hasBackButton;
            set => SetProperty(ref _hasBackButton, value);
        }

        public ICommand BackButtonCommand => new Command(async () =>
        {
            await NavigateBackAsync();
        });

        public bool IsEditFlow
        {
            get => _isEditFlow;
            set => SetProperty(ref _isEditFlow, value);
        }

        public bool CameFromReviewEditPage
        {
            get => _cameFromReviewEditPage;
            set => SetProperty(ref _cameFromReviewEditPage, value);
        }

        /// <summary>
        /// Empty hook; subclasses override it to reload picker selections from their form data.
        /// </summary>
        public virtual void UpdatePickerIndexes()
        {
        }

        /// <summary>
        /// When showWarning is true and the user picks No, the method returns and the page stays.
        /// Otherwise navigation goes back to the CandidateJobCompliance page.
        /// </summary>
        protected virtual async Task NavigateToOnboardingOverviewAsync(bool showWarning)
        {
            if (showWarning)
            {
                var shouldExit = await AlertHelper.DisplayAlert(ResourceManager.GetString("I9ConfirmExitTitle"), ResourceManager.GetString("I9ConfirmExitMessage"), ResourceManager.GetString("Yes"), ResourceManager.GetString("No"));
                if (!shouldExit)
                {
                    return;
                }
            }
            
            await Navigation.GoBackToPageAsync(typeof(CandidateJobCompliance));
        }

        /// <summary>
        /// The title and message fall back to generic resource strings only when null. The
        /// exception is passed to the alert and then tracked.
        /// </summary>
        protected async Task HandleFailedNavigationAsync(Exception ex, string title = null, string message = null)
        {
            await LoadingPageService.HideLoadingPageAsync();
            await AlertHelper.DisplayAlert(title ?? ResourceManager.GetString("GenericErrorTitle"),
                message ?? ResourceManager.GetString("GenericNavigationErrorMessage"), ResourceManager.GetString("Ok"), ex);
            Crashes.TrackError(ex);
        }

        protected async Task HandleSubmissionErrorAsync(Exception ex, string errorMessage = null, System.Collections.Generic.IDictionary<string, string> parameters = null)
        {
            await LoadingPageService.HideLoadingPageAsync();
            // A null, empty or whitespace-only message is replaced by the generic saving error
            // text.
            errorMessage = string.IsNullOrWhiteSpace(errorMessage)
                ? ResourceManager.GetString("GenericSavingErrorMessage")
                : errorMessage;
            await AlertHelper.DisplayAlert(ResourceManager.GetString("GenericErrorTitle"),
                errorMessage, ResourceManager.GetString("Ok"), ex);
            Crashes.TrackError(ex, parameters);
        }

        /// <summary>
        /// Joins every error as "field: message" followed by a newline, so two errors give "a:
        /// x\nb: y\n" with a trailing newline. An empty list gives an empty string.
        /// </summary>
        protected string GetErrorMessage(System.Collections.Generic.IList<ValidationInput> validationErrors)
        {
            var first = "";
            foreach (var error in validationErrors)
            {
                first += $"{error.field}: {error.message}" + "\n";
            }

            return first;
        }

        protected virtual async Task NavigateBackAsync()
        {
            if (HasBackButton)
            {
                await Navigation.PopAsync();
            }
        }
    }
}
