/*
 * Runs the four-box one-time-code entry on the welcome screen and the mobile-number step that
 * requests the code. Each box's text-change handler keeps its box to one digit and moves focus
 * forward; a filled fourth box submits through NextTapped, and backspace clears a box and steps
 * focus back. ValidateOTPFields and ClearErrorBlocks share the isErrorMessageDisplayed flag, so
 * once an error is shown, every later edit re-checks all four boxes. MobileContinueClicked stores
 * the phone details on the ProfileService singleton and requests the code, then switches to the
 * code screen and starts the timer and code reading.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.UI.Profile.ViewModels;
using DraveRel.Core;
using DraveRel.Core.CustomControl;
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microsoft.AppCenter.Analytics;
using static Core.Common;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class WelcomeScreen : global::Core.Base.BaseView
    {
        /// <summary>
        /// One character is kept only if it is a digit, and focus moves to box four only when that
        /// box is empty; an empty box three sends focus back to box two if box one is filled,
        /// otherwise to box one.
        /// </summary>
        public void TextChangeBoxThree(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Re-checking only after an error has been shown lets the error styling clear as
                // the user fixes boxes, without flagging boxes the user has not reached yet.
                if (isErrorMessageDisplayed)
                {
                    ValidateOTPFields();
                }
                if (codeBox3.Text != null && codeBox3.Text.Length == 1)
                {
                    if (!ValidateRegex(codeBox3.Text))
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
                    // Pasted or fast input keeps only its first character, so "78" becomes "7" and
                    // focus moves on to box four.
                    codeBox3.Text = codeBox3.Text.Substring(0, 1);
                    codeBox4.Focus();
                }
                else if (!string.IsNullOrWhiteSpace(codeBox1.Text))
                {
                    codeBox2.CursorPosition = 1;
                    OTPCodeBoxFocus(codeBox2);
                }
                else
                {
                    codeBox1.Focus();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("OTP screen BoxThree", ex, AppLogLevel.Critical);
            }
        }

        /// <summary>
        /// Filling box four is the trigger that submits the code, so the user never has to tap a
        /// separate button once all four digits are in.
        /// </summary>
        public async void TextChangeBoxFour(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (isErrorMessageDisplayed)
                {
                    ValidateOTPFields();
                }

                if (codeBox4.Text != null && codeBox4.Text.Length == 1)
                {
                    // A non-digit is wiped and the method returns, so NextTapped never runs for
                    // it.
                    if (!ValidateRegex(codeBox4.Text))
                    {
                        codeBox4.Text = "";
                        return;
                    }
                    codeBox4.Unfocus();
                    await NextTapped(false);
                }
                else if (codeBox4.Text != null && codeBox4.Text.Length > 1)
                {
                    // Extra characters are trimmed to the first one, and the code is submitted
                    // just as for a single typed character.
                    codeBox4.Text = codeBox4.Text.Substring(0, 1);
                    codeBox4.Unfocus();
                    await NextTapped(false);
                }
                else if (!string.IsNullOrWhiteSpace(codeBox1.Text) && !string.IsNullOrWhiteSpace(codeBox2.Text) && !string.IsNullOrWhiteSpace(codeBox3.Text))
                {
                    // Box four was emptied while boxes one to three hold digits, so focus returns
                    // to box three with the cursor after its digit.
                    codeBox3.CursorPosition = 1;
                    OTPCodeBoxFocus(codeBox3);
                }
                else
                {
                    OTPCodeBoxFocus(codeBox1);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("OTP screen BoxFour", ex, AppLogLevel.Critical);
            }
        }

        /// <summary>
        /// Clears the box that raised the event and moves focus to the box before it; box one has
        /// no earlier box, so it is only cleared.
        /// </summary>
        void Handle_OnBackspace(object sender, bool isBackSpaceKey)
        {
            var entry = (MyEntryNoBorder)sender;
            if (entry != null)
            {
                if (entry == codeBox4)
                {
                    codeBox4.Text = string.Empty;
                    codeBox3.Focus();
                }
                else if (entry == codeBox3)
                {
                    codeBox3.Text = string.Empty;
                    codeBox2.Focus();
                }
                else if (entry == codeBox2)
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

        bool ValidateRegex(string otpInput)
        {
            // The pattern is anchored only at the start, so it tests the first character alone:
            // "5" passes and "a" fails, and callers pass single characters.
            Regex regex = new Regex("^[0-9]");
            return regex.IsMatch(otpInput);
        }

        public void OTPCodeBoxFocus(MyEntryNoBorder codeBox)
        {
            // Queues the focus call on the UI thread instead of focusing directly inside the
            // text-change handler.
            Device.BeginInvokeOnMainThread(() => { codeBox.Focus(); });
        }

        /// <summary>
        /// Succeeds only when every box holds exactly one character; otherwise it shows the error
        /// label and gives the error style to the separator under each blank box.
        /// </summary>
        bool ValidateOTPFields()
        {
            ClearErrorBlocks();
            if (codeBox1.Text.Length == 1
            && codeBox2.Text.Length == 1
            && codeBox3.Text.Length == 1
            && codeBox4.Text.Length == 1)
            {
                isErrorMessageDisplayed = false;
                return true;
            }

            cand_profile_otpscreen_errorLabel.IsVisible = true;
            cand_profile_otp1separator.Style = string.IsNullOrWhiteSpace(codeBox1.Text) ? _otpErrorStyle : _otpStyle;
            cand_profile_otp2separator.Style = string.IsNullOrWhiteSpace(codeBox2.Text) ? _otpErrorStyle : _otpStyle;
            cand_profile_otp3separator.Style = string.IsNullOrWhiteSpace(codeBox3.Text) ? _otpErrorStyle : _otpStyle;
            cand_profile_otp4separator.Style = string.IsNullOrWhiteSpace(codeBox4.Text) ? _otpErrorStyle : _otpStyle;

            isErrorMessageDisplayed = true;
            return false;
        }

        /// <summary>
        /// Resets the label, all four separators and the flag, so a later ValidateOTPFields call
        /// starts from a clean state.
        /// </summary>
        void ClearErrorBlocks()
        {
            cand_profile_otpscreen_errorLabel.IsVisible = false;
            cand_profile_otp1separator.Style = _otpStyle;
            cand_profile_otp2separator.Style = _otpStyle;
            cand_profile_otp3separator.Style = _otpStyle;
            cand_profile_otp4separator.Style = _otpStyle;

            isErrorMessageDisplayed = false;
        }

        /// <summary>
        /// Looks up the candidate privacy-policy consent document and opens its URL in the browser
        /// on the main thread, without awaiting the result.
        /// </summary>
        void HereTapped(object sender, EventArgs e)
        {
            ConsentDocuments policyDoc = DataService.Instance().GetConsentDocuments(string.Empty, "CandidatePrivacyPolicy");
            MainThread.InvokeOnMainThreadAsync(() => Browser.OpenAsync(policyDoc.documentUrl));
        }

        async void MobileContinueClicked(object sender, EventArgs e)
        {
            vm.MobileNumberLoading = true;
            try
            {
                DateTime startDt = DateTime.Now;
                vm.PhoneText = vm.MobileNumberEntered;
                // The cleaned number is used for analytics, storage and the code request alike.
                string userInput = CleanPhoneNumberFormat(vm.MobileNumberEntered);
                LogAnalyticsEvents("candidate_hit_join_evvatra", new Dictionary<string, string> { { "phone_number", userInput } });

                ProfileService.Instance().ProfileDetails.phoneCode = int.Parse(Entry_MobileNumber.SelectedContry.CountryCode);
                ProfileService.Instance().ProfileDetails.CountryId = (short)Entry_MobileNumber.SelectedContry.CountryID;
                // Strips the plus sign and dial code to get the local part; with phone code 44,
                // "+4412345" becomes "12345".
                ProfileService.Instance().ProfileDetails.phoneNumberWithoutExtension = userInput.Replace("+" + ProfileService.Instance().ProfileDetails.phoneCode.ToString(), string.Empty);
                ProfileService.Instance().ProfileDetails.phoneNumberWithExtension = userInput;
                ProfileService.Instance().ProfileDetails.countryCode = DataService.Instance().GetUserCountryCode();

                // The service receives the number with the plus sign removed.
                await ProfileService.Instance().RequestOTP(OTPEventType.ProfileScreen, userInput.Replace("+", string.Empty), vm.AllowSmsShortCodes);
                ProfileService.Instance().shouldRequestOTP = false;
                LogTimeTakenEndToEnd("OTP screen load time", startDt);

                // The screens switch only after the request succeeds; a failure goes to the catch
                // block, which leaves the mobile-number screen showing and displays an alert.
                OTPnumberScreen.IsVisible = true;
                MobilenumberScreen.IsVisible = false;
                vm.CountDownTimerVisible = true;
                ShowTimer(false);
                ClearEntryBoxes();
                ReadOTP();
                vm.MobileNumberLoading = false;
            }
            catch (Exception ex)
            {
                // The loading flag is cleared on the failure path as well, so the continue control
                // does not stay stuck in its loading state.
                vm.MobileNumberLoading = false;
                Logger.Log("MobileContinueClicked", ex, AppLogLevel.Critical);
                await HandleExceptionAlert(ex);
            }
        }

        void RadioGroupCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // The yes button maps to index 0 and any other state maps to 1.
            vm.SetNotificationOptInSelectedIndex(YesRadioButton.IsChecked ? 0 : 1);
        }
    }
}
