/*
 * Holds display data for a run of dates. Setting StartDate or EndDate rebuilds GroupText and
 * GroupCount from both dates, using the format string given at construction. The other properties,
 * such as shift texts and overnight flags, are stored exactly as set.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

namespace Core.SharedModel
{
    public class DateGroup
    {
        /// <summary>
        /// Overwritten by FormattedText whenever either date is set, so a value assigned through
        /// GroupText is lost on the next date change.
        /// </summary>
        string _groupText = string.Empty;
        string _groupTimeText = string.Empty;
        string _formatString;
        bool _availableStatus;
        DateTime _startdate;
        DateTime _endDate;
        int _groupCount;
        List<string> _shiftText;
        List<bool> _isShiftOverNight;
        bool _isBreakPaid;
        int _shiftCount;

        /// <summary>
        /// formatString is passed to Common.GetFormattedDateLanguage for each date; the two shift
        /// lists start empty rather than null.
        /// </summary>
        public DateGroup(string formatString)
        {
            _formatString = formatString;
            ShiftText = new List<string>();
            IsShiftOverNight = new List<bool>();
        }

        public bool AvailableStatus
        {
            get { return _availableStatus; }
            set { _availableStatus = value; }
        }

        public DateTime StartDate
        {
            get { return _startdate; }
            // Each date setter recomputes at once, so while only one date is set the other is
            // still default(DateTime). Setting StartDate and then EndDate leaves text and count
            // built from both.
            set { _startdate = value; FormattedText(); }
        }

        public DateTime EndDate {
            get { return _endDate; }
            set { _endDate = value; FormattedText(); }
        }

        public string GroupText {
            get { return _groupText; }
            set { _groupText = value; }
        }

        public int GroupCount {
            get { return _groupCount;}
        }

        public string GroupTimeText {
            get { return _groupTimeText; }
            set { _groupTimeText = value; }
        }

        public List<string> ShiftText {
            get { return _shiftText; }
            set { _shiftText = value; }
        }

        public List<bool> IsShiftOverNight {
            get { return _isShiftOverNight; }
            set { _isShiftOverNight = value; }
        }

        public bool IsBreakPaid {
            get { return _isBreakPaid; }
            set { _isBreakPaid = value; }
        }

        public int ShiftCount {
            get { return _shiftCount; }
            set { _shiftCount = value; }
        }

        void FormattedText()
        {
            // Equals compares full DateTime values, time of day included, so the same day with
            // different times produces the range form.
            if (_startdate.Equals(_endDate))
            {
                _groupText = $"{Common.GetFormattedDateLanguage(_formatString, _startdate)}";
            }
            else
            {
                _groupText =
                             $"{Common.GetFormattedDateLanguage(_formatString,_startdate)} - {Common.GetFormattedDateLanguage(_formatString,_endDate)}";

            }
            // Counts calendar days inclusive of both ends. Example: start 1 Mar 00:00 and end 3
            // Mar 00:00 give 2 + 1 = 3. The start's time of day is dropped but the end's is not:
            // an end of 3 Mar 18:00 gives 2.75 + 1 = 3.75, which the cast truncates to 3. An end
            // date before the start date gives 0.
            _groupCount = (((_endDate.Date >= _startdate.Date)) ? (int)(_endDate.Subtract(_startdate.Date).TotalDays + 1) : 0);
        }
    }
}
