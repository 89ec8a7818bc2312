/*
 * Accepts any citizenship status other than CitizenshipEnum.Unknown, giving an empty
 * ValidationResult when it passes and one holding ErrorDescription when it fails. Building from a
 * bare message attaches the "UnknownError" code.
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    public class NotUnknownCitizenshipStatusValidationRule : IValidationRule<CitizenshipEnum>
    {
        public ErrorDescription ErrorDescription { get; }
        
        public NotUnknownCitizenshipStatusValidationRule(string errorMessage)
            :this(new ErrorDescription(errorMessage, $"UnknownError"))
        {
        }

        public NotUnknownCitizenshipStatusValidationRule(ErrorDescription errorDescription)
        {
            ErrorDescription = errorDescription;
        }
        
        public ValidationResult Validate(CitizenshipEnum valueToValidate)
        {
            // Any value other than Unknown passes, including undefined numeric values cast to the
            // enum.
            return valueToValidate != CitizenshipEnum.Unknown
                ? new ValidationResult()
                : new ValidationResult(ErrorDescription);
        }
    }
}
