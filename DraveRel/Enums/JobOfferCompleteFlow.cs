/// <summary>
/// How the candidate reached the wait-for-verification page of a job application.
/// </summary>
public enum JobOfferCompleteFlow
{
    NoEvent,
    ApplyJob,
    ApplyToOffer
}
