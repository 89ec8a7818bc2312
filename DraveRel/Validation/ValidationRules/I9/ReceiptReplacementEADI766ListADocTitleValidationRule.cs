/*
 * Accepts only the title I9ListADocTitleEnum.ReceiptReplacementEadI766. Validate gives an empty
 * ValidationResult for that title and a result carrying ErrorDescription for every other title.
 * The string constructor wraps the message in an ErrorDescription coded "UnknownError".
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    public class ReceiptReplacementEADI766ListADocTitleValidationRule : IValidationRule<I9ListADocTitleEnum>
    {
        #region Properties
        public ErrorDescription ErrorDescription { get; }

        public ReceiptReplacementEADI766ListADocTitleValidationRule(string errorMessage) : this(new ErrorDescription(errorMessage, "UnknownError"))
        {

        }

        public ReceiptReplacementEADI766ListADocTitleValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }
        #endregion

        #region IValidationRule implementation
        /// <summary>
        /// An is check on an enum constant is a plain value comparison, so no other title can pass.
        /// </summary>
        public ValidationResult Validate(I9ListADocTitleEnum valueToValidate)
        {
            var result = (valueToValidate is I9ListADocTitleEnum.ReceiptReplacementEadI766) ?
                                                                                 new ValidationResult() :
                                                                                 new ValidationResult(this.ErrorDescription);
            return result;

        }
        #endregion
    }
}
