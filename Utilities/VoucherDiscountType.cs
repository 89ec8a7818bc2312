namespace DraveRel.Utilities
{
    /// <summary>
    /// Numbers are explicit; zero matches neither a flat nor a percentage discount.
    /// </summary>
    public enum VoucherDiscountType
    {
        /// <summary>
        /// Flat
        /// </summary>
        Flat = 1,
        /// <summary>
        /// Percentage
        /// </summary>
        Percentage = 2
    }
}
