using System.Threading.Tasks;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// A page shown over the current one by IFlyoutPageService; subclasses slide their panel in
    /// and out.
    /// </summary>
    public class BaseFlyoutPage : ContentPage
    {
        public BaseFlyoutPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
        }

        public virtual Task AnimateShowAsync()
        {
            return Task.CompletedTask;
        }

        public virtual Task AnimateHideAsync()
        {
            return Task.CompletedTask;
        }
    }
}
