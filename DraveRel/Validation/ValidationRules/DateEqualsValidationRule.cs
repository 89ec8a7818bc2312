/*
 * Checks a nullable date for a ValidatableObject's rule list by comparing calendar dates only, so
 * any time of day on the accepted day counts as a match.
 */
using DraveRel.Validation.Interfaces;
using System;

namespace DraveRel.Validation.ValidationRules
{
    /// <summary>
    /// Passes only for the one calendar date it was given; a null value fails.
    /// </summary>
    public class DateEqualsValidationRule : IValidationRule<DateTime?>
    {
        public DateTime AcceptedDate { get; }

        public ErrorDescription ErrorDescription { get; }


        public DateEqualsValidationRule(DateTime acceptedDate, string errorMessage)
        {
            this.AcceptedDate = acceptedDate;
            this.ErrorDescription = new ErrorDescription(errorMessage, "UnknownError");
        }


        public ValidationResult Validate(DateTime? valueToValidate)
        {
            // Both sides are cut to midnight, so 09:00 and 23:59 on the accepted day both pass;
            // every failure returns the same ErrorDescription instance.
            return (valueToValidate.HasValue && valueToValidate.Value.Date == AcceptedDate.Date) ?
                new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
