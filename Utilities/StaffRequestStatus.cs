using System;
namespace DraveRel.Utilities
{
    /// <summary>
    /// Enum for the status to be applied on the staff request
    /// </summary>
    public enum staffRequestStatus
    {
        /// <summary>
        /// Unfilled 
        /// </summary>
        Unfilled = 1,

        /// <summary>
        /// Partly fullfilled 
        /// </summary>
        Partlyfulfilled,

        /// <summary>
        /// Fullfilled 
        /// </summary>
        Fulfilled
    }
}
