namespace DraveRel.Models
{
    /// <summary>
    /// One field error the I-9 service returns.
    /// </summary>
    public class ValidationErrorBO
    {
    }
}
