/*
 * Declares one call that opens the settings screen.
 */
namespace Core.DependencyServices
{
    public interface ISettingsService
    {
        void OpenSettings();
    }
}
