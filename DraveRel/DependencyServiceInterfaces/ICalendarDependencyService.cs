/*
 * Calendar contract that adds a job offer, an interview date or a shift card to the calendar. Each
 * call reports its result as a bool.
 */
using System.Threading.Tasks;
using DraveRel.Candidate.Models;
using DraveRel.UI.Timesheets.ViewModels;

namespace DraveRel.DependencyServiceInterfaces
{
    public interface ICalendarDependencyService
    {
        Task<bool> AddAppointmentToCalender(JobOffer offer);
        Task<bool> AddInterviewScheduledDateToCalender(System.DateTime interviewDate);
        Task<bool> AddShiftToCalender(ShiftCardModel shiftCardModel);
    }
}
