using System;
using Xamarin.Forms;

namespace DraveRel.UI.Timesheets.ViewModels
{
    /// <summary>
    /// One step row of the job tracker (RSVP, check-in, a break, check-out, get paid): its text,
    /// time, icon and animation, whether it is done or can be tapped, and the planned times and
    /// break it stands for.
    /// </summary>
    public class TrackerItemTemplate
    {
        public YouTrackerActionType ShiftActionType { get; set; }
        public string ShiftActionText { get; set; }
        public string ShiftTimeDetails { get; set; }
        public string TrackerIconSource { get; set; }
        public string AnimationSource { get; set; }
        public bool IsAnimationVisible { get; set; }
        public bool IsCompleted { get; set; }
        public bool IsClickable { get; set; }
        public bool TopLineVisible { get; set; }
        public bool BottomLineVisible { get; set; }
        public FontAttributes StatusFontAttribute { get; set; }
        public DateTime ShiftStartDateTime { get; set; }
        public DateTime CheckInDateTime { get; set; }
        public DateTime CheckOutDateTime { get; set; }
        public int BreakId { get; set; }
        public BreakType BreakCategory { get; set; }
        public BreakPaymentType BreakPaymentType { get; set; }
        public DateTime PlannedBreakCheckInDateTime { get; set; }
        public DateTime PlannedBreakCheckOutDateTime { get; set; }
    }
}
