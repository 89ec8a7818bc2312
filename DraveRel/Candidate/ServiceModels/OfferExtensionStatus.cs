namespace DraveRel.Candidate.ServiceModels
{
    /// <summary>
    /// Extension state of a job offer, passed on as the server sends it.
    /// </summary>
    public class OfferExtensionStatus
    {
    }
}
