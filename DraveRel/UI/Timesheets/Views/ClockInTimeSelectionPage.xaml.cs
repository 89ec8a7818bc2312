/*
 * Sets up the clock-in time selection screen for one shift by creating its view model and setting
 * it as the binding context. The navigation and shift details from the caller go straight to the
 * view model, along with the shared resource manager and the services that DependencyService
 * resolves.
 */
using Core.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using DraveRel.Resources;
using DraveRel.UI.Timesheets.ViewModels;
using DraveRel.Services.Interfaces;
using DraveRel.Enums;
using DraveRel.UI.Timesheets.Views;
using DraveRel.Controllers;
using DraveRel.Models;
using DraveRel.Helpers;

namespace DraveRel.UI.Timesheets.Views
{
   [XamlCompilation(XamlCompilationOptions.Compile)]
   public partial class ClockInTimeSelectionPage : BaseView
    {
        /// <summary>
        /// Runs once for each new page, so every page gets its own view model.
        /// </summary>
        public ClockInTimeSelectionPage(INavigation navigation, MyShiftDetails shiftDetails)
 
        {
            // Loads the compiled XAML and creates the child elements, which then inherit the
            // binding context set below.
            InitializeComponent();
            // The arguments are passed by position, so their order must match the view model
            // constructor's parameter list.
            BindingContext = new ClockInTimeSelectionPageViewModel(navigation,
                                                CustomResourceManager.Instance,
                                               DependencyService.Resolve<ILoadingPageService>(),
                                               shiftDetails,
                                               DependencyService.Resolve<IShiftManagementController>(),
                                               DependencyService.Resolve<Services.Interfaces.ILocationService>(),
                                               DependencyService.Resolve<Services.Interfaces.IDialogService>(),
                                               DependencyService.Resolve<ILoggingService>(),
                                               DependencyService.Resolve<ISecureStorageController>(),
                                               DependencyService.Resolve<IDateTimeProvider>());
        }
	}
}
