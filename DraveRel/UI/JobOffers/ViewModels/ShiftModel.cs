using System;
using DraveRel.Core.Base;

namespace DraveRel.UI.JobOffers.ViewModels
{
    /// <summary>
    /// A shift of a job card that the candidate can pick when booking only some of its shifts.
    /// </summary>
    public class ShiftModel : BindableBase
    {
        bool _isSelected;

        public int ShiftId { get; set; }

        public DateTime FromTime { get; set; }

        public DateTime ToTime { get; set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }
    }
}
