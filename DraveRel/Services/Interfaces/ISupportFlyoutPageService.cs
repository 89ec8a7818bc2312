/*
 * Shows or hides the support flyout after an optional delay.
 */
using System.Threading.Tasks;

namespace DraveRel.Services.Interfaces
{
    public interface ISupportFlyoutPageService
    {
        Task ShowFlyoutAsync(int delay = 0);

        Task HideFlyoutAsync(int delay = 0);
    }
}
