namespace DraveRel.Candidate.Business
{
    /// <summary>
    /// The user types the profile and country configuration tell apart; the names are the text
    /// the server and the configuration use.
    /// </summary>
    public enum CandidateUserType
    {
        New,
        Candidate,
        NON_PAYROLL_CANDIDATE
    }
}
