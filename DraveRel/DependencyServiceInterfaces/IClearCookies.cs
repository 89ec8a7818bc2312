/*
 * Platform hook with a single parameterless Clear call for cookies.
 */
namespace DraveRel.DependencyServiceInterfaces
{
    public interface IClearCookies
    {
        void Clear();
    }
}
