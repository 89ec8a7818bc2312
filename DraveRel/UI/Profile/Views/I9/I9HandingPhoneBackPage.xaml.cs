/*
 * Sets up the I9 page shown when the phone is handed back. It builds its view model from the
 * page's Navigation, four services resolved through Xamarin.Forms DependencyService, and the given
 * first name, with the back button turned off.
 */
using DraveRel.Controller.Interfaces;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9HandingPhoneBackPage : I9BasePage
    {
        public I9HandingPhoneBackPage(string firstName)
        {
            InitializeComponent();

            // The object initializer runs after the view model's constructor, so HasBackButton is
            // still unset while that constructor runs.
            BindingContext = new I9HandingPhoneBackPageViewModel(Navigation,
                DependencyService.Resolve<ILoadingPageService>(),
                DependencyService.Resolve<IFlyoutPageService>(),
                DependencyService.Resolve<ISupportController>(),
                DependencyService.Resolve<II9Controller>(),
                firstName)
            { HasBackButton = false };
        }
    }
}
