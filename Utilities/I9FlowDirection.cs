using System;

namespace DraveRel.Utilities
{
    /// <summary>
    /// Enum for to check the flow of i9 Form.
    /// </summary>
    public enum I9FlowDirection
    {
        /// <summary>
        /// Default value means it will be initialized to zero.
        /// </summary>
        Default,
        /// <summary>
        /// Forward
        /// </summary>
        Forward,
        /// <summary>
        /// Backward
        /// </summary>
        Backward,
        None
    }
}
