/*
 * Drives a four-box one-time-code entry screen and starts background data loads for the dashboard.
 * Each box's text-change handler keeps its box at one digit and moves focus forward or back, and
 * the fourth box submits the code through NextTapped once it holds a digit. The
 * isErrorMessageDisplayed flag, set by ValidateOTPFields and reset by ClearErrorBlocks, makes
 * every handler revalidate on each keystroke while errors are shown. The resend countdown shares
 * delay, stopTimer and isTimerRunning between ShowTimer, its one-second callback and
 * StopExistingTimer.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Models;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Candidate.UI.Profile.ViewModels;
using DraveRel.Helpers;
using DraveRel.UI.Theming;
using DraveRel.Candidate.Business;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class OTPSingleScreen : BaseView
    {
        /// <summary>
        /// Reads the candidate id first, outside the try, then starts five loads with Task.Run
        /// without awaiting them, so the method returns before any load finishes. Each task logs
        /// its own exceptions, which is why the outer catch only sees failures raised while the
        /// tasks are being started.
        /// </summary>
        public void LoadDashBoardDataForDL()
        {
            var candidateId = DraveRel.Helpers.Settings.getSettings("candidateId");
            try
            {
                Task.Run(async () =>
                {
                    try
                    {
                        await Candidate.Business.JobOfferService.Instance().GetCandidateJobOffersForDashboard(candidateId);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("OTPSingleScreen_LoadDashBoardDataForDL", ex, Utilities.AppLogLevel.ERROR);
                    }
                });
                Task.Run(async () =>
                {
                    try
                    {
                        await Candidate.Business.TimeSheetService.Instance().ReloadShiftsData(DateTime.Now, false, false);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("OTPSingleScreen_LoadDashBoardDataForDL", ex, Utilities.AppLogLevel.ERROR);
                    }
                });
                Task.Run(async () =>
                {
                    try
                    {
                        await Candidate.Business.DataService.Instance().LoadCountryDataFromServerAsync();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("OTPSingleScreen_LoadDashBoardDataForDL", ex, Utilities.AppLogLevel.ERROR);
                    }
                });
                // Runs synchronously, so the master compliance data is cleared before the task
                // that reloads it is even queued.
                DraveRel.Candidate.Business.DataService.Instance().ClearMasterCompliance();
                Task.Run(async () =>
                {
                    try
                    {
                        await Candidate.Business.DataService.Instance().GetAllCompliances(true);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("OTPSingleScreen:- compliances", ex, Utilities.AppLogLevel.ERROR);
                    }
                });
                Task.Run(async () =>
                {
                    try
                    {
                        await Business.ChatService.Instance().GetAllDialogsMessagesAndSave();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("OTPSingleScreen:- allDialogsMessages", ex, Utilities.AppLogLevel.ERROR);
                    }
                });
                // The returned list is discarded here, so this call is made only for whatever
                // GetMyShiftData does when it runs.
                GetMyShiftsDataForDL();
            }
            catch (Exception ex)
            {
                Logger.Log("ChangePwdWithLink - LoadDashBoardDataForDL", ex, Utilities.AppLogLevel.ERROR);
            }
        }
        /// <summary>
        /// Falls back to an empty list when the service throws, so callers get a list rather than
        /// an exception.
        /// </summary>
        public List<MyShiftDetails> GetMyShiftsDataForDL()
        {
            var returnList = new List<MyShiftDetails>();
            try
            {
                returnList = Candidate.Business.TimeSheetService.Instance().GetMyShiftData();
            }
            catch (Exception ex)
            {
                Logger.Log("ChangePwdWithLink - GetMyShiftsDataForDL", ex, Utilities.AppLogLevel.ERROR);
            }
            return returnList;
        }
        /// <summary>
        /// Resets all highlights first, so a separator only stays red if its box is still blank on
        /// this pass. For example, with boxes "1", "2", "" and "4" it returns false and only the
        /// third separator turns red. Setting the flag to true makes the text handlers call this
        /// again on every change until all four boxes hold one character.
        /// </summary>
        private bool ValidateOTPFields()
        {
            ClearErrorBlocks();
            if (codeBox1.Text.Length == 1 && codeBox2.Text.Length == 1 && codeBox3.Text.Length == 1 && codeBox4.Text.Length == 1)
            {
                isErrorMessageDisplayed = false;
                return true;
            }
            else
            {
                cand_profile_otpscreen_errorLabel.IsVisible = true;
                cand_profile_otp1separator.Color = string.IsNullOrWhiteSpace(codeBox1.Text) ? Color.Red : DraveRel.UI.Theming.ResourceManager.Instance.GetColor("zircon");
                cand_profile_otp2separator.Color = string.IsNullOrWhiteSpace(codeBox2.Text) ? Color.Red : DraveRel.UI.Theming.ResourceManager.Instance.GetColor("zircon");
                cand_profile_otp3separator.Color = string.IsNullOrWhiteSpace(codeBox3.Text) ? Color.Red : DraveRel.UI.Theming.ResourceManager.Instance.GetColor("zircon");
                cand_profile_otp4separator.Color = string.IsNullOrWhiteSpace(codeBox4.Text) ? Color.Red : DraveRel.UI.Theming.ResourceManager.Instance.GetColor("zircon");
                isErrorMessageDisplayed = true;
                return false;
            }
        }
        private bool ValidateRegex(string otpInput)
        {
            // Matches when the string starts with an ASCII digit. Callers pass only one-character
            // text, so in practice it accepts exactly 0 to 9: "7" passes, "a" fails.
            System.Text.RegularExpressions.Regex pattern = new System.Text.RegularExpressions.Regex("^[0-9]");
            if (pattern.IsMatch(otpInput))
            {
                return true;
            }
            return false;
        }
        private void ClearErrorBlocks()
        {
            cand_profile_otpscreen_errorLabel.IsVisible = false;
            cand_profile_otp1separator.Color = DraveRel.UI.Theming.ResourceManager.Instance.GetColor("zircon");
            cand_profile_otp2separator.Color = DraveRel.UI.Theming.ResourceManager.Instance.GetColor("zircon");
            cand_profile_otp3separator.Color = DraveRel.UI.Theming.ResourceManager.Instance.GetColor("zircon");
            cand_profile_otp4separator.Color = DraveRel.UI.Theming.ResourceManager.Instance.GetColor("zircon");
            isErrorMessageDisplayed = false;
        }
        private async Task ResendCode()
        {
            try
            {
                // Re-running validation refreshes the red highlights before the request while an
                // error is already on screen.
                if (isErrorMessageDisplayed)
                { ValidateOTPFields(); }
                vm.Loading = true;
                vm.ResendVisible = false;
                vm.CountDownTimerVisible = false;
                await ProfileService.Instance().ResendOTP();
                // Clears the error state only after the resend succeeds; on failure the old
                // highlights stay visible.
                ClearErrorBlocks();
                // Passing true stops any countdown still running, so two callbacks never decrement
                // the shared delay at once.
                await ShowTimer(true);
            }
            catch (Exception ex)
            {
                Logger.Log("OTPSingleScreen", ex, Utilities.AppLogLevel.ERROR);
                await HandleExceptionAlert(ex);
            }
            // Sits after the try/catch, so the loading indicator is turned off on both success and
            // failure.
            vm.Loading = false;
        }
        /// <summary>
        /// Empties the boxes and focuses the first one, so the new code is typed from the start.
        /// </summary>
        public async Task ShowTimer(bool shouldKillExistingTimer)
        {
            ClearEntryBoxes();
            codeBox1.Focus();
            // Tick trace from 60: each tick while delay is above 1 lowers it and shows it, so the
            // screen counts 59 down to 1. The tick after it reaches 1 shows the resend option and
            // stops the timer, about 60 seconds after the start.
            delay = 60;
            if (shouldKillExistingTimer)
            {
                vm.ResendVisible = false;
                vm.CountDownTimerVisible = false;
                vm.ResendText = " " + delay;
                // Awaited before the new timer starts. Otherwise the old callback could still see
                // stopTimer as true after this method returns and stop the new countdown instead.
                await StopExistingTimer();
            }
            isTimerRunning = true;
            Device.StartTimer(TimeSpan.FromSeconds(1), () =>
            {
                // Returning false from a Device.StartTimer callback ends that timer, and this is
                // how StopExistingTimer ends a running countdown.
                if (stopTimer)
                {
                    isTimerRunning = false;
                    return false;
                }
                if (delay > 1)
                {
                    delay--;
                    vm.ResendVisible = false;
                    vm.CountDownTimerVisible = true;
                    vm.ResendText = " " + delay;
                    isTimerRunning = true;
                }
                else if (delay == 1)
                {
                    vm.ResendVisible = true;
                    vm.CountDownTimerVisible = false;
                    vm.ResendText = string.Empty;
                    isTimerRunning = false;
                    return false;
                }
                return true;
            });
        }
        private async Task StopExistingTimer()
        {
            vm.ResendVisible = false;
            vm.CountDownTimerVisible = false;
            stopTimer = true;
            // Waits 1005 ms, just over one 1-second tick, so the running callback fires at least
            // once while stopTimer is true and stops itself before the flag is reset.
            await Task.Delay(1005);
            stopTimer = false;
        }
        public void TextChangeBoxOne(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Live revalidation while an error is shown, so highlights clear as soon as each
                // box is filled.
                if (isErrorMessageDisplayed)
                { ValidateOTPFields(); }
                if (codeBox1.Text != null && codeBox1.Text.Length == 1)
                {
                    if (!(ValidateRegex(codeBox1.Text)))
                    {
                        // Clearing a non-digit raises this handler again with empty text, which
                        // takes the last branch and keeps focus on this box.
                        codeBox1.Text = "";
                    }
                    if (codeBox2.Text != null && codeBox2.Text.Length == 0)
                    {
                        codeBox2.Focus();
                    }
                }
                else if (codeBox1.Text != null && codeBox1.Text.Length > 1)
                {
                    // More than one character (for example "12" typed fast or pasted) is cut to
                    // the first one and focus moves to the next box. The cut raises this handler
                    // again with length 1, and that pass checks the digit.
                    codeBox1.Text = codeBox1.Text.Substring(0, 1);
                    codeBox2.Focus();
                }
                else
                {
                    // An empty first box keeps focus on itself; the other handlers move focus one
                    // box back instead.
                    OTPCodeBoxFocus(codeBox1);
                }
            }
            catch (Exception ex)
            {
                DraveRel.Core.Logger.Log("OTP screen BoxOne", ex, Utilities.AppLogLevel.ERROR);
            }
        }
        public void TextChangeBoxTwo(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (isErrorMessageDisplayed)
                { ValidateOTPFields(); }
                if (codeBox2.Text != null && codeBox2.Text.Length == 1)
                {
                    if (!(ValidateRegex(codeBox2.Text)))
                    {
                        codeBox2.Text = "";
                    }
                    if (codeBox3.Text != null && codeBox3.Text.Length == 0)
                    {
                        codeBox3.Focus();
                    }
                }
                else if (codeBox2.Text != null && codeBox2.Text.Length > 1)
                {
                    codeBox2.Text = codeBox2.Text.Substring(0, 1);
                    codeBox3.Focus();
                }
                else
                {
                    // Box two moves focus back to box one when it becomes empty.
                    OTPCodeBoxFocus(codeBox1);
                }
            }
            catch (Exception ex)
            {
                Core.Logger.Log("OTP screen BoxTwo", ex, Utilities.AppLogLevel.ERROR);
            }
        }
        public void TextChangeBoxThree(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (isErrorMessageDisplayed)
                { ValidateOTPFields(); }
                if (codeBox3.Text != null && codeBox3.Text.Length == 1)
                {
                    if (!(ValidateRegex(codeBox3.Text)))
                    {
                        codeBox3.Text = "";
                    }
                    if (codeBox4.Text != null && codeBox4.Text.Length == 0)
                    {
                        codeBox4.Focus();
                    }
                }
                else if (codeBox3.Text.Length > 1)
                {
                    codeBox3.Text = codeBox3.Text.Substring(0, 1);
                    codeBox4.Focus();
                }
                else
                {
                    // Box three moves focus back to box two when it becomes empty.
                    OTPCodeBoxFocus(codeBox2);
                }
            }
            catch (Exception ex)
            {
                Core.Logger.Log("OTP screen BoxThree", ex, Utilities.AppLogLevel.ERROR);
            }
        }
        /// <summary>
        /// Declared async void because it is an event handler; the try/catch is what keeps
        /// exceptions from NextTapped from escaping it.
        /// </summary>
        public async void TextChangeBoxFour(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (isErrorMessageDisplayed)
                { ValidateOTPFields(); }
                if (codeBox4.Text != null && codeBox4.Text.Length == 1)
                {
                    if (!(ValidateRegex(codeBox4.Text)))
                    {
                        codeBox4.Text = "";
                    }
                    else
                    {
                        // A valid fourth digit completes the code, so the keyboard is dismissed
                        // and the code is submitted with no separate tap.
                        codeBox4.Unfocus();
                        await NextTapped(false);
                    }
                }
                else if (codeBox4.Text != null && codeBox4.Text.Length > 1)
                {
                    codeBox4.Text = codeBox4.Text.Substring(0, 1);
                    codeBox4.Unfocus();
                    await NextTapped(false);
                }
                else
                {
                    // Box four moves focus back to box three when it becomes empty.
                    OTPCodeBoxFocus(codeBox3);
                }
            }
            catch (Exception ex)
            {
                Core.Logger.Log("OTP screen BoxFour", ex, Utilities.AppLogLevel.ERROR);
            }
        }
        /// <summary>
        /// Posts the focus call to the main thread, so it runs after the current text-change
        /// handling finishes rather than inside it.
        /// </summary>
        public void OTPCodeBoxFocus(MyEntryNoBorder codeBox)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                codeBox.Focus();
            });
        }
        /// <summary>
        /// Clears the box that raised the event and moves focus one box back. Box one only clears,
        /// since there is no earlier box. The cast throws if the sender is not a MyEntryNoBorder.
        /// </summary>
        private void Handle_OnBackspace(Object sender, Boolean isBackSpaceKey)
        {
            MyEntryNoBorder entryBox = (MyEntryNoBorder)sender;
            if (entryBox != null)
            {
                if (entryBox == codeBox4)
                {
                    codeBox4.Text = string.Empty;
                    codeBox3.Focus();
                }
                else if (entryBox == codeBox3)
                {
                    codeBox3.Text = string.Empty;
                    codeBox2.Focus();
                }
                else if (entryBox == codeBox2)
                {
                    codeBox2.Text = string.Empty;
                    codeBox1.Focus();
                }
                else
                {
                    codeBox1.Text = string.Empty;
                }
            }
        }
        public async Task NavigateToEditNumberScreen()
        {
            // Hides the resend link and countdown before the number-edit popup opens; the timer
            // itself is not stopped here.
            vm.ResendVisible = false;
            vm.CountDownTimerVisible = false;
            await NavigateToPopup(new EditNumberForOTP());
        }
        public async Task GoBack()
        {
            await NavigateBackToPreviousPage();
        }
    }
}
