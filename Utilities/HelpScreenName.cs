/*
 * Holds the fixed labels for the app's screens and I-9 form sections as string constants. Callers
 * compare against or display the exact text. Nothing here changes at run time, and no member
 * depends on another.
 */
namespace DraveRel.Utilities
{
    /// <summary>
    /// Because these are const fields, their values are copied into any calling assembly at compile
    /// time, so a changed value only takes effect once those callers are rebuilt.
    /// </summary>
    public static class HelpScreenName
    {
        public const string ContractIssue= "Agreement Screen";
        /// <summary>
        /// Unlike most entries, this value has no spaces and no Screen suffix, so the text cannot
        /// be derived from the constant name.
        /// </summary>
        public const string CandidateOnBoardingIssue = "CandidateIssuewithOnboarding";
        public const string PaymentPreferenceIssue= "Payment Preference Screen";
        public const string I9Issue = "i9 Verification Screen";
        public const string SignEvvatraAgreementIssue = "Sign Evvatra Agrement Screen";
        public const string ChatIssue = "Chat Screen";
        public const string EmploymentPaperWorkIssue= "Employment Paperwork Screen";
        public const string SubmitBackgroundCheckIssue = "Submit Background Check screen";
        public const string JobDetailsIssue= "Job Details Screen";
        public const string CandidateJobComplianceIssue= "Candidate Job Complaince Screen";
        public const string CandidatSettingsIssue= "Candidate Settings Screen";
        /// <summary>
        /// The I9Form constants label sections of the I-9 form rather than whole screens, and their
        /// text uses the hyphenated I-9 spelling, while I9Issue and I9WhyForm spell it i9 and I9.
        /// </summary>
        public const string I9FormPersonalDetails = "I-9 Form Personal Details";
        public const string I9FormEmployeeAttestation ="I-9 Form Employee Attesation";
        public const string I9FormPreparerData ="I-9 Form Preparer Details";
        public const string I9FormDocuments ="I-9 Form Document";
        public const string I9FormAgentData ="I-9 Form Agent Details";
        public const string JobTrackerIssue="Job Tracker Screen";
        public const string MyshiftScreen="My Shift Screen";
        public const string JobMatchesScreen_Guaranteed="Job Matches - Guaranteed Screen";
        public const string JobMatchesScreen_WaitList="Job Matches - Waitlist Screen";
        public const string InterviewQuestionnaire="Interview Questionnaire";
        public const string PayrollStatusIssue="Payroll Status Issue";
        public const string CandidatePersonalDetails="Candidate Personal Details";
        public const string I9FormDetails="I-9 Form Details";
        public const string SupportPage="Support Page";
        public const string ScheduleInterview= "Schedule Interview";
        public const string CandidateProfile = "Candidate Profile";
        public const string I9WhyForm = "I9 Why Form";

    }
}
