/*
 * Numbers order statuses from 1 to 4, each value set explicitly.
 */
namespace DraveRel.Utilities
{
    public enum OrderStatus
    {
        Opened = 1,
        Cancelled = 2,
        Closed = 3,
        AutoClosed = 4
    }
}
