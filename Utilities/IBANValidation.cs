namespace DraveRel.Utilities
{
    /// <summary>
    /// static Class to check IBAN code validation types
    /// </summary>
    public static class IBANValidation
    {
        /// <summary>
        /// Validation type for SwissIBAN
        /// </summary>
        public const string SwissIBAN = "SwissIBAN";


        /// <summary>
        /// Validation type for GermanIBAN
        /// </summary>
        public const string GermanIBAN = "GermanIBAN";

        /// <summary>
        /// Validation type for None
        /// </summary>
        public const string None = "None";



    }
}
