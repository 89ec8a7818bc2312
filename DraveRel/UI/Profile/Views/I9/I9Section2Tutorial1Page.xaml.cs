/*
 * Code-behind for a tutorial page: it loads the XAML layout, then binds the page to a view model
 * built from the page's Navigation and four services looked up through the Xamarin.Forms
 * DependencyService.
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
    public partial class I9Section2Tutorial1Page : I9BasePage
    {
        public I9Section2Tutorial1Page()
        {
            InitializeComponent();
            // Each page instance gets a new view model, so its state does not carry over between
            // visits.
            BindingContext = new I9Section2Tutorial1PageViewModel(
                Navigation, 
                DependencyService.Resolve<ILoadingPageService>(), 
                DependencyService.Resolve<IFlyoutPageService>(), 
                DependencyService.Resolve<ISupportController>(),
                DependencyService.Resolve<II9Controller>());
        }
    }
}
