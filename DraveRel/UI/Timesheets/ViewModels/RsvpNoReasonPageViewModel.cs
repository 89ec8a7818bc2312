/*
 * Backs the page where the worker gives a reason for declining. The picker's index selects a label
 * from CancellationReasons, and ValidateReason shows the free-text entry for "Other" and enables
 * submit once any reason is picked. Submission maps the same index to a code. It shows the loading
 * page, sends the shift details, code and free text through the shift management controller, then
 * pushes the completion page. Any exception goes to the base handler, which hides the loading page
 * and shows an alert.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.Controllers;
using DraveRel.Core.Base;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Timesheets.Views;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using Xamarin.Forms;

namespace DraveRel.UI.Timesheets.ViewModels
{
    public class RsvpNoReasonPageViewModel : ShiftOverviewFlowBaseViewModel
    {
        private bool _isCancellationReasonValid = true;
        /// <summary>
        /// -1 means nothing is picked yet; ValidateReason keeps submit disabled until the index is
        /// 0 or more.
        /// </summary>
        private int _selectedCancellationReasonIndex = -1;
        private bool _otherReasonEntryIsVisible;
        private bool _submitButtonIsEnabled;

        private readonly IShiftManagementController _shiftManagementController;
        private readonly MyShiftDetails _shiftDetails;

        private IValidatableObject<string> _otherReason = new ValidatableObject<string>();

        /// <summary>
        /// Builds a new list on every read. Its order must match CancellationReasonsCodeMapping
        /// item by item, because one index reads both lists: index 4 shows "Childcare/Family
        /// issues" and sends "FamilyIssues".
        /// </summary>
        public IList<string> CancellationReasons => new List<string>
        {
            "Found a better job",
            "I don't want to work",
            "Personal emergency",
            "Transportation issues",
            "Childcare/Family issues",
            "Other"
        };

        private static IList<string> CancellationReasonsCodeMapping => new List<string>
        {
            "FoundBetterJob",
            "DontWantToWork",
            "PersonalEmergency",
            "TransportationIssues",
            "FamilyIssues",
            "Other"
        };

        public bool IsCancellationReasonValid
        {
            get => _isCancellationReasonValid;
            set => SetProperty(ref _isCancellationReasonValid, value);
        }
        
        public IValidatableObject<string> OtherReason
        {
            get => _otherReason;
            set => SetProperty(ref _otherReason, value);
        }

        public bool OtherReasonEntryIsVisible
        {
            get => _otherReasonEntryIsVisible;
            set => SetProperty(ref _otherReasonEntryIsVisible, value);
        }

        public int SelectedCancellationReasonIndex
        {
            get => _selectedCancellationReasonIndex;
            set => SetProperty(ref _selectedCancellationReasonIndex, value);
        }

        public bool SubmitButtonIsEnabled
        {
            get => _submitButtonIsEnabled;
            set => SetProperty(ref _submitButtonIsEnabled, value);
        }
        
        public ICommand SubmitReasonCommand => new Command(async () => await SubmitReasonAsync());
        
        public ICommand ValidateFieldCommand => new Command(ValidateReason);

        public RsvpNoReasonPageViewModel(
            INavigation navigation, 
            ICustomResourceManager resourceManager,
            ILoadingPageService loadingPageService,
            MyShiftDetails shiftDetails,
            IShiftManagementController shiftManagementController,
            IDialogService dialogService,
            ILoggingService loggingService,
            ISecureStorageController secureStorageController) :
            base(navigation, resourceManager, loadingPageService, dialogService, loggingService, secureStorageController)
        {
            _shiftDetails = shiftDetails ?? throw new ArgumentNullException(nameof(shiftDetails));
            _shiftManagementController = shiftManagementController ?? throw new ArgumentNullException(nameof(shiftManagementController));
        }
        
        private async Task SubmitReasonAsync()
        {
            try
            {
                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingText"), 0);
                
                // OtherReason.Value is sent whichever reason is picked, not only for "Other".
                await _shiftManagementController.RsvpNoAsync(
                    _shiftDetails,
                    CancellationReasonsCodeMapping[SelectedCancellationReasonIndex],
                    OtherReason.Value);
                
                // The completion page is pushed only after RsvpNoAsync finishes without throwing,
                // and the loading page is hidden only after that push.
                await Navigation.PushAsync(new RsvpCompletionPage());
                
                await LoadingPageService.HideLoadingPageAsync(0);
            }
            catch (Exception exception)
            {
                await HandleFailedNavigationAsync(exception);
            }
        }

        public void ValidateReason()
        {
            // "Other" is at index 5, so the entry shows only for that pick and hides again when
            // another reason is chosen.
            OtherReasonEntryIsVisible = SelectedCancellationReasonIndex == CancellationReasons.IndexOf("Other");
            IsCancellationReasonValid = SelectedCancellationReasonIndex >= 0;
            
            // Any real pick counts as valid here; the free text for "Other" is not checked before
            // submit is enabled.
            SubmitButtonIsEnabled =	SelectedCancellationReasonIndex >= 0;
        }
    }
}
