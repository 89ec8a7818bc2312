/*
 * Shows one upcoming shift and lets the candidate confirm or drop it. The shift passed to a
 * constructor is kept in _targetShift and never replaced, and every display string is derived from
 * it. Init must be called to fill the display properties, since SetState is the only place that
 * sets them; until then they stay null. Confirming goes through SendShiftConfirm to
 * TimeSheetService. Dropping opens a CancellationPopup and, if that returns true, sends the
 * request through RSVPTileHelper while the tile is locked via IsUIUnlocked. Only the constructor
 * that takes IRSVPEvents wires the three commands.
 */
using Core.Base;
using DraveRel.Business.Implementation.TileConditionMatchers;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.DependencyServiceInterfaces;
using DraveRel.Models;
using DraveRel.ServiceModels;
using DraveRel.UI.DashBoard.Views.Tiles;
using DraveRel.Utilities;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.DashBoard.ViewModels.Tiles
{
    /// <summary>
    /// View model for the shift attendance tile: shows an upcoming shift and lets the candidate
    /// confirm it or drop it.
    /// </summary>
    public class RSVPTileVM : BaseViewModel
    {
        /// <summary>
        /// Read live from the shift each time. No change notification is raised for it in this
        /// class, so a binding sees the value that was current when it last evaluated.
        /// </summary>
        public bool IsRSVPConfirmed
        {
            get
            {
                if (_targetShift == null)
                {
                    return false;
                }

                return _targetShift.IsConfirmed;
            }
        }
        /// <summary>
        /// Starts true so the tile is usable. OpenCancellationPopup is the only code that sets it
        /// to false.
        /// </summary>
        private bool _isUIUnlocked = true;
        /// <summary>
        /// May be null. Every method that reads it either checks for null first or, like
        /// OpenCancellationPopup, has the failure caught.
        /// </summary>
        private MyShiftDetails _targetShift;
        private readonly RSVPTileHelper _helper;

        /// <summary>
        /// This constructor sets no commands, so the three command properties stay null.
        /// </summary>
        public RSVPTileVM(MyShiftDetails shiftDetails)
        {
            _helper = new RSVPTileHelper();
            _targetShift = shiftDetails;
        }

        /// <summary>
        /// The commands are built before _targetShift is assigned. This is harmless because the
        /// navigation lambda reads the field at tap time, not when it is created.
        /// </summary>
        public RSVPTileVM(IRSVPEvents events, MyShiftDetails shiftDetails)
        {
            SetCommands(events);
            _helper = new RSVPTileHelper();
            _targetShift = shiftDetails;
        }

        /// <summary>
        /// Backing fields for the display properties. SetState fills them, and they stay null when
        /// there is no shift.
        /// </summary>
        private string _shiftStartsIn;
        private string _shiftTitle;
        private string _payAmount;
        private string _shiftDate;
        private string _shiftHour;
        private int _screenWidth;
        private string _thankMessage;
        private string _lookingForwardMessage;
        private bool _isLoading;

        /// <summary>
        /// Assigned only in SetCommands, so they are non-null only when an IRSVPEvents was
        /// supplied.
        /// </summary>
        public ICommand CantMakeItCommand { get; private set; }
        public ICommand IllBeThereCommand { get; private set; }
        public ICommand NavigateToShiftCommand { get; private set; }

        public string ShiftStartsIn
        {
            get { return _shiftStartsIn; }
            set
            {
                if (_shiftStartsIn == value)
                    return;

                _shiftStartsIn = value;
                OnPropertyChanged("ShiftStartsIn");
            }
        }

        public string ShiftTitle
        {
            get { return _shiftTitle; }
            set
            {
                if (_shiftTitle == value)
                    return;

                _shiftTitle = value;
                OnPropertyChanged("ShiftTitle");
            }
        }

        public string PayAmount
        {
            get { return _payAmount; }
            set
            {
                if (_payAmount == value)
                    return;

                _payAmount = value;
                OnPropertyChanged("PayAmount");
            }
        }

        public string ShiftDate
        {
            get { return _shiftDate; }
            set
            {
                // Compares against _payAmount rather than _shiftDate.
                if (_payAmount == value)
                    return;

                _shiftDate = value;
                OnPropertyChanged("ShiftDate");
            }
        }

        public string ShiftHour
        {
            get { return _shiftHour; }
            set
            {
                if (_shiftHour == value)
                    return;

                _shiftHour = value;
                OnPropertyChanged("ShiftHour");
            }
        }

        public int ScreenWidth
        {
            get { return _screenWidth; }
            // Unlike the other setters, this one raises a change notification even when the width
            // is unchanged.
            set
            {
                _screenWidth = value;
                OnPropertyChanged("ScreenWidth");
            }
        }

        public string ThankMessage
        {
            get { return _thankMessage; }
            set
            {
                if (_thankMessage == value)
                    return;

                _thankMessage = value;
                OnPropertyChanged("ThankMessage");
            }
        }

        public string LookingForwardMessage
        {
            get { return _lookingForwardMessage; }
            set
            {
                if (_lookingForwardMessage == value)
                    return;

                _lookingForwardMessage = value;
                OnPropertyChanged("LookingForwardMessage");
            }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                if (_isLoading == value)
                    return;

                _isLoading = value;
                OnPropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// Bound to enable the tile's controls. It turns false once the candidate agrees to drop
        /// the shift.
        /// </summary>
        public bool IsUIUnlocked
        {
            get { return _isUIUnlocked; }
            set {
                if (_isUIUnlocked == value) return;

                _isUIUnlocked = value;
                OnPropertyChanged(nameof(IsUIUnlocked));
            }
        }

        /// <summary>
        /// Synchronous work returned as a completed task so callers can await it like other tile
        /// initializers.
        /// </summary>
        public Task Init()
        {
            SetState();
            return Task.CompletedTask;
        }

        public async Task OpenCancellationPopup()
        {
            try
            {
                var cancellationPopup = new CancellationPopup(_targetShift);

                // A true result leads to the drop request. Any other result leaves the tile
                // unlocked and unchanged.
                var dropShift = await cancellationPopup.Open();

                // The UI is locked before the drop request and is unlocked again if the request
                // fails.
                if (dropShift)
                {
                    IsUIUnlocked = !dropShift;

                    // The drop is requested by job order id, not timesheet id. When it succeeds,
                    // IsUIUnlocked is left false, so the tile stays locked.
                    await _helper.DropJobOrderShifts(_targetShift.JobOrderId);
                }
            }
            catch (Exception ex)
            {
                // This catch covers both the popup and the drop request, so a failure in either
                // one unlocks the tile.
                Logger.Log("Error open cancellation popup", ex, AppLogLevel.Error, ErrorInducedIn.None);
                IsUIUnlocked = true;
            }
        }

        /// <summary>
        /// IsLoading is raised for the whole confirm call and reset in finally, so the indicator
        /// clears on success and on failure alike.
        /// </summary>
        public async Task SendShiftConfirm()
        {
            try
            {
                IsLoading = true;
                await ShiftConfirm();
            }
            catch (Exception ex)
            {
                Logger.Log("CancelShift", ex, AppLogLevel.Error, ErrorInducedIn.TimeSheet);
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// events must not be null, because its members are read straight away. CantMakeIt and
        /// IllBeThere are passed through unchanged as command actions.
        /// </summary>
        private void SetCommands(IRSVPEvents events)
        {
            CantMakeItCommand = new Command(events.CantMakeIt);
            IllBeThereCommand = new Command(events.IllBeThere);
            // Navigation needs a shift; with none the tap does nothing.
            NavigateToShiftCommand = new Command(() => {

                if (_targetShift == null)
                {
                    return;
                }

                // The shift's planned check-in time and timesheet id are handed to the event
                // target, which decides where to navigate.
                events.NavigateToShift(_targetShift.PlannedCheckInTime, _targetShift.TimesheetId);
            });
        }

        /// <summary>
        /// With no shift this returns before any property is set, so the bound text stays empty.
        /// </summary>
        private void SetState()
        {
            if (_targetShift == null)
            {
                return;
            }

            ShiftStartsIn = GetShiftStartsInText();

            ShiftTitle = _targetShift.Role;

            // Whole amounts show without decimals and others with two: 45 shows "$45", 45.5 shows
            // "$45.50".
            string displayAmountFormat = _targetShift.TotalEarning % 1 == 0 ? string.Empty : "N2";

            // The empty format gives no group separators, but "N2" adds them under cultures that
            // use them: 1234 shows "$1234" while 1234.5 shows "$1,234.50".
            PayAmount = "$" + _targetShift.TotalEarning.ToString(displayAmountFormat);

            ShiftDate = GetFormattedDate(_targetShift.PlannedCheckInTime);

            // Item1 is the start time and Item2 the end time, each already carrying its lowercase
            // AM/PM marker.
            var startAndEnd = GetShiftStartAndEndTimes();

            ShiftHour = startAndEnd.Item1 + " - " + startAndEnd.Item2;

            // The cast truncates the fractional width, so 411.4 becomes 411.
            ScreenWidth = (int)App.ScreenWidth;

            // Takes the text before the first space as the first name; a null name yields null,
            // which formats as an empty string.
            var candidateFirstName = _targetShift.CandidateName?.Split(' ').First();

            // The localized text takes the first name as its {0} placeholder. The next line fills
            // its placeholder with the client name in the same way.
            ThankMessage = string.Format(Localize.GetString("res_cand_rsvp_confirm_thank_you"), candidateFirstName);

            LookingForwardMessage = string.Format(Localize.GetString("res_cand_rsvp_confirm_looking_forward"), _targetShift.ClientName);
        }

        /// <summary>
        /// Returns null with no shift. Otherwise it picks one of three localized texts from the
        /// whole hours left before check-in.
        /// </summary>
        private string GetShiftStartsInText()
        {
            if (_targetShift == null)
            {
                return default;
            }

            var timeSpan = _targetShift.PlannedCheckInTime.Subtract(DateTime.Now);
            // Hours are floored, so 1h59m counts as 1 hour, and a shift already started gives a
            // negative value that falls through to "less than an hour".
            double hours = Math.Floor(timeSpan.TotalHours);

            // With 3h20m left, hours is 3 and the plural text is formatted with 3. Anything from
            // 1h00m to 1h59m gives the single-hour text.
            if (hours > 1)
            {
                return string.Format(Localize.GetString("res_cand_rsvp_shift_hours"), hours);
            }
            else if (hours == 1)
            {
                return Localize.GetString("res_cand_rsvp_shift_hour");
            }

            return Localize.GetString("res_cand_rsvp_shift_less_hour");
        }

        /// <summary>
        /// The suffix is always English, while the day and month names follow the current culture.
        /// </summary>
        private string GetFormattedDate(DateTime date)
        {
            string suffix = "";
            // English ordinal suffix: 1, 21 and 31 get "st", 2 and 22 "nd", 3 and 23 "rd", and 11,
            // 12 and 13 fall to "th".
            switch (date.Day)
            {
                case 1:
                case 21:
                case 31:
                    suffix = "st";
                    break;
                case 2:
                case 22:
                    suffix = "nd";
                    break;
                case 3:
                case 23:
                    suffix = "rd";
                    break;
                default:
                    suffix = "th";
                    break;
            }

            // A shift on day 3 of a month that falls on a Friday reads "Friday, March 3rd" under
            // an English culture.
            return $"{date:dddd, MMMM d}{suffix}";
        }

        /// <summary>
        /// Returns a pair of empty strings with no shift, so the caller's " - " join would show
        /// only the separator.
        /// </summary>
        private (string, string) GetShiftStartAndEndTimes()
        {
            if (_targetShift == null)
            {
                return ("", "");
            }

            DateTime plannedIn = _targetShift.PlannedCheckInTime;
            DateTime plannedOut = _targetShift.PlannedCheckOutTime;

            // "h" is the 12-hour clock without a leading zero, so 09:30 gives "9:30" and 21:30
            // also gives "9:30" before its marker is added.
            var hourFormat = "h:mm";

            // The AM/PM marker is lowercased and set after a space, so a 14:05 start reads "2:05
            // pm" under an English culture.
            var start = $"{plannedIn.ToString(hourFormat)} {plannedIn.ToString("tt").ToLower()}";
            var end = $"{plannedOut.ToString(hourFormat)} {plannedOut.ToString("tt").ToLower()}";

            return (start, end);
        }

        /// <summary>
        /// Does nothing without a shift. Otherwise it sends the shift's job order, staff request
        /// and timesheet ids in one request.
        /// </summary>
        private async Task ShiftConfirm()
        {
            if (_targetShift != null)
            {
                try
                {
                    var shiftConfirmRequest = new ShiftConfirmRequest
                    {
                        jobOrderId = _targetShift.JobOrderId,
                        staffRequestId = _targetShift.StaffRequestId,
                        timesheetId = _targetShift.TimesheetId,
                        confirmationStatus = 1
                    };

                    // The current local time is sent along with the request.
                    await TimeSheetService.Instance().ShiftConfirm(shiftConfirmRequest, DateTime.Now);
                }
                catch (Exception ex)
                {
                    // Errors are caught here, so the catch in SendShiftConfirm does not see
                    // service failures.
                    Logger.Log("RSVP Tile - ShiftConfirm", ex);
                }
            }
        }
    }
}
