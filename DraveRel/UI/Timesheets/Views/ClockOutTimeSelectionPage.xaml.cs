/*
 * Shows a page for picking a clock-out time for a shift. The constructor loads the compiled XAML,
 * then hands the view model the navigation handle, the shift details and services looked up
 * through DependencyService.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.UI.Timesheets.ViewModels;
using Core.Base;
using DraveRel.Services.Interfaces;
using DraveRel.Controllers;
using DraveRel.Helpers;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClockOutTimeSelectionPage : BaseView
    {
        #region Constructor

        public ClockOutTimeSelectionPage(INavigation navigation, MyShiftDetails shiftDetails)
        {
            // Runs before BindingContext is assigned so the markup's bindings exist and pick up
            // the view model once it is set.
            InitializeComponent();

            // Services are resolved on each page construction, and the argument order must match
            // the view model's constructor.
            BindingContext = new ClockOutTimeSelectionPageViewModel(
                navigation,
                CustomResourceManager.Instance,
                DependencyService.Resolve<ILoadingPageService>(),
                DependencyService.Resolve<ILocationService>(),
                DependencyService.Resolve<IShiftManagementController>(),
                DependencyService.Resolve<IDialogService>(),
                DependencyService.Resolve<ILoggingService>(),
                DependencyService.Resolve<ISecureStorageController>(),
                DependencyService.Resolve<IDateTimeProvider>(),
                shiftDetails);
        }

        #endregion
    }
}
