/*
 * Passes only I9ListADocTitleEnum.RefugeeAsyleeI94, returning an empty ValidationResult for it and
 * one with this rule's ErrorDescription for every other title. The string constructor makes that
 * description from the message and the code "UnknownError".
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    public class RefugeeAsyleeI94ListADocTitleValidationRule : IValidationRule<I9ListADocTitleEnum>
    {
        #region Properties
        public ErrorDescription ErrorDescription { get; }

        public RefugeeAsyleeI94ListADocTitleValidationRule(string errorMessage) : this(new ErrorDescription(errorMessage, "UnknownError"))
        {

        }

        public RefugeeAsyleeI94ListADocTitleValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }
        #endregion

        #region IValidationRule implementation
        /// <summary>
        /// The photo variant RefugeeAsyleeI94WithPhoto is a separate enum value, so it fails here.
        /// </summary>
        public ValidationResult Validate(I9ListADocTitleEnum valueToValidate)
        {
            var result = (valueToValidate is I9ListADocTitleEnum.RefugeeAsyleeI94) ?
                                                                                 new ValidationResult() :
                                                                                 new ValidationResult(this.ErrorDescription);
            return result;

        }
        #endregion
    }
}
