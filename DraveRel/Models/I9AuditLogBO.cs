/*
 * Declares an internal class that has no members.
 */
namespace DraveRel.Models
{
    internal class I9AuditLogBO
    {
    }
}
