namespace DraveRel.Models.Request
{
    /// <summary>
    /// The candidate's answer when a clock-in, clock-out or break does not match the planned time
    /// or the venue: the reason, the on-site manager, the hours worked and an optional photo.
    /// </summary>
    public class TimesheetGeostampSurveyRequest
    {
        public int TimesheetId { get; set; }
        public int CandidateId { get; set; }
        public TimesheetGeostampSurveyTypeEnum SurveyType { get; set; }
        public TimesheetGeostampPhaseEnum Phase { get; set; }
        public string MismatchReason { get; set; }
        public string ManagerName { get; set; }
        public string HoursWorked { get; set; }
        public AssignmentDocumentUploadRequest SurveyDocument { get; set; }
    }
}
