/*
 * Shares a body of text under a given title.
 */
namespace DraveRel.DependencyServiceInterfaces
{
    public interface IShareService
    {
        void ShareText(string title, string body);
    }
}
