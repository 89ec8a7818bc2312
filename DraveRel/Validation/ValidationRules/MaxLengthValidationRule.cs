/*
 * Rejects strings longer than a configured character count; blank input always passes, so this
 * rule does not by itself require a value.
 */
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules
{
    /// <summary>
    /// Checks whether a string's length is <= to the set maximum
    /// character length rule.
    /// </summary>
    public class MaxLengthValidationRule : IValidationRule<string>
    {
        public uint MaxCharacterLength { get; }

        
        public ErrorDescription ErrorDescription { get; }


        public MaxLengthValidationRule(uint maxCharacterLength, string errorMessage)
            : this(maxCharacterLength, new ErrorDescription(errorMessage, "UnknownError"))
        { }

        public MaxLengthValidationRule(uint maxCharacterLength, ErrorDescription errorDescription)
        {
            this.MaxCharacterLength = maxCharacterLength;
            this.ErrorDescription = errorDescription;
        }


        public ValidationResult Validate(string valueToValidate)
        {
            // Null, empty and whitespace-only strings skip the length test entirely, even a run of
            // spaces longer than the maximum.
            if (string.IsNullOrWhiteSpace(valueToValidate))
            {
                return new ValidationResult();
            }

            // Length counts UTF-16 code units; with MaxCharacterLength 5, "abcde" passes and
            // "abcdef" fails.
            return 
                (valueToValidate.Length <= MaxCharacterLength) ? 
                new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
