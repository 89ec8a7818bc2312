/*
 * Validates the consent form's name, SSN and date-of-birth fields and, when they pass, submits the
 * details through the view model. Validation works from numeric status codes returned by Common's
 * validators. Failing entries are marked by recoloring their BoxViews and showing one localized
 * message in a shared error label. SubmitBackgroundCheck drives the flow: it resets colors and the
 * label, runs ValidateEnty, then awaits vm.SendUserDetails. Failures are reported by alert and
 * logging, and general exceptions are also sent to App Center with the network type and elapsed
 * time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Core;
using DraveRel.Core;
using DraveRel.UI.Profile.ViewModels;
using DraveRel.UI.Theming;
using DraveRel.Utilities;
using Core.Base;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using Xamarin.Forms;
namespace DraveRel.UI.Profile.Views
{
    public partial class ConsentForm : BaseView
    {
        /// <summary>
        /// Branches are tried in a fixed order and the first match wins, so at most one message is
        /// shown per call. True is returned only when ValidateLastName returns 3 and ValidateSSN
        /// returns 4; any code combination not matched by a branch falls through to false.
        /// </summary>
        private bool ValidateEnty()
        {
            if (Common.ValidateFirstName(vm.MiddleName).Equals(-99))
            {
                this.cand_joboffer_complianceform_middleNameBoxView.Color = Colors.LabelColorErrorMessage;
                SetErrorMessage(Localize.GetString("res_cand_MiddleName"), true);
                return false;
            }
            else if (Common.ValidateLastName(vm.LastName).Equals(-3)
                || Common.ValidateSSN(vm.SSN).Equals(-4)
                || Common.ValidateDob(vm.DateOfBirth).Equals(-7))
            {
                ChangeColorOnError();
                SetErrorMessage(Localize.GetString("res_cand_compliance_ssn_missing"), true);
                return false;
            }
            else if (Common.ValidateFirstName(vm.FirstName).Equals(-99))
            {
                this.cand_joboffer_complianceform_firstNameBoxView.Color = Colors.LabelColorErrorMessage;
                SetErrorMessage(Localize.GetString("res_cand_Firstname"), true);
                return false;
            }
            else if (Common.ValidateLastName(vm.LastName).Equals(-99))
            {
                this.cand_joboffer_complianceform_lastNameBoxView.Color = Colors.LabelColorErrorMessage;
                SetErrorMessage(Localize.GetString("res_cand_Lastname"), true);
                return false;
            }
            else if (Common.ValidateSSN(vm.SSN).Equals(-99))
            {
                this.cand_joboffer_complianceform_ssnBoxView.Color = Colors.LabelColorErrorMessage;
                SetErrorMessage(Localize.GetString("res_cand_SSN"), true);
                return false;
            }
            else if (Common.ValidateDob(vm.DateOfBirth).Equals(-99) || !(String.IsNullOrEmpty(this.cand_joboffer_complianceform_dobPicker.DefaultText)))
            {
                this.cand_joboffer_complianceform_dobBoxView.Color = Colors.LabelColorErrorMessage;
                SetErrorMessage(Localize.GetString("res_cand_dateOfBirth"), true);
                return false;
            }
            else if (Common.ValidateLastName(vm.LastName).Equals(3))
            {
                if( Common.ValidateSSN(vm.SSN).Equals(4)){
                    // On success all colors are reset and the label is cleared, so errors left
                    // from earlier attempts disappear.
                    SetDefaultColorforEntries();
                    ClearErrorMessages();
                    return true;
                   }
                  
            }
             return false;
        }

        /// <summary>
        /// Each check is independent, so one call can color several BoxViews. Colors are never
        /// reset here; callers reset them beforehand.
        /// </summary>
        private void ChangeColorOnError()
        {
            if (Common.ValidateLastName(vm.LastName).Equals(-99))
            {
                this.cand_joboffer_complianceform_middleNameBoxView.Color = Colors.LabelColorErrorMessage;
            }
            if (Common.ValidateFirstName(vm.FirstName).Equals(-1))
            {
                this.cand_joboffer_complianceform_firstNameBoxView.Color = Colors.LabelColorErrorMessage;
            }
            if (Common.ValidateLastName(vm.LastName).Equals(-3))
            {
                this.cand_joboffer_complianceform_lastNameBoxView.Color = Colors.LabelColorErrorMessage;
            }
            if (Common.ValidateSSN(vm.SSN).Equals(-4))
            {
                this.cand_joboffer_complianceform_ssnBoxView.Color = Colors.LabelColorErrorMessage;
            }
            if (Common.ValidateDob(vm.DateOfBirth).Equals(-7))
            {
                this.cand_joboffer_complianceform_dobBoxView.Color = Colors.LabelColorErrorMessage;
            }

        }

        private void ClearErrorMessages()
        {
            this.cand_joboffer_complianceform_compliance_errorlabel.Text = "";
            this.cand_joboffer_complianceform_compliance_errorlabel.IsVisible = false;
        }

        /// <summary>
        /// Restores the theme's "zircon" color on all five BoxViews, undoing any error coloring.
        /// </summary>
        private void SetDefaultColorforEntries()
        {
            this.cand_joboffer_complianceform_middleNameBoxView.Color = ResourceManager.Instance.GetColor("zircon");
            this.cand_joboffer_complianceform_firstNameBoxView.Color = ResourceManager.Instance.GetColor("zircon");
            this.cand_joboffer_complianceform_lastNameBoxView.Color = ResourceManager.Instance.GetColor("zircon");
            this.cand_joboffer_complianceform_ssnBoxView.Color = ResourceManager.Instance.GetColor("zircon");
            this.cand_joboffer_complianceform_dobBoxView.Color = ResourceManager.Instance.GetColor("zircon");
        }
        /// <summary>
        /// Callers pass true to show the message; the label text and visibility are both set in one
        /// step.
        /// </summary>
        private void SetErrorMessage(string errorMsg, bool isVisible)
        {
              this.cand_joboffer_complianceform_compliance_errorlabel.Text = errorMsg;
            this.cand_joboffer_complianceform_compliance_errorlabel.IsVisible = isVisible;
        }

        /// <summary>
        /// Returns true only when validation passes and SendUserDetails reports success. It stays
        /// false on failed validation or on any caught exception.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> SubmitBackgroundCheck()
        {
            bool IsSuccess = false;
            string signalType = string.Empty;
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            try
            {
              
                // Reports "WiFi" if any active profile is WiFi and "Cellular" otherwise, whatever
                // the other profiles are. The value is used only in the telemetry properties
                // below.
                signalType = Xamarin.Essentials.Connectivity.ConnectionProfiles.Contains(Xamarin.Essentials.ConnectionProfile.WiFi) ? Xamarin.Essentials.ConnectionProfile.WiFi.ToString() : Xamarin.Essentials.ConnectionProfile.Cellular.ToString();

                // Reset comes before validation because ValidateEnty only sets error colors and
                // clears them solely on success.
                SetDefaultColorforEntries();
                ClearErrorMessages();
                if (ValidateEnty())
                {
                    IsSuccess = await vm.SendUserDetails();
                }
            }
            catch (CandidateDisabledException ex)
            {
                await DisplayAlert(Localize.GetString("res_cand_disabledAlertTitle"), Localize.GetString("res_cand_disabledAlertMessage"), Localize.GetString("res_cand_ok"));
                App.ActiveDashBoard();
               Logger.Log("ConsentForm SubmitBackgroundCheck - when worker got disabled from Ops", ex, AppLogLevel.Error, ErrorInducedIn.CandidateDisabled);
            }
            catch (Exception ex)
            {
                stopwatch.Stop();

                TimeSpan ts = stopwatch.Elapsed;
                // Formats minutes, seconds and hundredths, so 65.237 s becomes "01:05.23". Because
                // TimeSpan.Minutes excludes whole hours, the hours part is dropped.
                string elapsedTime = String.Format("{0:00}:{1:00}.{2:00}", ts.Minutes, ts.Seconds,
                    ts.Milliseconds / 10);

                var properties = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "SignalType", signalType},
                    { "duration", elapsedTime}
                };

                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex, properties);
                
                await HandleExceptionAlert(ex);
                Logger.Log("SubmitBackgroundCheck",ex);
                // Re-enables the next button so the user can retry after a general failure; the
                // disabled-candidate path leaves the button as it is.
                this.can_concent_form_next_btn.IsEnabled = true;
            }
            return IsSuccess;
        }

        void CopyRequestedTapped(object sender, EventArgs e)
        {
            // Each tap flips the checked state, so two taps return it to where it started.
            check_image.Checked = !check_image.Checked;
        }

        private void NullClicker(object sender, EventArgs e)
        {

        }
    }
}
