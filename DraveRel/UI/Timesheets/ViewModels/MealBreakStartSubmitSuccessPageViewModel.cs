using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.Timesheets.ViewModels
{
    /// <summary>
    /// Backs the page shown after a meal break start has been recorded.
    /// </summary>
    public class MealBreakStartSubmitSuccessPageViewModel
    {
        public ICommand GoToDashboardCommand => new Command(() => App.ActiveDashBoard());
    }
}
