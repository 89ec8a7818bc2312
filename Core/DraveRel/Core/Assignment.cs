/*
 * Builds the assignment service's endpoint URLs by appending fixed paths to
 * Api.AssignmentDomainUrl. All endpoints are static strings that stay null until SetDomain runs.
 * SetDomain must run after the base URL is set, and again whenever it changes. Brace placeholders
 * such as {TempJobId} or {timesheetId} stay literally in the strings, so they still need filling
 * in before a request is made.
 */
namespace DraveRel.Core
{
    public class Assignment
    {

        public const string ApiDomain = "api/";

        public static string Broadcast;
        public static string Client;
        public static string TempJobs;
        public static string TimeSheet;
        public static string ClientShiftMonitorData;
        public static string Admin;
        public static string ApproveTimeSheet;
        public static string TimeSheetDetails;
        public static string SubmitFeedback;
        public static string ClientCheckout;
        public static string RateStaffDetais;
        public static string MarkNoShow;
        public static string ShiftsForStaffRequest;
        public static string PlanShifts;
        public static string Geolocation;


        public static string DismissTimeSheet;
        public static string HoldTimeSheet;

        public static string AssignmentDetails;

        public static string Candidate;
        public static string CandidateCheckInData;
        public static string CandidateCheckOutData;
        public static string Candidateshifts;
        public static string SubmitForApproval;
        public static string SubmitClientFeedback;
        public static string TimeSheetHistory;
        public static string ConfirmShift;
        public static string ShiftConfirm;
        
        public static string SaveBreak;
        public static string TimesheetGeostampSurvey;
     
        /// <summary>
        /// Captures Api.AssignmentDomainUrl only when the type is initialized; SetDomain re-reads
        /// it so the endpoints use the current value.
        /// </summary>
        public static string servername = Api.AssignmentDomainUrl;
        

        public static void SetDomain()
        {
            servername = Api.AssignmentDomainUrl;

          
            Broadcast = servername + "TempJobs/BroadcastChatMessage";//For Broadcast messaging

            // Client, TempJobs and TimeSheet are assigned before the lines that prefix them. If a
            // dependent line were moved above its base, the first call would concatenate null,
            // which C# treats as empty, dropping the server part; later calls would use the
            // previous value.
            Client = servername + "Client/";
            TempJobs = servername + "TempJobs/";
            TimeSheet = servername + "timesheet/";
            ClientShiftMonitorData = TempJobs + "ShiftMonitorDetails";
            Admin = servername + "Admin/";
            // Example: with base "B/", this becomes
            // "B/TempJobs/{TempJobId}/TimeSheets/{TimeSheetsId}/Approve/".
            ApproveTimeSheet = TempJobs + "{TempJobId}/TimeSheets/{TimeSheetsId}/Approve/";
            TimeSheetDetails = TempJobs + "TimeSheets";
            SubmitFeedback = TempJobs + "{TempJobId}/candidate/feedback/";
            // Writes "TempJobs/" out from servername instead of reusing TempJobs; the prefix comes
            // out the same.
            ClientCheckout = servername + "TempJobs/{TempJobId}/TimeSheet/{TimeSheetId}/ClientApproveTimesheet";
            TimeSheetHistory = servername + "Orders/{orderId}/ClientTimeSheetHistory";
            RateStaffDetais = servername + "TempJobs/{ClientId}/CandidateRatings";
            MarkNoShow = TempJobs + "TimeSheet/{orderId}/{shiftId}/NoShow";
            ShiftsForStaffRequest = servername + "request/{staffrequestid}/shifts";
            PlanShifts = servername + "staffRequest/{requestId}/shifts";
            // DismissTimeSheet and SaveBreak build on the lowercase "timesheet/" base, while
            // Geolocation spells "TimeSheet/"; the casing is sent exactly as written.
            DismissTimeSheet = TimeSheet + "dismisstimesheet";

            HoldTimeSheet = TempJobs + "TimeSheet/Hold";
            SaveBreak = TimeSheet + "{timesheetId}/savebreak";
            

            // Candidate must be set before ShiftConfirm and AssignmentDetails, which prefix it at
            // the end of the method.
            Candidate = servername + "Candidates/";
            CandidateCheckInData = servername + "assignment/{timesheetId}/checkIn";
            CandidateCheckOutData = servername + "assignment/{timesheetId}/checkOut";
            Candidateshifts = servername + "tempJobs/{candidateid}/timesheets";
            SubmitForApproval = servername + "assignment/{assignmentId}/SubmitTimeSheet";

            SubmitClientFeedback = TimeSheet + "{timesheetId}/client/feedback/";

            ConfirmShift = TempJobs + "PreCheck";

            Geolocation = servername + "TimeSheet/geolocation";
            TimesheetGeostampSurvey = TimeSheet + "geostampsurvey";
            ShiftConfirm = Candidate + "{candidateId}/ShiftConfirm";
            AssignmentDetails = Candidate + "{candidateId}/AssignmentDetails";
        }
    }
}
