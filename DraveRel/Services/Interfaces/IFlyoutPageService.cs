/*
 * Shows or hides a BaseFlyoutPage after an optional delay, and reports whether one is showing.
 */
using System.Threading.Tasks;
using DraveRel.UI.Controls;

namespace DraveRel.Services.Interfaces
{
    public interface IFlyoutPageService
    {
        bool IsShowingFlyoutPage { get; }

        Task ShowFlyoutAsync(BaseFlyoutPage page, int delay = 0);

        Task HideFlyoutAsync(int delay = 0);
    }
}
