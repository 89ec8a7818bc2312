namespace DraveRel
{
    /// <summary>The result Core.Common.ValidateDob gives for a valid date of birth.</summary>
    public enum DOBValidation
    {
        Success = 7
    }
}
