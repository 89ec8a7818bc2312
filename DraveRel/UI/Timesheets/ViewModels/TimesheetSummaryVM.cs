/*
 * Looks up one timesheet by id through TimeSheetService and turns it into bindable display strings
 * plus a list of break rows. GetBusinessData drives the flow: it fills the shift text through
 * GetShiftData, counts the breaks in each category, and then has GetBreakList build one BreakModel
 * per break. Each row gets an ordinal label from GetWordFromDigit and a height from
 * CalculateRowHeight. The per-category running counters and ListHeight are instance state shared
 * by these calls, so the category totals must be set before the rows are built. BreakModel is the
 * nested bindable row type holding preformatted text and category flags.
 */
using System;
using Core.Base;
using static DraveRel.Candidate.Business.TimeSheetService;
using System.Collections.Generic;
using static Core.Common;
using System.Text;
using System.Linq;
using DraveRel.Models;
using Core;
using DraveRel.Candidate.Business;

namespace DraveRel.UI.Timesheets.ViewModels
{
    /// <summary>
    /// Timesheet summary view model: loads one timesheet and builds the break list rows with their
    /// labels and the total list height.
    /// </summary>
    public class TimesheetSummaryVM : BaseViewModel
    {
        #region Private Personnel
        /// <summary>
        /// Display strings bound by the page start empty, so a lookup that returns nothing leaves
        /// the bound labels blank.
        /// </summary>
        private string timesheetDate = string.Empty;
        private string roleName = string.Empty;
        private string eventInfo = string.Empty;
        private string clientName = string.Empty;
        private string confirmedDate = string.Empty;
        private string paymentDate = string.Empty;
        private string paymentMethod = string.Empty;
        private string totalEarned = string.Empty;
        private string checkedIn = string.Empty;
        private string checkedOut = string.Empty;
        /// <summary>
        /// Running numbers for each category, raised by one as each row of that category is built;
        /// they decide which ordinal a row gets.
        /// </summary>
        private int breakCount = 0;
        private int mealCount = 0;
        private int restCount = 0;
        /// <summary>
        /// Category totals set by GetBusinessData; if GetBreakList is called directly on a fresh
        /// instance they stay 0, so no row gets an ordinal word.
        /// </summary>
        private int totalBreakCount = 0;
        private int totalRestCount = 0;
        private int totalMealCount = 0;
        /// <summary>
        /// Sum of every row height added by GetBreakList, used to size the list.
        /// </summary>
        private int listHeight = 0;
        private List<BreakModel> breakList;
        private bool isPending = false;

        #endregion

        #region Public Properties
        /// <summary>
        /// The setter raises a change on every assignment, including each per-row addition in
        /// GetBreakList, so the bound height grows one row at a time.
        /// </summary>
        public int ListHeight
        {
            get { return listHeight; }
            set
            {
                listHeight = value;
                OnPropertyChanged(nameof(ListHeight));
            }
        }
        /// <summary>
        /// These setters notify on every assignment, even when the new value equals the old one.
        /// </summary>
        public string TimesheetDate
        {
            get { return timesheetDate; }
            set
            {
                timesheetDate = value;
                OnPropertyChanged(nameof(TimesheetDate));
            }
        }
        public string RoleName
        {
            get { return roleName; }
            set
            {
                roleName = value;
                OnPropertyChanged(nameof(RoleName));
            }
        }
        public string EventInfo
        {
            get { return eventInfo; }
            set
            {
                eventInfo = value;
                OnPropertyChanged(nameof(EventInfo));
            }
        }
        public string ClientName
        {
            get { return clientName; }
            set
            {
                clientName = value;
                OnPropertyChanged(nameof(ClientName));
            }
        }
        public string ConfirmedDate
        {
            get { return confirmedDate; }
            set
            {
                confirmedDate = value;
                OnPropertyChanged(nameof(ConfirmedDate));
            }
        }
        public string PaymentDate
        {
            get { return paymentDate; }
            set
            {
                paymentDate = value;
                OnPropertyChanged(nameof(PaymentDate));
            }
        }
        public string PaymentMethod
        {
            get { return paymentMethod; }
            set
            {
                paymentMethod = value;
                OnPropertyChanged(nameof(PaymentMethod));
            }
        }
        public string TotalEarned
        {
            get { return totalEarned; }
            set
            {
                totalEarned = value;
                OnPropertyChanged(nameof(TotalEarned));
            }
        }
        public string CheckedIn
        {
            get { return checkedIn; }
            set
            {
                checkedIn = value;
                OnPropertyChanged(nameof(CheckedIn));
            }
        }
        public string CheckedOut
        {
            get { return checkedOut; }
            set
            {
                checkedOut = value;
                OnPropertyChanged(nameof(CheckedOut));
            }
        }
        /// <summary>
        /// BreakList is a plain List, so the view only updates when the whole list is reassigned;
        /// changing items in the returned list sends no notice.
        /// </summary>
        public List<BreakModel> BreakList
        {
            get { return breakList; }
            set
            {
                breakList = value;
                OnPropertyChanged(nameof(BreakList));
            }
        }
        public bool IsPending
        {
            get { return isPending; }
            set
            {
                isPending = value;
                OnPropertyChanged(nameof(IsPending));
            }
        }
        #endregion
        #region Public Personnel
        public void GetBusinessData(int timesheetId)
        {
            // A null result leaves every field at its previous or default value.
            var yjtModel = TimeSheetService.Instance().GetYouJobTrackerItem(timesheetId);

            if (yjtModel != null)
            {
                GetShiftData(yjtModel);

                // With no break details the shift text is still filled, but BreakList and
                // ListHeight keep their earlier values, which are null and 0 on a fresh instance.
                if (yjtModel.BreakDetails != null)
                {
                    // The totals are counted before the list is built so GetWordFromDigit knows
                    // whether to add ordinal words like "first" at all.
                    totalBreakCount = yjtModel.BreakDetails.FindAll(breakObj => breakObj.BreakCategory.Equals(BreakType.NonCaBreak)).Count;
                    totalRestCount = yjtModel.BreakDetails.FindAll(breakObj => breakObj.BreakCategory.Equals(BreakType.RestBreak)).Count;
                    totalMealCount = yjtModel.BreakDetails.FindAll(breakObj => breakObj.BreakCategory.Equals(BreakType.MealBreak)).Count;

                    // The running counters and ListHeight are never reset, so calling this twice
                    // on the same instance keeps numbering and height from the first call.
                    BreakList = GetBreakList(yjtModel.BreakDetails);
                }
            }
        }

