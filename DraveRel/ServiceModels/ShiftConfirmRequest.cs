/*
 * Sends a shift confirmation using job order, staff request and timesheet ids, an integer
 * confirmation status, and a reason code and reason text.
 */
namespace DraveRel.ServiceModels
{
    public class ShiftConfirmRequest
    {
        public int jobOrderId { get; set; }
        public int staffRequestId { get; set; }
        public int timesheetId { get; set; }
        public int confirmationStatus { get; set; }
        public string reasonCode { get; set; }
        public string reasonText { get; set; }

    }
}
