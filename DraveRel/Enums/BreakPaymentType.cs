namespace DraveRel
{
    /// <summary>
    /// Whether a break is paid.
    /// </summary>
    public enum BreakPaymentType
    {
        Paid,
        Unpaid,
        UNPAID
    }
}
