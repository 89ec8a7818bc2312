/*
 * Integer validation result codes: Success is 0 and every failure is negative, from -1 to -11, so
 * a result below zero means failure.
 */
namespace DraveRel.Utilities
{
    /// <summary>
    /// Should be same as what is there in JCM.Utilities ErrorCodes
    /// </summary>
    public class ErrorCodes
    {
        public const int Success = 0;
        public const int EmptyFields = -1;
        public const int InvalidEmail = -2;
        public const int EmptyEmail = -10;
        public const int PasswordMisMatch = -3;
        public const int InvalidMobileNumber = -4;
        public const int InvalidFirstName = -5;
        public const int InvalidLastName = -6;
        public const int InvalidPassword = -7;
        public const int InvalidLength = -8;
        public const int EmptyPassword = -9;
        public const int EmptyCompanyName = -11;
        /// <summary>
        /// NotFound is a string, not an int, and holds the same text as HttpErrorCodes.NotFoundErr.
        /// </summary>
        public const string NotFound = "404";
    }
}
