/*
 * Builds the Section 1 review-and-edit page and binds it to a view model that gets the given
 * section data, services from Xamarin.Forms DependencyService and the page's own Navigation. Any
 * failure while building the view model is logged as an error and rethrown.
 */
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using DraveRel.UI.Controls;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Core;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9Section1ReviewEditPage : I9BasePage
    {
        public I9Section1ReviewEditPage(II9Section1ViewModel section1, bool hasBackButton = true)
        {
            // XAML loads first, so its bindings exist before the binding context below is set.
            InitializeComponent();
            try
            {
                // The hasBackButton flag, true by default, is passed on to the view model
                // unchanged.
                this.BindingContext = new I9Section1ReviewEditPageViewModel(section1,
                   DependencyService.Resolve<Controller.Interfaces.II9Controller>(),
                   this.Navigation,
                   DependencyService.Resolve<Services.Interfaces.ILoadingPageService>(),
                   DependencyService.Resolve<Services.Interfaces.IFlyoutPageService>(),
                   DependencyService.Resolve<Controller.Interfaces.ISupportController>(),
                   DependencyService.Resolve<Helpers.IWorkflowHelper>(),
                   DependencyService.Resolve<Helpers.ISettingsHelper>(),
                   hasBackButton);
            }
            catch (Exception ex)
            {
                Logger.Log(nameof(I9Section1ReviewEditPage), ex.Message, Utilities.AppLogLevel.Error, Utilities.ErrorInducedIn.BackEnd);
                // A bare throw keeps the original stack trace, and the page is never returned
                // without its binding context.
                throw;
            }
        }
    }
}
