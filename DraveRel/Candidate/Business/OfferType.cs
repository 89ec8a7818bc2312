namespace DraveRel.Candidate.Business
{
    /// <summary>
    /// Which of the candidate's offers to fetch; the numbers are the offer types the job service
    /// sends with each offer (1 guaranteed, 2 waitlisted), 0 asks for both.
    /// </summary>
    public enum OfferType
    {
        All = 0,
        BookingGig = 1,
        Waitlist = 2
    }
}
