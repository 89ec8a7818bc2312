/*
 * Drives the page shown when clocking out would skip an owed meal break. The user can either go
 * and record the break or skip it and carry on clocking out. The constructor captures the
 * clock-out inputs (time, location, tips and mismatch flags), and they are passed along unchanged.
 * Skipping first applies the new meal-break statuses through the shift controller. It then goes to
 * a time-mismatch page, a location-mismatch page, or submits the clock-out directly, in that order
 * of priority.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using DraveRel.Controllers;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Timesheets.Views;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.UI.Timesheets.ViewModels
{
    public class SkipOrWaiveMealBreakPageViewModel : ShiftOverviewFlowBaseViewModel
    {
        #region private members

        /// <summary>
        /// These flags and the clock-out values below are used only by the skip path, which
        /// forwards them to whichever page or controller call finishes the clock-out.
        /// </summary>
        private readonly bool _hasClockOutLocationMismatch;

        private readonly bool _hasClockOutTimeMismatch;

        private readonly bool _hasDeniedLocationPermissions;

        private readonly DateTime _clockOutDateTime;

        private readonly float _cashTipsNumberValue;

        private readonly IShiftManagementController _shiftManagementController;

        private readonly Location _clockOutLocation;

        private readonly MyShiftDetails _shiftDetails;

        private string _descriptionText;

        /// <summary>
        /// Break statuses applied to the shift only when the user skips. The take-break path does
        /// not use them.
        /// </summary>
        private readonly List<ShiftBreakDetail> _newCaMealBreakDetails;

        #endregion


        #region public members

        public string DescriptionText
        {
            get => _descriptionText;
            set => SetProperty(ref _descriptionText, value);
        }

        public ICommand BypassBreakCommand => new Command(async () => await SkipAndClockOutAsync());

        public ICommand TakeBreakCommand => new Command(async () => await NavigateToMealBreakPageAsync());

        #endregion

        /// <summary>
        /// Only the controller, the shift details and the new break list are null-checked.
        /// shiftDuration is used only to build DescriptionText here.
        /// </summary>
        public SkipOrWaiveMealBreakPageViewModel(
            INavigation navigation,
            ICustomResourceManager resourceManager,
            ILoadingPageService loadingPageService,
            IDialogService dialogService,
            ILoggingService loggingService,
            ISecureStorageController secureStorageController,
            IShiftManagementController shiftManagementController,
            TimeSpan shiftDuration,
            MyShiftDetails shiftDetails,
            List<ShiftBreakDetail> newCaMealBreakDetails,
            bool hasClockOutLocationMismatch,
            bool hasClockOutTimeMismatch,
            float cashTipsNumberValue,
            DateTime clockOutDateTime,
            Location clockOutLocation,
            bool hasDeniedLocationPermissions) : base(navigation, resourceManager, loadingPageService,
            dialogService, loggingService, secureStorageController)
        {
            _shiftManagementController = shiftManagementController ?? throw new ArgumentNullException(nameof(shiftManagementController));

            _shiftDetails = shiftDetails ?? throw new ArgumentNullException(nameof(shiftDetails));

            _newCaMealBreakDetails = newCaMealBreakDetails ?? throw new ArgumentNullException(nameof(newCaMealBreakDetails));

            _hasClockOutLocationMismatch = hasClockOutLocationMismatch;

            _hasClockOutTimeMismatch = hasClockOutTimeMismatch;
            
            _cashTipsNumberValue = cashTipsNumberValue;
            
            _clockOutDateTime = clockOutDateTime;
            
            _clockOutLocation = clockOutLocation;

            _hasDeniedLocationPermissions = hasDeniedLocationPermissions;

            // The two pieces join with no space before "hr", so 6h 20m with a 30-minute planned
            // break reads "Because you worked 6hr 20m, you're entitled to a 30 min break".
            DescriptionText = $"Because you worked {shiftDuration.Hours}" +
                              $"hr {shiftDuration.Minutes}m, you're entitled to a {GetBreakDurationText()} break";
        }

        /// <summary>
        /// Takes the first meal break in list order, which is not sorted here, and returns its
        /// planned length in whole minutes, truncated. A planned 12:00 to 12:30 break gives "30
        /// min". With no meal break it returns the generic word "meal".
        /// </summary>
        private string GetBreakDurationText()
        {
            var taken = _shiftDetails.BreakDetails.FirstOrDefault(x => x.BreakCategory == BreakType.MealBreak);

            if (taken == null)
                return "meal";

            var length = taken.PlannedBreakEndTime - taken.PlannedBreakStartTime;

            return $"{(int)length.TotalMinutes} min";
        }

        private async System.Threading.Tasks.Task NavigateToMealBreakPageAsync()
        {
            try
            {
                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingText"));

                // Sorting by planned start makes the earliest meal break the primary one.
                var mealBreakDetails = _shiftDetails.BreakDetails
                    .Where(x => x.BreakCategory == BreakType.MealBreak)
                    .OrderBy(x => x.PlannedBreakStartTime)
                    .ToList();

                if (!mealBreakDetails.Any())
                {
                    // This throw, like the later one, is caught below and passed to
                    // HandleFailedNavigationAsync, so no page is pushed.
                    throw new InvalidOperationException(
                        "Expected to find meal breaks on shift details but did not");
                }

                var primaryMealBreak = mealBreakDetails.First();
                // At most two meal breaks are considered, and any third or later one is ignored.
                // With a single break, the secondary is null.
                var secondaryMealBreak = mealBreakDetails.Count > 1 ? mealBreakDetails[1] : null;

                var primaryBreakStatus = GetMealBreakCurrentStatus(primaryMealBreak);
                var secondaryBreakStatus = GetMealBreakCurrentStatus(secondaryMealBreak);

                ShiftBreakDetail targetBreak = null;

                // The primary break is preferred. The secondary break is used only when the
                // primary is no longer in the NotTaken status.
                if (primaryBreakStatus == CurrentCaliforniaMealBreakStatusEnum.NotTaken)
                {
                    targetBreak = primaryMealBreak;
                }
                else if (secondaryBreakStatus == CurrentCaliforniaMealBreakStatusEnum.NotTaken)
                {
                    targetBreak = secondaryMealBreak;
                }

                if (targetBreak == null)
                {
                    throw new InvalidOperationException("Expected to have a meal break that has not been taken but was not presented with any");
                }

                var currentBreakIndex = mealBreakDetails.IndexOf(targetBreak);
                // True only when the target is not the earliest break. For example, if the first
                // break is taken, the target's index is 1 and the second-break tile type is used.
                // If the first break is not taken, the index is 0 and the plain meal-break tile is
                // used even when two breaks exist.
                var hasMultipleBreaks = mealBreakDetails.Count > 1 && currentBreakIndex > 0;

                var shiftOverviewTileDetails = new ShiftOverviewTileDetailsModel
                {
                    Id = targetBreak.BreakId,
                    PlannedActionStartTime = targetBreak.PlannedBreakStartTime,
                    PlannedActionEndTime = targetBreak.PlannedBreakEndTime,
                    IsPaidMealBreak = _shiftDetails.AreMealBreaksPaid,
                    PlannedBreakDuration = _shiftDetails.PlannedBreakDuration,
                    TileType = hasMultipleBreaks
                        ? Controls.ShiftOverviewTile.TileTypeEnum.MealBreak2
                        : Controls.ShiftOverviewTile.TileTypeEnum.MealBreak,
                    OriginalDetails = new JobTrackerTemplateBaseModel
                    {
                        ActionType = YouTrackerActionType.Break,
                        BreakId = targetBreak.BreakId,
                        TrackerStatus = YouTrackerStatus.InProgress
                    }
                };

                // A break that already has an actual start is treated as in progress. Its start is
                // carried onto the tile and the user goes to pick an end time; otherwise the user
                // picks a start time.
                if (targetBreak.ActualBreakStartTime != default)
                {
                    shiftOverviewTileDetails.ActualActionStartTime = targetBreak.ActualBreakStartTime;

                    await Navigation.PushAsync(new MealBreakEndTimeSelectionPage(Navigation, shiftOverviewTileDetails,
                        _shiftDetails));
                }
                else
                {
                    await Navigation.PushAsync(new MealBreakStartTimeSelectionPage(Navigation, shiftOverviewTileDetails,
                        _shiftDetails));
                }

                // The loading page is hidden here only after a push succeeds. On an exception this
                // call is skipped and the error goes to the catch handler.
                await LoadingPageService.HideLoadingPageAsync();
            }
            catch (Exception ex)
            {
                await HandleFailedNavigationAsync(ex);
            }
        }

        private async System.Threading.Tasks.Task SkipAndClockOutAsync()
        {
            try
            {
                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingText"));

                // Every later step uses these updated details rather than the original
                // _shiftDetails, so the skipped break statuses travel with the clock-out.
                var newShiftDetails =
                    _shiftManagementController.UpdateShiftDetailsWithNewCaMealBreakStatuses(_shiftDetails,
                        _newCaMealBreakDetails);

                // A time mismatch takes priority. The location mismatch flag is passed to that
                // page rather than being handled here.
                if (_hasClockOutTimeMismatch)
                {
                    await Navigation.PushAsync(new ClockOutTimeMismatchPage(
                        Navigation,
                        newShiftDetails,
                        _cashTipsNumberValue,
                        _clockOutDateTime,
                        _hasClockOutLocationMismatch,
                        _clockOutLocation));
                    
                    await LoadingPageService.HideLoadingPageAsync();
                    
                    return;
                }

                if (_hasClockOutLocationMismatch)
                {
                    // The reason separates a user who denied location permission from one who was
                    // too far away.
                    var mismatchReason = _hasDeniedLocationPermissions ? Enums.LocationMismatchReasonEnum.DeniedLocationPermissions
                        : Enums.LocationMismatchReasonEnum.NotWithinMaxDistance;

                    await Navigation.PushAsync(new ClockOutLocationMismatchPage(
                        Navigation,
                        mismatchReason,
                        newShiftDetails,
                        _cashTipsNumberValue,
                        _clockOutDateTime,
                        _clockOutLocation));

                    await LoadingPageService.HideLoadingPageAsync();

                    return;
                }
                
                // Showing the loading page again switches its message to the submitting text
                // before the clock-out call.
                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingCheckOut"));
                
                // The clock-out is submitted here only when neither mismatch applies. The success
                // page is pushed only after this call returns, so a failure goes straight to the
                // catch handler.
                await _shiftManagementController.ClockOutAsync(
                    newShiftDetails,
                    _cashTipsNumberValue,
                    _clockOutDateTime,
                    _clockOutLocation);

                await Navigation.PushAsync(new ClockOutSuccessPage(Navigation, newShiftDetails));

                await LoadingPageService.HideLoadingPageAsync();
            }
            catch (Exception ex)
            {
                await HandleFailedNavigationAsync(ex);
            }
        }
    }
}
