/*
 * Code-behind for a compiled XAML page that builds its markup, then binds it to a shared I9 page
 * view model, passing in the page's navigation and services resolved from DependencyService.
 */
using DraveRel.Controller.Interfaces;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9SubmittedPage
    {
        public I9SubmittedPage()
        {
            InitializeComponent();

            // The initializer sets HasBackButton to false after the view model's constructor has
            // run.
            BindingContext = new I9BasePageViewModel(Navigation, DependencyService.Resolve<ILoadingPageService>(),
                                                     DependencyService.Resolve<IFlyoutPageService>(),
                                                     DependencyService.Resolve<ISupportController>(),
                                                     DependencyService.Resolve<II9Controller>())
            { HasBackButton = false };
        }
    }
}
