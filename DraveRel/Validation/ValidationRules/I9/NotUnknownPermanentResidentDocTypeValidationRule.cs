/*
 * Accepts any PermanentResidentDocTypeEnum value except Unknown, returning an empty
 * ValidationResult on success and one carrying ErrorDescription on failure. The message-only
 * constructor pairs the text with the "UnknownError" code before delegating.
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    public class NotUnknownPermanentResidentDocTypeValidationRule : IValidationRule<PermanentResidentDocTypeEnum>
    {
        public ErrorDescription ErrorDescription { get; }
        
        public NotUnknownPermanentResidentDocTypeValidationRule(string errorMessage)
            :this(new ErrorDescription(errorMessage, $"UnknownError"))
        {
        }

        public NotUnknownPermanentResidentDocTypeValidationRule(ErrorDescription errorDescription)
        {
            ErrorDescription = errorDescription;
        }
        
        public ValidationResult Validate(PermanentResidentDocTypeEnum valueToValidate)
        {
            // Only the Unknown member is rejected; an undefined numeric value cast to this enum
            // still passes.
            return valueToValidate != PermanentResidentDocTypeEnum.Unknown
                ? new ValidationResult()
                : new ValidationResult(ErrorDescription);
        }
    }
}
