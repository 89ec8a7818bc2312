/*
 * Numbers order categories from 1 to 4, with All as 4.
 */
namespace DraveRel.Utilities
{
    public enum OrderCategory
    {
        ToHire = 1,
        Hired = 2,
        Past = 3,
        All = 4
    }
}
