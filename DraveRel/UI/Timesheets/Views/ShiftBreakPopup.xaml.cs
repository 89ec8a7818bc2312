/*
 * Shows a popup for editing a rest or meal break and hands the edited start and end back to the
 * awaiting caller. ShowDialog builds a fresh popup, OpenPopup fills its pickers from the given
 * break and awaits a TaskCompletionSource, and Break_Confirm_Clicked completes it and closes the
 * popup. The picker handlers only update the labels shown beside each picker. The result is read
 * from the pickers when Confirm is tapped.
 */
using System;
using System.Threading.Tasks;
using DraveRel.Core;
using DraveRel.Utilities;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShiftBreakPopup
    {
        /// <summary>
        /// Created per OpenPopup call; the task returned to the caller finishes only when
        /// Break_Confirm_Clicked sets a result.
        /// </summary>
        private TaskCompletionSource<ShiftBreakTime> _TaskCompletion;
        public ShiftBreakPopup()
        {
            InitializeComponent();
        }
        public static async Task<ShiftBreakTime> ShowDialog(YouTrackerActionType breakCategory, ShiftBreakTime breakTime)
        {
            // A new instance per call keeps each dialog's completion source separate.
            var CustomPopup = new ShiftBreakPopup();
            return await CustomPopup.OpenPopup(breakCategory, breakTime);
        }

        private async Task<ShiftBreakTime> OpenPopup(YouTrackerActionType breakCategory, ShiftBreakTime breakTime)
        {
            break_popup_title_lbl.Text = breakCategory == YouTrackerActionType.RestBreak ? Localize.GetString("res_cand_shift_restBreak", string.Empty) : Localize.GetString("res_cand_shift_mealBreak", string.Empty);
            // Using the incoming dates as minimums stops either date being moved earlier than the
            // original break.
            StartDatePicker.MinimumDate = breakTime.BreakStart;
            StartDatePicker.Date = breakTime.BreakStart;
            EndDatePicker.MinimumDate = breakTime.BreakEnd;
            EndDatePicker.Date = breakTime.BreakEnd;
            cand_break_start_time_picker.Time = breakTime.BreakStart.TimeOfDay;
            cand_break_end_time_picker.Time = breakTime.BreakEnd.TimeOfDay;
            // Created before the push so a Confirm tap after the popup appears always has a source
            // to complete.
            _TaskCompletion = new TaskCompletionSource<ShiftBreakTime>();
            try
            {
                await Navigation.PushPopupAsync(this);
            }
            catch (Exception ex)
            {
                // A failed push is logged and the method still goes on to await the task.
                Logger.Log(nameof(OpenPopup), ex, AppLogLevel.Fatal, ErrorInducedIn.LOCAL);
            }
            return await _TaskCompletion.Task;
        }

        private void Break_StartTimePicker_Handle_Clicked(object sender, EventArgs e)
        {
            cand_break_start_time_picker.Focus();
            cand_break_start_time_picker.RaisedOpenDialog();
        }

        private void Break_Start_TimePicker_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var currentDate = DateTime.Now;
            currentDate = currentDate.Date;
            // Today's date is only a carrier so the TimeSpan can be formatted, e.g. 13:30 becomes
            // "01:30 PM".
            var selectdDate = currentDate.Add(cand_break_start_time_picker.Time);
            break_start_time_lbl.Text = selectdDate.ToString("hh:mm tt");
        }

        private void Break_EndTimePicker_Handle_Clicked(object sender, EventArgs e)
        {
            cand_break_end_time_picker.Focus();
            cand_break_end_time_picker.RaisedOpenDialog();
        }

        private void Break_End_TimePicker_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var currentDate = DateTime.Now;
            currentDate = currentDate.Date;
            var selectdDate = currentDate.Add(cand_break_end_time_picker.Time);
            break_end_time_lbl.Text = selectdDate.ToString("hh:mm tt");
        }

        private async void Break_Confirm_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Each bound joins a picker's date with its time, e.g. a chosen date plus 14:15.
                // TrySetResult does not throw if the task has already completed.
                _TaskCompletion?.TrySetResult(new ShiftBreakTime()
                {
                    BreakStart = StartDatePicker.Date + cand_break_start_time_picker.Time,
                    BreakEnd = EndDatePicker.Date + cand_break_end_time_picker.Time
                });
                // Cleared so a repeated Confirm tap, via the null-conditional call, sets no second
                // result.
                _TaskCompletion = null;
                await Navigation.PopPopupAsync();
            }
            catch (Exception ex)
            {
                Logger.Log(nameof(Break_Confirm_Clicked), ex, AppLogLevel.Fatal, ErrorInducedIn.LOCAL);
            }
        }

        private void StartDateLabelTapped(object sender, EventArgs e)
        {
            StartDatePicker.Focus();
        }

        private void EndDateLabelTapped(object sender, EventArgs e)
        {
            EndDatePicker.Focus();
        }

        private void OnEndDatePickerDateChanged(object sender, DateChangedEventArgs dateChangedEventArgs)
        {
            // Shows the weekday, abbreviated month and day number.
            EndDateLabel.Text = dateChangedEventArgs.NewDate.ToString("ddd, MMM d");
        }
        private void OnStartDatePickerDateChanged(object sStarter, DateChangedEventArgs dateChangedEventArgs)
        {
            StartDateLabel.Text = dateChangedEventArgs.NewDate.ToString("ddd, MMM d");
        }
    }
}
