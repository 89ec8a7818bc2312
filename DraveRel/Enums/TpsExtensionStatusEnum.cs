/*
 * Unknown, Yes or No status, numbered zero to two.
 */
namespace DraveRel.Enums
{
    public enum TpsExtensionStatusEnum
    {
        Unknown,
        Yes,
        No
    }
}
