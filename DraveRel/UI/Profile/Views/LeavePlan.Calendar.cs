/*
 * Lets the user tick and untick leave days on a calendar, holding the choices in two parallel
 * lists: formatted date strings in plannedleavesList and DateTime values in totalLeaves. Tap and
 * click handlers pass the date to checkDateSelected, which toggles it in both lists. It then
 * compares the sorted strings with the dates already in vmObj.leaveDetails to set
 * vmObj.DateSelectChanged. Month and year change handlers filter totalLeaves to refresh the
 * calendar's selected dates and the two count labels. One set of handlers serves the SfCalendar
 * and the other, with the kitkat suffix, serves the XamForms calendar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraveRel.Candidate.Business;
using DraveRel.Core.CustomControls;
using DraveRel.UI.Profile.ViewModels;
using DraveRel.Utilities;
using Newtonsoft.Json;
using Syncfusion.SfCalendar.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamForms.Controls;

namespace DraveRel.UI.Profile.Views
{
    public partial class LeavePlan : global::Core.Base.BaseView
    {
        private void Handle_OnCalendarTapped(object sender, CalendarTappedEventArgs args)
        {
            var calendar = args.Calendar;
            var date = args.datetime;
            checkDateSelected(date);
            // The year count uses the tapped date's year, but the month count uses
            // vmObj.CurrentMonth, which the month-change handlers keep up to date.
            var allleaves = totalLeaves.FindAll(x => x.Date.Year == date.Year);
            var finalleaves = allleaves.FindAll(x => x.Date.Month == vmObj.CurrentMonth);
            res_can_days_selected.Text = String.Format(Localize.GetString("res_can_profile_leave_plan_days_selected"), finalleaves.Count);
            res_can_profile_planned_leave_plan_days_selected.Text = String.Format(Localize.GetString("res_can_profile_planned_leave_plan_days_selected"), allleaves.Count);
        }

        /// <summary>
        /// Toggles one date: a date not yet planned is added to both lists, and a date already
        /// planned is removed from both. After the toggle it sets DateSelectChanged to false only
        /// when the planned set matches the saved leaves exactly, duplicates included.
        /// </summary>
        public void checkDateSelected(DateTime date)
        {
            //Check if the selected date is already present
            string value = string.Empty;
            List<string> OriginalListOfDates = new List<string>();
            // Every comparison in this method uses this string, so two DateTimes that format alike
            // count as the same day whatever their time of day.
            var datetoAdd = date.ToString(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.DEFAULT_DATE_FORMAT));
            if (vmObj.leaveDetails != null)
            {
                foreach (DateTime obj in vmObj.DatesOfLeaves(vmObj.leaveDetails.leavePlanDetails))
                {
                    var dateoffset = (DateTimeOffset)obj;
                    OriginalListOfDates.Add(dateoffset.Date.Date.Date.ToString(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.DEFAULT_DATE_FORMAT)));
                }
                // Both lists are sorted before SequenceEqual so that the order in which dates were
                // tapped does not matter; the sort is by string, not by calendar date.
                OriginalListOfDates.Sort();
            }
            if (plannedleavesList.Contains(datetoAdd) == false)
            {
                value = datetoAdd;
            }
            // value stays empty only when the date was already planned, so this branch decides
            // between adding and removing.
            if (value.Length > 0)
            {
                plannedleavesList.Add(value);
                totalLeaves.Add(date);
            }
            else
            {
                int index = -1;
                // totalLeaves is searched by formatted string because the stored DateTime may
                // differ from the tapped one in time of day; the first match is removed.
                foreach (DateTime obj in totalLeaves)
                {
                    var dateoffset = (DateTimeOffset)obj;
                    if (dateoffset.Date.ToString(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.DEFAULT_DATE_FORMAT)).Equals(datetoAdd))
                    {
                        index = totalLeaves.IndexOf(dateoffset.DateTime);
                        break;
                    }
                }
                if (index != -1)
                {
                    totalLeaves.RemoveAt(index);
                    plannedleavesList.Remove(datetoAdd);
                }
            }
            plannedleavesList.Sort();
            // Compare Lists
            if (OriginalListOfDates.SequenceEqual(plannedleavesList))
            {
                vmObj.DateSelectChanged = false;
            }
            else
            {
                vmObj.DateSelectChanged = true;
            }
        }

        /// <summary>
        /// Cell loading fires for many cells, so the refresh runs only when the displayed year
        /// differs from the cached selectedDate year, and updating selectedDate stops it from
        /// repeating for the same year.
        /// </summary>
        private void Handle_OnMonthCellLoaded(object sender, MonthCell args)
        {
            SfCalendar cal = sender as SfCalendar;
            args.BorderColor = Color.White;
            if (selectedDate.Year != cal.DisplayDate.Year)
            {
                selectedDate = cal.DisplayDate;
                var allleaves = totalLeaves.FindAll(x => x.Date.Year == selectedDate.Year);
                var finalleaves = allleaves.FindAll(x => x.Date.Month == selectedDate.Month);

                this.can_profile_LeavePlanCalendar_myeventcalendar.MonthViewSettings.SelectedDayTextColor = Color.White;
                this.can_profile_LeavePlanCalendar_myeventcalendar.SelectedDates = finalleaves;
                res_can_days_selected.Text = String.Format(Localize.GetString("res_can_profile_leave_plan_days_selected"), finalleaves.Count);
                res_can_profile_planned_leave_plan_days_selected.Text = String.Format(Localize.GetString("res_can_profile_planned_leave_plan_days_selected"), allleaves.Count);

            }
        }

        private void AddDatesIntoPast()
        {
            DependencyService.Get<ICalendar>().AddDatesInPast();
        }

        private void Handle_MonthChanged(object sender, MonthChangedEventArgs args)
        {
            // selectedDate is cached here so that Handle_OnMonthCellLoaded does not redo this
            // refresh while the new month's cells load.
            var selecteddates = args.args;
            DateTime currentMonth = selecteddates.CurrentValue;
            this.vmObj.CurrentMonth = currentMonth.Month;
            selectedDate = selecteddates.CurrentValue;
            var allleaves = totalLeaves.FindAll(x => x.Date.Year == currentMonth.Year);
            var finalleaves = allleaves.FindAll(x => x.Date.Month == vmObj.CurrentMonth);
            this.can_profile_LeavePlanCalendar_myeventcalendar.MonthViewSettings.SelectedDayTextColor = Color.White;
            this.can_profile_LeavePlanCalendar_myeventcalendar.SelectedDates = finalleaves;
            res_can_days_selected.Text = String.Format(Localize.GetString("res_can_profile_leave_plan_days_selected"), finalleaves.Count);
            res_can_profile_planned_leave_plan_days_selected.Text = String.Format(Localize.GetString("res_can_profile_planned_leave_plan_days_selected"), allleaves.Count);
        }

        private void Handle_MonthChanged_kitkat(object sender, XamForms.Controls.DateTimeEventArgs args)
        {
            DateTime currentMonth = args.DateTime;
            this.vmObj.CurrentMonth = currentMonth.Month;
            this.CurrentDisplayMonth = currentMonth.Month;
            // Unlike the SfCalendar handlers, this filter checks only the month number, so leaves
            // in the same month of any year are counted.
            var finalleaves = totalLeaves.FindAll(x => x.Date.Month == vmObj.CurrentMonth);
            res_can_days_selected.Text = String.Format(Localize.GetString("res_can_profile_leave_plan_days_selected"), finalleaves.Count);
            if (Device.RuntimePlatform == Device.Android)
            {
                AddDatesIntoPast();

            }
            // Dates show black when the displayed date is now or later, or when its month number
            // equals the current month's; otherwise they show light gray.
            if (args.DateTime >= System.DateTime.Now)
            {
                can_profile_LeavePlanCalendar_myeventcalendar_kitkat.DatesTextColor = Colors.BlackColor;
            }
            else
            {
                if (args.DateTime.Month == System.DateTime.Now.Month)
                {
                    can_profile_LeavePlanCalendar_myeventcalendar_kitkat.DatesTextColor = Colors.BlackColor;

                }
                else
                {
                    can_profile_LeavePlanCalendar_myeventcalendar_kitkat.DatesTextColor = Color.LightGray;

                }


            }
             
        }
          
        private void Handle_DateClicked_kitkat(object sender, XamForms.Controls.DateTimeEventArgs e)
        {
            // The date is read from the control's SelectedDate rather than from e, and .Value
            // assumes a date is selected.
            DateTime selecteddate = this.can_profile_LeavePlanCalendar_myeventcalendar_kitkat.SelectedDate.Value;
            //Check if date selected is present year and not previous date
            if (System.DateTime.Now.Year == selecteddate.Year)
            {
               if(selecteddate > System.DateTime.Now)
                {
                    checkDateSelected(selecteddate);
                    // The planned total here is the whole of totalLeaves, not a count filtered by
                    // year.
                    res_can_profile_planned_leave_plan_days_selected.Text = String.Format(Localize.GetString("res_can_profile_planned_leave_plan_days_selected"), totalLeaves.Count);
                    var finalleaves = totalLeaves.FindAll(x => x.Date.Month == vmObj.CurrentMonth);
                    res_can_days_selected.Text = String.Format(Localize.GetString("res_can_profile_leave_plan_days_selected"), finalleaves.Count);

                }
            }
        }
    }
}
