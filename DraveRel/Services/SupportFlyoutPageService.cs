/*
 * Shows and hides the support flyout through an injected flyout service. It builds the support
 * page on the first show and passes that same instance on every later show.
 */
using System;
using System.Threading.Tasks;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Support;

namespace DraveRel.Services
{
    public class SupportFlyoutPageService : ISupportFlyoutPageService
    {
        private readonly IFlyoutPageService _flyoutPageService;

        private SupportFlyoutPage _page;

        public SupportFlyoutPageService(IFlyoutPageService flyoutPageService)
        {
            // A missing flyout service fails at construction rather than at first use.
            _flyoutPageService = flyoutPageService ?? throw new ArgumentNullException(nameof(flyoutPageService));
        }

        public async Task ShowFlyoutAsync(int delay = 0)
        {
            if (_page == null)
            {
                _page = new SupportFlyoutPage(false);
            }

            await _flyoutPageService.ShowFlyoutAsync(_page, delay);
        }
        
        public async Task HideFlyoutAsync(int delay = 0)
        {
            await _flyoutPageService.HideFlyoutAsync(delay);
        }
    }
}
