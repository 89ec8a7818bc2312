namespace DraveRel
{
    /// <summary>
    /// State of an assignment (shift) after work.
    /// </summary>
    public enum AssignmentStatus
    {
        Provisional,
        SUBMITTED,
        NeedsReview,
        APPROVED,
        Invoiced,
        SHIFT_DROPPED
    }
}
