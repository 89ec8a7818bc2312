/*
 * Fails a string that is null, empty or made only of whitespace and passes anything else, so
 * unlike the length and character rules it requires a value.
 */
using DraveRel.Validation.Interfaces;
using System;

namespace DraveRel.Validation.ValidationRules
{
    public class NotEmptyValidationRule : IValidationRule<string>
    {
        public ErrorDescription ErrorDescription { get; }


        public NotEmptyValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }

        public NotEmptyValidationRule(string errorMessage)
            : this(new ErrorDescription(errorMessage, "UnknownError"))
        { }


        public ValidationResult Validate(string valueToValidate)
        {
            // "  " fails here just as "" and null do.
            return !String.IsNullOrWhiteSpace(valueToValidate) ?
                new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
