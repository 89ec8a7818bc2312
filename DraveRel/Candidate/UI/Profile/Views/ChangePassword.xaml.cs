/*
 * Runs a change-password form for a candidate profile: three password entries bound to a
 * ChangePasswordVM, checked on submit, then passed to the view model and to ProfileService to
 * request a one-time code before moving to the OTP screen. Focus-chaining and tap handlers are
 * attached once, on the first OnAppearing. The submit, back and TextChanged handlers are added on
 * every appearance and removed in OnDisappearing, so each is subscribed once while the page is
 * visible. Each appearance also clears the entries and error text and resets the highlight
 * colours.
 */
using System;
using System.Text.RegularExpressions;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.UI.Profile.ViewModels;
using DraveRel.Core;
using DraveRel.UI.Theming;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class ChangePassword : global::Core.Base.BaseView
    {

        ChangePasswordVM vm;
        /// <summary>
        /// Both click delegates are kept in fields so that the same instances can be removed in
        /// OnDisappearing and added again on the next appearance; an inline lambda could not be
        /// unsubscribed.
        /// </summary>
        EventHandler savePasswordClicked;
        EventHandler goBackClicked;
        /// <summary>
        /// Guards the one-time wiring, because the gesture and Completed handlers are never removed
        /// and running SetClickandTapEvents again would attach a second copy of each.
        /// </summary>
        bool clickAndTapEventsSet;

        public ChangePassword()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            // The view model lives as long as the page instance, so it persists across repeated
            // appearances.
            vm = new ChangePasswordVM();
            BindingContext = vm;

        }

        /// <summary>
        /// Tapping anywhere on a field's grid focuses that field's entry. Pressing return moves
        /// focus from old to new to reconfirm, and return on the last field submits.
        /// </summary>
        public void SetClickandTapEvents()
        {
            TapGestureRecognizer oldpswdgridtap = new TapGestureRecognizer();
            TapGestureRecognizer newpswdgridtap = new TapGestureRecognizer();
            TapGestureRecognizer reconfirmpswdgridtap = new TapGestureRecognizer();
            oldpswdgridtap.Tapped += (sender, e) =>
            {
                cand_profile_changePassword_oldPswdEntry.Focus();
            };
            cand_profile_changePassword_oldPswdGrid.GestureRecognizers.Add(oldpswdgridtap);

            newpswdgridtap.Tapped += (sender, e) =>
            {
                cand_profile_changePassword_newPswdEntry.Focus();
            };
            cand_profile_changePassword_newPswdGrid.GestureRecognizers.Add(newpswdgridtap);

            reconfirmpswdgridtap.Tapped += (sender, e) =>
            {
                cand_profile_changePassword_reconfirmPswdEntry.Focus();
            };
            cand_profile_changePassword_reconfirmPswdGrid.GestureRecognizers.Add(reconfirmpswdgridtap);

            cand_profile_changePassword_oldPswdEntry.Completed += (object sender, EventArgs e) =>
            {
                cand_profile_changePassword_newPswdEntry.Focus();
            };

            cand_profile_changePassword_newPswdEntry.Completed += (object sender, EventArgs e) =>
            {
                cand_profile_changePassword_reconfirmPswdEntry.Focus();
            };

            // This path calls SaveNewPassword directly, so it runs whether or not the submit
            // button is currently enabled.
            cand_profile_changePassword_reconfirmPswdEntry.Completed += async (object sender, EventArgs e) =>
            {
                await SaveNewPassword();
            };

            savePasswordClicked = async (object sender, EventArgs e) =>
            {
                await SaveNewPassword();
            };

            cand_profile_changePassword_submitBtn.Clicked += savePasswordClicked;

            goBackClicked = async (object sender, EventArgs e) =>
            {
                await GoBack();

            };
            cand_profile_changePassword_backBtn.Clicked += goBackClicked;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Later appearances only restore the two Clicked handlers removed in OnDisappearing;
            // the rest are still attached from the first call.
            if (!clickAndTapEventsSet)
            {
                SetClickandTapEvents();
                clickAndTapEventsSet = true;
            }
            else
            {
                cand_profile_changePassword_submitBtn.Clicked += savePasswordClicked;
                cand_profile_changePassword_backBtn.Clicked += goBackClicked;
            }
            // Turns off the swipe gesture of the app's master-detail page while this form is
            // shown; OnDisappearing turns it back on.
            App.mdpage.IsGestureEnabled = false;
            cand_profile_changePassword_oldPswdEntry.Text = "";
            cand_profile_changePassword_newPswdEntry.Text = "";
            cand_profile_changePassword_reconfirmPswdEntry.Text = "";
            cand_profile_changePassword_errorLabel.Text = "";
            
            ResetBoxviewColors();
            // Besides stopping the spinner, this re-enables the submit button, so the form starts
            // submittable until a TextChanged handler consults its validator.
            DisableActivityIndicator();
            if (string.IsNullOrEmpty(vm.OldPassword))
            {
                cand_profile_changePassword_oldPswdEntry.Focus();
            }
            // Paired with the removals in OnDisappearing, so each entry holds one subscription per
            // visible period.
            cand_profile_changePassword_newPswdEntry.TextChanged += Changed2;
            cand_profile_changePassword_reconfirmPswdEntry.TextChanged += Changed;


        }

        /// <summary>
        /// Runs on edits to the reconfirm entry and sets the submit button from
        /// confirmPasswordValidator alone. Because Changed2 does the same from the new-password
        /// validator, whichever field was edited last decides the button state. It also swaps the
        /// highlighted box view for the plain one and shows only the confirm-field error label.
        /// </summary>
        void Changed(object sender, TextChangedEventArgs e)
        {
            if (confirmPasswordValidator.IsSubmitButtonEnable == true)
            {
                cand_profile_changePassword_submitBtn.IsEnabled = true;
            }
            else
            {
                cand_profile_changePassword_submitBtn.IsEnabled = false;
            }

            cand_profile_changePassword_errorLabel.IsVisible = false;
            cand_profile_changePassword_reconfirmPswdBoxView1.IsVisible = false;
            cand_profile_changePassword_reconfirmPswdBoxView.IsVisible = true;
            cand_profile_newPassword_errorLabel.IsVisible = false;
            cand_profile_confirmPassword_errorLabel.IsVisible = true;
        }

        /// <summary>
        /// Mirror of Changed for the new-password entry, driven by newPasswordValidator and showing
        /// only the new-password error label.
        /// </summary>
        void Changed2(object sender, TextChangedEventArgs e)
        {
            if (newPasswordValidator.IsSubmitButtonEnable == true)
            {
                cand_profile_changePassword_submitBtn.IsEnabled = true;
            }
            else
            {
                cand_profile_changePassword_submitBtn.IsEnabled = false;
            }
            cand_profile_changePassword_errorLabel.IsVisible = false;
            cand_profile_changePassword_newPswdBoxView1.IsVisible = false;
            cand_profile_changePassword_newPswdBoxView.IsVisible = true;
            cand_profile_confirmPassword_errorLabel.IsVisible = false;
            cand_profile_newPassword_errorLabel.IsVisible = true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            App.mdpage.IsGestureEnabled = true;
            cand_profile_changePassword_submitBtn.Clicked -= savePasswordClicked;
            cand_profile_changePassword_backBtn.Clicked -= goBackClicked; ;
            cand_profile_changePassword_newPswdEntry.TextChanged -= Changed2;
            cand_profile_changePassword_reconfirmPswdEntry.TextChanged -= Changed;

        }

        /// <summary>
        /// Disables submit while a request is in flight, so a second tap cannot start another
        /// change.
        /// </summary>
        public void EnableActivityIndicator()
        {
            cand_profile_changePassword_submitBtn.IsEnabled = false;
            cand_profile_changePassword_activityInd.IsRunning = true;
            cand_profile_changePassword_activityInd.IsEnabled = true;
        }

        public void DisableActivityIndicator()
        {
            cand_profile_changePassword_submitBtn.IsEnabled = true;
            cand_profile_changePassword_activityInd.IsRunning = false;
            cand_profile_changePassword_activityInd.IsEnabled = false;
        }

        public async System.Threading.Tasks.Task GoBack()
        {
            await NavigateBackToPreviousPage();

        }

        /// <summary>
        /// The checks run in this order: all three fields non-empty, new password pattern, new
        /// equals reconfirm, and old differs from new. Each of the first three failures sets its
        /// own message, clears errorMsg and paints both highlight box views in the error colour.
        /// </summary>
        public async System.Threading.Tasks.Task SaveNewPassword()
        {
            try
            {
                // Clears the previous attempt's error text and restores the neutral colour before
                // validating.
                cand_profile_changePassword_errorLabel.IsVisible = true;
                cand_profile_changePassword_errorLabel.Text = "";
                cand_profile_changePassword_reconfirmPswdBoxView1.IsVisible = true;
                cand_profile_changePassword_newPswdBoxView1.IsVisible = true;
                cand_profile_changePassword_reconfirmPswdBoxView1.Color = ResourceManager.Instance.GetColor("zircon");
                cand_profile_changePassword_newPswdBoxView1.Color = ResourceManager.Instance.GetColor("zircon");

                if (!string.IsNullOrEmpty(vm.OldPassword) && !string.IsNullOrEmpty(vm.NewPassword) && !string.IsNullOrEmpty(vm.ReconfirmPassword))
                {
                    
                   // Requires at least one digit and one uppercase A–Z in either order; the first
                   // alternative matches a digit before a capital, the second a capital before a
                   // digit. For example, "abc1X" and "X1" pass, while "abcdef" and "ABC" fail.
                   if (Regex.IsMatch(vm.NewPassword,"^(.*[0-9].*[A-Z].*)|(.*[A-Z].*[0-9].*)$"))
                    {
                        // string.Equals is an ordinal, case-sensitive comparison, so "Pass1" and
                        // "pass1" count as different.
                        if (vm.NewPassword.Equals(vm.ReconfirmPassword))
                        {
                         

                            // Reusing the current password shows an alert and returns before the
                            // spinner starts, so no request is made.
                            if (vm.OldPassword.Equals(vm.NewPassword))
                            {
                                await DisplayAlert(Localize.GetString("res_can_operationFailedException", "", null), Localize.GetString("res_can_changePassword_RecentlyUsedErrorMsg", "", null),Localize.GetString("res_can_ok",string.Empty,null));
                                return;
                            }
                            EnableActivityIndicator();

                            await vm.ChangePassword();

                            // Stays empty when the profile or its number is missing. Otherwise the
                            // phone code is prefixed to the number, so phone code 1 and "5550100"
                            // give "15550100".
                            string phoneNumber = string.Empty;

                            if (ProfileService.Instance().ProfileDetails != null && ProfileService.Instance().ProfileDetails.phoneNumberWithoutExtension != null)
                            {
                                phoneNumber = ProfileService.Instance().ProfileDetails.phoneCode.ToString() + ProfileService.Instance().ProfileDetails.phoneNumberWithoutExtension;
                            }
                            await ProfileService.Instance().ValidatePasswordAndGenerateOTP(OTPEventType.CHANGE_PASSWORD, phoneNumber, vm.OldPassword, vm.NewPassword);

                            // The spinner is stopped only on the success path; failures reach the
                            // catch block, which stops it there.
                            DisableActivityIndicator();

                            await NavigateToNextPage(new OTPSingleScreen(false, false));

                        }
                        else
                        {
                            
                            cand_profile_changePassword_errorLabel.Text = Localize.GetString("res_cand_profile_forgotpwd_1", "", null);
                            cand_profile_changePassword_errorMsg.Text = "";
                            cand_profile_changePassword_reconfirmPswdBoxView1.Color = Colors.LabelColorErrorMessage;
                            cand_profile_changePassword_newPswdBoxView1.Color = Colors.LabelColorErrorMessage;

                        }
                    }
                    else
                    {
                        
                        cand_profile_changePassword_errorLabel.Text = Localize.GetString("res_cand_profile_invalidpwd", "", null);
                        cand_profile_changePassword_errorMsg.Text = "";
                        cand_profile_changePassword_reconfirmPswdBoxView1.Color = Colors.LabelColorErrorMessage;
                        cand_profile_changePassword_newPswdBoxView1.Color = Colors.LabelColorErrorMessage;
                    }
                
                }
                else
                {
                    
                    cand_profile_changePassword_errorLabel.Text = Localize.GetString("res_cand_profile_forgotpwd_2", "", null);
                    cand_profile_changePassword_errorMsg.Text = "";
                    cand_profile_changePassword_reconfirmPswdBoxView1.Color = Colors.LabelColorErrorMessage;
                    cand_profile_changePassword_newPswdBoxView1.Color = Colors.LabelColorErrorMessage;

                }
            }
            catch (Exception e)
            {
                DisableActivityIndicator();
                Logger.Log(this.GetType().Name, e);
                cand_profile_changePassword_errorLabel.Text = string.Empty;
                ResetBoxviewColors();
                await HandleExceptionAlert(e);
            }
        }

        /// <summary>
        /// Restores the neutral "zircon" colour on both highlight box views; used on appearing and
        /// after a failed request.
        /// </summary>
        public void ResetBoxviewColors()
        {
            cand_profile_changePassword_reconfirmPswdBoxView1.Color = ResourceManager.Instance.GetColor("zircon");
            cand_profile_changePassword_newPswdBoxView1.Color = ResourceManager.Instance.GetColor("zircon");
        }
    }
}
