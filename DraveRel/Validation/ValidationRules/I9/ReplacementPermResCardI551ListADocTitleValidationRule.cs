/*
 * Passes only I9ListADocTitleEnum.ReceiptReplacementPermResCardI551. That title yields an empty
 * ValidationResult and any other title yields one holding this rule's ErrorDescription. The string
 * constructor builds that description from a message and the code "UnknownError".
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    public class ReplacementPermResCardI551ListADocTitleValidationRule : IValidationRule<I9ListADocTitleEnum>
    {
        #region Properties
        public ErrorDescription ErrorDescription { get; }

        public ReplacementPermResCardI551ListADocTitleValidationRule(string errorMessage) : this(new ErrorDescription(errorMessage, "UnknownError"))
        {

        }

        public ReplacementPermResCardI551ListADocTitleValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }
        #endregion

        #region IValidationRule implementation
        /// <summary>
        /// PermResCardI551 is a separate enum constant from the value tested here, so this rule
        /// fails it.
        /// </summary>
        public ValidationResult Validate(I9ListADocTitleEnum valueToValidate)
        {
            var result = (valueToValidate is I9ListADocTitleEnum.ReceiptReplacementPermResCardI551) ?
                                                                                 new ValidationResult() :
                                                                                 new ValidationResult(this.ErrorDescription);
            return result;

        }
        #endregion
    }
}
