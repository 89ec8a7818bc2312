/*
 * Backs the page shown after a successful clock-out. It offers two commands: one returns to the
 * dashboard, the other pushes the shift summary page for the same shift details. A failed summary
 * navigation is logged and shown to the user as an alert.
 */
using DraveRel.Core;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.UI.Timesheets.Views;
using DraveRel.Utilities;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.UI.Timesheets.ViewModels
{
    public class ClockOutSuccessPageViewModel
    {
        public ICommand GoToDashboardCommand => new Command(NavigateToDashboard);

        public ICommand GoToShiftSummaryPageCommand => new Command(async () => await NavigateToShiftSummaryPageAsync());

        private readonly ICustomResourceManager _resourceManager;

        private readonly INavigation _navigation;

        private readonly MyShiftDetails _shiftDetails;

        public ClockOutSuccessPageViewModel(INavigation navigation, ICustomResourceManager resourceManager, MyShiftDetails shiftDetails)
        {
            _navigation = navigation ?? throw new ArgumentNullException(nameof(navigation));
            _resourceManager = resourceManager ?? throw new ArgumentNullException(nameof(resourceManager));
            _shiftDetails = shiftDetails ?? throw new ArgumentNullException(nameof(shiftDetails));
        }

        /// <summary>
        /// Shows the exception text only when it contains the shift-status phrase; any other
        /// message is replaced by the localized generic submission error.
        /// </summary>
        private async Task HandleFailedNavigationAsync(Exception exception)
        {
            Logger.Log("Navigation error", exception);

            var alertDescription = exception.Message.Contains("The status of the shift has changed")
                ? exception.Message
                : _resourceManager.GetString("GenericSubmissionError");

            await AlertHelper.DisplayAlert(_resourceManager.GetString("GenericErrorTitle"), alertDescription, _resourceManager.GetString("Ok"), exception);
        }

        /// <summary>
        /// Static because it uses only the App entry point and no instance state.
        /// </summary>
        private static void NavigateToDashboard() => App.ActiveDashBoard();

        /// <summary>
        /// Only this navigation is wrapped; the dashboard command has no error handling here.
        /// </summary>
        private async Task NavigateToShiftSummaryPageAsync()
        {
            try
            {
                await _navigation.PushAsync(new ShiftSummaryPage(_navigation, _shiftDetails));
            }
            catch (Exception exception)
            {
                await HandleFailedNavigationAsync(exception);
            }
        }
    }
}
