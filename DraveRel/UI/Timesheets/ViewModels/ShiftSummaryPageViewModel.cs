/*
 * Backs the summary page for a finished shift. The constructor takes the shift details and
 * computes three display strings once: the hourly pay rate, the pay date as the Friday on or after
 * check-out, and the worked time less approved paid breaks. These strings are not recomputed if
 * ShiftDetails is later replaced. Two commands go back to the dashboard or push the support page
 * onto the supplied navigation stack.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using DraveRel.Core.Base;
using DraveRel.Models;
using DraveRel.UI.CandidateSettings.Views;
using System.Collections.Generic;
using System.Linq;
using DraveRel.Services;
using DraveRel.Resources;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using DraveRel.Enums;
using DraveRel.UI.Timesheets.Views;
using DraveRel.Services.Interfaces;
using DraveRel.Controllers;

namespace DraveRel.UI.Timesheets.ViewModels
{
    public class ShiftSummaryPageViewModel : BindableBase
    {
        private readonly INavigation _navigation;

        private DraveRel.Models.MyShiftDetails _shiftDetails;
        private string _payDateText;
        private string _payRateText;
        private string _shiftDuration;

        public ICommand GoToDashboardCommand => new Xamarin.Forms.Command(NavigateToDashboard);

        public ICommand NavigateToFaqPageCommand => new Xamarin.Forms.Command(async () => await NavigateToFaqPageAsync());

        public string PayDateText { get => _payDateText; set => SetProperty(ref _payDateText, value); }

        public string PayRateText { get => _payRateText; set => SetProperty(ref _payRateText, value); }

        public DraveRel.Models.MyShiftDetails ShiftDetails 
        { 
            get => _shiftDetails; 
            set => SetProperty(ref _shiftDetails, value);
        }

        public string ShiftDuration { get => _shiftDuration; set => SetProperty(ref _shiftDuration, value); }

        public ShiftSummaryPageViewModel(INavigation navigation, DraveRel.Models.MyShiftDetails shiftDetails)
        {
            _navigation = navigation ?? throw new ArgumentNullException(nameof(navigation));

            ShiftDetails = shiftDetails;
            
            // The format "00.##" pads to at least two integer digits and drops trailing fraction
            // zeros, so 7.5 gives "$07.5/hr" and 18 gives "$18/hr". Unlike navigation,
            // shiftDetails has no null check, so a null value fails here.
            PayRateText = string.Format("${0:00.##}/hr", shiftDetails.HourlyRate);
            PayDateText = GetPayDateText(shiftDetails);
            ShiftDuration = GetShiftDurationText(shiftDetails);
        }
        private static DateTime GetNextWeekday(DateTime start, DayOfWeek day)
        {
            // Adding 7 before the modulo keeps the result in 0..6, and a start already on the
            // target day returns itself. Wednesday (3) to Friday (5): (5-3+7)%7 = 2 days; Saturday
            // (6) to Friday: (5-6+7)%7 = 6 days. The time of day is kept.
            var daysToAdd = ((int)day - (int)start.DayOfWeek + 7) % 7;
            
            return start.AddDays(daysToAdd);
        }

        private static string GetPayDateText(DraveRel.Models.MyShiftDetails shiftDetails)
        {
            var nextFriday = GetNextWeekday(shiftDetails.ActualCheckOutTime, DayOfWeek.Friday);
            // Gives the abbreviated month and day with no year.
            return $"{nextFriday:MMM d}";
        }

        private static TimeSpan GetShiftDuration(DraveRel.Models.MyShiftDetails shiftDetails)
        {
            var start = shiftDetails.ActualCheckInTime;
            var duration = shiftDetails.ActualCheckOutTime - start;

            // Only breaks that are both paid and approved are subtracted. All other breaks stay
            // inside the check-in to check-out span.
            var paidShiftBreaks = shiftDetails.BreakDetails?
                .Where(x => x.BreakPaymentType == BreakPaymentType.Paid && x.BreakStatus == BreakStatus.Approved);

            // A null BreakDetails makes the query null, so it is replaced with an empty list and
            // the loop runs zero times.
            paidShiftBreaks ??= new List<ShiftBreakDetail>();

            foreach (var paidShiftBreak in paidShiftBreaks)
            {
                // Non-CA breaks subtract their recorded minute count. All other break types
                // subtract the span between their actual start and end timestamps.
                if (paidShiftBreak.BreakCategory == BreakType.NonCaBreak)
                {
                    duration -= new TimeSpan(0, paidShiftBreak.ActualBreakDuration, 0);
                }
                else
                {
                    // A break missing either actual timestamp is skipped and takes nothing off the
                    // duration.
                    if (paidShiftBreak.ActualBreakStartTime == default(DateTime)) continue;

                    if (paidShiftBreak.ActualBreakEndTime == default(DateTime)) continue;
                    
                    var breakStart = paidShiftBreak.ActualBreakStartTime;
                    var breakDuration = paidShiftBreak.ActualBreakEndTime - breakStart;
                    
                    duration -= breakDuration;
                }
            }

            return duration;
        }

        private static string GetShiftDurationText(DraveRel.Models.MyShiftDetails shiftDetails)
        {
            var shiftDuration = GetShiftDuration(shiftDetails);
            
            // The cast truncates TotalHours, and Minutes is only the minute part. For example, 8h
            // 45m less a paid 30m break gives "8h 15m".
            return $"{(int)shiftDuration.TotalHours}h {shiftDuration.Minutes}m";
        }

        private void NavigateToDashboard()
        {
            App.ActiveDashBoard();
        }

        private async Task NavigateToFaqPageAsync()
        {
            await _navigation.PushAsync(new SupportPage());
        }
    }
}
