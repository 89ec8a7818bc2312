/*
 * Builds an I9 page from its compiled XAML and binds it to a view model that gets the page's
 * navigation and four services from the Xamarin.Forms dependency service.
 */
using DraveRel.Controller;
using DraveRel.Controller.Interfaces;
using DraveRel.Services;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using DraveRel.UI.Profile.Views.I9;
using Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9WaitingForEVerifyPage : Controls.I9BasePage
    {
        public I9WaitingForEVerifyPage()
        {
            InitializeComponent();

            // The view model is created per page instance, so each new page gets its own binding
            // context.
            BindingContext = new I9WaitingForEVerifyPageViewModel(Navigation, DependencyService.Resolve<ILoadingPageService>(), DependencyService.Resolve<IFlyoutPageService>(), DependencyService.Resolve<ISupportController>(), DependencyService.Resolve<II9Controller>());
        }
    }
}
