namespace DraveRel.Utilities
{
    /// <summary>
    /// User object field
    /// </summary>
    public enum RegisterationObjectField
    {
        /// <summary>
        /// First name
        /// </summary>
        FirstName = 1,
        /// <summary>
        /// Last name
        /// </summary>
        LastName,
        /// <summary>
        /// Email id
        /// </summary>
        EmailID,
        /// <summary>
        /// Password
        /// </summary>
        Password,
        /// <summary>
        /// Phone number
        /// </summary>
        PhoneNumber,
        /// <summary>
        /// Date of birth
        /// </summary>
        DateOfBirth,
        /// <summary>
        /// Gender
        /// </summary>
        Gender,
        /// <summary>
        /// City
        /// </summary>
        City,
        /// <summary>
        /// Formatted Address
        /// </summary>
        FormattedAddress,
        /// <summary>
        /// Candidate roles
        /// </summary>
        Roles,
        /// <summary>
        /// Candidate language
        /// </summary>
        Languages,
        /// <summary>
        /// Country id
        /// </summary>
        CountryId,
        /// <summary>
        /// Travel distance
        /// </summary>
        TravelDistance
    }
}
