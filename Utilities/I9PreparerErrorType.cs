namespace DraveRel.Utilities
{
    /// <summary>
    /// Enum for I9 Preparer View Error
    /// </summary>
    public enum I9PreparerErrorType
    {
        /// <summary>
        /// Default
        /// </summary>
        Default,
        /// <summary>
        /// First Name text Error
        /// </summary>
        FirstName,
        /// <summary>
        /// Last Name Error Text
        /// </summary>
        LastName,
        /// <summary>
        /// Street Error Text
        /// </summary>
        Street,
        /// <summary>
        /// City Error Text
        /// </summary>
        City,
        /// <summary>
        /// State Error Text
        /// </summary>
        State,
        /// <summary>
        /// Zip Code Error Text
        /// </summary>
        ZipCode,
        /// <summary>
        /// Security Question Text
        /// </summary>
        SecurityQuestion,
        /// <summary>
        /// E-Signature Name Text 
        /// </summary>
        Esignature,
        PreaperFirstName = FirstName,
        PreparerLastName = LastName,
        StreetName = Street,
        PreparerSecurityCode = SecurityQuestion,
        Signature = Esignature
    }
}
