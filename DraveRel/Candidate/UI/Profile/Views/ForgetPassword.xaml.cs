/*
 * Runs the forgotten-password screen, where a candidate gives an email, date of birth and a new
 * password typed twice, and is then sent on to a one-time-password screen. The constructor binds
 * the page to a ForgetPasswordVM and wires taps, Completed events and buttons, most of which lead
 * to SaveNewPassword or GoBack. SaveNewPassword checks the user fields, password strength and
 * confirmation, writing any failure to the error label. On success it loads the user details,
 * requests a forget-password OTP for the profile's phone number and navigates on. If the server
 * reports the wrong region, the page switches the server domain for that country and tries again,
 * at most twice.
 */
using DraveRel.Candidate.Business;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Candidate.UI.Profile.ViewModels;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;
using Rg.Plugins.Popup.Services;
using System;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using System.Text.RegularExpressions;
using Plugin.Share.Abstractions;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class ForgetPassword : global::Core.Base.BaseView
    {
        /// <summary>
        /// View model that holds the entered fields; it is also the BindingContext, so the XAML
        /// bindings and SaveNewPassword read the same values.
        /// </summary>
        ForgetPasswordVM vm;
        /// <summary>
        /// Counts region-switch retries in SaveNewPassword; it survives failed submissions and goes
        /// back to 0 only after a successful navigation to the OTP screen.
        /// </summary>
        int retryCount;
        public ForgetPassword()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            vm = new ForgetPasswordVM();
            BindingContext = vm;
            SetClickandTapEvents();
            // Date of birth starts at 1 Jan 1990 and can be chosen from 100 years ago up to
            // yesterday, so today and future dates cannot be picked.
            cand_profile_forgetPassword_dobPicker.Date = new DateTime(1990, 01, 01);
            cand_profile_forgetPassword_dobPicker.MinimumDate = DateTime.Now.AddYears(-100);
            cand_profile_forgetPassword_dobPicker.MaximumDate = DateTime.Now.AddDays(-1);

        }
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The cursor goes to the email box only when no email is filled in yet.
            if (string.IsNullOrEmpty(vm.Email))
            {
                cand_profile_forgetPassword_emailEntry.Focus();
            }
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            cand_profile_forgetPassword_submitBtn.Clicked -= async (sender, e) => await SaveNewPassword();
            cand_profile_forgetPassword_backBtn.Clicked -= async (sender, e) => await GoBack();
        }
        public void SetClickandTapEvents()
        {

            // Each tap recognizer makes a whole field grid focus its input, so a tap anywhere in
            // the row opens the entry or picker.
            var crossclickGesture = new TapGestureRecognizer();
            var emailGestureRecognize = new TapGestureRecognizer();
            var dobGestureRecognize = new TapGestureRecognizer();
            var passwordGestureRecognize = new TapGestureRecognizer();
            var confirmPasswordGestureRecognize = new TapGestureRecognizer();

            crossclickGesture.Tapped += async (sender, e) =>
            {
                await GoBack();
            };
            cross_button_grid.GestureRecognizers.Add(crossclickGesture);

            emailGestureRecognize.Tapped += (sender, e) =>
            {
                cand_profile_forgetPassword_emailEntry.Focus();
            };

            cand_profile_forgetPassword_emailGrid.GestureRecognizers.Add(emailGestureRecognize);

            dobGestureRecognize.Tapped += (sender, e) =>
            {
                cand_profile_forgetPassword_dobPicker.Focus();
            };

            cand_profile_forgetPassword_dobGrid.GestureRecognizers.Add(dobGestureRecognize);

            passwordGestureRecognize.Tapped += (sender, e) =>
            {
                cand_profile_forgetPassword_newPswdEntry.Focus();
            };

            cand_profile_forgetPassword_newPswdGrid.GestureRecognizers.Add(passwordGestureRecognize);

            confirmPasswordGestureRecognize.Tapped += (sender, e) =>
            {
                cand_profile_forgetPassword_confirmNewPswdEntry.Focus();
            };

            cand_profile_forgetPassword_confirmNewPswdGrid.GestureRecognizers.Add(confirmPasswordGestureRecognize);

            // Pressing return on email moves to the date picker, and on the new password moves to
            // the confirmation, giving a keyboard path through the form.
            cand_profile_forgetPassword_emailEntry.Completed += (sender, e) => { cand_profile_forgetPassword_dobPicker.Focus(); };

            cand_profile_forgetPassword_newPswdEntry.Completed += (sender, e) => { cand_profile_forgetPassword_confirmNewPswdEntry.Focus();};

            // Finishing the confirmation field submits just as the submit button does.
            cand_profile_forgetPassword_confirmNewPswdEntry.Completed += async (sender, e) => await SaveNewPassword();
            cand_profile_forgetPassword_submitBtn.Clicked += async (sender, e) => await SaveNewPassword();
            cand_profile_forgetPassword_backBtn.Clicked += async (sender, e) => await GoBack();
        }
        /// <summary>
        /// Blocks input during the server calls: submit and back are disabled and an overlay with a
        /// running spinner is shown; DisableActivityIndicator undoes each step.
        /// </summary>
        public void EnableActivityIndicator()
        {
            cand_profile_forgetPassword_submitBtn.IsEnabled = false;
            cand_profile_forgetPassword_activityInd.IsRunning = true;
            cand_profile_forgetPassword_activityInd.IsEnabled = true;
            cand_profile_overlay_grid.IsVisible = true;
            cand_profile_forgetPassword_backBtn.IsEnabled = false;
        }
        public void DisableActivityIndicator()
        {
            cand_profile_forgetPassword_submitBtn.IsEnabled = true;
            cand_profile_forgetPassword_activityInd.IsRunning = false;
            cand_profile_forgetPassword_activityInd.IsEnabled = false;
            cand_profile_overlay_grid.IsVisible = false;
            cand_profile_forgetPassword_backBtn.IsEnabled = true;
        }
        public async Task GoBack()
        {
            await NavigateBackToPreviousPage();
        }

        public async Task SaveNewPassword()
        {
            try
            {
                if (vm.IsValidUser())
                {
                    // Passes when the password holds at least one digit and one uppercase letter
                    // in either order: "pass1Word" matches, "password1" does not. A null password
                    // makes Regex.IsMatch throw, and the general catch reports it.
                    if (Regex.IsMatch(vm.NewPassword, "^(.*[0-9].*[A-Z].*)|(.*[A-Z].*[0-9].*)$"))
                    {
                        if (string.IsNullOrEmpty(vm.ConfirmNewPassword))
                        {
                            cand_profile_forgetPassword_errorLabel.Text = Localize.GetString("res_cand_profile_forgotpwd_2");
                            cand_profile_forgetPassword_errorMsg.Text = "";
                        }
                        else if (vm.NewPassword.Equals(vm.ConfirmNewPassword))
                        {
                            cand_profile_forgetPassword_errorLabel.Text = "";
                            cand_profile_forgetPassword_errorMsg.Text = "";
                            EnableActivityIndicator();
                            // The user details must be loaded first, because the phone number for
                            // the OTP is read from ProfileService's profile details in the next
                            // line.
                            await vm.GetUserDetailsToUpdatePassword();
                            var phoneNumberWithExtension = ProfileService.Instance().ProfileDetails.phoneNumberWithExtension;
                            ProfileService.Instance().RequestOTP(OTPEventType.ForgetPassword,phoneNumberWithExtension);
                            DisableActivityIndicator();
                            // The spinner is turned off before moving on, so the page is usable
                            // again when the user comes back to it.
                            await NavigateToNextPage(new OTPSingleScreen(false,false));
                            retryCount = 0;

                        }
                        else
                        {
                            cand_profile_forgetPassword_errorLabel.Text = Localize.GetString("res_cand_profile_forgotpwd_1");
                            cand_profile_forgetPassword_errorMsg.Text = "";
                        }

                    }
                    else
                    {
                        cand_profile_forgetPassword_errorLabel.Text = Localize.GetString("res_cand_profile_invalidpwd");
                        cand_profile_forgetPassword_errorMsg.Text = "";
                    }

                }
                else
                {
                        cand_profile_forgetPassword_errorLabel.Text = Localize.GetString("res_cand_profile_forgotpwd_2");
                        cand_profile_forgetPassword_errorMsg.Text = "";
                    
                }
            }
            catch (global::Core.InvalidRegionException ex)
            {
                // After a region error the page retries with the server domain of the country the
                // server returned; with retryCount at 0 and then 1 two retries run, and a third
                // region error goes to the alert.
                if (retryCount < 2)
                {

                    // The exception's country details are cast to a ValidateForgotPasswordResponse
                    // to read the ISO country code used for the new domain.
                    var response = (ValidateForgotPasswordResponse)ex.CountryDetails;
                    DataService.Instance().SetServerDomainForCountry(response.isocountryCode);
                    retryCount++;
                    // The retry runs the whole method again, validation included, with the same
                    // field values.
                    await SaveNewPassword();
                }
                else
                {
                    Core.Logger.Log("ForgetPassword", ex);
                    await HandleExceptionAlert(ex);
                    DisableActivityIndicator();
                }
            }
            catch (Exception ex)
            {
                // Any other failure is logged and shown as an alert, and the spinner and overlay
                // are removed so the user can try again.
                Core.Logger.Log("ForgetPassword", ex);
                await HandleExceptionAlert(ex);
                DisableActivityIndicator();
            }
        }



    }
}
