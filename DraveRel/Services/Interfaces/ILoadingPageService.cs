/*
 * Shows a loading page with text, or hides it, after an optional delay.
 */
using System.Threading.Tasks;

namespace DraveRel.Services.Interfaces
{
    public interface ILoadingPageService
    {
        bool IsShowingLoadingPage { get; }

        Task ShowLoadingPageAsync(string loadingText, int delay = 0);

        Task HideLoadingPageAsync(int delay = 0);
    }
}
