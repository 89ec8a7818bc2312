/*
 * Accepts an I9ListADocTitleEnum only when it is I94WithI551OrRefugeeStamp, returning the stored
 * ErrorDescription for every other title.
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    /// <summary>
    /// Checks whether an <see cref="I9ListADocTitleEnum"/> = <see cref="I9ListADocTitleEnum.I94WithI551OrRefugeeStamp"/>.
    /// </summary>
    public class I94WithI551OrRefugeeStampListADocTitleValidationRule : IValidationRule<I9ListADocTitleEnum>
    {
        public ErrorDescription ErrorDescription { get; }


        /// <summary>
        /// Wraps the message with the code "UnknownError".
        /// </summary>
        public I94WithI551OrRefugeeStampListADocTitleValidationRule(string errorMessage)
            : this(new ErrorDescription(errorMessage, "UnknownError"))
        { }

        public I94WithI551OrRefugeeStampListADocTitleValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }


        public ValidationResult Validate(I9ListADocTitleEnum valueToValidate)
        {
            // FormI94OrI94A alone does not satisfy this rule; only the exact stamped member
            // passes.
            return valueToValidate == I9ListADocTitleEnum.I94WithI551OrRefugeeStamp ?
                new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
