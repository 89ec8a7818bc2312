/*
 * Passes only the Ds2019 member of I9ListADocTitleEnum; every other document title yields the
 * stored ErrorDescription.
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    /// <summary>
    /// Checks whether an <see cref="I9ListADocTitleEnum"/> equals <see cref="I9ListADocTitleEnum.Ds2019"/>.
    /// </summary>
    public class DS2019ListADocTitleValidationRule : IValidationRule<I9ListADocTitleEnum>
    {
        public ErrorDescription ErrorDescription { get; }
        
        
        /// <summary>
        /// The message-only form attaches the error code "UnknownError".
        /// </summary>
        public DS2019ListADocTitleValidationRule(string errorMessage)
            : this(new ErrorDescription(errorMessage, "UnknownError"))
        { }

        public DS2019ListADocTitleValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }


        public ValidationResult Validate(I9ListADocTitleEnum valueToValidate)
        {
            // A plain equality test on the enum, so integers cast to the enum that are not Ds2019
            // also fail.
            return valueToValidate == I9ListADocTitleEnum.Ds2019 ?
                new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
