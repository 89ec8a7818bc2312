/*
 * Checks that a nullable float, int or double is zero or greater, through three overloads with the
 * same shape. A missing value fails unless the rule was built as optional; otherwise the lifted
 * comparison against 0 decides.
 */
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules
{
    /// <summary>
    /// Checks whether n value is not negative.
    /// </summary>
    public class MustBePositiveValidationRule : IValidationRule<float?>, IValidationRule<int?>, IValidationRule<double?>
    {
        /// <summary>
        /// Shared by all three overloads and set once in the constructor.
        /// </summary>
        private readonly bool _isOptional;


        public ErrorDescription ErrorDescription { get; }


        public MustBePositiveValidationRule(ErrorDescription errorDescription, bool isOptional = false)
        {
            this.ErrorDescription = errorDescription;
            this._isOptional = isOptional;
        }

        /// <summary>
        /// Adds the error code "UnknownError" to the message.
        /// </summary>
        public MustBePositiveValidationRule(string errorMessage, bool isOptional = false)
            : this(new ErrorDescription(errorMessage, "UnknownError"), isOptional)
        { }


        public ValidationResult Validate(double? valueToValidate)
        {
            if (!valueToValidate.HasValue)
            {
                if (!_isOptional)
                {
                    return new ValidationResult(ErrorDescription);
                }
                else
                {
                    return new ValidationResult();
                }
            }

            // Zero passes since the test is >= 0, and -0.5 fails; NaN compares false against 0 and
            // so fails too.
            return (valueToValidate >= 0) ?
                new ValidationResult() :
                new ValidationResult(ErrorDescription);
        }

        public ValidationResult Validate(int? valueToValidate)
        {
            if (!valueToValidate.HasValue)
            {
                if (!_isOptional)
                {
                    return new ValidationResult(ErrorDescription);
                }
                else
                {
                    return new ValidationResult();
                }
            }

            // The int overload likewise treats 0 as valid and any negative value, down to
            // int.MinValue, as an error.
            return (valueToValidate >= 0) ?
                new ValidationResult() :
                new ValidationResult(ErrorDescription);
        }

        public ValidationResult Validate(float? valueToValidate)
        {
            if (!valueToValidate.HasValue)
            {
                if (!_isOptional)
                {
                    return new ValidationResult(ErrorDescription);
                }
                else
                {
                    return new ValidationResult();
                }
            }

            // Float follows the double overload: NaN fails, and negative zero passes because -0.0f
            // >= 0 is true.
            return (valueToValidate >= 0) ?
                new ValidationResult() :
                new ValidationResult(ErrorDescription);
        }
    }
}
