/*
 * A candidate settings screen that binds to a SettingAlertVM, loads its settings and routes taps
 * on settings list items to other pages by sequence number. The view model's Loading flag works as
 * a busy flag: each navigation method sets it through DisableButtons before pushing a page, and
 * OnAppearing clears it through EnableButtons when the page shows again. GoBack does nothing while
 * Loading is set; otherwise it opens the side menu. Sign-out asks for confirmation, removes the
 * stored account, logs out through the view model and returns the app to the welcome flow.
 */
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Threading.Tasks;

using Xamarin.Forms;
using DraveRel.Candidate.Business;
using DraveRel.UI.CandidateSettings.Views;
using DraveRel.Utilities;
using DraveRel.Core;
using Core;
using Core.Base;
using DraveRel.Candidate.UI.Profile.Views;
using DraveRel.Helpers;

namespace DraveRel.Candidate.UI.CandidateSettings.Views
{
    public partial class CandidateSettings : BaseView
    {
        /// <summary>
        /// Shared view model for the page; its Loading value decides whether GoBack responds.
        /// </summary>
        SettingAlertVM _vm;

        public CandidateSettings()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            _vm = new SettingAlertVM();

            this.BindingContext = _vm;
            // Runs after BindingContext is assigned, so whatever it loads lands on the object the
            // page is bound to.
            _vm.LoadSetting();

            SetClickandTapEvents();
        }

        public void SetClickandTapEvents()
        {
            candi_settings_backbtn.Clicked += (sender, e) => GoBack();
           

        }


        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Clears the busy flag that DisableButtons set before navigating away, so returning
            // from a child page makes the screen usable again.
            EnableButtons();
            // The label order differs by platform: iOS shows BuildNumber after the app_version
            // text and AppVersion after build_version, other platforms the reverse; both append
            // "." and the stored usertheatreCode setting.
            if(Device.RuntimePlatform=="iOS")
            {
                candi_settings_versionLabel.Text = Localize.GetString("app_version") + " " + Api.BuildNumber + "  " + Localize.GetString("build_version") + " " + Api.AppVersion + "." + DraveRel.Helpers.Settings.getSettings("usertheatreCode");
            }
            else
            {
                candi_settings_versionLabel.Text = Localize.GetString("app_version") + " " + Api.AppVersion + "  " + Localize.GetString("build_version") + " " + Api.BuildNumber + "." + DraveRel.Helpers.Settings.getSettings("usertheatreCode");
            }
            _vm.SaveConsentDocsToCache();
        }

        async void Settings_ItemTapped(object sender, EventArgs args)
        {
            // The direct cast requires TappedEventArgs and throws otherwise; the "as" cast yields
            // null for any other parameter type, and the tap is then ignored.
            SettingsList item = ((TappedEventArgs)args).Parameter as SettingsList;
            if (item != null)
            {
                // Values 1 to 7 each pick one destination, for example 3 opens the remove-account
                // confirmation; any other sequence number does nothing.
                switch (item.sequenceNo)
                {
                    case 1:
                        await GoToHiringnotification();
                        break;
                    case 2:
                        await GoToChangePassword();
                        break;
                    case 3:
                        await GoToRemoveCandidateAccountConfirmation();
                        break;
                    case 4:
                        await GoToTC();
                        break;
                    case 5:
                        await GoToPrivacyPolicy();
                        break;
                    case 6:
                        await GoToEmploymentPaperwork();
                        break;
                     case 7:
                        await GoToHelp();
                        break;
                }
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }


        public void GoBack()
        {
            // A navigation or sign-out is in progress, so the back button is ignored.
            if (_vm.Loading == true)
            {
                return;
            }

            // Back opens the side menu instead of popping a page.
            App.mdpage.IsPresented = true;
        }
    
        public async Task GoToHiringnotification()
        {
            DisableButtons();
            await NavigateToNextPage(new SettingAlert());
        }

        public async Task GoToChangePassword()
        {
            DisableButtons();
            await NavigateToNextPage(new ChangePassword());
        }

        public async Task GoToTC()
        {
            DisableButtons();
            await NavigateToNextPage(new TermsOfUseAndPrivacyPolicy(TermsOfUseAndPrivacyPolicyScreenName.SettingsScreen, null));
        }
        public async Task GoToEmploymentPaperwork()
        {
            DisableButtons();
            await NavigateToNextPage(new EmploymentPaperwork());
        }
        public async Task GoToHelp()
        {
            DisableButtons();
            await NavigateToNextPage(new SupportPage(false, "Candidate Settings Screen", false));
        }
        public async Task GoToPrivacyPolicy()
        {
            DisableButtons();
            await NavigateToNextPage(new TermsOfUseAndPrivacyPolicy(TermsOfUseAndPrivacyPolicyScreenName.PrivacyPolicy, null));
        }
        private async Task GoToRemoveCandidateAccountConfirmation()
        {
            // The analytics event is sent with phone number, email and candidate id before the
            // buttons are disabled and the page is pushed.
            LogAnalyticsEvents("remove_account", new Dictionary<string, string>() {            
                { "phone_number", ProfileService.Instance().GetPhoneNo() },{ "email_id",ProfileService.Instance().GetEmail() },{ "candidate_id",DraveRel.Helpers.Settings.getSettings("candidateId")}});
            DisableButtons();
            await NavigateToNextPage(new RemoveAccountConfirmation());
        }
        public async void GoToWelcomePage(object sender, EventArgs args)
        {
          
            
        try
            {
                DisableButtons();
                // DisplayAlert returns true for the "yes" button and false for "no".
                if (await DisplayAlert(string.Empty, Localize.GetString("res_cand_signout_msg", "", null), Localize.GetString("res_can_profile_availability_applyall_alert_yes", "", null), Localize.GetString("res_can_profile_availability_applyall_alert_no", "", null)))
                {
                    SecureStorageAccountStore.RemoveAccount(App.AppName);

                    App.UserIsUsingAppleSignin = false;
                    App.mdpage.IsGestureEnabled = false;
                    // Disabling the main grid stops further taps while the logout awaits.
                    candi_joboffers_settings_mainGrid.IsEnabled = false;
                    await _vm.LogOut();
                    App.SetWelcome();
                }
                else
                {
                    App.mdpage.IsGestureEnabled = true;
                }
            }
            catch (Exception e)
            {
                App.mdpage.IsGestureEnabled = true;
                Logger.Log("Candidate settings page logout", e, AppLogLevel.Error);
                await HandleExceptionAlert(e);
            }
            finally
            {
                // Runs on every path, so gestures are re-enabled after success, cancel or a
                // handled exception.
                App.mdpage.IsGestureEnabled = true;
            }
            // Clears Loading once the try, catch and finally have finished, including when the
            // user cancels.
            EnableButtons();

        }

        public void EnableButtons()
        {
            // Loading is the only state these two methods change, and GoBack checks it.
            _vm.Loading = false;
        }

        public void DisableButtons()
        {
            _vm.Loading = true;
        }

    }

}
