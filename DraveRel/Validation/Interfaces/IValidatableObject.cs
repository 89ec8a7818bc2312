using System;
using System.Collections.Generic;

namespace DraveRel.Validation.Interfaces
{
    /// <summary>
    /// A form value with its rules and the errors of its last validation.
    /// </summary>
    public interface IValidatableObject<T>
    {
        event EventHandler ValueChanged;

        T Value { get; set; }

        bool IsRequired { get; set; }

        ValidationRulesCollection<T> Validations { get; set; }

        /// <summary>
        /// True after the value changed and until Validate runs again.
        /// </summary>
        bool NeedsValidation { get; set; }

        bool IsValid { get; set; }

        IList<string> Errors { get; }

        /// <summary>
        /// The first error of the last validation, or null.
        /// </summary>
        string ErrorMessage { get; set; }

        bool Validate();

        void ClearValidationErrors(bool resetNeedsValidation);

        void ClearErrorsAndReset();
    }
}
