/*
 * Checks that text parses as a float under a chosen NumberStyles and culture, without keeping the
 * parsed number. Blank input is settled by the optional flag before any parsing happens.
 */
using DraveRel.Validation.Interfaces;
using System.Globalization;

namespace DraveRel.Validation.ValidationRules
{
    /// <summary>
    /// Checks whether a string will successfully parse to a <see cref="float"/>.
    /// </summary>
    public class FloatParsableValidationRule : IValidationRule<string>
    {
        private readonly bool _isOptional;
        /// <summary>
        /// Passed straight to float.TryParse; the default None admits digits only, so "1.5", "-2"
        /// or " 3" fail unless a caller supplies styles such as Float or AllowDecimalPoint.
        /// </summary>
        private readonly NumberStyles _numberStyles;
        private readonly CultureInfo _cultureInfo;

        public ErrorDescription ErrorDescription { get; }

        
        public FloatParsableValidationRule(
            string errorMessage, 
            NumberStyles numberStyles = NumberStyles.None, 
            CultureInfo cultureInfo = null, 
            bool isOptional = false)
            : this(
                  new ErrorDescription(errorMessage, "UnknownError"), 
                  numberStyles, 
                  cultureInfo, 
                  isOptional)
        { }

        public FloatParsableValidationRule(
            ErrorDescription errorDescription, 
            NumberStyles numberStyles = NumberStyles.None, 
            CultureInfo cultureInfo = null, 
            bool isOptional = false)
        {
            this.ErrorDescription = errorDescription;
            this._isOptional = isOptional;
            this._numberStyles = numberStyles;
            // A null culture falls back to the invariant culture, so the decimal separator is "."
            // rather than the device's locale setting.
            this._cultureInfo = cultureInfo ?? CultureInfo.InvariantCulture;
        }


        public ValidationResult Validate(string valueToValidate)
        {
            // Null, empty and whitespace-only text all count as missing here.
            if (string.IsNullOrWhiteSpace(valueToValidate))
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

            float ignored;
            // Only the success flag matters; the parsed value is discarded.
            return float.TryParse(valueToValidate, this._numberStyles, this._cultureInfo, out ignored) ?
                new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
