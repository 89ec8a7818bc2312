/*
 * Accepts only ExpiredEadEndorsedI20_180Day from I9ListADocTitleEnum, giving a passing result for
 * that title and the stored ErrorDescription otherwise.
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    /// <summary>
    /// Checks whether an <see cref="I9ListADocTitleEnum"/> equals <see cref="I9ListADocTitleEnum.ExpiredEadEndorsedI20_180Day"/>.
    /// </summary>
    public class ExpiredEADEndorsedI20_180DayListADocTitleValidationRule : IValidationRule<I9ListADocTitleEnum>
    {
        public ErrorDescription ErrorDescription { get; }
        
        
        /// <summary>
        /// Delegates to the ErrorDescription constructor, using "UnknownError" as the code.
        /// </summary>
        public ExpiredEADEndorsedI20_180DayListADocTitleValidationRule(string errorMessage)
            : this(new ErrorDescription(errorMessage, "UnknownError"))
        { }

        public ExpiredEADEndorsedI20_180DayListADocTitleValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }


        public ValidationResult Validate(I9ListADocTitleEnum valueToValidate)
        {
            // A new ValidationResult is created on each call, so results are not shared between
            // calls.
            return valueToValidate == I9ListADocTitleEnum.ExpiredEadEndorsedI20_180Day ?
                new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