        /// <summary>
        /// Public so it can be called on its own; a null shift changes nothing.
        /// </summary>
        public void GetShiftData(MyShiftDetails selectedShift)
        {
            if (selectedShift != null)
            {
                // These formats follow the current culture; "MMM d" gives the abbreviated month
                // and an unpadded day, so day 3 shows as "3", not "03".
                string day = selectedShift.PlannedCheckInTime.ToString("MMM d");
                string daySuffix = DayFormat(selectedShift.PlannedCheckInTime);
                string year = selectedShift.PlannedCheckInTime.ToString(", yyyy");

                // Joins month and day, the ordinal suffix and the year, e.g. "Mar 3" + "rd" + ",
                // 2021".
                TimesheetDate = day + daySuffix + year;
                RoleName = selectedShift.Role;
                ClientName = selectedShift.ClientName;
                // Builds "Role at Client"; a null role or client name is appended as nothing,
                // leaving, for example, " at Client".
                StringBuilder sb = new StringBuilder();
                sb.Append(RoleName);
                sb.Append(" at ");
                sb.Append(ClientName);
                EventInfo = sb.ToString();
                // The pattern is lowercased, so a time of 3:05 PM reads "3:05 pm - " followed by
                // an unpadded month and day and a two-digit year.
                ConfirmedDate = selectedShift.ConfirmedDate.ToString("h:mm tt - M/d/yy").ToLower();
                PaymentDate = selectedShift.PaymentDate.ToString("M/d/yy");
                PaymentMethod = GetPaymentMode(selectedShift.PaymentMethod);
                TotalEarned = "$" + GetDecimalValueWithTrailingZeros(selectedShift.TotalEarning);
                CheckedIn = selectedShift.ActualCheckInTime.ToString("h:mm tt - M/d/yy").ToLower();
                CheckedOut = selectedShift.ActualCheckOutTime.ToString("h:mm tt - M/d/yy").ToLower();

                // IsPending is only ever set true here, never cleared, by a later shift without
                // review status.
                if (selectedShift.TimesheetStatus == AssignmentStatus.NeedsReview)
                {
                    IsPending = true;
                }
            }
        }

