/*
 * Checks that an I9ListADocTitleEnum is FormI20 and otherwise reports the stored ErrorDescription.
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    /// <summary>
    /// Checks whether an <see cref="I9ListADocTitleEnum"/> = <see cref="I9ListADocTitleEnum.FormI20"/>.
    /// </summary>
    public class FormI20ListADocTitleValidationRule : IValidationRule<I9ListADocTitleEnum>
    {
        public ErrorDescription ErrorDescription { get; }


        /// <summary>
        /// Gives the message the error code "UnknownError".
        /// </summary>
        public FormI20ListADocTitleValidationRule(string errorMessage)
            : this(new ErrorDescription(errorMessage, "UnknownError"))
        { }

        public FormI20ListADocTitleValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }


        public ValidationResult Validate(I9ListADocTitleEnum valueToValidate)
        {
            // ExpiredEadEndorsedI20_180Day is a separate enum member and therefore fails this
            // check.
            return valueToValidate == I9ListADocTitleEnum.FormI20 ?
                new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
