/*
 * Accepts only I9ListADocTitleEnum.RefugeeAsyleeI94WithPhoto. Validate returns an empty
 * ValidationResult for it and a result carrying ErrorDescription for any other title. The string
 * constructor wraps the message in an ErrorDescription with code "UnknownError".
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    public class RefugeeAsyleeI94PhotoListADocTitleValidationRule : IValidationRule<I9ListADocTitleEnum>
    {
        #region Properties
        public ErrorDescription ErrorDescription { get; }

        public RefugeeAsyleeI94PhotoListADocTitleValidationRule(string errorMessage) : this(new ErrorDescription(errorMessage, "UnknownError"))
        {

        }

        public RefugeeAsyleeI94PhotoListADocTitleValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }
        #endregion

        #region IValidationRule implementation
        /// <summary>
        /// The plain RefugeeAsyleeI94 value is a different constant, so it fails this rule.
        /// </summary>
        public ValidationResult Validate(I9ListADocTitleEnum valueToValidate)
        {
            var result = (valueToValidate is I9ListADocTitleEnum.RefugeeAsyleeI94WithPhoto) ?
                                                                                 new ValidationResult() :
                                                                                 new ValidationResult(this.ErrorDescription);
            return result;

        }
        #endregion
    }
}
