/*
 * Shows a popup that asks for a check-in time and hands the chosen TimeSpan back to an awaiting
 * caller. ShowDialog builds the popup and OpenPopup pushes it, then waits on a
 * TaskCompletionSource. The confirm handler completes that source with the picker's time and
 * closes the popup. The picker's property changes keep a label showing the time in 12-hour form.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;
using DraveRel.Core;
using DraveRel.Utilities;
using Core.Base;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShiftCheckinPopup : BasePopupView
    {
        /// <summary>
        /// A new one is created on each OpenPopup call, and the caller stays suspended until a
        /// result is set on it.
        /// </summary>
        private TaskCompletionSource<TimeSpan> _TaskCompletion;
        public ShiftCheckinPopup()
        {
            InitializeComponent();
            cand_Checkin_time_picker.Time = DateTime.Now.TimeOfDay;
        }

        public static async Task<TimeSpan> ShowDialog()
        {
            ShiftCheckinPopup shiftCheckin = new ShiftCheckinPopup();
            return await shiftCheckin.OpenPopup();
        }

        private async Task<TimeSpan> OpenPopup()
        {
            this._TaskCompletion = new TaskCompletionSource<TimeSpan>();

            try
            {
                await Navigation.PushPopupAsync(this, true);
            }
            catch(Exception ex)
            {
                Logger.Log("OpenPopup", ex, AppLogLevel.Error, ErrorInducedIn.UI, 
                           false, "", nameof(OpenPopup));
            }
            // Pushing returns once the popup is shown, not when it closes, so the result comes
            // only from Checkin_Confirm_Clicked.
            return await this._TaskCompletion.Task; ;
        }

        private void CheckinTimePicker_Handle_Clicked(object sender, EventArgs e)
        {
            cand_Checkin_time_picker.Focus();
            cand_Checkin_time_picker.RaisedOpenDialog();
        }

        private void Handle_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            DateTime dat = DateTime.Now.Date;
            // Adds the time to today's date because a DateTime supports the "tt" format. For
            // example, 14:05 shows as "2:05 PM" in an English culture.
            dat = dat.Add(cand_Checkin_time_picker.Time);
            checkin_Time_lbl.Text = dat.ToString("h:mm tt");
        }

        private async void Checkin_Confirm_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The result is set before the popup is popped so the caller receives the time.
                // After nulling, further taps skip the `?.` call.
                this._TaskCompletion?.TrySetResult(cand_Checkin_time_picker.Time);
                this._TaskCompletion = null;
                await Navigation.PopPopupAsync();
            }
            catch(Exception ex )
            {

                Logger.Log("Checkin_Confirm_Clicked", ex, AppLogLevel.Error, ErrorInducedIn.UI,
                           false, "", nameof(Checkin_Confirm_Clicked));
            }
        }
    }
}
