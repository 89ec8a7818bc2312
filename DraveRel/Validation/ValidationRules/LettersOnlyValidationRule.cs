/*
 * Checks that text holds only ASCII letters, optionally with spaces, and treats blank text as
 * valid, so requiring a value is left to another rule.
 */
using DraveRel.Validation.Interfaces;
using System.Text.RegularExpressions;

namespace DraveRel.Validation.ValidationRules
{
    /// <summary>
    /// Validates whether or not a string contains letters only. Tolerates null and empty
    /// strings.
    /// </summary>
    public class LettersOnlyValidationRule : IValidationRule<string>
    {
        /// <summary>
        /// Chooses between the two patterns in Validate; set in the constructor and fixed
        /// afterwards.
        /// </summary>
        private readonly bool _allowSpaces;


        public ErrorDescription ErrorDescription { get; }

        
        public LettersOnlyValidationRule(string errorMessage, bool allowSpaces = false)
            : this(new ErrorDescription(errorMessage, "UnknownError"), allowSpaces)
        { }

        public LettersOnlyValidationRule(ErrorDescription errorDescription, bool allowSpaces)
        {
            this.ErrorDescription = errorDescription;
            this._allowSpaces = allowSpaces;
        }


        public ValidationResult Validate(string valueToValidate)
        {
            // Whitespace-only input returns here, so "   " passes even when spaces are not
            // allowed.
            if (string.IsNullOrWhiteSpace(valueToValidate))
            {
                return new ValidationResult();
            }

            // The classes cover A-Z and a-z only, so "café" or "o'clock" fail; with spaces allowed
            // "ice cream" passes, without them it fails.
            return Regex.IsMatch(valueToValidate, this._allowSpaces ? @"^[a-zA-Z ]+$" : @"^[a-zA-Z]+$") ? 
                new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
