/*
 * Creates a page whose compiled XAML is bound to a new document selection view model, built from
 * this page's Navigation, the Section 2 view model the caller passes in, and services looked up
 * through DependencyService.
 */
using DraveRel.Controller.Interfaces;
using DraveRel.Helpers;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9Section2DocumentSelectionPage : I9BasePage
    {
        public I9Section2DocumentSelectionPage(II9Section2ViewModel section2ViewModel)
        {
            InitializeComponent();
            // InitializeComponent runs first so the XAML-defined controls exist when their
            // bindings attach to this BindingContext.
            BindingContext = new I9Section2DocumentSelectionPageViewModel(Navigation, DependencyService.Resolve<ILoadingPageService>(),
                DependencyService.Resolve<IFlyoutPageService>(), DependencyService.Resolve<ISupportController>(), section2ViewModel,
                DependencyService.Resolve<ISettingsHelper>(), DependencyService.Resolve<II9Controller>());
        }
    }
}
