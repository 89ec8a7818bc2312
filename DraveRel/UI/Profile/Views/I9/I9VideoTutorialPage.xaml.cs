/*
 * Code-behind for a XAML page that builds its view model from the page's Navigation and services
 * resolved through DependencyService, and blocks the hardware back button.
 */
using DraveRel.Controller.Interfaces;
using DraveRel.Services.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9VideoTutorialPage : ContentPage
    {
        public I9VideoTutorialPage()
        {
            InitializeComponent();
            // Set after InitializeComponent so the XAML bindings resolve against this view model.
            BindingContext = new ViewModels.I9.Pages.I9VideoTutorialPageViewModel(Navigation,
                                                                  DependencyService.Resolve<ILoadingPageService>(),
                                                                  DependencyService.Resolve<IFlyoutPageService>(),
                                                                  DependencyService.Resolve<ISupportController>(),
                                                                  DependencyService.Resolve<II9Controller>());
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the system back button never pops
            // this page.
            return true;
        }
    }
}
