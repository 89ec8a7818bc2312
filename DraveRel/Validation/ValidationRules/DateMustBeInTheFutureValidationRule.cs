using DraveRel.Validation.Interfaces;
using System;

namespace DraveRel.Validation.ValidationRules
{
    /// <summary>
    /// Checks whether a <see cref="DateTime"/> lies after today.
    /// </summary>
    public class DateMustBeInTheFutureValidationRule : IValidationRule<DateTime?>, IValidationRule<DateTime>
    {
        public bool IsOptional { get; }

        public ErrorDescription ErrorDescription { get; }


        public DateMustBeInTheFutureValidationRule(ErrorDescription errorDescription, bool isOptional = false)
        {
            this.ErrorDescription = errorDescription;
            this.IsOptional = isOptional;
        }

        public DateMustBeInTheFutureValidationRule(string errorMessage, bool isOptional = false)
            : this(new ErrorDescription(errorMessage, "UnknownError"), isOptional)
        { }


        /// <summary>
        /// A null value fails unless the rule is optional.
        /// </summary>
        public ValidationResult Validate(DateTime? valueToValidate)
        {
            if (!valueToValidate.HasValue)
            {
                return IsOptional ? new ValidationResult() : new ValidationResult(ErrorDescription);
            }

            return Validate(valueToValidate.Value);
        }

        public ValidationResult Validate(DateTime valueToValidate)
        {
            // Only calendar dates are compared: today fails, tomorrow passes.
            return (valueToValidate.Date > DateTime.Now.Date) ?
                new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
