namespace DraveRel.Utilities
{
    /// <summary>
    /// static Class to check whether OpenOrder OR NormalOrder.
    /// </summary>
    public static class JobOrderTypes
    {
        /// <summary>
        /// if it is Open Order
        /// </summary>
        public const string OpenOrder = "OpenOrder"; 
       
        /// <summary>
        /// if it is Normal Order.
        /// </summary>
        public const string NormalOrder = "NormalOrder";
    }
}
