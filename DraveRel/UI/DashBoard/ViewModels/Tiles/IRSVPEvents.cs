/*
 * RSVP responses and navigation to a shift by start time and timesheet id.
 */
using System;

namespace DraveRel.UI.DashBoard.ViewModels.Tiles
{
    public interface IRSVPEvents
    {
        void CantMakeIt();
        void IllBeThere();
        void NavigateToShift(DateTime startTime, int timesheetId);
    }
}
