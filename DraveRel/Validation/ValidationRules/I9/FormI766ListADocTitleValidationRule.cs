/*
 * Passes an I9ListADocTitleEnum only when it is EadI766, returning the stored ErrorDescription for
 * anything else.
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    /// <summary>
    /// Checks whether an <see cref="I9ListADocTitleEnum"/> = <see cref="I9ListADocTitleEnum.EadI766"/>.
    /// </summary>
    public class FormI766ListADocTitleValidationRule : IValidationRule<I9ListADocTitleEnum>
    {
        public ErrorDescription ErrorDescription { get; }


        /// <summary>
        /// Pairs the message with the error code "UnknownError".
        /// </summary>
        public FormI766ListADocTitleValidationRule(string errorMessage)
            : this(new ErrorDescription(errorMessage, "UnknownError"))
        { }

        public FormI766ListADocTitleValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }


        public ValidationResult Validate(I9ListADocTitleEnum valueToValidate)
        {
            // I797ReceiptNoticeWithExpiredEad and ExpiredEadEndorsedI20_180Day are distinct
            // members and fail; only EadI766 itself passes.
            return valueToValidate == I9ListADocTitleEnum.EadI766 ?
                new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
