/*
 * Loads the welcome-back page's XAML and binds it to a view model that gets this page's
 * navigation, several services looked up from the dependency container, and the page and status
 * passed in.
 */
using DraveRel.Controller.Interfaces;
using DraveRel.Enums;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9WelcomeBackPage : I9BasePage
    {
        public I9WelcomeBackPage(I9CurrentI9PageEnum currentI9Page, EvvatraI9Status adiaI9Status)
        {
            InitializeComponent();
            // The view model gets this page's own Navigation, so any page it pushes goes onto the
            // stack that holds this page.
            BindingContext = new I9WelcomeBackPageViewModel(Navigation, DependencyService.Resolve<ILoadingPageService>(), DependencyService.Resolve<IFlyoutPageService>(), DependencyService.Resolve<ISupportController>(), DependencyService.Resolve<II9Controller>(), currentI9Page, adiaI9Status);
        }
    }
}
