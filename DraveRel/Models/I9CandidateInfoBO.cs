namespace DraveRel.Models
{
    /// <summary>
    /// Candidate part of an I-9 verification.
    /// </summary>
    public class I9CandidateInfoBO
    {
    }
}
