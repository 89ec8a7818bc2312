/*
 * A Xamarin.Forms page for editing UK bank details. The constructor creates and binds the view
 * model, wires the back and save controls, and chains the entry fields so that finishing one
 * validates it and moves focus to the next. Data loads only on the page's first appearance. Saving
 * checks every field, calls the view model's save, requests a one-time code for the profile's
 * phone number and then opens OTPSingleScreen. An overlay disables both buttons while a load or a
 * save runs.
 */
using Core.Base;
using Core.Exceptions;
using DraveRel.Core;
using DraveRel.Utilities;
using System;
using Xamarin.Forms;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class BankAccountDetailsUK : BaseView
    {
        /// <summary>
        /// Set by the constructor and cleared in OnDisappearing, so the data is not reloaded when
        /// the page appears again.
        /// </summary>
        public bool isFirstTimeLaunch;
        DraveRel.UI.Profile.ViewModels.BankAccountDetailsUkVM vm;

        public BankAccountDetailsUK()
        {
            InitializeComponent();
            // The scroll area takes 74% of the screen height, for example 800 gives 592. If
            // ScreenHeight is not positive, it falls back to 500.
            can_bankdetails_scrollgrid.HeightRequest = App.ScreenHeight > 0d ? App.ScreenHeight * 0.74 : 500d;
            NavigationPage.SetHasNavigationBar(this, false);
            vm = new DraveRel.UI.Profile.ViewModels.BankAccountDetailsUkVM();
            BindingContext = vm;
            SetGestures();
            SetNextNavigationFlow();
            isFirstTimeLaunch = true;
        }

        /// <summary>
        /// This is async void, so every exception is caught here. The overlay is hidden afterwards
        /// on both the success and the failure path.
        /// </summary>
        protected override async void OnAppearing()
        {
            try
            {
                EnableActivityIndicator();
                base.OnAppearing();
                if (isFirstTimeLaunch)
                {
                    await vm.LoadData();
                }
            }
            catch (RecordNotFoundException ex)
            {
                // A missing record is only logged, with no alert, so the form stays empty without
                // telling the user.
                Logger.Log("Bank details fetch", ex, AppLogLevel.Error);
            }
            catch (Exception ex)
            {
                Logger.Log("Bank details fetch", ex, AppLogLevel.Error);
                await HandleExceptionAlert(ex);
            }
            DisableActivityIndicator();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            isFirstTimeLaunch = false;
        }

        private void SetGestures()
        {
            can_profile_uk_bank_back_btn.Clicked += async (object sender, EventArgs e) =>
            {
                await Back();
            };
            // Save is a tap gesture on the save control rather than a Clicked handler.
            var submitTGR = new TapGestureRecognizer();
            submitTGR.Tapped += async (object sender, EventArgs e) =>
            {
                await Submit();
            };
            can_profile_uk_bank_savebtn.GestureRecognizers.Add(submitTGR);
        }

        private void SetNextNavigationFlow()
        {
            // Focus moves through name, number, sort code, NIN and role reference. The role
            // reference field has no Completed handler here.
            can_profile_uk_bank_nameentry.Completed += (object sender, EventArgs e) =>
            {
                can_profile_uk_bank_numberentry.Focus();
            };
            can_profile_uk_bank_numberentry.Completed += (object sender, EventArgs e) =>
            {
                // Validation runs before focus moves on. Its result is not acted on here.
                vm.ValidateAccountNumber();
                can_profile_uk_bank_sortcodeentry.Focus();
            };
            can_profile_uk_bank_sortcodeentry.Completed += (object sender, EventArgs e) =>
            {
                vm.ValidateSortCode();
                can_profile_uk_bank_ninentry.Focus();
            };
            can_profile_uk_bank_ninentry.Completed += (object sender, EventArgs e) =>
            {
                vm.ValidateNIN();
                can_profile_uk_bank_rolerefentry.Focus();
            };
        }

        private void EnableActivityIndicator()
        {
            can_profile_uk_bank_activityGrid.IsVisible = true;
            can_profile_uk_bank_activityGrid.IsEnabled = true;
            can_profile_uk_bank_activityIndicator.IsVisible = true;
            can_profile_uk_bank_activityIndicator.IsEnabled = true;
            can_profile_uk_bank_activityIndicator.IsRunning = true;
            // Both buttons stay disabled until DisableActivityIndicator runs.
            can_profile_uk_bank_savebtn.IsEnabled = false;
            can_profile_uk_bank_back_btn.IsEnabled = false;
        }

        private void DisableActivityIndicator()
        {
            can_profile_uk_bank_activityGrid.IsVisible = false;
            can_profile_uk_bank_activityGrid.IsEnabled = false;
            can_profile_uk_bank_activityIndicator.IsVisible = false;
            can_profile_uk_bank_activityIndicator.IsEnabled = false;
            can_profile_uk_bank_activityIndicator.IsRunning = false;
            can_profile_uk_bank_savebtn.IsEnabled = true;
            can_profile_uk_bank_back_btn.IsEnabled = true;
        }

        public async System.Threading.Tasks.Task Back()
        {
            await NavigateBackToPreviousPage();
        }

        public async System.Threading.Tasks.Task Submit()
        {
            // The && skips the format check when any field is missing. If either check fails,
            // nothing happens and the overlay is never shown.
            if (vm.ValidateIfAllFieldsEntered() && vm.ValidateIfEneteredFieldsAreCorrectFormat())
            {
                try
                {
                    EnableActivityIndicator();

                    vm.SaveDetails();

                    // The code and the number are joined as text, for example 44 and "123" give
                    // "44123".
                    var phoneNumber = Business.ProfileService.Instance().ProfileDetails.phoneCode.ToString() + Business.ProfileService.Instance().ProfileDetails.phoneNumberWithoutExtension;
                    App.EditsArePersonalOrBank = true;
                    await Business.ProfileService.Instance().RequestOTP(OTPEventType.profileEdit, phoneNumber);

                    // Re-enabled only after the OTP request, so the buttons stay off during that
                    // await.
                    DisableActivityIndicator();

                    await NavigateToNextPage(new Views.OTPSingleScreen(false));
                }
                catch (Exception ex)
                {
                    // The alert is shown before the buttons are re-enabled, and the page stays
                    // open.
                    await HandleExceptionAlert(ex);
                    DisableActivityIndicator();
                }
            }
        }
    }
}
