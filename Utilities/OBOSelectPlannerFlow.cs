namespace DraveRel.Utilities
{
    /// <summary>
    /// The flow enum to select OBO planner for switching.
    /// </summary>
    public enum OboSelectPLannerFlow
    {
        /// <summary>
        /// From Login Flow.
        /// </summary>
        FromLogin,
        /// <summary>
        /// From Settings Flow
        /// </summary>
        FromSettings       
    }
}