        /// <summary>
        /// Worked cases: 22 gives 2 as the last digit and is not 12, so it takes "nd"; 23 takes
        /// "rd"; 12 takes "th".
        /// </summary>
        private string DayFormat(DateTime dateToFormat)
        {
            // 11, 12 and 13 end in 1, 2 and 3 yet take "th", so they are excluded.
            if (((dateToFormat.Day % 10 == 1) && (dateToFormat.Day != 11)))
                return "st";
            else if (((dateToFormat.Day % 10 == 2) && (dateToFormat.Day != 12)))
                return "nd";
            else if ((dateToFormat.Day % 10 == 3) && (dateToFormat.Day != 13))
                return "rd";
            else
                return "th";
        }
        /// <summary>
        /// Maps the payment preference to a localized label; any other value gives an empty string.
        /// </summary>
        private string GetPaymentMode(PaymentPreference paymentPreference)
        {
            var paymentMode = string.Empty;

            switch (paymentPreference)
            {
                case PaymentPreference.PaperCheck:
                    paymentMode = Localize.GetString("res_can_lbl_timesheet_summary_PaperCheck", string.Empty);
                    break;
                case PaymentPreference.DirectDeposit:
                    paymentMode = Localize.GetString("res_can_lbl_timesheet_summary_DirectDeposit", string.Empty);
                    break;
                case PaymentPreference.Cash:
                    paymentMode = Localize.GetString("res_can_lbl_timesheet_summary_Cash", string.Empty);
                    break;
                default:
                    break;
            }
            return paymentMode;
        }

        public List<BreakModel> GetBreakList(List<ShiftBreakDetail> breakdetails)
        {
            // Rows are collected here and returned; this method also updates ListHeight and the
            // running counters as side effects.
            List<BreakModel> breakModel = new List<BreakModel>();
            // The list is built in the given order, so numbering follows the source order of the
            // breaks.
            foreach (var breaks in breakdetails)
            {
                // A rest or meal category always sets its flag; the non-CA flag also needs a
                // nonzero recorded duration.
                var model = new BreakModel()
                {
                    BreakCategory = breaks.BreakCategory,
                    ActualBreakCheckInTime = (breaks.ActualBreakEndTime).ToString("M/d/yyyy @ h:mm tt").ToLower(),
                    ActualBreakCheckOutTime = (breaks.ActualBreakStartTime).ToString("M/d/yyyy @ h:mm tt").ToLower(),
                    IsNonCABreak = (breaks.BreakCategory.Equals(BreakType.NonCaBreak)) && (breaks.ActualBreakDuration != 0),
                    IsCARestBreak = (breaks.BreakCategory.Equals(BreakType.RestBreak)),
                    IsCAMealBreak = (breaks.BreakCategory.Equals(BreakType.MealBreak)),
                };
                // Only non-CA breaks with a duration get duration text; every other row leaves
                // ActualBreakDuration null.
                if (model.IsNonCABreak)
                {
                    model.ActualBreakDuration = this.CalculateDuration(breaks.ActualBreakDuration);
                }
                if (model.IsCARestBreak)
                {
                    // The pre-increment makes the first break of each category count 1.
                    model.BreakTypeText = this.GetWordFromDigit(++restCount, totalRestCount) + Localize.GetString("res_cand_shift_restBreak", string.Empty);
                }
                else if (model.IsCAMealBreak)
                {
                    model.BreakTypeText = this.GetWordFromDigit(++mealCount, totalMealCount) + Localize.GetString("res_ca_meal_break_txt", string.Empty);

                }
                else
                {
                    // This branch also takes non-CA breaks whose duration is 0. They still consume
                    // a number from breakCount, which matches totalBreakCount because that total
                    // counted every non-CA break. A category other than rest, meal or non-CA lands
                    // here too, but it is not part of totalBreakCount.
                    model.BreakTypeText = this.GetWordFromDigit(++breakCount, totalBreakCount) + Localize.GetString("res_cand_timesheet_Break", string.Empty);

                }
                // CalculateRowHeight also sets RowHeight on the model; the summed heights set the
                // list height.
                model.RowHeight = CalculateRowHeight(model);
                breakModel.Add(model);
                // Each row adds its own height, so three rest rows and one meal row sum to 30 * 3
                // + 65 = 155.
                this.ListHeight += model.RowHeight;
            }
            return breakModel;
        }
        /// <summary>
        /// Works for non-CA breaks with a nonzero duration; for example, 90 minutes gives Hours 1
        /// and Minutes 30, which shows as "1h 30m".
        /// </summary>
        public string CalculateDuration(int breakDurationInMins)
        {
            TimeSpan timeSpan = TimeSpan.FromMinutes(breakDurationInMins);
            // Hours drops whole days, so 1500 minutes (25h) shows as "1h 0m"; under an hour gives
            // e.g. "45 min".
            if (timeSpan.Hours > 0) return string.Format("{0}h {1}m", timeSpan.Hours, timeSpan.Minutes);
            else return string.Format("{0} min", timeSpan.Minutes);
        }
        /// <summary>
        /// Returns a localized ordinal plus a space only when the category has more than one break;
        /// a single break gets no prefix. Counts above 4 look up an empty resource key.
        /// </summary>
        public string GetWordFromDigit(int count, int totalCount)
        {
            string word = string.Empty;

            // With two meal breaks, the first meal row gets the localized "first" word, a space
            // and then the meal label; with a single break, no prefix is added.
            if (totalCount > 1)
            {
                switch (count)
                {
                    case 1:
                        word = "res_cand_first";
                        break;
                    case 2:
                        word = "res_cand_second";
                        break;
                    case 3:
                        word = "res_cand_third";
                        break;
                    case 4:
                        word = "res_cand_fourth";
                        break;
                    default:
                        break;
                }
                return Localize.GetString(word, string.Empty) + " ";
            }
            // Reached only when the category has one break or none, so the empty word is returned
            // unchanged.
            return word;
        }
        /// <summary>
        /// Rest and non-CA rows are 30 high and meal rows 65; a row matching none keeps its current
        /// height, 0 by default.
        /// </summary>
        public int CalculateRowHeight(BreakModel breakModel)
        {
            // A zero-duration non-CA row has none of the three flags set, so it keeps height 0 and
            // adds nothing to ListHeight, even though it still appears in the list.
            if (breakModel.IsNonCABreak || breakModel.IsCARestBreak)
            {
                breakModel.RowHeight = 30;
            }
            else if (breakModel.IsCAMealBreak)
            {
                breakModel.RowHeight = 65;
            }
            return breakModel.RowHeight;
        }
        #endregion
        /// <summary>
        /// One row in the break list, with display strings already formatted.
        /// </summary>
        public class BreakModel : BaseViewModel
        {
            #region Private Personnel
            /// <summary>
            /// Backing fields for one row; every value is filled in by GetBreakList rather than by
            /// the row itself.
            /// </summary>
            private BreakType breakCategory;
            private string actualBreakCheckInTime;
            private string actualBreakCheckOutTime;
            private string actualBreakDuration;
            private int rowHeight = 0;
            private bool isNonCABreak = false;
            private bool isCARestBreak = false;
            private bool isCAMealBreak = false;
            private string breakTypeText;
            #endregion

