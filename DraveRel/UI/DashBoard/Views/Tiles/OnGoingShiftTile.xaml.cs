/*
 * A dashboard tile for a shift in progress. The constructor wraps the given shift details in a
 * view model and makes it the binding context. It then fills the text spans once with the time
 * left until checkout, shown as hours or minutes. The early-checkout handler looks up the shift's
 * tracker item by timesheet id and pushes an overview page for it, logging any failure and showing
 * it as an alert.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Core;
using DraveRel.Utilities;
using DraveRel.Models;
using DraveRel.UI.DashBoard.ViewModels.Tiles;
using DraveRel.Candidate.Business;
using DraveRel.UI.Timesheets.Views;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OnGoingShiftTile : BaseTile
    {
        /// <summary>
        /// Set in the constructor and read by the label code and the click handler, so both rely on
        /// it being assigned first.
        /// </summary>
        OnGoingShiftTileVM vm;
        /// <summary>
        /// vm is null until the constructor assigns it, leaving the id part empty.
        /// </summary>
        public override string Identifier => $"{nameof(OnGoingShiftTile)} - {vm?.TimeSheetId}";

        public OnGoingShiftTile(MyShiftDetails myShiftDetails)
        {
            InitializeComponent();
            BindingContext = vm = new OnGoingShiftTileVM(myShiftDetails);
            // Must follow InitializeComponent, because it writes to the named spans that the
            // markup creates.
            ChangeLabelIfTimeLessThanHour();
        }

        private void ChangeLabelIfTimeLessThanHour()
        {
            // Read once, when the tile is built; the spans keep this value.
            TimeSpan remainingTime = vm.GetTimespanUntilCheckout();

            // Only more than 60 minutes shows whole hours; exactly 60 or less shows minutes, so 60
            // minutes shows "60" with the minutes text.
            if (remainingTime.TotalMinutes > 60)
            {
                // Span changes are posted to the main thread, and the lambda captures
                // remainingTime, so it shows the value read above even if it runs later.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    OnlySpan.Text = string.Empty;

                    // The plural starts at two whole hours: 119 minutes floors to 1 and takes the
                    // singular text, while 120 takes the plural.
                    string hourString = Math.Floor(remainingTime.TotalHours) > 1 ?
                        Localize.GetString("res_cand_activedashboard_onGoinghrs", string.Empty) :
                        Localize.GetString("res_cand_activedashboard_onGoinghr", string.Empty);

                    // Example: 150 minutes gives TotalHours 2.5, shown as "2" with the plural
                    // text.
                    RemainingTimeSpan.Text = $"{Math.Floor(remainingTime.TotalHours)} {hourString}";
                    UntilSpan.Text = Localize.GetString("res_cand_activedashboard_onGoingShiftUntilCheckout", string.Empty);
                    KeepWorkLabel.Text = Localize.GetString("res_cand_activedashboard_onGoingShiftKeepWork", string.Empty);
                });
            }
            else
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    OnlySpan.Text = Localize.GetString("res_cand_activedashboard_onGoingShiftOnly", string.Empty);
                    // Example: 45.7 minutes floors to "45".
                    RemainingTimeSpan.Text = $"{Math.Floor(remainingTime.TotalMinutes)} {Localize.GetString("res_cand_activedashboard_onGoingMin", string.Empty)}";
                    UntilSpan.Text = Localize.GetString("res_cand_activedashboard_onGoingLeft", string.Empty);
                    KeepWorkLabel.Text = Localize.GetString("res_cand_activedashboard_onGoingGotThis", string.Empty);
                });
            }       
        }

        async void CheckOutEarlyClicked(object sender, EventArgs e)
        {
            try
            {
                // With no current shift, the click does nothing.
                if (vm.CurrentShift != null)
                {
                    // The page is given the item fetched from the timesheet service by the current
                    // shift's timesheet id.
                    MyShiftDetails myShift = TimeSheetService.Instance().GetYouJobTrackerItem(vm.CurrentShift.TimesheetId);

                    await Navigation.PushAsync(new ShiftOverviewPage(Navigation, myShift));
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Ongoing shift tile", ex);

                // Errors from the lookup or the navigation are logged first, then shown with the
                // exception's own message.
                await Application.Current.MainPage.DisplayAlert("Oops...", ex.Message, "Ok");
            }
        }
    }
}
