/*
 * Rejects strings shorter than a configured character count but lets blank input through, so a
 * required value must be enforced by another rule.
 */
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules
{
    /// <summary>
    /// Checks whether a string's length is >= to the set minimum
    /// character length rule.
    /// </summary>
    public class MinLengthValidationRule : IValidationRule<string>
    {
        public uint MinCharacterLength { get; }


        public ErrorDescription ErrorDescription { get; }

        
        public MinLengthValidationRule(uint minCharacterLength, string errorMessage)
            : this(minCharacterLength, new ErrorDescription(errorMessage, "UnknownError"))
        { }

        public MinLengthValidationRule(uint minCharacterLength, ErrorDescription errorDescription)
        {
            this.MinCharacterLength = minCharacterLength;
            this.ErrorDescription = errorDescription;
        }


        public ValidationResult Validate(string valueToValidate)
        {
            // With MinCharacterLength 3, "" and "  " pass here while "ab" fails, since only
            // non-blank text reaches the length test.
            if (string.IsNullOrWhiteSpace(valueToValidate))
            {
                return new ValidationResult();
            }

            // A minimum of 0 accepts every string; the int Length is compared against the uint
            // minimum.
            return 
                (valueToValidate.Length >= MinCharacterLength) ?
                new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
