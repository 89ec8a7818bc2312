/*
 * Declares one operation that copies a given string to the clipboard.
 */
namespace Core.DependencyServices
{
    public interface IClipboardService
    {
        void CopyToClipboard(string text);
    }
}
