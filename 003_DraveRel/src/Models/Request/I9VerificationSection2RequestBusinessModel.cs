namespace DraveRel.Models.Request
{
    /// <summary>
    /// The I-9 Section 2 submission. The I-9 pages build it from their view model and the profile
    /// service posts it unchanged; no field is read on the way.
    /// </summary>
    public class I9VerificationSection2RequestBusinessModel
    {
    }
}
