using DraveRel.Validation.Interfaces;
using System.Text.RegularExpressions;

namespace DraveRel.Validation.ValidationRules
{
    /// <summary>
    /// Checks whether a string consists of the digits 0-9 only.
    /// <remarks>Like <see cref="LettersOnlyValidationRule"/>, this class will always return a valid result for a 
    /// null/empty string.</remarks>
    /// </summary>
    public class NumbersOnlyValidationRule : IValidationRule<string>
    {
        public ErrorDescription ErrorDescription { get; }


        public NumbersOnlyValidationRule(string errorMessage)
            : this(new ErrorDescription(errorMessage, "UnknownError"))
        { }

        public NumbersOnlyValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }


        public ValidationResult Validate(string valueToValidate)
        {
            // Null, empty and whitespace-only input always pass.
            if (string.IsNullOrWhiteSpace(valueToValidate))
            {
                return new ValidationResult();
            }

            // [0-9] matches ASCII digits only. Signs, decimal points and spaces fail, so "-5",
            // "1.0" and "1 000" are rejected, while leading zeros such as "007" pass.
            return Regex.IsMatch(valueToValidate, @"^[0-9]+$") ?
                new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
