/*
 * Runs the job tracker page's chat, phone call, shift cancel and timesheet submission actions,
 * passing data work to the view model `_vm` and singleton services. The handlers set
 * `_vm.IsLoading` while they work and clear it on each exit path, logging or alerting on
 * exceptions so that nothing escapes the async void event handlers. Submission returns a rating
 * from the view model, then starts a shift reload in the background that refreshes the
 * notification badge on the main thread. Chat needs shift details with interactivity enabled
 * before it looks up a dialog by staff request id.
 */
using System;
using System.Threading.Tasks;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Core.DependencyServices;
using DraveRel.UI.Chat.Views;
using DraveRel.UI.Timesheets.ViewModels;
using DraveRel.Utilities;
using Syncfusion.SfRating.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    public partial class JobTracker : global::Core.Base.BaseView
    {
        #region   chat handle
        /// <summary>
        /// Opens a chat only when ShiftDetails exists, IsinteractivityEnabled equals 1, and a
        /// dialog is found for its StaffRequestId; in every other case it logs and stops. IsLoading
        /// is cleared in each branch and again at the end, so it ends false whichever path runs.
        /// </summary>
        async void Chat_Handle_Clicked(object sender, EventArgs e)
        {
            ChatDialogModel chatModel = null;
            _vm.IsLoading = true;
            try
            {
                if (_vm.ShiftDetails != null)
                {
                    if (_vm.ShiftDetails.IsinteractivityEnabled == 1)
                    {
                        chatModel = ChatService.Instance().GetChatDialogFoStaffRequestId(_vm.ShiftDetails.StaffRequestId);
                    }
                    if (chatModel != null)
                    {
                        try
                        {
                            // Creates the message cache entry for the dialog and copies JobOrderId
                            // onto the model before the model is passed to the ChatDetail
                            // constructor.
                            ChatService.Instance().CreateItemInMessageCache(chatModel.Dialogid);
                            chatModel.JobOrderId = _vm.ShiftDetails.JobOrderId;
                            await NavigateToNextPage(new ChatDetail(chatModel));
                            // The badge is hidden only after navigation has completed without
                            // throwing.
                            _vm.IsBadgeVisible = false;
                        }
                        catch (Exception)
                        {
                            Logger.Log("job tracker Chat", "Unable to navigate to page");
                            _vm.IsLoading = false;
                        }
                    }
                    else
                    {
                        Logger.Log("ChatInteractivity", "shiftSelected :" + _vm.ShiftDetails.TimesheetId);
                        _vm.IsLoading = false;
                    }
                }
                else
                {
                    _vm.IsLoading = false;
                    Logger.Log("ChatInteractivity", "shiftSelected :");
                }
                _vm.IsLoading = false;
            }
            catch (Exception ex)
            {
                Logger.Log("Chat_Handle_Clicked_JobTracker", ex);
                _vm.IsLoading = false;
            }

            _vm.IsLoading = false;
        }
        #endregion
        #region    call handle
        /// <summary>
        /// Does nothing when ShiftDetails is null. Any exception, such as a malformed URI, is shown
        /// in an alert and logged, and the 250 ms delay runs on both paths.
        /// </summary>
        async void Call_Handle_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (_vm.ShiftDetails != null)
                {
                    var telValue = DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.CountryConfigKey_Phone_Number);
                    telValue = "tel:" + telValue;
                    // Spaces are removed after the prefix is added, so a configured value of "555
                    // 0100" becomes "tel:5550100".
                    telValue = telValue.Replace(" ", string.Empty);
                    Device.OpenUri(new Uri(telValue));
                }

            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
                Logger.Log("phone call", ex);
            }
            await Task.Delay(250);
        }
        #endregion
        /// <summary>
        /// Sends the confirmation with false, then shows the cancel grid, sets the wage to "$0",
        /// clears the withdraw reasons and hides the footer and headings. If SendShiftConfirm
        /// throws, none of these UI changes are made.
        /// </summary>
        public async void SendShiftCancel(object sender, EventArgs e)
        {
            try
            {
                _vm.IsLoading = true;
                await _vm.SendShiftConfirm(false);
                shift_cancel_mainGrid.IsVisible = true;
                _vm.EstimatedWage = "$0";
                estimatedWage_label.TextColor = Color.Black;
                _vm.WithdrawReasonsList = null;
                cancelListViewFooter.IsVisible = false;
                cancelShiftHeadings.IsVisible = false;
            }
            catch (Exception ex)
            {
                Logger.Log("CancelShift", ex);
                await HandleExceptionAlert(ex);
                _vm.IsLoading = false;
            }
            _vm.IsLoading = false;
        }
        /// <summary>
        /// Sends shift for approve.
        /// </summary>
        /// <param name="location">Location.</param>
        public async Task<ClientRatingDetails> HandleSubmitForApprove(Location location)
        {
            try
            {
                // The timestamp is taken before the bank account alert, so the logged end-to-end
                // time includes the time the user spends on that alert. The alert is only a
                // warning and does not stop the submission.
                var submitTimesheetServiceCalled = DateTime.Now;
                if (ProfileService.Instance().ProfileDetails != null)
                {
                    if (ProfileService.Instance().ProfileDetails.paymentPreference == PaymentPreference.BankAccount)
                    {
                        await DisplayAlert("", Localize.GetString("res_can_profile_abankdetails_notpersnt_warning", string.Empty), Localize.GetString("res_can_chat_erroralertOk"));
                    }
                }
                _vm.IsLoading = true;
                var rating = await _vm.SubmitTimeSheetAsync(location);
                // The reload is not awaited, so the rating is returned without waiting for it.
                // BadgeUpdateAfterSubmission catches its own exceptions, so failures there only
                // get logged.
                Task.Run(async () => await BadgeUpdateAfterSubmission());
                _vm.IsLoading = false;
                global::Core.Common.LogTimeTakenEndToEnd("Timesheet Submission", submitTimesheetServiceCalled);
                return rating;

            }
            catch (global::Core.Exceptions.RecordNotFoundException ex)
            {
                await HandleExceptionAlert(ex);
                // A missing record triggers a shift refresh under the loading indicator and then a
                // return to the dashboard.
                _vm.IsLoading = true;
                await _vm.RefreshShifts();
                _vm.IsLoading = false;
                App.ActiveDashBoard();
            }
            catch (global::Core.DataConflictException ex)
            {
                _vm.IsLoading = false;
                await HandleExceptionAlert(ex);
            }
            catch (Exception ex)
            {
                _vm.IsLoading = false;
                await HandleExceptionAlert(ex);

            }
            // Every caught exception ends here, so a null result means the submission failed.
            return null;
        }

        /// <summary>
        /// Reloads shift data for the current time, then runs the badge count update on the main
        /// thread. Any failure is logged only.
        /// </summary>
        public async Task BadgeUpdateAfterSubmission()
        {
            try
            {
                await TimeSheetService.Instance().ReloadShiftsData(DateTime.Now);
                Device.BeginInvokeOnMainThread(() =>
                {
                    DependencyService.Get<INotificationDependancy>().UpdateNotificationBadgeCount();
                });
            }
            catch (Exception ex)
            {
                Logger.Log("SubmitForApproval", ex);
            }

        }

        /// <summary>
        /// Expects `_vm.ShiftDetails` to be set, because the client name is inserted into the
        /// localized message. Returns true when the user picks the OK button and false when they
        /// pick cancel.
        /// </summary>
        private async Task<bool> OpenSettingsAlert()
        {
            var message = string.Format(Localize.GetString("res_cand_myShift_LocationServices_Needed", ""), _vm.ShiftDetails.ClientName);
            return await DisplayAlert("", message, Localize.GetString("res_cand_ok", ""), Localize.GetString("res_can_cancel", ""));
        }
    }
}
