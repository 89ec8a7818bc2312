/*
 * Citizenship choices where NonCitizenNational is 4, so declaration order differs from numeric
 * order.
 */
namespace DraveRel.Enums
{
    public enum CitizenshipEnum
    {
        Unknown = 0,
        UsCitizen = 1,
        NonCitizenNational = 4,
        PermanentResident = 2,
        AlienAuthorizedToWork = 3
    }
}
