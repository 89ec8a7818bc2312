namespace DraveRel.Utilities
{
    /// <summary>
    /// Raise issue attribute id.
    /// </summary>
    public static class RaiseIssueAttributeId
    {
        /// <summary>
        /// StaffRequestId
        /// </summary>
        public const string StaffRequestId = "1";
    }
}
