namespace DraveRel
{
    /// <summary>
    /// Shared string values.
    /// </summary>
    public static class StringConstants
    {
        public const string EmptyString = "";
    }
}
