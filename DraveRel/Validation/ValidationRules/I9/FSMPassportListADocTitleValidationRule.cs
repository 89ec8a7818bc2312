/*
 * Passes an I9ListADocTitleEnum only when it equals FsmPassport; any other title returns the
 * stored ErrorDescription.
 */
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    /// <summary>
    /// Checks whether an <see cref="I9ListADocTitleEnum"/> = <see cref="I9ListADocTitleEnum.FsmPassport"/>.
    /// </summary>
    public class FSMPassportListADocTitleValidationRule : IValidationRule<I9ListADocTitleEnum>
    {
        public ErrorDescription ErrorDescription { get; }


        /// <summary>
        /// Wraps the message with the error code "UnknownError".
        /// </summary>
        public FSMPassportListADocTitleValidationRule(string errorMessage)
            : this(new ErrorDescription(errorMessage, "UnknownError"))
        { }

        public FSMPassportListADocTitleValidationRule(ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }


        public ValidationResult Validate(I9ListADocTitleEnum valueToValidate)
        {
            // One equality comparison decides the result, and the only state is the error
            // description, so one instance serves any number of values.
            return valueToValidate == I9ListADocTitleEnum.FsmPassport ?
                new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
