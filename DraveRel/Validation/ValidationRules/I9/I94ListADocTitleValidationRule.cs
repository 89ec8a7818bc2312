/*
 * Passes an I9ListADocTitleEnum only when it equals FormI94OrI94A, otherwise returning the stored
 * ErrorDescription.
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    /// <summary>
    /// Checks whether an <see cref="I9ListADocTitleEnum"/> = <see cref="I9ListADocTitleEnum.FormI94OrI94A"/>.
    /// </summary>
    public class I94ListADocTitleValidationRule : IValidationRule<I9ListADocTitleEnum>
    {
        public ErrorDescription ErrorDescription { get; }


        /// <summary>
        /// The message is given the error code "UnknownError".
        /// </summary>
        public I94ListADocTitleValidationRule(string errorMessage)
            : this(new ErrorDescription(errorMessage, "UnknownError"))
        { }

        public I94ListADocTitleValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }


        public ValidationResult Validate(I9ListADocTitleEnum valueToValidate)
        {
            // I94WithI551OrRefugeeStamp is a different member and fails this check.
            return valueToValidate == I9ListADocTitleEnum.FormI94OrI94A ?
                new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
