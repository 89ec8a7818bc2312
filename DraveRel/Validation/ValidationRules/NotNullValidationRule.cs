/*
 * Fails a nullable DateTime or TimeSpan that has no value and passes any value present, including
 * DateTime.MinValue. Built from a message, the error code is "NullObject".
 */
using DraveRel.Validation.Interfaces;
using System;

namespace DraveRel.Validation.ValidationRules
{
    public class NotNullValidationRule : IValidationRule<DateTime?>, IValidationRule<TimeSpan?>
    {
        public ErrorDescription ErrorDescription { get; }


        public NotNullValidationRule(string errorMessage)
            : this(new ErrorDescription(errorMessage, "NullObject"))
        {
        }

        public NotNullValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }


        public ValidationResult Validate(TimeSpan? valueToValidate)
        {
            // Only HasValue is checked, so TimeSpan.Zero is still a value and passes.
            return valueToValidate.HasValue ? new ValidationResult() : new ValidationResult(ErrorDescription);
        }

        public ValidationResult Validate(DateTime? valueToValidate)
        {
            return valueToValidate.HasValue ? new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
