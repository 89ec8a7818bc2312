namespace DraveRel.Candidate.Business
{
    /// <summary>
    /// The consent document types of the country list, as the server spells them.
    /// </summary>
    public static class ConsentDocumentType
    {
        public const string CandidateTerms = "CandidateTerms";
        public const string CandidatePrivacyPolicy = "CandidatePrivacyPolicy";
        public const string NonPayrollCandidateTerms = "NonPayrollCandidateTerms";
        public const string NonPayrollCandidatePrivacyPolicy = "NonPayrollCandidatePrivacyPolicy";
    }
}
