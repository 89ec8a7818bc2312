using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;

namespace DraveRel.Core.Base
{
    /// <summary>
    /// A popup of which only one is shown at a time: Open does nothing while another is open.
    /// </summary>
    public class PopupSingleton : PopupPage
    {
        private static PopupPage current;

        public async Task Open(PopupPage page)
        {
            if (current != null) return;

            current = page;
            await PopupNavigation.Instance.PushAsync(page);
        }

        protected override void OnDisappearing()
        {
            if (current == this) current = null;
            base.OnDisappearing();
        }
    }
}
