/*
 * Builds the I9 Section 2 verify-and-submit page by passing the Section 2 data and name parts into
 * a new view model, which becomes the page's binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraveRel.UI.Profile.ViewModels;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModels.I9.Pages;

using DraveRel.UI.Controls;
using DraveRel.Controller.Interfaces;
using DraveRel.UI.Profile.ViewModels.I9;
using DraveRel.Services.Interfaces;
using DraveRel.Helpers;
using DraveRel.Controller;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9Section2VerifySubmitPage : I9BasePage
    {
        public I9Section2VerifySubmitPage(II9Section2ViewModel section2, string firstName, string lastName, string middleInitial)
        {
            // Loads the compiled XAML first, so its controls exist before the binding context is
            // assigned.
            InitializeComponent();

            // Hands the view model this page's own Navigation plus five services resolved from
            // DependencyService each time a page is constructed.
            this.BindingContext = new I9Section2VerifySubmitPageViewModel(section2, firstName, lastName, middleInitial,
                Navigation, DependencyService.Resolve<ILoadingPageService>(), DependencyService.Resolve<IFlyoutPageService>(),
                DependencyService.Resolve<ISupportController>(), DependencyService.Resolve<ISettingsHelper>(),
                DependencyService.Resolve<II9Controller>());

        }
    }
}
