/*
 * The three Section 1 parts, which follow Unknown at zero.
 */
namespace DraveRel.Enums
{
    public enum I9Section1SectionEnum
    {
        Unknown,
        EmployeeInfo,
        Attestation,
        PreparerTranslator
    }
}
