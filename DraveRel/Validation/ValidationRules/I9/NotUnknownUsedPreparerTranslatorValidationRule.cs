/*
 * Fails an UsedPreparerEnum value of Unknown and accepts every other value with an empty
 * ValidationResult. A failing result carries this rule's ErrorDescription, which the string
 * constructor builds from the message with the code "UnknownError".
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    public class NotUnknownUsedPreparerTranslatorValidationRule : IValidationRule<UsedPreparerEnum>
    {
        #region Properties
        /// <summary>
        /// Assigned only in the constructor; every failing result shares this one instance.
        /// </summary>
        public ErrorDescription ErrorDescription { get; }

        public NotUnknownUsedPreparerTranslatorValidationRule(string errorMessage) : this(new ErrorDescription(errorMessage, "UnknownError"))
        {

        }

        public NotUnknownUsedPreparerTranslatorValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }
        #endregion
        #region IValidationRule implementation

        public ValidationResult Validate(UsedPreparerEnum valueToValidate)
        {
            var result = new ValidationResult();
            result = (valueToValidate == UsedPreparerEnum.Unknown) ?
                                        new ValidationResult(this.ErrorDescription) :
                                        new ValidationResult();
            return result;
        }
        #endregion
    }
}
