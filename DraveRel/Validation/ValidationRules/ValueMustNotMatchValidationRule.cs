/*
 * Fails a string that equals any entry in a caller-supplied list and passes everything else,
 * including null or blank input unless the list contains that value.
 */
using DraveRel.Validation.Interfaces;
using System.Collections.Generic;

namespace DraveRel.Validation.ValidationRules
{
    public class ValueMustNotMatchValidationRule : IValidationRule<string>
    {
        public ErrorDescription ErrorDescription { get; }

        public IList<string> ValuesNotToMatch { get; }


        public ValueMustNotMatchValidationRule(IList<string> valuesNotToMatch, ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
            this.ValuesNotToMatch = valuesNotToMatch;
        }

        public ValueMustNotMatchValidationRule(IList<string> valuesNotToMatch, string errorMessage)
            : this(valuesNotToMatch, new ErrorDescription(errorMessage, "UnknownError"))
        { }


        public ValidationResult Validate(string valueToValidate)
        {
            foreach(string val in ValuesNotToMatch)
            {
                // The == operator compares ordinally and case-sensitively, so with "N/A" in the
                // list, "n/a" passes; a null input matches a null entry.
                if(valueToValidate == val)
                {
                    // Unlike the sibling rules, the failure result is built with an explicit false
                    // flag alongside the description.
                    return new ValidationResult(false, ErrorDescription);
                }
            }

            // An empty list lets every value pass.
            return new ValidationResult();      
        }
    }
}
