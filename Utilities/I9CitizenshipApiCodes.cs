namespace DraveRel.Utilities
{
    /// <summary>
    /// Class to hand Lov Codes for Citizenship Status from API
    /// </summary>
    public static class I9CitizenshipApiCodes
    {
        /// <summary>
        /// Api code for Citizen string
        /// </summary>
        public const string Citizen = "Citizen";
        /// <summary>
        /// Api code for Non National Citizen string
        /// </summary>
        public const string NonCitizenNational = "NonNationalCitizen";
        /// <summary>
        /// Api code for LPR string
        /// </summary>
        public const string PermanentResident = "LPR";
        /// <summary>
        /// Api code for AWU string
        /// </summary>
        public const string AlienAuthorizedToWork = "AWU";
    }
}
