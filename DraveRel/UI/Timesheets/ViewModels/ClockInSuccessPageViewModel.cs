/*
 * Exposes one command that hands control back to the app's active dashboard.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.Timesheets.ViewModels
{
    public class ClockInSuccessPageViewModel
    {
        public ICommand GoToDashboardCommand => new Command(NavigateToDashboard);

        private static void NavigateToDashboard()
        {
            App.ActiveDashBoard();
        }
    }
}
