/*
 * Socket event types with explicit values 1 and 3, plus two message kinds.
 */
namespace DraveRel.Providers
{
    public enum EventTypes
    {
        CHATEVENT = 1,
        REQUESTSCREENSHOTEVENT = 3
    }

    public enum MessageType
    {
        CHAT,
        BROADCAST
    }
}
