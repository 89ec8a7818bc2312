/*
 * Builds the Section 2 document upload page and binds it to a new view model, which gets this
 * page's navigation, four services looked up through Xamarin.Forms DependencyService, and the
 * Section 2 view model passed in by the caller.
 */
using DraveRel.Controller.Interfaces;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9Section2DocumentUploadPage : Controls.I9BasePage
    {
        public I9Section2DocumentUploadPage(II9Section2ViewModel i9Section2ViewModel)
		{
            InitializeComponent();

            // Each page instance gets its own view model, while the caller's Section 2 view model
            // is handed through unchanged.
            BindingContext = new I9Section2DocumentUploadPageViewModel
                (
                    Navigation,
                    DependencyService.Resolve<ILoadingPageService>(),
                    DependencyService.Resolve<IFlyoutPageService>(),
                    DependencyService.Resolve<ISupportController>(),
                    DependencyService.Resolve<II9Controller>(),
                    i9Section2ViewModel
                );
        }
    }
}
