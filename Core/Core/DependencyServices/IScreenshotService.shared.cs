/*
 * Declares capturing a screenshot and returning it as a byte array.
 */
namespace Core.DependencyServices
{
    public interface IScreenshotService
    {
        byte[] CaptureScreenShot();
    }
}
