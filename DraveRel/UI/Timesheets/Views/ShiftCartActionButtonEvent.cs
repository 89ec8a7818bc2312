/*
 * Pairs a shift card with the action its button requested, and holds main and secondary colours
 * for an action.
 */
using System;
using DraveRel.UI.Timesheets.ViewModels;

namespace DraveRel.UI.Timesheets.Views
{
    public class ShiftCartActionButtonEvent
    {
        public ShiftCardModel Data { get; set; }
        public ActionType Action { get; set; }

        public ShiftCartActionButtonEvent()
        {
        }

        public enum ActionType
        {
            AddToCalendar = 0,
            OpenShiftSummaryPage = 1,
            /// <summary>
            /// Same value as AddToCalendar, so the two names compare equal and cannot both be
            /// switch cases.
            /// </summary>
            AddShiftToCalender = AddToCalendar
        }
    }


    public class ActionColor
    {
        public Xamarin.Forms.Color MainColor { get; set; }
        public Xamarin.Forms.Color SecondaryColor { get; set; }
        public ActionColor()
        {
        }
    }
}
