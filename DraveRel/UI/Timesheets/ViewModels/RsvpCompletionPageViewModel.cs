using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.Timesheets.ViewModels
{
    /// <summary>
    /// Backs the page shown after an RSVP answer has been sent.
    /// </summary>
    public class RsvpCompletionPageViewModel
    {
        public ICommand GoToDashboardCommand => new Command(() => App.ActiveDashBoard());
    }
}
