/*
 * Accepts only the title I9ListADocTitleEnum.PermResCardI551. Validate returns an empty
 * ValidationResult for it and a result carrying ErrorDescription for any other title. The string
 * constructor wraps the message in an ErrorDescription coded "UnknownError".
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    public class PermResidentCardListADocTitleValidationRule : IValidationRule<I9ListADocTitleEnum>
    {
        #region Properties
        public ErrorDescription ErrorDescription { get; }

        public PermResidentCardListADocTitleValidationRule(string errorMessage) : this(new ErrorDescription(errorMessage, "UnknownError"))
        {

        }

        public PermResidentCardListADocTitleValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }
        #endregion

        #region IValidationRule implementation
        /// <summary>
        /// The is pattern against an enum constant compares values just as == would.
        /// </summary>
        public ValidationResult Validate(I9ListADocTitleEnum valueToValidate)
        {
            var result = (valueToValidate is I9ListADocTitleEnum.PermResCardI551) ?
                                                                                 new ValidationResult() :
                                                                                 new ValidationResult(this.ErrorDescription);
            return result;

        }
        #endregion
    }
}
