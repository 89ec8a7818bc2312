/*
 * Pages of the I9 flow in declaration order, from the Section 1 tutorials through Section 2 to
 * I9Submitted. Unknown is zero.
 */
namespace DraveRel.Enums
{
    public enum I9CurrentI9PageEnum
    {
        Unknown,
        Section1_Tutorial1,
        Section1_Tutorial2,
        Section1_EmployeeInfo,
        Section1_Attestation,
        Section1_PreparerTranslator,
        Section1_ReviewEdit,
        Section2_Tutorial1,
        Section2_TrustedFriendNeeded,
        Section2_SomeoneNearby,
        I9Submitted
    }
}
