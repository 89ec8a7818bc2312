namespace DraveRel.Validation.Interfaces
{
    /// <summary>
    /// The message shown to the user when a rule fails, with a code naming the kind of failure
    /// ("UnknownError", "NullObject").
    /// </summary>
    public class ErrorDescription
    {
        public string Message { get; }

        public string Code { get; }

        public ErrorDescription(string message, string code)
        {
            this.Message = message;
            this.Code = code;
        }
    }
}
