/*
 * Checks a value against a fixed list of accepted values, returning an empty ValidationResult on a
 * match and one carrying ErrorDescription otherwise. String values go through their own overload
 * so that an optional rule lets an empty string pass as well as null.
 */
using System;
using System.Collections.Generic;
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.ValidationRules.I9
{
    public class MatchesAcceptedValuesValidationRule<T> : IValidationRule<T>
    {
        public bool IsOptional { get; }
        public IList<T> AcceptedValues { get; }
        public ErrorDescription ErrorDescription { get; set; }
        
        public MatchesAcceptedValuesValidationRule(string errorMessage, IList<T> acceptedValues, bool isOptional = false)
            :this(new ErrorDescription(errorMessage, $"UnknownError"), acceptedValues, isOptional)
        {

        }

        public MatchesAcceptedValuesValidationRule(ErrorDescription errorDescription, IList<T> acceptedValues, bool isOptional = false)
        {
            ErrorDescription = errorDescription;
            // A null list becomes an empty one, so a non-optional rule built that way rejects
            // every value.
            AcceptedValues = acceptedValues ?? new List<T>();
            IsOptional = isOptional;
        }
        
        public ValidationResult Validate(T valueToValidate)
        {
            if (valueToValidate is string stringValue)
                return Validate(stringValue);

            // For a value-type T, the value is never null here, so IsOptional changes nothing for
            // such rules.
            if (IsOptional && valueToValidate == null)
                return new ValidationResult();
            
            if (!AcceptedValues.Contains(valueToValidate))
                return new ValidationResult(ErrorDescription);

            return new ValidationResult();
        }
        
        public ValidationResult Validate(string valueToValidate)
        {
            // With IsOptional true, both null and "" pass before the list is consulted; with it
            // false, "" must itself be an accepted value.
            if (IsOptional && string.IsNullOrEmpty(valueToValidate))
                return new ValidationResult();
            
            // For a List<string>, Contains uses default string equality, so "abc" does not match
            // "ABC".
            if (!(AcceptedValues as IList<string> ?? new List<string>()).Contains(valueToValidate))
                return new ValidationResult(ErrorDescription);

            return new ValidationResult();
        }
    }
}
