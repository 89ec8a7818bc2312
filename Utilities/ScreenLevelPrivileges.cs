/*
 * Holds the privilege key strings for client screens and actions. Each value starts with
 * UI.Client, then names an area, and some add an operation such as Read, Create, Update, Edit or
 * Approve.
 */
namespace DraveRel.Utilities
{
    public static class ScreenLevelPrivileges
    {
        public const string HireCandidate = "UI.Client.HireCandidate";
        /// <summary>
        /// Constant names differ from their string values, so ViewOrders holds the Order.Read key
        /// and ViewCandidateToHire holds Order.ViewCandidates.
        /// </summary>
        public const string ViewOrders = "UI.Client.Order.Read";
        public const string ViewCandidateToHire = "UI.Client.Order.ViewCandidates";
        public const string ApproveTimesheet = "UI.Client.Timesheet.Approve";
        public const string ViewTimesheets = "UI.Client.Timesheet.Read";
        public const string ChangePassword = "UI.Client.ChangePassword";
        public const string CreateOrder = "UI.Client.Order.Create";
        public const string ViewShifts = "UI.Client.ShiftMonitor.Read";
        public const string Checkin = "UI.Client.CheckIn";
        public const string Checkout = "UI.Client.CheckOut";
        public const string Chat = "UI.Client.Chat";
        public const string ViewProfile = "UI.Client.Profile.Read";
        public const string UpdateProfile = "UI.Client.Profile.Update";
        public const string Setting = "UI.Client.Setting";
        public const string ViewEmployee = "UI.Client.MyEmployees.Read";
        public const string BlacklistEmployee = "UI.Client.MyEmployees.BlackList";
        public const string ViewTimesheetHistory = "UI.Client.TimesheetHistory.Read";
        public const string ViewEmployeeCalendar = "UI.Client.EmployeeCalendar.Read";
        public const string CreateStaffRequest = "UI.Client.StaffRequest.Create";
        /// <summary>
        /// CheckinCheckout is its own key, separate from the Checkin and Checkout keys above.
        /// </summary>
        public const string CheckinCheckout = "UI.Client.CheckinCheckout";
        /// <summary>
        /// VenueCreate holds the VenueDetails.Update key; no Create key is defined for venues.
        /// </summary>
        public const string VenueCreate = "UI.Client.VenueDetails.Update";
        public const string EditOrder = "UI.Client.Order.Edit";
        public const string RateStaff = "UI.Client.RateStaff";
    }
}
