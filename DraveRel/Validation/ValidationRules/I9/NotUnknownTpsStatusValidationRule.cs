/*
 * Fails a TPS extension status of Unknown. Validate returns a result carrying ErrorDescription for
 * TpsExtensionStatusEnum.Unknown and an empty ValidationResult for any other value. The string
 * constructor wraps the message in an ErrorDescription with the code "UnknownError".
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    public class NotUnknownTpsStatusValidationRule : IValidationRule<TpsExtensionStatusEnum>
    {
        #region Properties
        /// <summary>
        /// Set once by a constructor; the same instance goes into every failing result.
        /// </summary>
        public ErrorDescription ErrorDescription { get; }

        public NotUnknownTpsStatusValidationRule(string errorMessage) : this(new ErrorDescription(errorMessage, "UnknownError"))
        {

        }

        public NotUnknownTpsStatusValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }
        #endregion
        #region IValidationRule implementation

        public ValidationResult Validate(TpsExtensionStatusEnum valueToValidate)
        {
            var result = new ValidationResult();
            result = (valueToValidate == TpsExtensionStatusEnum.Unknown) ?
                                        new ValidationResult(this.ErrorDescription) :
                                        new ValidationResult();
            return result;
        }
        #endregion
    }
}
