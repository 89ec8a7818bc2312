/*
 * EAD category codes as enum members.
 */
namespace DraveRel.Enums
{
    /// <summary>
    /// Values are implicit in declaration order, so A02 is 0 and the default and C33 is 47.
    /// Inserting or reordering a member shifts every later number.
    /// </summary>
    public enum EadCodeEnum
    {
        A02,
        A03,
        A04,
        A05,
        A06,
        A07,
        A08,
        A09,
        A10,
        A11,
        A12,
        A13,
        A14,
        A15,
        A16,
        A17,
        A18,
        A19,
        A20,
        C01,
        C02,
        C03A,
        C03B,
        C03C,
        C03_ii,
        C03_iii,
        C04,
        C05,
        C06,
        C07,
        C08,
        C09,
        C10,
        C11,
        C12,
        C14,
        C16,
        C17_i,
        C17_ii,
        C17_iii,
        C18,
        C19,
        C20,
        C22,
        C24,
        C25,
        C31,
        C33
    }
}
