namespace DraveRel.Candidate.Business
{
    /// <summary>
    /// Keys of the name-value pairs a link brings in, as Configuration keeps them.
    /// </summary>
    public static class NVPKeys
    {
        public const string utm_source = "utm_source";
    }
}
