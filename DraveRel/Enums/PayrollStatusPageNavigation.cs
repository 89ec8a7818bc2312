/// <summary>
/// Where the payroll status page was opened from: the dashboard (its default, or the payroll
/// tile's submission), a job submission, the document upload page, or the profile.
/// </summary>
public enum PayrollStatusPageNavigation
{
    DashBoardPage,
    JobSubmission,
    PayrollSubmissionFromDashboard,
    DocumentUploadPage,
    Profile
}
