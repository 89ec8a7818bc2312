/*
 * Builds the My Shifts screen from the shifts TimeSheetService holds: the month's shift days for
 * the day strip, calendar marks for every shift day, and the cards of one selected day.
 * LoadCalenderDatesandShiftCard runs its steps in order. The strip comes first because the
 * selected date is read back from it, then the marks, then the cards. Refresh and month changes
 * have the service reload first. Every read goes through the Shifts property, so each step sees
 * what the service holds at that moment.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Models;
using DraveRel.ServiceModels;
using Syncfusion.SfCalendar.XForms;
using Xamarin.Forms;

namespace DraveRel.UI.Timesheets.ViewModels
{
    /// <summary>
    /// View model of My Shifts: the month's days that have shifts (the day strip and the calendar
    /// marks) and the cards of the selected day, read from the shifts the timesheet service holds.
    /// </summary>
    public class MyShiftsVM : BaseViewModel
    {
        private DateTime _selectedDate = DateTime.Now.Date;
        private int _selectedIndex;
        private string _selectedMonthAndYear;
        private bool _busyLoading;
        private bool _isListBusy;
        private bool _emptyLayoutVisible;
        private ObservableCollection<ShiftCardModel> _shiftCardsLists = new ObservableCollection<ShiftCardModel>();
        private ObservableCollection<ShiftDaysModel> _shiftDaysLists = new ObservableCollection<ShiftDaysModel>();
        private CalendarEventCollection _appointments = new CalendarEventCollection();

        public DateTime SelectedDate { get => _selectedDate; set => SetProperty(ref _selectedDate, value); }
        public int SelectedIndex { get => _selectedIndex; set => SetProperty(ref _selectedIndex, value); }
        public string SelectedMonthAndYear { get => _selectedMonthAndYear; set => SetProperty(ref _selectedMonthAndYear, value); }
        public bool BusyLoading { get => _busyLoading; set => SetProperty(ref _busyLoading, value); }
        public bool IsListBusy { get => _isListBusy; set => SetProperty(ref _isListBusy, value); }
        public bool EmptyLayoutVisible { get => _emptyLayoutVisible; set => SetProperty(ref _emptyLayoutVisible, value); }
        public double EmptyLayoutCardHeight => App.ScreenHeight / 2;
        public ObservableCollection<ShiftCardModel> ShiftCardsLists { get => _shiftCardsLists; set => SetProperty(ref _shiftCardsLists, value); }
        public ObservableCollection<ShiftDaysModel> ShiftDaysLists { get => _shiftDaysLists; set => SetProperty(ref _shiftDaysLists, value); }
        public List<ShiftDaysModel> ShiftDaysTempLists { get; private set; } = new List<ShiftDaysModel>();
        public CalendarEventCollection Appointments { get => _appointments; set => SetProperty(ref _appointments, value); }

        /// <summary>
        /// Asks the service on every access; a null answer becomes an empty list, so no caller
        /// needs a null check.
        /// </summary>
        private static List<MyShiftDetails> Shifts => TimeSheetService.Instance().GetMyShiftData() ?? new List<MyShiftDetails>();

        /// <summary>
        /// A shift with entries in AllShifts counts on each entry's start day, so it may span
        /// several days and repeat one; without entries it counts only on its planned check-in day.
        /// </summary>
        private static IEnumerable<DateTime> ShiftDates(MyShiftDetails shift) =>
            shift.AllShifts != null && shift.AllShifts.Count > 0
                ? shift.AllShifts.Select(x => x.fromTime.Date)
                : new[] { shift.PlannedCheckInTime.Date };

        /// <summary>
        /// With no shift of that timesheet the answer is the current time, time of day included,
        /// not a shift date.
        /// </summary>
        public DateTime GetshiftdateFromTimesheetid(int timesheetId) =>
            Shifts.FirstOrDefault(x => x.TimesheetId == timesheetId)?.PlannedCheckInTime ?? DateTime.Now;

        public DateTime GetshiftdateFromJobOrderId(int jobOrderId, int groupId) =>
            Shifts.FirstOrDefault(x => x.JobOrderId == jobOrderId && x.GroupId == groupId)?.PlannedCheckInTime ?? DateTime.Now;

        public MyShiftDetails GetMyShiftDetails(int timesheetId) => Shifts.FirstOrDefault(x => x.TimesheetId == timesheetId);

        public void LoadCalenderDatesandShiftCard(DateTime date)
        {
            GetDatesCarouselDetails(date);
            // Reads the date back from the strip, so a date without shifts moves to a shift day.
            // With shift days 3, 12 and 20 of the month, the 10th gives index 1 and the 12th, and
            // the 25th gives the last one, the 20th. With no shift days in the month the date
            // itself stays.
            SelectedDate = ShiftDaysLists.Count > 0 ? ShiftDaysLists[SelectedIndex].ShiftDate : date.Date;
            LoadAppointments();
            ShiftCardsLists?.Clear();
            GetALlShiftDetails(SelectedDate);
        }

        /// <summary>
        /// The day strip holds the days of the date's month that have a shift; the selected index is
        /// the first of them on or after the date.
        /// </summary>
        public void GetDatesCarouselDetails(DateTime date)
        {
            // Indexes are given after Distinct and OrderBy, so each Index equals the day's
            // position in the strip, which SelectedIndex and HighlightSelectedDate rely on.
            var days = Shifts.SelectMany(ShiftDates)
                .Where(x => x.Year == date.Year && x.Month == date.Month)
                .Distinct().OrderBy(x => x)
                .Select((x, i) => new ShiftDaysModel { Index = i, ShiftDate = x })
                .ToList();
            ShiftDaysTempLists = days;
            ShiftDaysLists = new ObservableCollection<ShiftDaysModel>(days);
            // Falls back to the month's last shift day when none is on or after the date, and to
            // index 0 when the month has none.
            var selected = days.FirstOrDefault(x => x.ShiftDate >= date.Date) ?? days.LastOrDefault();
            SelectedIndex = selected?.Index ?? 0;
            SelectedMonthAndYear = date.ToString("MMMM").ToUpper() + " " + date.Year;
        }

        public void GetALlShiftDetails(DateTime date)
        {
            // A shift matches when any of its days equals the date, so a multi-day shift has a
            // card on each of its days.
            var cards = Shifts.Where(x => ShiftDates(x).Contains(date.Date)).Select(ShiftCardModel.FromShift);
            ShiftCardsLists = new ObservableCollection<ShiftCardModel>(cards);
            EmptyLayoutVisible = ShiftCardsLists.Count == 0;
        }

        public void HighlightSelectedDate(int index)
        {
            // Selects only the day whose Index matches and clears all others; an index not in the
            // strip leaves none selected.
            foreach (var day in ShiftDaysLists)
            {
                day.IsSelected = day.Index == index;
            }
        }

        private void LoadAppointments()
        {
            var appointments = new CalendarEventCollection();
            // Marks every distinct shift day the service holds, not just the displayed month; the
            // whole collection is replaced so the binding sees a new value.
            foreach (var date in Shifts.SelectMany(ShiftDates).Distinct())
            {
                appointments.Add(new CalendarInlineEvent { StartTime = date, EndTime = date, Color = Utilities.Colors.MyShiftCalenderDaySelectedTextBavkgroundColor });
            }
            Appointments = appointments;
        }

        public async Task ExecuteRefreshCommandAsync()
        {
            // The finally block clears the busy flag even when the reload throws, and the screen
            // then keeps its previous data.
            IsListBusy = true;
            try
            {
                await TimeSheetService.Instance().ReloadShiftsData(SelectedDate, true);
                LoadCalenderDatesandShiftCard(SelectedDate);
            }
            finally
            {
                IsListBusy = false;
            }
        }

        public async Task LoadAppointmentsofChangedMonth(DateTime month, bool reloadFromServer)
        {
            BusyLoading = true;
            if (reloadFromServer)
            {
                await TimeSheetService.Instance().ReloadShiftsData(month);
            }
            LoadAppointments();
            BusyLoading = false;
        }

        public async Task DeleteShiftAsync(int timesheetId)
        {
            BusyLoading = true;
            await TimeSheetService.Instance().DeleteShift(timesheetId);
        }

        public async Task<List<WageComplianceModel>> GetWageComplianceStaffRequests(EventFlow eventFlow)
        {
            // The service's stored list is used when it is not null; only otherwise are the
            // compliances fetched.
            return JobOfferService.Instance().GetWageComplianceRequestIds() ?? await JobOfferService.Instance().GetWageCompliances();
        }

        public async Task StoreWageCompliance() => await JobOfferService.Instance().StoreWageCompliance();

        public async Task<AssigmentDetails> GetAssigmentDetailsAsync(int jobOrderId) =>
            await TimeSheetService.Instance().GetAssigmentDetails(jobOrderId);

        /// <summary>
        /// Joins the non-blank parts in this order, one per line; a card with only an event name
        /// and a venue gives two lines.
        /// </summary>
        public string GetFormattedDescription(ShiftCardModel card) =>
            string.Join("\n", new[] { card.EventName, card.ClientName, card.VenueAdress, card.AdditionalNotes, card.CalendarDeeplink }
                .Where(x => !string.IsNullOrWhiteSpace(x)));

        /// <summary>
        /// Opens the device map at the venue; false when the shift has no usable venue position.
        /// </summary>
        public bool DisplayEventLocation(MyShiftDetails shift)
        {
            // For a null shift or address the first parse fails, so the second access is never
            // reached. Parsing uses the invariant culture, so a dot is the decimal separator on
            // every device. An exact 0 on either axis counts as no position.
            if (!double.TryParse(shift?.VenueAddress?.latitude, NumberStyles.Float, CultureInfo.InvariantCulture, out var lat) || !double.TryParse(shift.VenueAddress.longitude, NumberStyles.Float, CultureInfo.InvariantCulture, out var lon) || lat == 0 || lon == 0)
            {
                return false;
            }
            // Android gets Google Maps address prefixes and every other platform Apple Maps ones.
            if (Device.RuntimePlatform == Device.Android)
            {
                OpenDeviceMap(lat, lon, "https://maps.google.com/maps?q=loc:", "https://maps.google.com/maps?saddr=");
            }
            else
            {
                OpenDeviceMap(lat, lon, "https://maps.apple.com/?saddr=", "https://maps.apple.com/?saddr=");
            }
            return true;
        }
    }
}
