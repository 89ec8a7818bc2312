/*
 * Validates the profile-creation form and handles leaving the page, working on the values bound to
 * vm and on the page's named controls. GoToOtpVerification trims the names, clears old error
 * styling and marks the first failing field with an error color and message. Only when every check
 * reports its valid state does it save the details and go on, either to the OTP screen or to the
 * home address page. Both back paths run the same mobile-number and social-callback triggers
 * before leaving, and unSubscribe detaches the handlers of the page's buttons and tap gestures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Candidate.UI.Profile.ViewModels;
using DraveRel.Utilities;
using Core.Base;
using DraveRel.Candidate.Business;
using System.Runtime.CompilerServices;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class CreateProfile : BaseView
    {
        /// <summary>
        /// Runs only while the next button is enabled. The button is disabled after saving and
        /// re-enabled only by the catch block, so a repeat tap during the async work does nothing.
        /// </summary>
        public async Task GoToOtpVerification()
        {
            try
            {
                // Start time for the end-to-end timing that is logged at the end of the successful
                // path.
                var firstDateTime = DateTime.Now;
                if (cand_profile_createprofile_nextBtn.IsEnabled)
                {
                    // The null-conditional trim avoids a NullReferenceException when a name was
                    // never entered.
                    vm.FirstName = vm.FirstName?.Trim();
                    vm.LastName = vm.LastName?.Trim();
                    // Resets colors and messages from an earlier attempt, so only this attempt's
                    // errors are shown.
                    SetDefaultColorforEntries();
                    ClearErrorMessages();
                    // Empty fields are checked first. If any of the four is empty, the general
                    // error color and message are applied and the per-field length checks below
                    // are skipped.
                    if (vm.ValidateFirstName().Equals((int)ValidationStates.FirstNameEmpty) ||
                        vm.ValidateLastName().Equals((int)ValidationStates.LastNameEmpty) ||
                        vm.ValidateMobileNumber().Equals((int)ValidationStates.MobileNumberEmpty) ||

                        vm.ValidateGender().Equals((int)ValidationStates.GenderEmpty))
                    {
                        ChangeColorOnError();
                        SetErrorMessage();

                    }

                    else if (vm.ValidateFirstName().Equals((int)ValidationStates.Length))
                    {
                        // Length errors are reported one field at a time, in the order first name,
                        // last name, mobile number, so only the first failing field is marked.
                        cand_profile_createprofile_firstNameBoxView.Color = Colors.LabelColorErrorMessage;
                        SetErrorMessageFirstNameValidation();

                    }

                    else if (vm.ValidateLastName().Equals((int)ValidationStates.Length))
                    {
                        cand_profile_createprofile_lastNameBoxView.Color = Colors.LabelColorErrorMessage;
                        SetErrorMessageLastNameValidation();

                    }

                    else if (vm.ValidateMobileNumber().Equals((int)ValidationStates.Length))
                    {
                        cand_profile_createprofile_mobileNumberBoxView.Color = Colors.LabelColorErrorMessage;
                        SetErrorMessageLength();

                    }

                    else if (vm.ValidateDob().Equals((int)ValidationStates.InvalidDOB) || vm.ValidateDob().Equals((int)ValidationStates.Length) || !string.IsNullOrEmpty(cand_profile_createprofile_dobPicker.DefaultText))
                    {
                        // A non-empty DefaultText on the picker also counts as a DOB error, but
                        // only when the DOB field is shown. This is the only error branch that
                        // returns; the others fall through to the validity check below, which
                        // their failing state cannot pass.
                        if (vm.IsDOBVisible)
                        {
                            cand_profile_createprofile_dobBoxView.Color = Colors.LabelColorErrorMessage;
                            SetErrorMessageDOB();
                            return;
                        }

                    }

                    if (vm.ValidateFirstName().Equals((int)ValidationStates.FirstNameValid) &&
                        vm.ValidateLastName().Equals((int)ValidationStates.LastNameValid) &&
                        vm.ValidateMobileNumber().Equals((int)ValidationStates.MobileNumberValid) &&
                        vm.ValidateGender().Equals((int)ValidationStates.GenderValid))
                    {
                        // When the DOB field is hidden and ValidateDob does not return DobValid,
                        // no error is shown and the method ends without saving.
                        if (vm.ValidateDob().Equals((int)ValidationStates.DobValid))
                        {
                            {
                                //remove leading and trailing spaces if there are any
                                vm.FirstName = vm.FirstName.Trim(' ');
                                vm.LastName = vm.LastName.Trim(' ');
                                SetDefaultColorforEntries();
                                ClearErrorMessages();

                                vm.SaveCandidateDetails();
                                // Disables the button so that the IsEnabled guard at the top
                                // rejects repeat taps while the OTP request and navigation run.
                                cand_profile_createprofile_nextBtn.IsEnabled = false;

                                LogAnalyticsEvents("add_your_information", new Dictionary<string, string>
                            {
                                  {"phone_number",ProfileService.Instance().GetPhoneNo() },
                                     { "email_id",ProfileService.Instance().GetEmail() }
                                });
                                if (vm.isMobilenumberVisible)
                                {
                                    // The code and number are joined with no separator, for
                                    // example phoneCode 91 and 9876543210 give "919876543210".
                                    string MobileNumber = ProfileService.Instance().ProfileDetails.phoneCode.ToString() + ProfileService.Instance().ProfileDetails.phoneNumberWithoutExtension;
                                    await ProfileService.Instance().RequestOTP(OTPEventType.Registration, MobileNumber, false);

                                    // Set only after RequestOTP completes. If it throws, the flag
                                    // is unchanged and the catch re-enables the button.
                                    ProfileService.Instance().shouldRequestOTP = false;

                                    await NavigateToNextPage(new OTPSingleScreen(true, false));
                                }

                                else
                                {
                                    await NavigateToNextPage(new HomeAddress(false, HomeAddressPageRequests.EnterDetails));
                                }

                                // Not awaited, so tracking runs in the background after
                                // navigation, and its exceptions do not reach the catch below.
                                Task.Run(async () => 
                                {
                                    await vm.TrackUserForegistration();
                                });
                                global::Core.Common.LogTimeTakenEndToEnd("OTP screen load time", firstDateTime);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in saving, the OTP request or navigation ends here, and re-enabling
                // the button lets the user try again.
                await HandleExceptionAlert(ex, false, ErrorInducedIn.Other);
                cand_profile_createprofile_nextBtn.IsEnabled = true;
            }
        }

        public async Task GoBack()
        {
            // Runs the same cleanup as the hardware back button in OnBackButtonPressed, so both
            // ways of leaving the page trigger it before navigating.
            vm.TriggerDeleteMobileNo();
            TriggerSocialCallback();
            await NavigateBackToPreviousPage();
        }

        protected override bool OnBackButtonPressed()
        {
            vm.TriggerDeleteMobileNo();
            TriggerSocialCallback();
            // Leaves the actual back handling to the base page once the cleanup has run.
            return base.OnBackButtonPressed();
        }

        public void unfocusControls()
        {
            cand_profile_createprofile_firstNameEntry.Unfocus();
            cand_profile_createprofile_lastNameEntry.Unfocus();
            cand_profile_createprofile_dobPicker.Unfocus();
            cand_profile_createprofile_mobileNumberEntry.Unfocus();
        }

        /// <summary>
        /// Puts back all the referneces made to the methods from 
        ///UI Components
        /// </summary>
        public void unSubscribe()
        {
            // Removing a handler that is not attached has no effect for these events, so calling
            // this more than once does no harm.
            cand_profile_createprofile_nextBtn.Clicked -= NextButtonClicked;
            cand_profile_createprofile_backBtn.Clicked -= BackbuttonClicked;
            tapOnFirstName.Tapped -= firstNameClicked;
            tapOnLastName.Tapped -= lastNameClicked;
            tapOnDob.Tapped -= dobClicked;
            cand_profile_createprofile_dobpickerImage.Clicked -= dobImageClicked;
            cand_profile_createprofile_dropDownImage.Clicked -= dropDownClicked;
        }
    }
}
