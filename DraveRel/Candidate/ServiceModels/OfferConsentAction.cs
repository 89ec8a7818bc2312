namespace DraveRel.Candidate.ServiceModels
{
    /// <summary>
    /// The candidate's consent action on a job offer, passed on as the server sends it.
    /// </summary>
    public class OfferConsentAction
    {
    }
}
