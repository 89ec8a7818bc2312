/*
 * Alien document types with power-of-two values, so each one occupies its own bit.
 */
namespace DraveRel.Enums
{
    public enum AlienDocTypeEnum
    {
        Unknown = 0,
        AlienRegistrationNumber = 1,
        UscisNumber = 2,
        FormI94AdmissionNumber = 4,
        ForeignPassport = 8
    }
}
