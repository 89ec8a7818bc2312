using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.Controller.Interfaces;
using DraveRel.Converter.I9;
using DraveRel.Enums;
using DraveRel.Extensions;
using DraveRel.Helpers;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using DraveRel.UI.Profile.Views.I9;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    /// <summary>
    ///     Represents the state and operations of the <see cref="I9Section1ReviewEditPage" />.
    /// </summary>
    public class I9Section1ReviewEditPageViewModel : I9BasePageViewModel
    {
        #region Private Members

        /// <summary>
        /// Section1 is shared by reference with the edit pages, which receive this same instance
        /// when opened from here.
        /// </summary>
        private II9Section1ViewModel _section1;
        private readonly IWorkflowHelper _workflowHelper;
        private readonly ISettingsHelper _settingsHelper;

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets or sets the <see cref="II9Section1ViewModel" />.
        /// </summary>
        public II9Section1ViewModel Section1
        {
            get => _section1;
            // SetProperty raises a change notification so the bindings on the review page refresh
            // when a new instance is assigned.
            set => SetProperty(ref _section1, value);
        }

        /// <summary>
        ///     Gets the command for navigating to a section.
        /// </summary>
        public ICommand NavigateToSectionPageCommand => new Command<I9Section1SectionEnum>(async (section) => await NavigateToSectionPageAsync(section));

        /// <summary>
        ///     Gets the command for navigating to the next page in the form.
        /// </summary>
        public ICommand NextPageCommand => new Command(async () => await NavigateToNextPageAsync());

        #endregion

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="I9Section1ReviewEditPageViewModel" /> class.
        /// </summary>
        /// <param name="section1">The <see cref="II9Section1ViewModel" />.</param>
        /// <param name="i9Controller">The <see cref="II9Controller" />.</param>
        /// <param name="navigation">The <see cref="INavigation" />.</param>
        /// <param name="loadingPageService">The <see cref="ILoadingPageService" />.</param>
        /// <param name="flyoutPageService">The <see cref="IFlyoutPageService" />.</param>
        /// <param name="supportController">The <see cref="ISupportController" />.</param>
        /// <param name="workflowHelper">The <see cref="IWorkflowHelper" />.</param>
        /// <param name="settingsHelper">The <see cref="ISettingsHelper" />.</param>
        /// <param name="hasBackButton">Whether the page has a back button.</param>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="section1" /> is <c>null</c>.</exception>
        public I9Section1ReviewEditPageViewModel(II9Section1ViewModel section1,
                                                 II9Controller i9Controller,
                                                 INavigation navigation,
                                                 ILoadingPageService loadingPageService,
                                                 IFlyoutPageService flyoutPageService,
                                                 ISupportController supportController,
                                                 IWorkflowHelper workflowHelper,
                                                 ISettingsHelper settingsHelper,
                                                 bool hasBackButton)
                                               : base(navigation,
                                                      loadingPageService,
                                                      flyoutPageService,
                                                      supportController,
                                                      i9Controller)

        {
            // Validation.
            // ========================================================================
            _workflowHelper = workflowHelper ?? throw new ArgumentNullException(nameof(workflowHelper));
            // This dependency is needed only to look up the candidate ID when Section1 does not
            // already carry a non-negative one.
            _settingsHelper = settingsHelper ?? throw new ArgumentNullException(nameof(settingsHelper));
            // The same Section1 instance is later handed to the edit pages, so a null value is
            // rejected up front.
            Section1 = section1 ?? throw new ArgumentNullException(nameof(section1));
            HasBackButton = hasBackButton;
        }

        #endregion

        #region Private Methods

        /// <summary>
        ///     Navigates to the next page.
        /// </summary>
        /// <returns>A <see cref="Task" /> awaiting a result.</returns>
        private async Task NavigateToNextPageAsync()
        {
            // Show the saving page.
            // ========================================================================
            await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SavingText"));

            // Check whether the social security number is in its masked form.
            // ====================================================================================
            bool ssnCheck = new Regex(@"XXX-XX-(?!0000)\d{4}$").IsMatch(Section1.SocialSecurityNumber.Value);

            // Validate the entire Section 1 (forms).
            // ====================================================================================
            if (!Section1.Validate(ssnCheck))
            {
                // Hide the loading page.
                // ====================================================================================
                await LoadingPageService.HideLoadingPageAsync();

                // Handle the error.
                // ====================================================================================
                await HandleSubmissionErrorAsync(new Exception("Section 1 is not valid"));

                // Hide the loading page.
                // ====================================================================================
                await LoadingPageService.HideLoadingPageAsync();

                // Without this return, an invalid section would go on to be converted and
                // submitted.
                return;
            }

            // Form the result of the API call.
            // ========================================================================
            NavigationResult getSubmissionHistoryResult;

            // Every step from the candidate ID lookup to the server response shares this one
            // catch. A failure at any point therefore stops navigation and leaves the user on this
            // page.
            try
            {
                // A negative CandidateId means none has been set on the view model yet, so the
                // value stored in settings is used in its place. Zero and positive values are sent
                // as they are.
                if (Section1.CandidateId < 0)
                {
                    // Get the I9 candidateId (a.k.a. customerId) from settings
                    string candidateIdString = _settingsHelper.GetSettings("candidateId");

                    // An empty or whitespace setting is turned into an exception here so that it
                    // lands in the catch below and goes through the same submission error handling
                    // as a failed save.
                    if (string.IsNullOrWhiteSpace(candidateIdString))
                    {
                        throw new InvalidOperationException("Candidate ID is required but it has come back empty");
                    }
                    // Convert.ToInt32 throws a FormatException on non-numeric text and an
                    // OverflowException on values outside the Int32 range. Both are caught below
                    // and reported as submission errors.
                    Section1.CandidateId = Convert.ToInt32(candidateIdString);
                }

                // Convert Section1 View model to Section1 forms details.
                // ======================================================================================
                var formDetails = new I9Section1VmToI9VerificationFormDetailsConverter().Convert(Section1);

                // Add details to cache.
                // ======================================================================================
                await I9Controller.SaveSection1DetailsToCacheAsync(formDetails);

                // Check whether this use has an existing I9 form submission.
                // ========================================================================
                bool hasI9Submission = await GetHasI9SubmissionAsync();

                // Submit all the I9 details to the server as a draft.
                // ====================================================================================
                var response = await I9Controller.SubmitSection1DetailsAsync(formDetails, hasI9Submission);

                // Check that the form was valid and submitted OK.
                // ========================================================================
                if (!response.IsSuccess)
                {
                    // A response that was received but rejected is raised as an exception,
                    // carrying the server's validation errors as its message, so it is reported
                    // the same way as a thrown failure.
                    throw new Exception(GetErrorMessage(response.ValidationErrors));
                }
            }
            catch (Exception exception)
            {
                // Handle the submission error.
                // ========================================================================
                await HandleSubmissionErrorAsync(exception);
                // Returning here skips the step update and the push that follow. The next tutorial
                // page is only reached after the draft has been submitted successfully.
                return;
            }

            // Tell the server the I9 workflow has progressed.
            // ========================================================================
            await I9Controller.UpdateI9CurrentStepAsync(I9CurrentI9PageEnum.Section2_Tutorial1);

            // Navigate to the next page.
            // ========================================================================
            getSubmissionHistoryResult = await Navigation.PushAsync(new I9Section2Tutorial1Page());

            // Check whether the push was successful.
            // ========================================================================
            if (!getSubmissionHistoryResult.Success)
            {
                // Handle the failure.
                // ========================================================================
                await HandleFailedNavigationAsync(getSubmissionHistoryResult.Exception, null);
            }

            // The loading page is hidden whether or not the push succeeded, so a navigation
            // failure does not leave the saving overlay on screen.
            await LoadingPageService.HideLoadingPageAsync();
        }

        /// <summary>
        ///     Checks whether the current user already has an I9 Form submission.
        /// </summary>
        /// <returns>True if the current user already has an I9 Form submission; otherwise False.</returns>
        private async Task<bool> GetHasI9SubmissionAsync()
        {
            // Get the current history.
            // ========================================================================
            var response = await I9Controller.GetI9ApiHistoryAsync();

            // Any non-blank status in the history counts as an existing submission. A null or
            // whitespace status means there is none.
            return !string.IsNullOrWhiteSpace(response.Status);
        }

        /// <summary>
        ///     Navigates to the given section.
        /// </summary>
        /// <param name="section">The <see cref="I9Section1SectionEnum" />.</param>
        /// <returns>A <see cref="Task" /> awaiting a result.</returns>
        private async Task NavigateToSectionPageAsync(I9Section1SectionEnum section)
        {
            // The loading page is hidden after the switch even when the section value matches no
            // case and nothing navigates.
            await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingText"));

            // Only the three listed sections navigate. Any other enum value does nothing.
            switch (section)
            {
                case I9Section1SectionEnum.EmployeeInfo:
                    await NavigateToEmployeeInfoPageAsync();
                    break;
                case I9Section1SectionEnum.Attestation:
                    await NavigateToAttestationPageAsync();
                    break;
                case I9Section1SectionEnum.PreparerTranslator:
                    await NavigateToPreparerTranslatorPageAsync();
                    break;
            }

            // The loading page is hidden only after the target page has been reached.
            await LoadingPageService.HideLoadingPageAsync();
        }

        /// <summary>
        ///     Navigates to the <see cref="I9PreparerTranslatorPage" />.
        /// </summary>
        /// <returns>A <see cref="Task" /> awaiting a result.</returns>
        private async Task NavigateToPreparerTranslatorPageAsync()
        {
            // From the stack find the first page that matches the require
            // page text, or if there is none nav to that page.
            // ====================================================================================
            var page = Navigation.NavigationStack
                .FirstOrDefault(x => x.GetType() == typeof(I9PreparerTranslatorPage));

            if (page == null)
            {
                page = new I9PreparerTranslatorPage(Section1);
                // The missing page is inserted just below this review page, which is the top of
                // the stack. That lets GoBackToPageAsync below find it and pop back to it, rather
                // than pushing it as a new page on top.
                Navigation.InsertPageBefore(page, Navigation.NavigationStack.Last());
            }

            // The binding context is expected to implement II9PreparerTranslatorPageViewModel. If
            // it does not, no data is set and no navigation happens, although a newly created page
            // stays inserted in the stack.
            var pageBindingContext = page.BindingContext as II9PreparerTranslatorPageViewModel;

            if (pageBindingContext == null)
            {
                return;
            }

            // Set the data.
            // ====================================================================================
            pageBindingContext.Section1 = Section1;
            // This flag marks the page as having been opened from the review page.
            pageBindingContext.CameFromReviewEditPage = true;

            // Update the pickers.
            // ====================================================================================
            pageBindingContext.UpdatePickerIndexes();

            // Destination page found so go to it.
            // ====================================================================================
            await Navigation.GoBackToPageAsync(typeof(I9PreparerTranslatorPage));
        }

        /// <summary>
        ///     Navigates to the <see cref="I9CitizenshipAttestationPage" />.
        /// </summary>
        /// <returns>A <see cref="Task" /> awaiting a result.</returns>
        private async Task NavigateToAttestationPageAsync()
        {
            // From the stack find the first page that matches the require
            // page text, or if there is none nav to that page.
            // ====================================================================================
            var page = Navigation.NavigationStack
                .FirstOrDefault(x => x.GetType() == typeof(I9CitizenshipAttestationPage));

            if (page == null)
            {
                page = new I9CitizenshipAttestationPage(Section1);
                // This follows the same insert-below-top approach as the preparer page, so that
                // the attestation page can be reached by going back.
                Navigation.InsertPageBefore(page, Navigation.NavigationStack.Last());
            }

            // If the binding context does not implement the expected interface, the method returns
            // without navigating.
            var pageBindingContext = page.BindingContext as II9CitizenshipAttestationPageViewModel;

            if (pageBindingContext == null)
            {
                return;
            }

            // Set the data.
            // ====================================================================================
            pageBindingContext.Section1 = Section1;
            pageBindingContext.CameFromReviewEditPage = true;

            // Destination page found.
            // ====================================================================================
            await Navigation.GoBackToPageAsync(typeof(I9CitizenshipAttestationPage));

            // Update the pickers.
            // ====================================================================================
            pageBindingContext.UpdatePickerIndexes();
        }

        /// <summary>
        ///     Navigates to the <see cref="I9EmployeeInfoPage" />.
        /// </summary>
        /// <returns>A <see cref="Task" /> awaiting a result.</returns>
        private async Task NavigateToEmployeeInfoPageAsync()
        {
            // From the stack find the first page that matches the required page type, or if there is none, nav to that page.
            // ====================================================================================
            var page = Navigation.NavigationStack
                .FirstOrDefault(x => x.GetType() == typeof(I9EmployeeInfoPage));

            // Only the first matching page in the stack is reused. A page already in the stack
            // keeps its instance but gets this Section1 assigned below.
            if (page == null)
            {
                page = new I9EmployeeInfoPage(Section1);
                // Inserting below the review page means going back from this page lands on the
                // employee info page, with the review page removed from the top.
                Navigation.InsertPageBefore(page, Navigation.NavigationStack.Last());
            }

            var pageBindingContext = page.BindingContext as II9EmployeeInfoPageViewModel;

            // If the binding context has an unexpected type, the loading page is still hidden by
            // the caller and the user stays on the review page.
            if (pageBindingContext == null)
            {
                return;
            }

            // Set the data.
            // ====================================================================================
            pageBindingContext.Section1 = Section1;
            // This flag marks the page as having been opened from the review page.
            pageBindingContext.CameFromReviewEditPage = true;

            // Destination page found.
            // ====================================================================================
            await Navigation.GoBackToPageAsync(typeof(I9EmployeeInfoPage));

            // Update the pickers.
            // ====================================================================================
            pageBindingContext.UpdatePickerIndexes();
        }

        /// <summary>
        ///     Does nothing; back navigation is not handled on this page.
        /// </summary>
        /// <returns>A completed <see cref="Task" />.</returns>
        protected override Task NavigateBackAsync()
        {
            // Intentionally left empty!
            return Task.CompletedTask;
        }

        #endregion
    }
}
