namespace DraveRel.Utilities
{
    /// <summary>
    /// Different log types
    /// </summary>
    public enum LogType
    {
        /// <summary>
        /// Off
        /// </summary>
        Off,

        /// <summary>
        /// Error only
        /// </summary>
        Error,

        /// <summary>
        /// Warning only
        /// </summary>
        Warning,

        /// <summary>
        /// App trace only
        /// </summary>
        Apptrace,

        /// <summary>
        /// Informational only
        /// </summary>
        Informational,

        /// <summary>
        /// Verbose only
        /// </summary>
        Verbose
    }
}
