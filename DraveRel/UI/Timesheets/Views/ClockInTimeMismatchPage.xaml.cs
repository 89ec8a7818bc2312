/*
 * Builds the page shown when a clock-in does not match the shift, attaching a view model that gets
 * the caller's navigation, shift details, check-in time, location-mismatch flag and location,
 * along with shared services looked up from the dependency service.
 */
#region Using Directives

using DraveRel.Controllers;
using DraveRel.Enums;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Timesheets.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#endregion

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClockInTimeMismatchPage : ContentPage
    {
        public ClockInTimeMismatchPage(INavigation navigation, MyShiftDetails shiftDetails, System.DateTime checkInDateTime, bool hasLocationMismatch, Location location)
        {
            // Loads the compiled XAML layout before the view model is attached as the binding
            // context.
            InitializeComponent();

            // The services are resolved once, when the page is constructed, so each must already
            // be registered with DependencyService before this page is created.
            BindingContext = new ClockInTimeMismatchPageViewModel(
                navigation: navigation, 
                CustomResourceManager.Instance, 
                DependencyService.Resolve<ILoadingPageService>(),
                DependencyService.Resolve<ILocationService>(),
                DependencyService.Resolve<IShiftManagementController>(),
                DependencyService.Resolve<IMediaController>(),
                DependencyService.Resolve<IDialogService>(),
                DependencyService.Resolve<ILoggingService>(),
                DependencyService.Resolve<ISecureStorageController>(),
                shiftDetails, 
                checkInDateTime, 
                hasLocationMismatch, 
                location
            );
        }
    }
}
