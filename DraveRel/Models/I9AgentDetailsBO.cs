namespace DraveRel.Models
{
    /// <summary>
    /// Agent part of an I-9 verification.
    /// </summary>
    public class I9AgentDetailsBO
    {
    }
}
