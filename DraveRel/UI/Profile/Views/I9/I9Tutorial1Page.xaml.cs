/*
 * Code-behind for a tutorial page that builds its XAML layout and then binds a view model. The
 * view model gets this page's navigation stack and four services taken from the Xamarin.Forms
 * DependencyService.
 */
namespace DraveRel.UI.Profile.Views.I9
{
    using DraveRel.Controller.Interfaces;
    using DraveRel.Services.Interfaces;
    using DraveRel.UI.Controls;
    using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
    using DraveRel.UI.Profile.ViewModels.I9.Pages;
    using Xamarin.Forms;

    public partial class I9Tutorial1Page
        : I9BasePage
    {
        public I9Tutorial1Page()
        {
            // Builds the XAML-defined controls before the binding context is assigned below.
            this.InitializeComponent();

            // The services are resolved when the page is constructed, so each one must already be
            // registered with DependencyService by then.
            this.BindingContext = new I9Tutorial1PageViewModel(this.Navigation,
                                                               DependencyService.Resolve<ILoadingPageService>(),
                                                               DependencyService.Resolve<IFlyoutPageService>(),
                                                               DependencyService.Resolve<ISupportController>(),
                                                               DependencyService.Resolve<II9Controller>());
        }
    }
}
