namespace DraveRel.Utilities
{
    /// <summary>
    /// RaiseIssueAttributeType
    /// </summary>
    public static class RaiseIssueAttributeType
    {
        /// <summary>
        /// StaffRequestId
        /// </summary>
        public const string StaffRequestId = "staffRequestId";
    }
}
