/*
 * Restricts an I9ListADocTitleEnum to ForeignPassport, returning a passing result for that member
 * and the stored ErrorDescription for all others.
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    /// <summary>
    /// Checks whether an <see cref="I9ListADocTitleEnum"/> = <see cref="I9ListADocTitleEnum.ForeignPassport"/>.
    /// </summary>
    public class ForeignPassportListADocTitleValidationRule : IValidationRule<I9ListADocTitleEnum>
    {
        public ErrorDescription ErrorDescription { get; }


        /// <summary>
        /// The message becomes an ErrorDescription whose code is "UnknownError".
        /// </summary>
        public ForeignPassportListADocTitleValidationRule(string errorMessage)
            : this(new ErrorDescription(errorMessage, "UnknownError"))
        { }

        public ForeignPassportListADocTitleValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }


        public ValidationResult Validate(I9ListADocTitleEnum valueToValidate)
        {
            // Any title other than ForeignPassport fails here, including FsmPassport.
            return valueToValidate == I9ListADocTitleEnum.ForeignPassport ?
                new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
