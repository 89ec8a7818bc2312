/*
 * Defines validation error code strings, each value spelled exactly like its constant name, so a
 * code can be compared or shown as plain text.
 */
namespace Utilities.Constants
{
    /// <summary>
    /// Error codes for validation.
    /// </summary>
    public static class ValidationErrorCodes
    {
        public const string UnknownError = "UnknownError";
        public const string InvalidDateRange = "InvalidDateRange";
        public const string InvalidDateFormat = "InvalidDateFormat";
        public const string NullDate = "NullDate";
        public const string EmptyRequiredValue = "EmptyRequiredValue";
        public const string NullObject = "NullObject";
        /// <summary>
        /// ValueTooShort and ValueTooLong report length bounds, apart from EmptyRequiredValue.
        /// </summary>
        public const string ValueTooShort = "ValueTooShort";
        public const string ValueTooLong = "ValueTooLong";
        public const string EmailWrongFormat = "EmailWrongFormat";
    }
}
