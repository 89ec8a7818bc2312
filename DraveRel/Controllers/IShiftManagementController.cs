/*
 * Declares the shift operations a caller awaits on a MyShiftDetails. They cover replying to an
 * RSVP, clocking in and out with a time and a Location, starting, ending and waiving California
 * meal breaks, and filing mismatch reports with a reason, an on-site manager and a photo. Every
 * member takes the shift details as its first argument. All of them are asynchronous except the
 * meal-break status merge, which returns a MyShiftDetails directly.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using DraveRel.Models;
using Plugin.Media.Abstractions;
using Xamarin.Essentials;

namespace DraveRel.Controllers
{
    public interface IShiftManagementController
    {
        Task ClockInAsync(MyShiftDetails shiftDetails, DateTime checkInDateTime, Location location);
        /// <summary>
        /// Unlike clock-in, clock-out hands back a MyShiftDetails from its task, and its tip amount
        /// is a nullable float.
        /// </summary>
        Task<MyShiftDetails> ClockOutAsync(MyShiftDetails shiftDetails, float? cashTips, DateTime clockOutDateTime, Location location);
        Task RsvpNoAsync(MyShiftDetails shiftDetails, string reasonCode, string reasonText);
        Task RsvpYesAsync(MyShiftDetails shiftDetails);
        MyShiftDetails UpdateShiftDetailsWithNewCaMealBreakStatuses(MyShiftDetails shiftDetails, List<ShiftBreakDetail> newCaMealBreakDetails);
        Task SubmitCaliforniaUnpaidMealBreakEndInfoAsync(MyShiftDetails shiftDetails, JobTrackerTemplateBaseModel mealDetails, DateTime startTime, DateTime endTime);
        Task SubmitCaliforniaUnpaidMealBreakStartInfoAsync(MyShiftDetails shiftDetails, int breakId, DateTime startTime);
        Task SubmitClockInLocationMismatchDataAsync(MyShiftDetails shiftDetails, string mismatchReason, string onSiteManager, MediaFile photoProof);
        Task SubmitClockInTimeMismatchDataAsync(MyShiftDetails shiftDetails, string mismatchReason, string onSiteManager, MediaFile photoProof);
        /// <summary>
        /// The clock-out mismatch submissions take an hoursWorked string that the clock-in ones
        /// lack.
        /// </summary>
        Task SubmitClockOutLocationMismatchDataAsync(MyShiftDetails shiftDetails, string mismatchReason, string onSiteManager, string hoursWorked, MediaFile photoProof);
        Task SubmitClockOutTimeMismatchDataAsync(MyShiftDetails shiftDetails, string mismatchReason, string onSiteManager, string hoursWorked, MediaFile photoProof);
        Task SubmitMealBreakMismatchDataAsync(MyShiftDetails shiftDetails, string mismatchReason, string onSiteManager, MediaFile photoProof);
        Task WaiveCaliforniaMealBreaksAsync(MyShiftDetails shiftDetails, List<int> mealBreaksToWaive);
    }
}
