/*
 * Shows a timesheet summary as a popup and lets callers await its dismissal. ShowDialog builds the
 * page, whose constructor binds a new view model and loads data for the timesheet id. OpenPopup
 * pushes the popup, then waits on a completion source that the close tap or OnDisappearing
 * resolves.
 */
using System;
using System.Threading.Tasks;

using DraveRel.Core;
using DraveRel.UI.Timesheets.ViewModels;

using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.Timesheets.Views
{
	public partial class TimesheetSummary : PopupPage
	{
		TimesheetSummaryVM vm;
        /// <summary>
        /// Created only in OpenPopup, so it stays null when the page is pushed another way, and the
        /// null-conditional calls below then do nothing.
        /// </summary>
        TaskCompletionSource<bool> _TaskCompletion;

        public TimesheetSummary(int timesheetId)
		{

            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            vm = new TimesheetSummaryVM();
            base.BindingContext = vm;

            try
            {
                vm.GetBusinessData(timesheetId);
            }
            catch (Exception ex)
            {
                // Failures are logged rather than rethrown, so the popup still opens.
                Logger.Log("TimesheetSummary GetBusinessData", ex);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        async void Handle_CloseSummaryTapped(object sender, EventArgs args)
        {
            // TrySetResult is used because OnDisappearing sets the same result again after the
            // pop, and a second plain SetResult would throw.
            _TaskCompletion?.TrySetResult(true);
            await Navigation.PopPopupAsync();
            
        }
        public static async Task<bool> ShowDialog(int timesheetId)
        {
            TimesheetSummary timesheetSummaryPopup = new TimesheetSummary(timesheetId);
            return await timesheetSummaryPopup.OpenPopup();
        }
        async Task<bool> OpenPopup()
        {
            _TaskCompletion = new TaskCompletionSource<bool>();
            await Navigation.PushPopupAsync(this);
            // Every path completes with true, so callers never receive false.
            return await _TaskCompletion.Task;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _TaskCompletion?.TrySetResult(true);

        }
       

    }
}
