/*
 * Shows a popup calendar for choosing one interview date within a three-month window and hands the
 * chosen date back to a caller that is awaiting it. ShowDialog builds the popup and pushes it,
 * then awaits a TaskCompletionSource. Continue completes that task with the selected date. Cancel,
 * or the popup disappearing while still unresolved, completes it with DateTime.MinValue. The
 * constructor sets up the calendar: it blacks out weekend and public holidays from the holiday
 * model and preselects an earlier scheduled date if one is valid. On Android, extra handlers
 * switch the selection mode around month changes. The OK button stays grey until isDateSelect
 * becomes true.
 */
using Core.Base;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Models;
using DraveRel.UI.Theming;
using SelectionMode = Syncfusion.SfCalendar.XForms.SelectionMode;
using SelectionChangedEventArgs = Syncfusion.SfCalendar.XForms.SelectionChangedEventArgs;
using DraveRel.Utilities;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Syncfusion.SfCalendar.XForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.JobOffers.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScheduleInterviewCalenderPopup : BasePopupView
    {
        /// <summary>
        /// Created in OpenPopup before the push; each handler that resolves it calls TrySetResult
        /// and then sets it to null.
        /// </summary>
        private TaskCompletionSource<DateTime> taskCompletionSource;
        /// <summary>
        /// Supplies weekend day numbers and dated holidays for the blackout list; it may be null,
        /// in which case no dates are blacked out.
        /// </summary>
        private HolidayModel holidayDetails;
        private static readonly IResourceManager Resource = ResourceManager.Instance;


        /// <summary>
        /// First selectable day; its month also anchors the three-month window used for MaxDate and
        /// the blackouts.
        /// </summary>
        DateTime _calenderMindate;
        /// <summary>
        /// Date to preselect; DateTime.MinValue means there is none.
        /// </summary>
        DateTime _scheduledDate;
        /// <summary>
        /// Gates Continue: a date is returned only after a tap, a selection change to a day other
        /// than today, or a valid preselection.
        /// </summary>
        bool isDateSelect = false;
        /// <summary>
        /// True while the popup is open and not yet resolved by Cancel or Continue; OnDisappearing
        /// checks it before completing the task with MinValue.
        /// </summary>
        bool popupIsShow = false;

        public ScheduleInterviewCalenderPopup(HolidayModel holidayModel, DateTime calenderMindate, DateTime scheduledDate)
        {
            InitializeComponent();
            holidayDetails = holidayModel;
            _calenderMindate = calenderMindate;
            _scheduledDate = scheduledDate;
            // Starts grey; each path that sets isDateSelect to true also turns the button black.
            popupOKButton.BackgroundColor = Colors.DisabledTextColor;
            SetCalenderProperties();
            popupIsShow = true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // The cleanup is queued to run on the main thread, so it executes after OnDisappearing
            // has returned.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    if (popupIsShow)
                    {
                        // A popup that disappears without Cancel or Continue gives the caller
                        // MinValue, the same result as Cancel.
                        taskCompletionSource.TrySetResult(DateTime.MinValue);
                        taskCompletionSource = null;
                        // Only on iOS is the popup also popped from the popup stack here.
                        if (Device.RuntimePlatform == Device.iOS)
                        {
                            await this.Navigation.PopPopupAsync(true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("OnDisappearing -" + nameof(ScheduleInterviewCalenderPopup), ex, AppLogLevel._4_Error, ErrorInducedIn._13_ClientSide);
                }
            });
        }

        // Display the dialog and manage the result using a TaskCompletionSource.
        public static async Task<DateTime> ShowDialog(HolidayModel holidayModel, DateTime calenderMindate, DateTime scheduledDate)
        {
            // Each call creates a new popup with its own task source, so results from different
            // showings never mix.
            var popup = new ScheduleInterviewCalenderPopup(holidayModel, calenderMindate, scheduledDate);
            return await popup.OpenPopup();
        }

        async Task<DateTime> OpenPopup()
        {
            // Must exist before the push, because the handlers that complete it can run as soon as
            // the popup is shown.
            taskCompletionSource = new TaskCompletionSource<DateTime>();
            try
            {
                // If the push fails, the error is only logged, and the await below keeps waiting
                // until some handler completes the task.
                await Navigation.PushPopupAsync(this, true);
            }
            catch (Exception ex)
            {
                Logger.Log(nameof(OpenPopup), ex, AppLogLevel._4_Error, ErrorInducedIn._13_ClientSide);
            }
            // Resolves to the chosen date, or to MinValue for Cancel or disappearance.
            return await taskCompletionSource.Task;
        }

        /// <summary>
        /// Called from the constructor. It sets the day labels first, then styling and the
        /// MinDate/MaxDate range, then the blackouts, then the optional preselection.
        /// </summary>
        void SetCalenderProperties()
        {
            try
            {
                SetDayLabel();
                var monthViewSettings = new MonthViewSettings
                {
                    DayCellFontFamily = "Avenir Next",
                    DayHeaderFontFamily = "Avenir Next",
                    HeaderFontFamily = "Avenir Next",
                    DisabledTextColor = Resource.GetColor("zircon"),
                    PreviousMonthTextColor = Resource.GetColor("zircon"),
                    DateSelectionColor = Colors.ShiftMonitorCalenderSelectedColor,
                    SelectionShape = SelectionShape.Circle,
                    SelectedDayTextColor = Color.White,
                    DayHeaderBackgroundColor=Color.White,
                    HeaderTextColor = Color.Black,
                    HeaderFont = Font.SystemFontOfSize(18, FontAttributes.Bold),
                    DayCellFont = Font.OfSize("Avenir Next", 15),
                    HeaderBackgroundColor = Color.White,
                    BorderColor = Color.White,
                    DayLabelTextAlignment = DayLabelTextAlignment.Start
                };

                can_schedule_interview_calendar.HeightRequest = 260;
                can_schedule_interview_calendar.NavigationArrowThickness = 3;
                can_schedule_interview_calendar.NavigationButtonHeight = 15;
                can_schedule_interview_calendar.NavigationButtonWidth = 8;
                can_schedule_interview_calendar.NavigateToMonthOnInActiveDatesSelection = true;
                can_schedule_interview_calendar.MonthViewSettings = monthViewSettings;
                can_schedule_interview_calendar.HeaderHeight = 50;
                can_schedule_interview_calendar.SelectionMode = SelectionMode.SingleSelection;
                // MaxDate is the last day of the second month after the min month. For example, a
                // min date of 20 May gives 1 May, plus 3 months is 1 August, minus one day is 31
                // July.
                can_schedule_interview_calendar.MaxDate = new DateTime(_calenderMindate.Year, _calenderMindate.Month, 1).AddMonths(3).AddDays(-1);
                can_schedule_interview_calendar.MinDate = _calenderMindate;

                can_schedule_interview_calendar.IsEnabled = true;
                can_schedule_interview_calendar.InputTransparent = false;
                // The blackouts cover the same three calendar months that the MaxDate bound ends
                // on.
                DisableDates(_calenderMindate);

                // A date is preselected only if it is real and not before MinDate. An earlier date
                // is ignored, so the popup opens with nothing selected and OK grey.
                if (!_scheduledDate.Equals(DateTime.MinValue) && _scheduledDate >= can_schedule_interview_calendar.MinDate)
                {
                    can_schedule_interview_calendar.SelectedDate = _scheduledDate;
                    // Moves the view to the month of the preselected date.
                    can_schedule_interview_calendar.MoveToDate = can_schedule_interview_calendar.SelectedDate;
                    isDateSelect = true;
                    popupOKButton.BackgroundColor = Colors.BlackColor;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScheduleInterCalenderPopup_SetCalenderProperties", ex, AppLogLevel._4_Error);
            }
        }
        void SetDayLabel()
        {
            can_schedule_interview_calendar.ShowNavigationButtons = true;
            // The seven localized labels are in order from Sunday to Saturday.
            can_schedule_interview_calendar.CustomDayLabels = new[] { Localize.GetString("res_cli_profile_availability_sunday"), Localize.GetString("res_cli_profile_availability_monday"), Localize.GetString("res_cli_profile_availability_tuesday"), Localize.GetString("res_cli_profile_availability_wednesday"), Localize.GetString("res_cli_profile_availability_thursday"), Localize.GetString("res_cli_profile_availability_friday"), Localize.GetString("res_cli_profile_availability_saturday") };
            can_schedule_interview_calendar.FirstDayofWeek = 1;
        }
        /// <summary>
        /// Builds the blackout list from the holiday model, assigns it to the calendar and
        /// refreshes the calendar.
        /// </summary>
        private void DisableDates(DateTime date)
        {
            try
            {
                var firstDayOfMonth = new DateTime(date.Year, date.Month, 1);
                // This window runs from the first of the min month, so days in that month before
                // MinDate are checked as well.
                var lastDayofMonth = firstDayOfMonth.AddMonths(3).AddDays(-1);

                var blackoutDates = new List<DateTime>();

                if (holidayDetails != null)
                {
                    // A day is blacked out as a Sunday if weekendHolidays contains 0, or as a
                    // Saturday if it contains 6; no other values match. For example, {6} blacks
                    // out only Saturdays.
                    var weekendHolidays = GetDaysBetween(firstDayOfMonth, lastDayofMonth)
                                                        .Where(day => (day.DayOfWeek == DayOfWeek.Sunday
                                                                    && holidayDetails.weekendHolidays.Any(d => d == 0))
                                                                    || (day.DayOfWeek == DayOfWeek.Saturday
                                                                    && holidayDetails.weekendHolidays.Any(d => d == 6)));

                    blackoutDates.AddRange(weekendHolidays);
                }

                // Public holidays are added whatever their date, with no check against the window.
                // Other holiday types stay selectable, and a holiday falling on a blacked-out
                // weekend appears in the list twice.
                var publicHolidays = holidayDetails?.holidays.Where(h => h.holidayType == HolidayType.Public)
                                                             .Select(d => d.date)
                                                             .ToList();
                if (publicHolidays != null)
                {
                    blackoutDates.AddRange(publicHolidays);
                }

                can_schedule_interview_calendar.BlackoutDates = blackoutDates;

                // Redraws the calendar so the new blackout dates show.
                can_schedule_interview_calendar.Refresh();
            }
            catch (Exception ex)
            {
                Logger.Log("ScheduleInterviewPage_FilterWeekendHolidays", ex, AppLogLevel._4_Error, ErrorInducedIn._6_Business);
            }
        }

        /// <summary>
        /// Yields each day lazily from start to end, both included; it yields nothing when start is
        /// after end.
        /// </summary>
        private IEnumerable<DateTime> GetDaysBetween(DateTime start, DateTime end)
        {
            for (DateTime i = start; i <= end; i = i.AddDays(1))
            {
                yield return i;
            }
        }

        /// <summary>
        /// Any tap enables Continue, whichever date ends up selected.
        /// </summary>
        private void Handle_OnCalendarTapped(object sender, CalendarTappedEventArgs args)
        {
            isDateSelect = true;
            popupOKButton.BackgroundColor = Colors.BlackColor;
        }

        /// <summary>
        /// On Android only: after month navigation, if today is selected and the mode is not
        /// already multi-selection, it switches to multi-selection. Handle_SelectionChanged later
        /// switches back to single selection.
        /// </summary>
        void Handle_MonthChanged(object sender, MonthChangedEventArgs args)
        {
            try
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    // This compares against today's date at midnight, so a selected value that
                    // carries a time of day does not match.
                    if (can_schedule_interview_calendar.SelectedDate == DateTime.Now.Date && can_schedule_interview_calendar.SelectionMode != SelectionMode.MultiSelection)
                    {

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            can_schedule_interview_calendar.SelectionMode = SelectionMode.MultiSelection;
                            can_schedule_interview_calendar.Refresh();
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(nameof(Handle_MonthChanged), ex, AppLogLevel._4_Error, ErrorInducedIn._13_ClientSide);
            }
        }

        void Handle_SelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            try
            {
                // On Android, if Handle_MonthChanged left the calendar in a non-single mode,
                // single selection is restored and the first of the selected dates is kept.
                if (Device.RuntimePlatform == Device.Android && can_schedule_interview_calendar.SelectedDates.Count > 0)
                {
                    if (can_schedule_interview_calendar.SelectionMode != SelectionMode.SingleSelection)
                    {
                        // The date is read now and applied inside the queued main-thread action.
                        var selectedDate = can_schedule_interview_calendar.SelectedDates[0];
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            can_schedule_interview_calendar.SelectionMode = SelectionMode.SingleSelection;
                            can_schedule_interview_calendar.SelectedDate = selectedDate;
                        });
                    }
                }
                // Selecting today does not enable OK here, though a tap still enables it through
                // Handle_OnCalendarTapped.
                if (can_schedule_interview_calendar.SelectedDate != DateTime.Now.Date)
                {
                    // DONOT ENCLOSE _isDateSelect INSIDE BEGININVOKE, It'll call the function even after clicking on cancel button
                    isDateSelect = true;
                    popupOKButton.BackgroundColor = Colors.BlackColor;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(nameof(Handle_SelectionChanged), ex, AppLogLevel._4_Error, ErrorInducedIn._13_ClientSide);
            }
        }

        async void Handle_Popup_Cancel_Clicked(object sender, EventArgs e)
        {
            try
            {
                taskCompletionSource.TrySetResult(DateTime.MinValue); // Popup is closed without choose a value so the MinValue set to set
                taskCompletionSource = null;
                // Cleared before popping, so OnDisappearing does not try to complete the already
                // resolved task a second time.
                popupIsShow = false;
                await this.Navigation.PopPopupAsync(true);
            }
            catch (Exception ex)
            {
                Logger.Log("Cancel_Clicked", ex, AppLogLevel._4_Error, ErrorInducedIn._13_ClientSide);
            }
        }

        async void Handle_Continue_Clicked(object sender, EventArgs e)
        {
            try
            {
                // If no date has been selected, Continue does nothing and the popup stays open.
                if (isDateSelect)
                {
                    var dateSelected = can_schedule_interview_calendar.SelectedDate;
                    // Returns whatever SelectedDate holds at this moment, including a preselected
                    // date the user left unchanged.
                    taskCompletionSource.TrySetResult(dateSelected);
                    taskCompletionSource = null;
                    await this.Navigation.PopPopupAsync(true);
                    isDateSelect = false;
                    // These flags are reset only after the pop has finished.
                    popupIsShow = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(nameof(Handle_Continue_Clicked), ex, AppLogLevel._4_Error, ErrorInducedIn._13_ClientSide);
            }
        }
    }
}
