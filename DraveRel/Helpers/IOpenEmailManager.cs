/*
 * Opens the email app through a single parameterless call.
 */
namespace DraveRel.Helpers
{
    public interface IOpenEmailManager
    {
        void OpenEmailApp();
    }
}
