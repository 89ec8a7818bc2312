/*
 * Accepts a string only if it has a dotted local part, an @, and a domain of hyphenated labels
 * containing at least one dot; null or empty input passes or fails according to IsOptional.
 */
using DraveRel.Validation.Interfaces;
using System.Text.RegularExpressions;

namespace DraveRel.Validation.ValidationRules
{
    /// <summary>
    /// Checks whether a string is in the format of an email address.
    /// </summary>
    public class EmailAddressValidationRule : IValidationRule<string>
    {
        public bool IsOptional { get; }

        public ErrorDescription ErrorDescription { get; }


        public EmailAddressValidationRule(string errorMessage, bool isOptional = false)
            : this(new ErrorDescription(errorMessage, "UnknownError"), isOptional)
        { }

        public EmailAddressValidationRule(ErrorDescription errorDescription, bool isOptional = false)
        {
            this.ErrorDescription = errorDescription;
            this.IsOptional = isOptional;
        }


        public ValidationResult Validate(string valueToValidate)
        {
            // Only null and "" take this branch; a whitespace-only string goes on to the pattern
            // and fails it.
            if (string.IsNullOrEmpty(valueToValidate))
            {
                if(!IsOptional)
                {
                    return new ValidationResult(ErrorDescription);
                }
                else
                {
                    return new ValidationResult();
                }
            }

            return Regex.IsMatch(
                valueToValidate, 
                @"\A[a-zA-Z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-zA-Z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-zA-Z0-9](?:[a-zA-Z0-9-]*[a-zA-Z0-9])?\.)+[a-zA-Z0-9](?:[a-zA-Z0-9-]*[a-zA-Z0-9])?\z") ? 
                new ValidationResult() : 
                new ValidationResult(ErrorDescription);
        }
    }
}
