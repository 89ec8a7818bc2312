/*
 * Unknown, AlienRegistrationNumber and UscisNumber take 0, 1 and 2, as in AlienDocTypeEnum.
 */
namespace DraveRel.Enums
{
    public enum PermanentResidentDocTypeEnum
    {
        Unknown,
        AlienRegistrationNumber,
        UscisNumber
    }
}
