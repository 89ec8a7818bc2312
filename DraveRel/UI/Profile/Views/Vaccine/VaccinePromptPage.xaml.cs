/*
 * Shows a popup bound to a vaccine prompt view model, built from the caller's navigation and a
 * loading-page service resolved through DependencyService.
 */
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModels.Vaccine;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.Vaccine
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VaccinePromptPage : PopupPage
    {
        public VaccinePromptPage(INavigation navigation)
        {
            // Set before InitializeComponent, so bindings created while the XAML loads already
            // have this view model as their source.
            BindingContext = new VaccinePromptPageViewModel(navigation, DependencyService.Resolve<ILoadingPageService>());
            InitializeComponent();
        }
    }
}
