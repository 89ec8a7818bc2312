namespace DraveRel.Models
{
    /// <summary>
    /// Preparer or translator part of an I-9 verification.
    /// </summary>
    public class I9PreparerDetailsBO
    {
    }
}
