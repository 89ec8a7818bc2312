/*
 * Covariant clone contract, where out T lets derived clones pass as their base type.
 */
namespace DraveRel.Helpers
{
    public interface ICloneable<out T>
    {
        T Clone();
    }
}
