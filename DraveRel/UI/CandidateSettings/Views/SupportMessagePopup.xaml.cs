/*
 * Shows a popup where the user types a support message and hands the text back to the awaiting
 * caller, or an empty string on cancel. ShowPopup builds the popup, pushes it and awaits a
 * TaskCompletionSource, which the Cancel or OK handler completes before popping the popup. The
 * text-changed handler tracks whether the editor has any text, which sets both the send button's
 * colour and the flag the OK handler checks.
 */
using Core.Base;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.CandidateSettings.Views
{
    public partial class SupportMessagePopup : BasePopupView
    {
        /// <summary>
        /// Created fresh on each open and set to null once a button handler completes it.
        /// </summary>
        private TaskCompletionSource<string> _TaskCompletion;
        /// <summary>
        /// True only while the editor holds at least one character.
        /// </summary>
        private bool isInputEntered = false;

        public SupportMessagePopup()
        {
            InitializeComponent();
            // Uses the disabled colour to match isInputEntered starting as false.
            can_support_send_btn.BackgroundColor = Colors.DisabledTextColor;
        }

        public static async Task<string> ShowPopup()
        {
            var popup = new SupportMessagePopup();
            return await popup.OpenPopup();
        }

        private async Task<string> OpenPopup()
        {
            _TaskCompletion = new TaskCompletionSource<string>();
            try
            {
                if (Navigation != null)
                {
                    await Navigation.PushPopupAsync(this);
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log("SupportMessagePopup - OpenPopup", ex, AppLogLevel.Error, ErrorInducedIn.LeadCandidate);
            }
            // A failed push is logged rather than rethrown, and the method then waits for a button
            // handler to set the result.
            return await _TaskCompletion.Task;
        }

        private async void Handle_Cancel_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Completing before the pop means the caller gets the empty string however the pop
                // ends.
                _TaskCompletion.TrySetResult(string.Empty);
                _TaskCompletion = null;
                await Navigation.PopPopupAsync();
            }
            catch (System.Exception ex)
            {
                Logger.Log("SupportMessagePopup - Cancel_Clicked", ex, AppLogLevel.Error, ErrorInducedIn.LeadCandidate);
            }
        }

        private async void Handle_OK_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (isInputEntered)
                {
                    // Clearing the flag first makes a second tap skip the block instead of using
                    // the nulled source.
                    isInputEntered = false;
                    _TaskCompletion.TrySetResult(IssueMessage.Text);
                    _TaskCompletion = null;
                    await Navigation.PopPopupAsync();
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log("SupportMessagePopup - Handle_OK_Clicked", ex, AppLogLevel.Error, ErrorInducedIn.LeadCandidate);
            }
        }

        private void Handle_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                CustomEditorWithCharaCounter input = sender as CustomEditorWithCharaCounter;
                // Typing "a" gives length 1 and enables sending, and deleting back to "" disables
                // it again.
                if (input != null && input.Text.Length > 0)
                {
                    can_support_send_btn.BackgroundColor = Colors.BlackColor;
                    isInputEntered = true;
                }
                else
                {
                    can_support_send_btn.BackgroundColor = Colors.DisabledTextColor;
                    isInputEntered = false;
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log("SupportMessagePopup - Handle_TextChanged", ex, AppLogLevel.Error, ErrorInducedIn.LeadCandidate);
            }
        }
    }
}
