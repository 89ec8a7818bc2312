/*
 * Passes a List A document title only when it equals I9ListADocTitleEnum.Mriv, returning an empty
 * ValidationResult for it and one holding ErrorDescription for any other member. The string
 * constructor wraps the message with the "UnknownError" code.
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
     public class MrivListADocTitleValidationRule : IValidationRule<I9ListADocTitleEnum>
    {
        /// <summary>
        /// Get-only, so the error is fixed when the rule is constructed.
        /// </summary>
        public ErrorDescription ErrorDescription { get; }
        
        public MrivListADocTitleValidationRule(string errorMessage)
            :this(new ErrorDescription(errorMessage, $"UnknownError"))
        {
        }

        public MrivListADocTitleValidationRule(ErrorDescription errorDescription)
        {
            ErrorDescription = errorDescription;
        }
        
        public ValidationResult Validate(I9ListADocTitleEnum valueToValidate)
        {
            return valueToValidate == I9ListADocTitleEnum.Mriv
                ? new ValidationResult()
                : new ValidationResult(ErrorDescription);
        }
    }
}
