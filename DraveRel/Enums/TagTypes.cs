/*
 * Lists compliance tag kinds, numbered by position from 0.
 */
namespace DraveRel
{
    /// <summary>
    /// Kind of compliance tag.
    /// </summary>
    public enum TagTypes
    {
        Job,
        Gig,
        Recruiting,
        TALENT_ONBOARDING,
        /// <summary>
        /// Value 4, cast by CandidateComplianceVerificationFlow; reordering members above this one
        /// changes it.
        /// </summary>
        BackgroundCheck,
        Everify,
        ADPI9,
        ADIAI9,
        TALENT_I9,
        I9,
        MedicalCertificate,
        Photo,
        CV,
        OverseasVettingWorkflow,
        EntryInterview
    }
}
