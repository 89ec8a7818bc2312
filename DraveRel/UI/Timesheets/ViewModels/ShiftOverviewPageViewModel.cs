/*
 * Builds the tiles for one shift's overview page and sends taps on them to the next page. The
 * constructor turns each job tracker item of the shift into a tile model. Each tile gets a state
 * (Enabled, Complete, Disabled or Unknown) from the tracker status, the clock-in and clock-out
 * times, the RSVP window and, at California venues, the order in which meal breaks are taken. Most
 * helpers are static and use only their arguments; the meal break ones are instance methods
 * because the status check can log. A tap works only on an Enabled tile while no earlier tap is
 * still navigating, and the same instance also opens the chat list and a venue map.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.UI.Chat.Views;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Services.Interfaces;
using static DraveRel.UI.Controls.ShiftOverviewTile;
using DraveRel.UI.Timesheets.Views;
using Xamarin.Forms;

using Core.Base;

namespace DraveRel.UI.Timesheets.ViewModels
{
    public class ShiftOverviewPageViewModel : BaseViewModel
    {
        bool _hasUnreadChats;
        /// <summary>
        /// Set while a tile tap is navigating, so that further taps are ignored until that
        /// navigation finishes or fails.
        /// </summary>
        bool _isBusy;
        readonly IDialogService _dialogService;
        readonly ILoggingService _loggingService;
        /// <summary>
        /// The shift that every tile, tap and map request in this instance works on; it is set once
        /// in the constructor.
        /// </summary>
        readonly MyShiftDetails _shiftDetails;
        string _shiftDate;
        List<ShiftOverviewTileDetailsModel> _shiftOverviewTilesItemsSource = new List<ShiftOverviewTileDetailsModel>();

        public bool HasUnreadChats { get => _hasUnreadChats; set => SetProperty(ref _hasUnreadChats, value); }

        /// <summary>
        /// Each read of this property creates a new Command that wraps the same method.
        /// </summary>
        public ICommand OpenChatCommand => new Command(async () => await OpenChatAsync());

        public ICommand OpenNavigationAppCommand => new Command(async () => await OpenNavigationAppAsync());

        public string ShiftDate { get => _shiftDate; set => SetProperty(ref _shiftDate, value); }

        public List<ShiftOverviewTileDetailsModel> ShiftOverviewTilesItemsSource { get => _shiftOverviewTilesItemsSource; set => SetProperty(ref _shiftOverviewTilesItemsSource, value); }

        public ICommand TileTappedCommand =>
            new Command<ShiftOverviewTileDetailsModel>(async tileDetails => await HandleTileTappedAsync(tileDetails));

        public ShiftOverviewPageViewModel(
            MyShiftDetails shiftDetails,
            INavigation navigation,
            IChatService chatService,
            IDialogService dialogService,
            ILoggingService loggingService)
        {
            _shiftDetails = shiftDetails ?? throw new ArgumentNullException(nameof(shiftDetails));
            _dialogService = dialogService ?? throw new ArgumentNullException(nameof(dialogService));
            _loggingService = loggingService ?? throw new ArgumentNullException(nameof(loggingService));
            Navigation = navigation ?? throw new ArgumentNullException(nameof(navigation));
            // The chat service is used only once, below, to read the unread count, and is not kept
            // after construction.
            if (chatService == null)
            {
                throw new ArgumentNullException(nameof(chatService));
            }

            // "d" formats the date with the current culture's short date pattern.
            ShiftDate = _shiftDetails.Date.ToString("d");
            // Tiles are built once, here, from the shift passed in; nothing in this class rebuilds
            // them later.
            ShiftOverviewTilesItemsSource = GetShiftOverviewTileDetails(_shiftDetails);

            // Any unread message anywhere in the chat service sets the flag, not only messages
            // about this shift.
            HasUnreadChats = chatService.GetTotalUnreadMessageCount() > 0;
        }

        /// <summary>
        /// Maps the API status to a tile state. Locked and Disabled both become Disabled, and a
        /// null status or any other value becomes Unknown.
        /// </summary>
        public static ShiftOverviewTileStateEnum ConvertToShiftOverviewTileStateEnum(YouTrackerStatus? trackerStatus)
        {
            if (trackerStatus != null)
            {
                switch (trackerStatus.Value)
                {
                    case YouTrackerStatus.Enabled:
                        return ShiftOverviewTileStateEnum.Enabled;

                    case YouTrackerStatus.Complete:
                        return ShiftOverviewTileStateEnum.Complete;

                    case YouTrackerStatus.Locked:
                    case YouTrackerStatus.Disabled:
                        return ShiftOverviewTileStateEnum.Disabled;
                }
            }

            return ShiftOverviewTileStateEnum.Unknown;
        }

        /// <summary>
        /// The break tile is disabled without break details, before clock in or after clock out.
        /// At California venues it is disabled while an earlier meal break is not ended
        /// or a later meal break has already started.
        /// Defaults to enabled
        /// </summary>
        public static ShiftOverviewTileStateEnum GetBreakTileState(MyShiftDetails shiftDetails, ShiftBreakDetail breakDetails)
        {
            // A check-in or check-out time still equal to default(DateTime) is treated as not yet
            // recorded.
            bool IsClockedIn = shiftDetails.ActualCheckInTime != default(DateTime);
            bool ClockedOut = shiftDetails.ActualCheckOutTime != default(DateTime);

            // A missing break, a shift not yet clocked in or a shift already clocked out all end
            // here, at any venue.
            if (breakDetails == null || !IsClockedIn || ClockedOut)
            {
                return ShiftOverviewTileStateEnum.Disabled;
            }

            bool IscaliforniaVenue = VenueHelper.IsCaliforniaVenue(shiftDetails.VenueAddress);

            if (!IscaliforniaVenue)
            {
                return ShiftOverviewTileStateEnum.Enabled;
            }

            // The ordering does not change the Any checks below. A null list becomes empty, so
            // neither rule fires and the tile is enabled.
            var breakDetail = shiftDetails.BreakDetails?.OrderBy(x => x.PlannedBreakStartTime).ToList();
            if (breakDetail == null)
            {
                breakDetail = new List<ShiftBreakDetail>();
            }

            List<ShiftBreakDetail> mealbreakDetail = breakDetail;
            // Example: a meal break planned 12:00–12:30 with no actual end disables a rest break
            // planned for 14:00, because 12:30 <= 14:00.
            if (mealbreakDetail.Where(x => x.BreakCategory == BreakType.Meal && x.PlannedBreakEndTime <= breakDetails.PlannedBreakStartTime).ToList().Where(x => x.ActualBreakEndTime == default(DateTime)).ToList().Any())
            {
                return ShiftOverviewTileStateEnum.Disabled;
            }

            // Example: for a rest break planned at 10:00, a meal break planned at 12:00 that has
            // an actual start already recorded disables it. Breaks planned at exactly 10:00 are
            // not counted, because the comparison is strict.
            if (mealbreakDetail.Where(x => x.BreakCategory == BreakType.Meal && x.PlannedBreakStartTime > breakDetails.PlannedBreakStartTime).ToList().Where(x => x.ActualBreakStartTime != default(DateTime)).ToList().Any())
            {
                return ShiftOverviewTileStateEnum.Disabled;
            }
            else
            {
                return ShiftOverviewTileStateEnum.Enabled;
            }
        }

        public static ShiftOverviewTileDetailsModel GetClockInDetails(JobTrackerTemplateBaseModel jobTrackerItem, MyShiftDetails shiftDetails)
        {
            ShiftOverviewTileStateEnum tileState;
            // Example: with check-in planned at 09:00, the RSVP window is past from 08:45 on. From
            // then, a clock-in tile that is not Complete is forced to Enabled, whatever the API
            // says.
            if (!IsNowPastRsvpWindow(shiftDetails) || jobTrackerItem.TrackerStatus == YouTrackerStatus.Complete)
            {
                tileState = ConvertToShiftOverviewTileStateEnum(jobTrackerItem.TrackerStatus);
            }
            else
            {
                tileState = ConvertToShiftOverviewTileStateEnum(YouTrackerStatus.Enabled);
            }

            return new ShiftOverviewTileDetailsModel
            {
                TileType = TileTypeEnum.CheckIn,
                PlannedActionStartTime = shiftDetails.PlannedCheckInTime.ToNullableDate(),
                ActualActionStartTime = shiftDetails.ActualCheckInTime.ToNullableDate(),
                TileState = tileState,
                OriginalDetails = jobTrackerItem
            };
        }

        /// <summary>
        /// Clock-out uses the API status as it comes, with no time window or clock-in check
        /// applied.
        /// </summary>
        public static ShiftOverviewTileDetailsModel GetClockOutDetails(JobTrackerTemplateBaseModel jobTrackerItem, MyShiftDetails shiftDetails) =>
            new ShiftOverviewTileDetailsModel
            {
                TileType = TileTypeEnum.CheckOut,
                PlannedActionStartTime = shiftDetails.PlannedCheckOutTime.ToNullableDate(),
                ActualActionStartTime = shiftDetails.ActualCheckOutTime.ToNullableDate(),
                TileState = ConvertToShiftOverviewTileStateEnum(jobTrackerItem.TrackerStatus),
                OriginalDetails = jobTrackerItem
            };

        /// <summary>
        /// Returns null if either time is missing. The cast drops any fraction, so 29.9 minutes
        /// gives 29, and an end before the start gives a negative count.
        /// </summary>
        public static int? GetDurationInMinutes(DateTime? startTime, DateTime? endTime)
        {
            if (!startTime.HasValue || !endTime.HasValue)
            {
                return null;
            }
            return (int)(endTime.Value - startTime.Value).TotalMinutes;
        }

        public ShiftOverviewTileDetailsModel GetMealBreakDetails(JobTrackerTemplateBaseModel jobTrackerItem, MyShiftDetails shiftDetails)
        {
            // Finds the break with the same id as the tracker item. If it is missing, every time
            // below is null and the duration falls back to -1.
            var breakDetails = shiftDetails.BreakDetails?.FirstOrDefault(x => x.BreakId == jobTrackerItem.BreakId);
            var isCaliforniaMealBreak = VenueHelper.IsCaliforniaVenue(shiftDetails.VenueAddress);
            var isClockedIn = shiftDetails.ActualCheckInTime != default(DateTime);
            var isClockedOut = shiftDetails.ActualCheckOutTime != default(DateTime);
            var plannedTime = breakDetails?.PlannedBreakStartTime.ToNullableDate();
            var actualTime = breakDetails?.ActualBreakStartTime.ToNullableDate();
            var plannedEndTime = breakDetails?.PlannedBreakEndTime.ToNullableDate();
            var actualEndTime = breakDetails?.ActualBreakEndTime.ToNullableDate();
            // The break counts as complete only when both an actual start and an actual end come
            // back from ToNullableDate.
            var mealBreakComplete = actualTime.HasValue && actualEndTime.HasValue;

            // The state is worked out before the tile is built so that a completed break reads
            // Complete, whatever the API status is.
            var tileState = GetMealBreakTileStatus(jobTrackerItem.TrackerStatus, shiftDetails, breakDetails, isClockedIn, isClockedOut, mealBreakComplete, isCaliforniaMealBreak);
            var duration = GetDurationInMinutes(plannedTime, plannedEndTime);

            // Once the break has started, the planned end moves to the actual start plus the
            // planned length. Example: planned 12:00–12:30 and started 12:10 gives 12:40. Before
            // that, the original planned end is shown.
            var details = new ShiftOverviewTileDetailsModel
            {
                TileType = isCaliforniaMealBreak ? TileTypeEnum.CaliforniaMealBreak : TileTypeEnum.MealBreak,
                PlannedActionStartTime = plannedTime,
                ActualActionStartTime = actualTime,
                PlannedActionEndTime = actualTime == null ? plannedEndTime : actualTime.GetValueOrDefault().AddMinutes(duration.GetValueOrDefault()),
                ActualActionEndTime = actualEndTime,
                TileState = tileState,
                IsPaidMealBreak = shiftDetails.AreMealBreaksPaid,
                PlannedBreakDuration = duration ?? -1,
                Id = jobTrackerItem.BreakId,
                OriginalDetails = jobTrackerItem,
            };
            return details;
        }

        /// <summary>
        /// The checks run in a fixed order: not clocked in gives Disabled, a completed break gives
        /// Complete, and an API Complete without local completion gives Enabled. After that, during
        /// the shift, the California rules apply, and once the shift is clocked out the API state
        /// is returned.
        /// </summary>
        public ShiftOverviewTileStateEnum GetMealBreakTileStatus(YouTrackerStatus statusFromApi, MyShiftDetails shiftDetails, ShiftBreakDetail breakDetails, bool isClockedIn, bool isClockedOut, bool mealBreakComplete, bool isCaliforniaMealBreak)
        {
            if (!isClockedIn)
            {
                return ShiftOverviewTileStateEnum.Disabled;
            }
            if (mealBreakComplete)
            {
                return ShiftOverviewTileStateEnum.Complete;
            }

            // Converted only here, after the clock-in and completion checks, so those two always
            // win over the API status.
            var apiState = ConvertToShiftOverviewTileStateEnum(statusFromApi);

            if (apiState == ShiftOverviewTileStateEnum.Complete && !mealBreakComplete)
            {
                return ShiftOverviewTileStateEnum.Enabled;
            }
            if (isClockedIn && !isClockedOut)
            {
                if (!isCaliforniaMealBreak)
                {
                    return ShiftOverviewTileStateEnum.Enabled;
                }
                // With zero or one meal break there is nothing to wait on. A null BreakDetails list
                // is treated as having no meal breaks.
                if (shiftDetails.BreakDetails == null || shiftDetails.BreakDetails.Where(x => x.BreakCategory == BreakType.Meal).ToList().Count <= 1)
                {
                    return ShiftOverviewTileStateEnum.Enabled;
                }
                else
                {
                    // Meal breaks are ranked by planned end, so "previous" below means the meal
                    // break that is planned to end just before this one.
                    var mealbreakdetails = shiftDetails.BreakDetails.Where(x => x.BreakCategory == BreakType.Meal).OrderBy(x => x.PlannedBreakEndTime).ToList();

                    // A new instance is used when no matching id is found, so IndexOf always gets
                    // a non-null argument.
                    var foundMealBreak = mealbreakdetails.FirstOrDefault(x => x.BreakId == breakDetails?.BreakId) ?? new ShiftBreakDetail();
                    var foundMealBreakIndex = mealbreakdetails.IndexOf(foundMealBreak);

                    // The first meal break in the ranking has nothing before it, so it is enabled.
                    // A -1 index is logged and also enabled.
                    if (foundMealBreakIndex <= 0)
                    {
                        if (foundMealBreakIndex < 0)
                        {
                            _loggingService.Log("Get meal break details", "Unable to determine whether meal break should be enabled or not. Unable to find current meal break");
                        }
                        return ShiftOverviewTileStateEnum.Enabled;
                    }

                    // Example: with meal breaks ending at 12:30 and 16:30, the second one stays
                    // Disabled until the first has an actual end time.
                    var previousBreak = mealbreakdetails[foundMealBreakIndex - 1];
                    if (previousBreak.ActualBreakEndTime != default(DateTime))
                    {
                        return ShiftOverviewTileStateEnum.Enabled;
                    }
                    else
                    {
                        return ShiftOverviewTileStateEnum.Disabled;
                    }
                }
            }
            // Reached once the shift is clocked out, so the API state decides the tile.
            return apiState;
        }

        public static ShiftOverviewTileDetailsModel GetRestBreakDetails(JobTrackerTemplateBaseModel jobTrackerItem, MyShiftDetails shiftDetails)
        {
            // The null-conditional on the tracker item lets a null item match nothing instead of
            // throwing.
            var breakDetails = shiftDetails.BreakDetails?.FirstOrDefault(x => x.BreakId == jobTrackerItem?.BreakId);
            // The subtraction binds tighter than ??, so a missing break gives -1 minute. Example:
            // planned 10:00–10:15 gives 15.
            var duration = breakDetails?.PlannedBreakEndTime - breakDetails?.PlannedBreakStartTime ?? new TimeSpan(0, -1, 0);
            return new ShiftOverviewTileDetailsModel
            {
                TileType = TileTypeEnum.RestBreak,
                PlannedActionStartTime = breakDetails?.PlannedBreakStartTime.ToNullableDate(),
                ActualActionStartTime = breakDetails?.ActualBreakStartTime.ToNullableDate(),
                PlannedActionEndTime = breakDetails?.PlannedBreakEndTime.ToNullableDate(),
                ActualActionEndTime = breakDetails?.ActualBreakEndTime.ToNullableDate(),
                TileState = GetBreakTileState(shiftDetails, breakDetails),
                OriginalDetails = jobTrackerItem,
                PlannedBreakDuration = (int)duration.TotalMinutes
            };
        }

        /// <summary>
        /// The RSVP tile is Disabled once the window is past, unless it is already Complete.
        /// Otherwise it takes the API state.
        /// </summary>
        public static ShiftOverviewTileDetailsModel GetRsvpDetails(JobTrackerTemplateBaseModel jobTrackerItem, MyShiftDetails shiftDetails)
        {
            var isNowPastRsvpWindow = IsNowPastRsvpWindow(shiftDetails);
            var status = jobTrackerItem.TrackerStatus == YouTrackerStatus.Complete;
            var tileState = isNowPastRsvpWindow && !status ? ShiftOverviewTileStateEnum.Disabled : ConvertToShiftOverviewTileStateEnum(jobTrackerItem.TrackerStatus);

            // The RSVP action is shown as opening 24 hours before the planned check-in, and the
            // confirmation date counts as the time it was done.
            return new ShiftOverviewTileDetailsModel
            {
                TileType = TileTypeEnum.Rsvp,
                PlannedActionStartTime = shiftDetails.PlannedCheckInTime.AddHours(-24),
                ActualActionStartTime = shiftDetails.ConfirmedDate.ToNullableDate(),
                TileState = tileState,
                OriginalDetails = jobTrackerItem
            };
        }

        /// <summary>
        /// Only Rsvp, CheckIn, CheckOut and the two California meal break types push a page. Other
        /// types, such as MealBreak and RestBreak, pass through the switch and nothing happens.
        /// </summary>
        public async Task HandleTileTappedAsync(ShiftOverviewTileDetailsModel tileDetails)
        {
            // Taps on tiles that are not Enabled are ignored, as are taps that arrive while an
            // earlier one is still being handled.
            if (_isBusy || tileDetails.TileState != ShiftOverviewTileStateEnum.Enabled)
            {
                return;
            }

            try
            {
                // Set before the first await so that a second tap during the push is rejected.
                _isBusy = true;
                switch (tileDetails.TileType)
                {
                    case TileTypeEnum.Rsvp:
                        await Navigation.PushAsync(new RsvpConfirmationPage(Navigation, tileDetails, _shiftDetails));
                        break;
                    case TileTypeEnum.CheckIn:
                        await Navigation.PushAsync(new ClockInTimeSelectionPage(Navigation, _shiftDetails));
                        break;
                    case TileTypeEnum.CheckOut:
                        await Navigation.PushAsync(new ClockOutTimeSelectionPage(Navigation, _shiftDetails));
                        break;
                    case TileTypeEnum.CaliforniaMealBreak:
                    case TileTypeEnum.CaliforniaMealBreak2:
                        // A meal break with no actual start opens the start-time page; once it has
                        // started, the end-time page opens instead.
                        if (tileDetails.ActualActionStartTime == null)
                        {
                            await Navigation.PushAsync(new MealBreakStartTimeSelectionPage(Navigation, tileDetails, _shiftDetails));
                        }
                        else
                        {
                            await Navigation.PushAsync(new MealBreakEndTimeSelectionPage(Navigation, tileDetails, _shiftDetails));
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                // A failed push is shown to the user and logged, and _isBusy is still reset below,
                // so the tile can be tapped again.
                await _dialogService.DisplayAlert(
                    "Oops...",
                    $"There was a problem while attempting to navigate to the next step. Please try again",
                    "Ok",
                    exception);
                await _loggingService.Log($"Shift overview tile tap error. Type: {tileDetails.TileType}", exception);
            }
            finally
            {
                // Runs on success, on failure and on the early exit from the switch, so the guard
                // is never left set.
                _isBusy = false;
            }
        }

        /// <summary>
        /// The shift can be rsvp'd to 24 hours before shift check in time. If its within 15 minutes of shift check in, do not allow
        /// </summary>
        public static bool IsNowPastRsvpWindow(MyShiftDetails shiftDetails) =>
            DateTime.Now > shiftDetails.PlannedCheckInTime.AddMinutes(-15);

        /// <summary>
        /// Builds a MealBreak-type tile for a default break. Each time the break lacks falls back
        /// to the planned check-in plus one minute. Example: check-in at 09:00 with a 30-minute
        /// planned break gives 09:01 to 09:31.
        /// </summary>
        static ShiftOverviewTileDetailsModel GetDefaultBreakDetails(JobTrackerTemplateBaseModel jobTrackerItem, MyShiftDetails shiftDetails)
        {
            var breakDetails = shiftDetails.BreakDetails.FirstOrDefault(x => x.BreakId == jobTrackerItem.BreakId);
            // The state comes from the general break rules, not from the meal break status check.
            var tileState = GetBreakTileState(shiftDetails, breakDetails);
            var dummyDetails = new ShiftOverviewTileDetailsModel
            {
                TileType = TileTypeEnum.MealBreak,
                PlannedActionStartTime = breakDetails?.PlannedBreakStartTime.ToNullableDate() ?? shiftDetails.PlannedCheckInTime.AddMinutes(1),
                ActualActionStartTime = breakDetails?.ActualBreakStartTime.ToNullableDate() ?? shiftDetails.PlannedCheckInTime.AddMinutes(1),
                PlannedActionEndTime = breakDetails?.PlannedBreakEndTime.ToNullableDate() ?? shiftDetails.PlannedCheckInTime.AddMinutes(1).AddMinutes(shiftDetails.PlannedBreakDuration),
                ActualActionEndTime = breakDetails?.ActualBreakEndTime.ToNullableDate() ?? shiftDetails.PlannedCheckInTime.AddMinutes(1).AddMinutes(shiftDetails.PlannedBreakDuration),
                TileState = tileState,
                OriginalDetails = jobTrackerItem,
                IsPaidMealBreak = shiftDetails.AreMealBreaksPaid,
                PlannedBreakDuration = shiftDetails.PlannedBreakDuration
            };
            return dummyDetails;
        }

        /// <summary>
        /// Makes one tile per tracker item, in the order of the shift's list. Items with an action
        /// type not named below add no tile.
        /// </summary>
        List<ShiftOverviewTileDetailsModel> GetShiftOverviewTileDetails(MyShiftDetails shiftDetails)
        {
            var finalList = new List<ShiftOverviewTileDetailsModel>();

            foreach (var jobTrackerItem in shiftDetails.JobTrackerItemList)
            {
                switch (jobTrackerItem.ActionType)
                {
                    case YouTrackerActionType.Rsvp:
                        finalList.Add(GetRsvpDetails(jobTrackerItem, shiftDetails));
                        break;
                    case YouTrackerActionType.CheckIn:
                        finalList.Add(GetClockInDetails(jobTrackerItem, shiftDetails));
                        break;
                    case YouTrackerActionType.RestBreak:
                        finalList.Add(GetRestBreakDetails(jobTrackerItem, shiftDetails));
                        break;
                    case YouTrackerActionType.MealBreak:
                        finalList.Add(GetMealBreakDetails(jobTrackerItem, shiftDetails));
                        break;
                    case YouTrackerActionType.DefaultBreak:
                        finalList.Add(GetDefaultBreakDetails(jobTrackerItem, shiftDetails));
                        break;
                    case YouTrackerActionType.CheckOut:
                        finalList.Add(GetClockOutDetails(jobTrackerItem, shiftDetails));
                        break;
                    default:
                        break;
                }
            }

            return finalList;
        }

        /// <summary>
        /// Opens the chat list on top of this page.
        /// </summary>
        async Task OpenChatAsync()
        {
            await Navigation.PushAsync(new ChatList());
        }

        /// <summary>
        /// Opens a map for the venue only when it has an address and neither coordinate is zero. In
        /// every other case the user sees an alert and the miss is logged.
        /// </summary>
        async Task OpenNavigationAppAsync()
        {
            if (_shiftDetails.VenueAddress != null)
            {
                // The invariant culture makes a "." decimal point parse the same way in any device
                // language.
                var lat = Convert.ToDouble(_shiftDetails.VenueAddress.latitude, CultureInfo.InvariantCulture);
                var lon = Convert.ToDouble(_shiftDetails.VenueAddress.longitude, CultureInfo.InvariantCulture);
                // A latitude or longitude of exactly zero is treated as missing, so a zero
                // coordinate leads to the alert below.
                if (lat != 0 && lon != 0)
                {
                    // Android gets Google Maps URLs; every other platform gets Apple Maps URLs.
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        OpenDeviceMap(lat, lon, "https://maps.google.com/maps?q=loc:", "https://maps.google.com/maps?saddr=");
                    }
                    else
                    {
                        OpenDeviceMap(lat, lon, "https://maps.apple.com/?saddr=", "https://maps.apple.com/?saddr=");
                    }

                    return;
                }
            }

            await _dialogService.DisplayAlert("Oops...", "Something went wrong while trying to open maps", "Ok");
            await _loggingService.Log("ShiftOverviewPageViewModel", "Shift details venue came back empty");
        }
    }
}
