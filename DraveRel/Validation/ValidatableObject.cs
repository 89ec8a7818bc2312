using System;
using System.Collections.Generic;
using System.Linq;
using DraveRel.Core.Base;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation
{
    /// <summary>
    /// A form value with its rules. Changing the value marks it as needing validation; Validate
    /// runs the required check and every rule and keeps their messages in Errors.
    /// </summary>
    public class ValidatableObject<T> : BindableBase, IValidatableObject<T>
    {
        private T _value;
        private bool _isRequired;
        private bool _isValid = true;
        private bool _needsValidation = true;
        private string _errorMessage;
        private IList<string> _errors = new List<string>();
        private ValidationRulesCollection<T> _validations = new ValidationRulesCollection<T>();

        public event EventHandler ValueChanged;

        public T Value
        {
            get => _value;
            set
            {
                if (SetProperty(ref _value, value))
                {
                    NeedsValidation = true;
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool IsRequired
        {
            get => _isRequired;
            set => SetProperty(ref _isRequired, value);
        }

        public ValidationRulesCollection<T> Validations
        {
            get => _validations;
            set => SetProperty(ref _validations, value ?? new ValidationRulesCollection<T>());
        }

        /// <summary>An optional value without rules (a photo proof) has nothing to validate.</summary>
        public bool NeedsValidation
        {
            get => _needsValidation && (IsRequired || Validations.Count > 0);
            set => SetProperty(ref _needsValidation, value);
        }

        public bool IsValid
        {
            get => _isValid;
            set => SetProperty(ref _isValid, value);
        }

        public IList<string> Errors
        {
            get => _errors;
            private set => SetProperty(ref _errors, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            set => SetProperty(ref _errorMessage, value);
        }

        /// <summary>
        /// Every rule runs, so Errors holds each failing message in rule order. A required value
        /// that is null or blank fails even when no rule rejects it.
        /// </summary>
        public bool Validate()
        {
            var errors = Validations
                .Select(rule => rule.Validate(Value))
                .Where(result => !result.IsValid)
                .Select(result => result.ErrorDescription?.Message)
                .ToList();

            if (IsRequired && errors.Count == 0 && IsEmpty(Value))
            {
                errors.Add("This field is required");
            }

            Errors = errors;
            ErrorMessage = errors.FirstOrDefault();
            IsValid = errors.Count == 0;
            NeedsValidation = false;
            return IsValid;
        }

        public void ClearValidationErrors(bool resetNeedsValidation)
        {
            Errors = new List<string>();
            ErrorMessage = null;
            IsValid = true;
            if (resetNeedsValidation)
            {
                NeedsValidation = true;
            }
        }

        public void ClearErrorsAndReset()
        {
            Value = default(T);
            ClearValidationErrors(true);
        }

        private static bool IsEmpty(T value)
        {
            return value == null || (value is string text && string.IsNullOrWhiteSpace(text));
        }
    }
}
