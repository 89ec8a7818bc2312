/*
 * Builds the page shown when a clock-out time doesn't match, and hands the shift details, cash
 * tips, clock-out time, location-mismatch flag and clock-out location to its view model together
 * with the services it needs.
 */
using DraveRel.Controllers;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Timesheets.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClockOutTimeMismatchPage : ContentPage
    {
        public ClockOutTimeMismatchPage(INavigation navigation, MyShiftDetails shiftDetails, float cashTips,
            System.DateTime clockOutDateTime, bool hasClockOutLocationMismatch, Location clockOutLocation)
        {
            // Creates the controls declared in the XAML; the binding context set next then flows
            // down to them.
            InitializeComponent();

            // Services are resolved from the DependencyService at the moment the page is built,
            // and the arguments follow the view model constructor's order.
            BindingContext = new ClockOutTimeMismatchPageViewModel(navigation, CustomResourceManager.Instance,
                DependencyService.Resolve<ILoadingPageService>(), 
            DependencyService.Resolve<IShiftManagementController>(), 
            DependencyService.Resolve<ILocationService>(),
            DependencyService.Resolve<IMediaController>(), 
            DependencyService.Resolve<IDialogService>(),
            DependencyService.Resolve<ILoggingService>(),
            DependencyService.Resolve<ISecureStorageController>(),
            shiftDetails, cashTips, clockOutDateTime, hasClockOutLocationMismatch, clockOutLocation);
        }
    }
}
