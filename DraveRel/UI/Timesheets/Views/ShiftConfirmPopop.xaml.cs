/*
 * Shows a two-button popup that asks the user whether they will attend a shift, and returns their
 * answer as a bool. ShowDialog builds an instance, and OpenPopup sets the texts for the requested
 * event. OpenPopup then pushes the popup and awaits a TaskCompletionSource that only the two
 * button handlers complete. The confirm handler completes it with true, and the cancel handler
 * completes it with false.
 */
using System;
using System.Threading.Tasks;
using DraveRel.Core;
using DraveRel.Utilities;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShiftConfirmPopop : global::Core.Base.BasePopupView
    {
        /// <summary>
        /// Created anew by each OpenPopup call and set to null once a handler completes it, so a
        /// repeated tap finds null and does nothing.
        /// </summary>
        TaskCompletionSource<bool> _TaskCompletion;

        public ShiftConfirmPopop()
        {
            InitializeComponent();
            Setgestures();
        }

        /// <summary>
        /// Every value other than ShiftCancel, including the Confirm default, gets the RSVP texts.
        /// </summary>
        public static async Task<bool> ShowDialog(PopUpEvents events = PopUpEvents.Confirm)
        {
            var popup = new ShiftConfirmPopop();
            return await popup.OpenPopup(events);
        }

        private void Setgestures()
        {
            // Confirm has no handler attached here, only cancel.
            cancel_button.Clicked += async (object sender, EventArgs e) => await Shift_Cancel_Clicked(sender, e);
        }

        private async Task<bool> OpenPopup(PopUpEvents events)
        {
            SetTextPopup(events);
            // Created before the push, so a tap as soon as the popup appears already has a source
            // to complete.
            _TaskCompletion = new TaskCompletionSource<bool>();
            try
            {
                await Navigation.PushPopupAsync(this);
            }
            catch (Exception ex)
            {
                Logger.Log(nameof(OpenPopup), ex);
            }
            // The caller resumes only when a button handler sets a result.
            return await _TaskCompletion.Task;
        }

        private void SetTextPopup(PopUpEvents events)
        {
            if (events == PopUpEvents.ShiftCancel)
            {
                TitleButton.Text = Localize.GetString("res_cand_jobtracker_shift_cancel_text");
                SubTitleButton.Text = Localize.GetString("res_cand_jobtracker_cancelshift_alert_txt");
                cancel_button.Text = Localize.GetString("res_cand_shift_confirm_cantMakeIt");
                confirm_button.Text = Localize.GetString("res_cand_shift_confirm_willBeThere");
            }
            else
            {
                TitleButton.Text = Localize.GetString("res_cand_jobtracker_rsvp");
                SubTitleButton.Text = Localize.GetString("res_cand_shift_confirm_msg");
                cancel_button.Text = Localize.GetString("res_cand_shift_rsvp_cantMakeIt");
                confirm_button.Text = Localize.GetString("res_cand_shift_rsvp_willBeThere");
            }
        }

        private async Task Shift_Cancel_Clicked(object sender, EventArgs e)
        {
            try
            {
                await Navigation.PopPopupAsync();
                // Resolves the awaiting caller with false only after the popup has been removed.
                _TaskCompletion?.TrySetResult(false);
                _TaskCompletion = null;
            }
            catch (Exception ex)
            {
                Logger.Log(nameof(Shift_Cancel_Clicked), ex);
            }
        }

        private async void Shift_Confirm_Clicked(object sender, EventArgs e)
        {
            try
            {
                _TaskCompletion?.TrySetResult(true);
                _TaskCompletion = null;
            
                await Navigation.PopPopupAsync();
            }
            catch (Exception ex)
            {
                Logger.Log(nameof(Shift_Confirm_Clicked), ex);
            }
        }
    }
}
