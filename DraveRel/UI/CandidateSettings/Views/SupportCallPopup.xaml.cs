/*
 * Shows a popup whose label carries the support phone number for the current country, and lets a
 * caller await its dismissal. ShowPopup builds an instance and awaits OpenPopup, which fills the
 * label, creates a completion source, pushes the popup and waits on the source; Ok_Clicked
 * completes it with null and pops the popup.
 */
using System;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using Xamarin.Forms;

namespace DraveRel.UI.CandidateSettings.Views
{
    public partial class SupportCallPopup : BasePopupView
    {
        /// <summary>
        /// Created anew on each OpenPopup call and cleared by Ok_Clicked once completed.
        /// </summary>
        TaskCompletionSource<string> _TaskCompletion;
        public SupportCallPopup()
        {
            InitializeComponent();
        }

        public static async Task<string> ShowPopup()
        {
            SupportCallPopup popup = new SupportCallPopup();
            return await popup.OpenPopup();
        }

        private async Task<string> OpenPopup()
        {
            // The localized text is a format string whose placeholder receives the configured
            // phone number.
            support_call_popup_body_lbl.Text = string.Format(Localize.GetString("res_cand_support_request_call_body_text"), DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.SUPPORT_PHONE_NUMBER));
            _TaskCompletion = new TaskCompletionSource<string>();
            try
            {
                // When Navigation is null the push is skipped.
                if (Navigation != null)
                {
                    await Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Navigation, this, true);
                }

            }
            catch (Exception ex)
            {
                Logger.Log("SupportCallPopup - OpenPopup", ex);
            }
            // A failed push is only logged, so this still waits for Ok_Clicked to complete the
            // task.
            return await _TaskCompletion.Task;
        }

        async void Ok_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Null is the only result this popup produces; completing before popping releases
                // the awaiting caller first.
                _TaskCompletion.TrySetResult(null);
                _TaskCompletion = null;
                await Rg.Plugins.Popup.Extensions.NavigationExtension.PopPopupAsync(Navigation, true);
            }
            catch (Exception ex)
            {
                Logger.Log("SupportCallPopup - Ok_Clicked", ex);
            }
        }
    }
}
