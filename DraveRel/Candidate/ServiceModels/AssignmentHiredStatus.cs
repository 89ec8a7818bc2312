namespace DraveRel.Candidate.ServiceModels
{
    /// <summary>
    /// Hiring state of an assignment, passed on as the server sends it.
    /// </summary>
    public class AssignmentHiredStatus
    {
    }
}
