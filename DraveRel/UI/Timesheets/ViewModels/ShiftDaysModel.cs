using System;
using DraveRel.Core.Base;

namespace DraveRel.UI.Timesheets.ViewModels
{
    /// <summary>
    /// One day of the My Shifts day strip: its position in the strip, its date and whether it is the
    /// selected day.
    /// </summary>
    public class ShiftDaysModel : BindableBase
    {
        bool _isSelected;

        public int Index { get; set; }
        public DateTime ShiftDate { get; set; }
        public string DayName => ShiftDate.ToString("ddd").ToUpper();
        public string DayNumber => ShiftDate.Day.ToString();

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