            #region Public Personnel
            public BreakType BreakCategory
            {
                get { return breakCategory; }
                set
                {
                    breakCategory = value;
                    OnPropertyChanged(nameof(BreakCategory));
                }
            }
            /// <summary>
            /// Holds a preformatted, lowercased "M/d/yyyy @ h:mm tt" string rather than a DateTime,
            /// so the view shows it as it is.
            /// </summary>
            public string ActualBreakCheckInTime
            {
                get { return actualBreakCheckInTime; }
                set
                {
                    actualBreakCheckInTime = value;
                    OnPropertyChanged(nameof(ActualBreakCheckInTime));
                }
            }
            public string ActualBreakCheckOutTime
            {
                get { return actualBreakCheckOutTime; }
                set
                {
                    actualBreakCheckOutTime = value;
                    OnPropertyChanged(nameof(ActualBreakCheckOutTime));
                }
            }
            public string ActualBreakDuration
            {
                get { return actualBreakDuration; }
                set
                {
                    actualBreakDuration = value;
                    OnPropertyChanged(nameof(ActualBreakDuration));
                }
            }
            /// <summary>
            /// Stays 0 until CalculateRowHeight sets it to 30 or 65.
            /// </summary>
            public int RowHeight
            {
                get { return rowHeight; }
                set
                {
                    rowHeight = value;
                    OnPropertyChanged(nameof(RowHeight));
                }
            }
            public bool IsNonCABreak
            {
                get { return isNonCABreak; }
                set
                {
                    isNonCABreak = value;
                    OnPropertyChanged(nameof(IsNonCABreak));
                }
            }
            public bool IsCARestBreak
            {
                get { return isCARestBreak; }
                set
                {
                    isCARestBreak = value;
                    OnPropertyChanged(nameof(IsCARestBreak));
                }
            }

            public bool IsCAMealBreak
            {
                get { return isCAMealBreak; }
                set
                {
                    isCAMealBreak = value;
                    OnPropertyChanged(nameof(IsCAMealBreak));
                }
            }

            /// <summary>
            /// The ordinal prefix from GetWordFromDigit, when there is one, followed by the
            /// localized name of the category.
            /// </summary>
            public string BreakTypeText
            {
                get { return breakTypeText; }
                set
                {
                    breakTypeText = value;
                    OnPropertyChanged(nameof(BreakTypeText));
                }
            }
            #endregion
        }
    }
}
