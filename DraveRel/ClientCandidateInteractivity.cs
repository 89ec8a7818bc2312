namespace DraveRel
{
    /// <summary>
    /// Whether client and candidate may interact on a shift; the server sends it as a number.
    /// </summary>
    public enum ClientCandidateInteractivity
    {
        Disabled,
        Enabled
    }
}
