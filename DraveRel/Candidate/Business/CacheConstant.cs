namespace DraveRel.Candidate.Business
{
    /// <summary>
    /// File names of the data service's cache entries. The enrollment sources file is also the name
    /// of the bundled copy in Core's JsonFiles; the consent documents are cached under their
    /// document type.
    /// </summary>
    public static class CacheConstant
    {
        public const string ENROLLMENT_LEAD_SOURCES_JSON = "EnrollmentLeadSources.json";
        public const string ENROLLMENT_LEAD_SOURCES_BO_JSON = "EnrollmentLeadSourcesBO.json";
        public const string COMPLIANCE_JSON = "Compliance.json";
        public const string LANGUAGE_JSON = "Languages.json";
        public const string LANGUAGE_PROFICIENCY_JSON = "LanguageProficiency.json";
        public const string ROLES_JSON = "Roles.json";
        public const string PRIVACYDOC = ConsentDocumentType.CandidatePrivacyPolicy;
        public const string TERMSDOC = ConsentDocumentType.CandidateTerms;
    }
}
