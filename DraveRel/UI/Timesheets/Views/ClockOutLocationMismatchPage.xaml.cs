/*
 * Builds the clock-out location mismatch screen by inflating the XAML and binding a view model
 * that receives the navigation, the shared resource manager, services resolved from the dependency
 * service and the shift's clock-out data. Only for denied permissions does it then rewrite the
 * reason title and description labels.
 */
using System;
using DraveRel.UI.Timesheets.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Enums;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.Controllers;

namespace DraveRel.UI.Timesheets.Views
{
    /// <summary>
    /// Clock-out location mismatch page
    /// </summary>
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class ClockOutLocationMismatchPage : ContentPage
	{
        /// <inheritdoc />
        public ClockOutLocationMismatchPage(INavigation navigation, LocationMismatchReasonEnum mismatchReason, MyShiftDetails shiftDetails, float cashTips, DateTime clockOutDateTime, Location clockOutLocation, string onSiteManager = null, string hoursWorked = null)
        {
            // Must run before the label assignments below, because the named labels exist only
            // once the XAML has been loaded.
            InitializeComponent();
            // When onSiteManager or hoursWorked are omitted, null is passed through to the view
            // model unchanged.
            BindingContext = new ClockOutLocationMismatchPageViewModel(
                navigation,
                CustomResourceManager.Instance,
                DependencyService.Resolve<ILoadingPageService>(),
                DependencyService.Resolve<IShiftManagementController>(),
                DependencyService.Resolve<IMediaController>(),
                DependencyService.Resolve<IDialogService>(),
                DependencyService.Resolve<ILoggingService>(),
                DependencyService.Resolve<ISecureStorageController>(),
                shiftDetails,
                cashTips,
                clockOutDateTime,
                clockOutLocation,
                onSiteManager,
                hoursWorked);

            // For any other mismatch reason, this constructor leaves both labels untouched.
            if (mismatchReason == LocationMismatchReasonEnum.DeniedPermissions)
            {
                LocationMismatchReasonTitle.Text = "Location permissions were denied";
                LocationMismatchReasonDescription.Text = "Please allow location permissions in settings to avoid this survey in the future" +
                    "\n\n" +
                    "In order to avoid pay issues, complete the fields below and submit for review";
            }
        }
    }
}
