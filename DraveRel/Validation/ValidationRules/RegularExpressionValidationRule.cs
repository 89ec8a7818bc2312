/*
 * Checks a string against one caller-supplied pattern, with null or empty input decided by
 * IsOptional before the pattern is used. The constructor refuses a null pattern or a null error
 * description.
 */
using DraveRel.Validation.Interfaces;
using System.Text.RegularExpressions;

namespace DraveRel.Validation.ValidationRules
{
    /// <summary>
    /// Checks whether a string fulfils a regular expression.
    /// </summary>
    public class RegularExpressionValidationRule : IRegularExpressionValidationRule
    {
        public bool IsOptional { get; }


        public ErrorDescription ErrorDescription { get; }

        public string RegularExpression { get; }


        public RegularExpressionValidationRule(string regularExpression, string errorMessage, bool isOptional = false)
            : this(regularExpression, new ErrorDescription(errorMessage, "UnknownError"), isOptional)
        { }

        public RegularExpressionValidationRule(string regularExpression, ErrorDescription errorDescription, bool isOptional = false)
        {
            this.RegularExpression = regularExpression ?? throw new System.ArgumentNullException(nameof(regularExpression));
            this.ErrorDescription = errorDescription ?? throw new System.ArgumentNullException(nameof(errorDescription));
            this.IsOptional = isOptional;
        }


        public ValidationResult Validate(string valueToValidate)
        {
            // Only null and "" count as missing; whitespace-only text goes on to the pattern.
            if(string.IsNullOrEmpty(valueToValidate))
            {
                if (!IsOptional)
                {
                    return new ValidationResult(ErrorDescription);
                }
                else
                {
                    return new ValidationResult();
                }
            }

            // A new Regex is built from the stored pattern on every call, so a malformed pattern
            // throws ArgumentException here rather than at construction; unanchored patterns match
            // anywhere, so "[a-z]" accepts "1a2".
            return (new Regex(RegularExpression).IsMatch(valueToValidate)) ?
                new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
