/*
 * Decides whether a date falls no more than a set number of whole days after today's local date,
 * for both nullable and plain DateTime values. The nullable overload settles a missing value from
 * IsOptional and hands any present value to the plain overload, so the day arithmetic lives in one
 * place.
 */
using DraveRel.Validation.Interfaces;
using System;

namespace DraveRel.Validation.ValidationRules
{
    /// <summary>
    /// Checks whether a <see cref="DateTime"/> is no more than n number of days
    /// out in the future.
    /// </summary>
    public class DateMustNotBeMoreThanNDaysOutValidationRule : IValidationRule<DateTime?>, IValidationRule<DateTime>
    {
        public bool IsOptional { get; }

        public ErrorDescription ErrorDescription { get; }

        public uint MaxDaysOut { get; }


        public DateMustNotBeMoreThanNDaysOutValidationRule(
            uint maxDaysOut, 
            ErrorDescription errorDescription, 
            bool isOptional = false)
        {
            this.ErrorDescription = errorDescription;
            this.IsOptional = isOptional;
            this.MaxDaysOut = maxDaysOut;
        }

        /// <summary>
        /// Wraps the message in an ErrorDescription whose code is "UnknownError".
        /// </summary>
        public DateMustNotBeMoreThanNDaysOutValidationRule(
            uint maxDaysOut,
            string errorMessage,
            bool isOptional = false)
            : this(
                maxDaysOut, 
                new ErrorDescription(errorMessage, "UnknownError"), 
                isOptional)
        { }


        public ValidationResult Validate(DateTime? valueToValidate)
        {
            if(!valueToValidate.HasValue)
            {
                if(!IsOptional)
                {
                    return new ValidationResult(ErrorDescription);
                }
                else
                {
                    return new ValidationResult();
                }
            }

            return Validate(valueToValidate.Value);
        }

        public ValidationResult Validate(DateTime valueToValidate)
        {
            // Both sides are cut to midnight, so the difference is a whole number of days and the
            // time of day is ignored; with MaxDaysOut 30, a date 30 days ahead gives 30 <= 30 and
            // passes, 31 days ahead fails, and any past date gives a negative count and passes.
            return ((valueToValidate.Date - DateTime.Now.Date).TotalDays <= this.MaxDaysOut) ?
                new ValidationResult() : new ValidationResult(ErrorDescription);
        }

        
    }
}
