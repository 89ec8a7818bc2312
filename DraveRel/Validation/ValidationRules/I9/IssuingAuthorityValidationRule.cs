using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    /// <summary>
    /// Checks whether the issuing authority string is not null or whitespace and 
    /// is not equal to the string "-- Select Issuing Authority --".
    /// </summary>
    public class IssuingAuthorityValidationRule : IValidationRule<string>
    {
        public ErrorDescription ErrorDescription { get; }


        public IssuingAuthorityValidationRule(string errorMessage)
            : this(new ErrorDescription(errorMessage, "UnknownError"))
        { }

        public IssuingAuthorityValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }


        public ValidationResult Validate(string valueToValidate)
        {
            // Blank input always fails, because this rule has no optional mode.
            if (string.IsNullOrWhiteSpace(valueToValidate))
            {
                return new ValidationResult(ErrorDescription);
            }
            // The comparison is exact and case-sensitive, so only this precise placeholder text is
            // rejected. Any other wording passes.
            return (valueToValidate == "-- Select Issuing Authority --") ? new ValidationResult(ErrorDescription) : new ValidationResult();
        }
    }
}
