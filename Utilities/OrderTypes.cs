namespace DraveRel.Utilities
{
    /// <summary>
    /// Order types
    /// </summary>
    public enum orderTypes
    {
        /// <summary>
        /// Pending
        /// </summary>
        Pending = 0,

        /// <summary>
        /// Hired orders
        /// </summary>
        hiredOrders,

        /// <summary>
        /// Past orders
        /// </summary>
        pastOrders
    }
}
