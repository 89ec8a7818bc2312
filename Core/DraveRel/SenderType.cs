namespace DraveRel
{
    /// <summary>
    /// Who sent a chat message; the chat service sends it as a number. Messages are stored as
    /// Candidate or Employer and later told apart as CANDIDATE and RECRUITER.
    /// </summary>
    public enum SenderType
    {
        Candidate = 1,
        CANDIDATE = Candidate,
        Employer = 2,
        RECRUITER = Employer
    }
}
