namespace DraveRel.Utilities
{
    /// <summary>
    /// Role Level of Experience
    /// </summary>
    public enum RoleExperienceLevel
    {
        /// <summary>
        /// None
        /// </summary>
        NONE = 1,

        /// <summary>
        /// Less than a year
        /// </summary>
        LESS_THAN_A_YEAR,

        /// <summary>
        /// More than a year
        /// </summary>
        MORE_THAN_A_YEAR,

        /// <summary>
        /// More than 3 year 
        /// </summary>
        MORE_THAN_3_YEARS
    }
}
