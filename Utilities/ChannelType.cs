/*
 * Lists message channels; SMS is an alias of sms, and both are 2.
 */
namespace DraveRel.Utilities
{
    public enum ChannelType
    {
        email = 1,
        sms = 2,
        SMS = sms
    }
}
