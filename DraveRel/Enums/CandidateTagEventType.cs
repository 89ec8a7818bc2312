namespace DraveRel
{
    /// <summary>
    /// Event a candidate tag belongs to.
    /// </summary>
    public enum CandidateTagEventType
    {
        OnBoarding
    }
}
