/*
 * Builds a page whose binding context is a new view model that gets this page's navigation, the
 * passed-in Section 1 view model, controllers and services resolved from the Xamarin.Forms
 * dependency service, and the edit-flow flag.
 */
using DraveRel.Controller.Interfaces;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9CitizenshipAttestationPage : I9BasePage
    {
        /// <summary>
        /// The edit-flow flag defaults to false and is only forwarded to the view model.
        /// </summary>
        public I9CitizenshipAttestationPage(II9Section1ViewModel i9Section1ViewModel, bool isEditFlow = false)
        {
            InitializeComponent();
            // All four dependencies are resolved while the constructor runs, so they must be
            // registered before this page is created.
            BindingContext = new I9CitizenshipAttestationPageViewModel(Navigation,
                i9Section1ViewModel,
                DependencyService.Resolve<II9Controller>(),
                DependencyService.Resolve<ILoadingPageService>(),
                DependencyService.Resolve<IFlyoutPageService>(),
                DependencyService.Resolve<ISupportController>(),
                isEditFlow);
        }
    }
}
