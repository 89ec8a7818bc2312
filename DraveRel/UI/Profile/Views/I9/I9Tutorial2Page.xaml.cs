/*
 * Code-behind for an I9BasePage screen whose constructor builds the compiled XAML and gives it a
 * view model made from the page's Navigation and four services resolved from Xamarin.Forms
 * DependencyService.
 */
using FFImageLoading.Svg.Forms;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9Tutorial2Page : I9BasePage
    {
        public I9Tutorial2Page()
        {
            // Creates the elements declared in XAML, so their bindings resolve once BindingContext
            // is set below.
            InitializeComponent();
            // Each page instance gets its own view model, which receives this page's Navigation to
            // move between pages.
            BindingContext = new I9Tutorial2PageViewModel(Navigation, DependencyService.Resolve<ILoadingPageService>(),
                                                                       DependencyService.Resolve<IFlyoutPageService>(),
                                                                       DependencyService.Resolve<Controller.Interfaces.ISupportController>(),
                                                                       DependencyService.Resolve<Controller.Interfaces.II9Controller>());
        }
    }
}
