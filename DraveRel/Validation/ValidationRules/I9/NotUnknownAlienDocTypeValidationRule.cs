/*
 * Accepts any AlienDocTypeEnum except Unknown, returning an empty ValidationResult on success and
 * one carrying ErrorDescription on failure. The string constructor pairs the message with the
 * "UnknownError" code.
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    public class NotUnknownAlienDocTypeValidationRule : IValidationRule<AlienDocTypeEnum>
    {
        public ErrorDescription ErrorDescription { get; }
        
        public NotUnknownAlienDocTypeValidationRule(string errorMessage)
            :this(new ErrorDescription(errorMessage, $"UnknownError"))
        {
        }

        public NotUnknownAlienDocTypeValidationRule(ErrorDescription errorDescription)
        {
            ErrorDescription = errorDescription;
        }
        
        public ValidationResult Validate(AlienDocTypeEnum valueToValidate)
        {
            // Only Unknown fails; an integer cast to the enum outside its named members also
            // passes this check.
            return valueToValidate != AlienDocTypeEnum.Unknown
                ? new ValidationResult()
                : new ValidationResult(ErrorDescription);
        }
    }
}
