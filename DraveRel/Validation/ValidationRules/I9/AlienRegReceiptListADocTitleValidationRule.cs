/*
 * Accepts an I9ListADocTitleEnum only when it is AlienRegReceiptCardI551 and reports the stored
 * ErrorDescription for every other member.
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    /// <summary>
    /// Checks whether an <see cref="I9ListADocTitleEnum"/> equals <see cref="I9ListADocTitleEnum.AlienRegReceiptCardI551"/>.
    /// </summary>
    public class AlienRegReceiptListADocTitleValidationRule : IValidationRule<I9ListADocTitleEnum>
    {
        public ErrorDescription ErrorDescription { get; }


        /// <summary>
        /// Builds an ErrorDescription from the message with the code "UnknownError".
        /// </summary>
        public AlienRegReceiptListADocTitleValidationRule(string errorMessage)
            : this(new ErrorDescription(errorMessage, "UnknownError"))
        { }

        public AlienRegReceiptListADocTitleValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }


        public ValidationResult Validate(I9ListADocTitleEnum valueToValidate)
        {
            // There is no optional or null case because the value is an enum, so each call yields
            // either a passing result or the stored error.
            return valueToValidate == I9ListADocTitleEnum.AlienRegReceiptCardI551 ?
                new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
