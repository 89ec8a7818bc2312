namespace DraveRel.Validation.Interfaces
{
    /// <summary>
    /// A single check on a value of type T. A rule may implement this for several types.
    /// </summary>
    public interface IValidationRule<T>
    {
        ErrorDescription ErrorDescription { get; }

        ValidationResult Validate(T valueToValidate);
    }
}
