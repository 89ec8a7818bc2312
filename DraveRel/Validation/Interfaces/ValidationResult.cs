namespace DraveRel.Validation.Interfaces
{
    /// <summary>
    /// Outcome of one rule: the parameterless form passes, the form with an error fails.
    /// </summary>
    public class ValidationResult
    {
        public bool IsValid { get; }

        public ErrorDescription ErrorDescription { get; }

        public ValidationResult()
            : this(true, null)
        { }

        public ValidationResult(ErrorDescription errorDescription)
            : this(false, errorDescription)
        { }

        public ValidationResult(bool isValid, ErrorDescription errorDescription)
        {
            this.IsValid = isValid;
            this.ErrorDescription = errorDescription;
        }
    }
}
