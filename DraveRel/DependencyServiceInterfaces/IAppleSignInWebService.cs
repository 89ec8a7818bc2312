/*
 * Takes a callback URL and returns a bool from handling it.
 */
namespace DraveRel.DependencyServiceInterfaces
{
    public interface IAppleSignInWebService
    {
        bool Callback(string url);
    }
}
