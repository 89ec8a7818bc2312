/*
 * Accepts only I797ReceiptNoticeWithExpiredEad from I9ListADocTitleEnum and reports the stored
 * ErrorDescription for any other title.
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    /// <summary>
    /// Checks whether an <see cref="I9ListADocTitleEnum"/> = <see cref="I9ListADocTitleEnum.I797ReceiptNoticeWithExpiredEad"/>.
    /// </summary>
    public class I797ReceiptNoticeWithEADListADocTitleValidationRule : IValidationRule<I9ListADocTitleEnum>
    {
        public ErrorDescription ErrorDescription { get; }


        /// <summary>
        /// Builds the ErrorDescription from the message with code "UnknownError".
        /// </summary>
        public I797ReceiptNoticeWithEADListADocTitleValidationRule(string errorMessage)
            : this(new ErrorDescription(errorMessage, "UnknownError"))
        { }

        public I797ReceiptNoticeWithEADListADocTitleValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }


        public ValidationResult Validate(I9ListADocTitleEnum valueToValidate)
        {
            // EadI766 on its own is a different member and fails; the match must be the exact
            // receipt-notice member.
            return valueToValidate == I9ListADocTitleEnum.I797ReceiptNoticeWithExpiredEad ?
                new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
