/*
 * Shows a popup with a month calendar and a card listing the shift times for the chosen day, both
 * fed by one ShiftCardModel. ShowDialog builds the popup and pushes it through the popup
 * navigation. The constructor binds the model and sets the calendar to open on the job start time.
 * When the card's StackLayout raises BindingContextChanged, the popup keeps it in shiftCard and
 * fills it for the job start date. Later calendar selections recolor the appointments for the old
 * and new dates and refill that same card, or put a no-shifts message in it.
 */
using Core.Base;
using DraveRel.UI.Timesheets.ViewModels;
using DraveRel.Utilities;
using DraveRel.Candidate.ServiceModels;
using DraveRel.UI.Theming;
using System;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.SfCalendar.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using Rg.Plugins.Popup.Extensions;

namespace DraveRel.Candidate.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompleteShiftDetailsPopup : BasePopupView
    {
        /// <summary>
        /// Shared by every handler here; supplies Appointments for coloring, Shifts for the card
        /// and JobStartTime for the first date shown.
        /// </summary>
        ShiftCardModel pageModel;
        /// <summary>
        /// Card container taken from Handle_BindingContextChanged; it stays null until that event
        /// fires, and the no-shifts branch checks for that.
        /// </summary>
        StackLayout shiftCard = null;
        private static readonly IResourceManager Resource = ResourceManager.Instance;

        /// <summary>
        /// InitializeComponent must run before the named controls are touched, and pageModel must
        /// be set before SetMonthViewSfCal reads JobStartTime from it.
        /// </summary>
        public CompleteShiftDetailsPopup(ShiftCardModel model)
        {
            InitializeComponent();
            pageModel = model;
            MainFrame.BindingContext = pageModel;
            SetMonthViewSfCal();
            CompleteShiftCloseButton.Text = Localize.GetString("can_profile_saveIdCard_cameraBackBtnText").ToUpper();
        }

        /// <summary>
        /// The await finishes once the popup has been pushed, not when the user closes it.
        /// </summary>
        public static async System.Threading.Tasks.Task ShowDialog(ShiftCardModel model)
        {
            var popup = new CompleteShiftDetailsPopup(model);
            await popup.OpenPopup();
        }

        /// <summary>
        /// A failed push is logged and swallowed, so ShowDialog's caller never sees the exception.
        /// </summary>
        private async System.Threading.Tasks.Task OpenPopup()
        {
            try
            {
                await Navigation.PushPopupAsync(this);
            }
            catch (Exception ex)
            {
                Logger.Log("OpenPopup", ex);
            }
        }

        /// <summary>
        /// Recolors the first appointment whose start falls on the same calendar day as date,
        /// ignoring time of day. Selected days get white, and deselected days go back to the
        /// selection background color. Removing and re-adding the appointment moves it to the end
        /// of the list. A date of DateTime.MinValue normally matches nothing, so the call does
        /// nothing.
        /// </summary>
        private void ChangeSelectedAndUnselectedColor(DateTime date, bool isSelected)
        {
            if (pageModel != null && pageModel.Appointments != null)
            {
                var selectedCalenderAppointment = pageModel.Appointments.FirstOrDefault(x => x.StartTime.Date == (date.Date));
                if (selectedCalenderAppointment != null)
                {
                    pageModel.Appointments.Remove(selectedCalenderAppointment);
                    selectedCalenderAppointment.Color = isSelected ? Color.White : Colors.MyShiftCalenderDaySelectedTextBavkgroundColor;
                    pageModel.Appointments.Add(selectedCalenderAppointment);
                }
            }
        }

        /// <summary>
        /// Configures the calendar's header and navigation arrows and gives it fixed size values.
        /// </summary>
        private void SetDayLabel()
        {
            cli_profile_staffRequestCalendar_myeventcalendar.ShowNavigationButtons = true;
            // The seven labels run Sunday to Saturday, in the same order as the week start set
            // below.
            cli_profile_staffRequestCalendar_myeventcalendar.CustomDayLabels = new[] {
                Localize.GetString("res_can_profile_availability_sunday_caps"),
                Localize.GetString("res_can_profile_availability_monday"),
                Localize.GetString("res_can_profile_availability_tuesday"),
                Localize.GetString("res_can_profile_availability_wednesday"),
                Localize.GetString("res_can_profile_availability_thursday"),
                Localize.GetString("res_can_profile_availability_friday"),
                Localize.GetString("res_can_profile_availability_saturday_caps")
            };
            cli_profile_staffRequestCalendar_myeventcalendar.FirstDayofWeek = 1;
            cli_profile_staffRequestCalendar_myeventcalendar.NavigationArrowThickness = 3;
            cli_profile_staffRequestCalendar_myeventcalendar.HeightRequest = 270;
            cli_profile_staffRequestCalendar_myeventcalendar.WidthRequest = 300;
            cli_profile_staffRequestCalendar_myeventcalendar.ShowYearView = false;
            cli_profile_staffRequestCalendar_myeventcalendar.HeaderHeight = 40;
            cli_profile_staffRequestCalendar_myeventcalendar.NavigationButtonHeight = 15;
            cli_profile_staffRequestCalendar_myeventcalendar.NavigationButtonWidth = 8;
        }

        /// <summary>
        /// Builds the month view style, assigns it, and then selects and scrolls to JobStartTime so
        /// the calendar opens on the job's month with that day highlighted. Any failure is logged,
        /// and the popup still opens with whatever settings were applied.
        /// </summary>
        private void SetMonthViewSfCal()
        {
            try
            {
                SetDayLabel();
                var monthViewSetting = new MonthViewSettings();
                monthViewSetting.DayCellFontFamily = "Avenir Next";
                monthViewSetting.DayHeaderFontFamily = "Avenir Next";
                monthViewSetting.HeaderFontFamily = "Avenir Next";
                monthViewSetting.DisabledTextColor = Resource.GetColor("zircon");
                monthViewSetting.PreviousMonthTextColor = Resource.GetColor("zircon");
                monthViewSetting.DateSelectionColor = DraveRel.Utilities.Colors.MyShiftCalenderDaySelectedTextBavkgroundColor;
                monthViewSetting.SelectedDayTextColor = Color.White;
                monthViewSetting.DayHeaderBackgroundColor = (Color.White);
                monthViewSetting.HeaderTextColor = Color.Gray;
                monthViewSetting.HeaderFont = Font.SystemFontOfSize(18, FontAttributes.Bold);
                monthViewSetting.DayCellFont = Font.OfSize("Avenir Next", 15);
                monthViewSetting.TodayTextColor = DraveRel.Utilities.Colors.MyShiftCalenderDaySelectedTextBavkgroundColor;
                monthViewSetting.HeaderBackgroundColor = Color.White;
                monthViewSetting.BorderColor = Color.White;
                monthViewSetting.SelectionShape = SelectionShape.Fill;
                monthViewSetting.CellGridOptions = CellGridOptions.HorizontalLines;
                monthViewSetting.DateTextAlignment = DateTextAlignment.Center;
                monthViewSetting.DayLabelTextAlignment = Syncfusion.SfCalendar.XForms.DayLabelTextAlignment.Left;
                cli_profile_staffRequestCalendar_myeventcalendar.MonthViewSettings = monthViewSetting;
                cli_profile_staffRequestCalendar_myeventcalendar.SelectedDate = pageModel.JobStartTime;
                cli_profile_staffRequestCalendar_myeventcalendar.MoveToDate = pageModel.JobStartTime;
            }
            catch (Exception ex)
            {
                DraveRel.Core.Logger.Log("Job confirm popup - Set month view - syncfusion calendar ", ex);
            }
        }

        async void Cancel_Clicked(object sender, System.EventArgs e)
        {
            try
            {
                // Pops the topmost popup, which is this one when it was opened through ShowDialog.
                await Navigation.PopPopupAsync();
            }
            catch (Exception ex)
            {
                Logger.Log("Cancel_Clicked", ex);
            }
        }

        /// <summary>
        /// Takes only the first added and first removed date, and uses DateTime.MinValue when
        /// either list is missing or empty. For example, moving the selection from the 3rd to the
        /// 5th gives the 3rd's appointment the selection color again, turns the 5th's white, and
        /// rebuilds the card for the 5th.
        /// </summary>
        void Handle_SelectionChanged(object sender, Syncfusion.SfCalendar.XForms.SelectionChangedEventArgs e)
        {
            var SelectedDate = e.DateAdded != null && e.DateAdded.Count > 0 ? e.DateAdded[0].Date : DateTime.MinValue;
            var UnSelectDate = e.DateRemoved != null && e.DateRemoved.Count > 0 ? e.DateRemoved[0].Date : DateTime.MinValue;
            ChangeSelectedAndUnselectedColor(UnSelectDate, false);
            ChangeSelectedAndUnselectedColor(SelectedDate, true);
            // Shifts are matched by the calendar day of fromTime, so a shift that crosses midnight
            // is listed only under the day it starts.
            var allShifts = pageModel.Shifts.Where(x => x.fromTime.Date == SelectedDate.Date).ToList();
            if (allShifts != null && allShifts.Any())
            {
                UpdateShiftCard(shiftCard, SelectedDate);
            }
            else if (shiftCard != null && shiftCard.Children != null)
            {
                // With no shift on that day, the card holds just the localized message and no date
                // header.
                shiftCard.Children.Clear();
                shiftCard.Children.Add(new CustomLabelBold
                {
                    FontFamily = "Avenir Next",
                    TextColor = Colors.BlackColor,
                    FontSize = FontSizes.Label2Fontsize,
                    Text = Localize.GetString("res_cand_jobmatches_book_noShifts_text", string.Empty),
                    FontAttributes = FontAttributes.Bold,
                    LabelFontStyle = DraveRel.Core.CustomControls.FontStyle.MyriadPro
                });
            }
        }

        /// <summary>
        /// Raised by the card's StackLayout, which sender is expected to be; the card is filled for
        /// the job start date rather than for the calendar's current selection.
        /// </summary>
        void Handle_BindingContextChanged(System.Object sender, System.EventArgs e)
        {
            shiftCard = sender as StackLayout;
            var jobTime = pageModel.JobStartTime;
            UpdateShiftCard(shiftCard, jobTime);
        }

        /// <summary>
        /// Clears the card, adds a bold date header such as "Tue, Mar 05", and then adds one label
        /// per matching shift such as "09:00 AM - 05:00 PM", in the order of pageModel.Shifts. Both
        /// formats follow the current culture.
        /// </summary>
        void UpdateShiftCard(StackLayout stackLayout, DateTime selectedDate)
        {
            stackLayout.Children.Clear();
            stackLayout.Children.Add(new CustomLabelBold
            {
                FontFamily = "Avenir Next",
                TextColor = Colors.BlackColor,
                FontSize = FontSizes.Label2Fontsize,
                Text = selectedDate.ToString("ddd, MMM dd"),
                FontAttributes = FontAttributes.Bold,
                LabelFontStyle = DraveRel.Core.CustomControls.FontStyle.MyriadPro
            });

            if (pageModel != null && pageModel.Shifts != null && pageModel.Shifts.Count > 0)
            {
                // The filter is a deferred query, so Count() and the foreach each run it over
                // Shifts.
                var shiftDetail = pageModel.Shifts.Where(x => x.fromTime.Date == selectedDate.Date);
                if (shiftDetail != null && shiftDetail.Count() > 0)
                {
                    foreach (var shift in shiftDetail)
                    {
                        stackLayout.Children.Add(new CustomLabel
                        {
                            FontFamily = "Avenir Next",
                            TextColor = Colors.BlackColor,
                            FontSize = FontSizes.Label2Fontsize,
                            Text = $"{shift.fromTime.ToString("hh:mm tt")} - {shift.toTime.ToString("hh:mm tt")}"
                        });
                    }
                }
            }
        }
    }
}
