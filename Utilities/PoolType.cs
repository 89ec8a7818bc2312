namespace DraveRel.Utilities
{
    /// <summary>
    /// Pool type
    /// </summary>
    public enum PoolType
    {
        /// <summary>
        /// Private
        /// </summary>
        Private = 0,

        /// <summary>
        /// Public
        /// </summary>
        Public
    }
}
