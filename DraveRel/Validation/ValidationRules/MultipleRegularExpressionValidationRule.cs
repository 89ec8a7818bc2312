/*
 * Accepts a string if it matches at least one pattern from a caller-supplied list, stopping at the
 * first match. Blank input bypasses the patterns and is decided by the private optional flag. The
 * list is stored as given, and the constructor rejects a null list or a null error description.
 */
using DraveRel.Validation.Interfaces;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DraveRel.Validation.ValidationRules
{
    /// <summary>
    /// Checks whether a string fulfils one of n supplied regular expressions.
    /// </summary>
    public class MultipleRegularExpressionValidationRule : IMultipleRegularExpressionValidationRule
    {
        /// <summary>
        /// Private, unlike the public IsOptional on sibling rules, so callers cannot read it back.
        /// </summary>
        private bool IsOptional { get; }


        public ErrorDescription ErrorDescription { get; }

        public IList<string> RegularExpressions { get; }


        public MultipleRegularExpressionValidationRule(
            IList<string> regularExpressions,
            string errorMessage,
            bool isOptional = false)
            : this(regularExpressions, new ErrorDescription(errorMessage, "UnknownError"), isOptional)
        { }

        public MultipleRegularExpressionValidationRule(
            IList<string> regularExpressions, 
            ErrorDescription errorDescription, 
            bool isOptional = false)
        {
            // Throw expressions make construction fail at once instead of leaving a null list to
            // be enumerated later in Validate.
            this.RegularExpressions = regularExpressions ?? throw new ArgumentNullException(nameof(regularExpressions));
            this.ErrorDescription = errorDescription ?? throw new ArgumentNullException(nameof(errorDescription));
            this.IsOptional = isOptional;
        }


        public ValidationResult Validate(string valueToValidate)
        {
            // Whitespace-only text counts as missing here.
            if(string.IsNullOrWhiteSpace(valueToValidate))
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

            foreach(var regExp in RegularExpressions)
            {
                // Regex.IsMatch finds a match anywhere in the input unless the pattern carries its
                // own anchors, so "[0-9]" accepts "abc1".
                if (Regex.IsMatch(valueToValidate, regExp))
                    return new ValidationResult();
            }

            // Reached when no pattern matched, including when the list is empty.
            return new ValidationResult(ErrorDescription);
        }
    }
}
