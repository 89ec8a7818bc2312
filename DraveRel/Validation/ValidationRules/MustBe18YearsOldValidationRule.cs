/*
 * Requires a birth date to lie strictly before the moment exactly 18 years ago in local time; a
 * missing nullable date always fails, as there is no optional mode.
 */
using DraveRel.Validation.Interfaces;
using System;

namespace DraveRel.Validation.ValidationRules
{
    public class MustBe18YearsOldValidationRule : IValidationRule<DateTime?>, IValidationRule<DateTime>
    {
        public ErrorDescription ErrorDescription { get; }


        public MustBe18YearsOldValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }

        public MustBe18YearsOldValidationRule(string errorMessage)
            : this(new ErrorDescription(errorMessage, "UnknownError"))
        { }


        public ValidationResult Validate(DateTime valueToValidate)
        {
            // The cutoff keeps the current time of day, so a midnight birth date passes as soon as
            // midnight has passed on the 18th birthday, while a value exactly equal to the cutoff
            // fails because the comparison is strict.
            return (DateTime.Now.AddYears(-18) > valueToValidate) ?
                new ValidationResult() :
                new ValidationResult(this.ErrorDescription);
        }

        public ValidationResult Validate(DateTime? valueToValidate)
        {
            if (!valueToValidate.HasValue)
            {
                return new ValidationResult(ErrorDescription);
            }

            // Same test as the plain overload, applied to the unwrapped value.
            return (DateTime.Now.AddYears(-18) > valueToValidate.Value) ?
                new ValidationResult() :
                new ValidationResult(this.ErrorDescription);
        }
    }
}
