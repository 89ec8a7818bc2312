/*
 * Lets the user choose how often alerts arrive. Three tappable radio elements pass their taps to
 * the view model's selection methods. Each time the page appears, it loads the saved alert setting
 * through the view model while an activity indicator runs. The view model is the binding context,
 * so the page keeps no selection state of its own. If a load fails, the page either retries or
 * goes back.
 */
using System;
using Xamarin.Forms;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Utilities;
using Core.Base;

namespace DraveRel.Candidate.UI.CandidateSettings.Views
{
    public partial class SettingAlert : BaseView
    {
        SettingAlertVM vm;
        /// <summary>
        /// Overwritten by the result of each successful load.
        /// </summary>
        NotificationSettings setting = new NotificationSettings();

        System.Globalization.CultureInfo ci;

        public SettingAlert()
        {
            InitializeComponent();
            vm = new SettingAlertVM();
            NavigationPage.SetHasNavigationBar(this, false);

            this.BindingContext = vm;
            // The back button and any failed load that is not retried both leave through
            // NavigateBackToPreviousPage.
            candi_jobOffers_SettingAlert_backBtn.Clicked += async (sender, e) => { await GoBackToSettings(); };

            var everytimenotify_tapGestureRecognizer = new TapGestureRecognizer();
            everytimenotify_tapGestureRecognizer.Tapped += (s, e) =>
            {
                EveryTimeSelect();
            };
            candi_chkin_SettingAlert_EveryTime_radiobtn.GestureRecognizers.Add(everytimenotify_tapGestureRecognizer);

            var atinterval_tapGestureRecognizer = new TapGestureRecognizer();
            atinterval_tapGestureRecognizer.Tapped += (s, e) =>
            {
                AtIntervalSelect();
            };
            candi_chkin_SettingAlert_AtIntervals_radiobtn.GestureRecognizers.Add(atinterval_tapGestureRecognizer);

            var onceday_tapGestureRecognizer = new TapGestureRecognizer();
            onceday_tapGestureRecognizer.Tapped += (s, e) =>
            {
                OnceDayselect();
            };
            candi_chkin_SettingAlert_OnceDay_radiobtn.GestureRecognizers.Add(onceday_tapGestureRecognizer);

            // The culture is read only once, here, so the heading layout below is not re-applied
            // if the language changes while this page exists.
            ci = DependencyService.Get<ILocalize>().GetCurrentCultureInfo("");

            // Matches only a culture name of exactly "de": for example, "de-DE" upper-cases to
            // "DE-DE" and keeps the default heading layout.
            if (ci.Name.ToUpper() == "DE")
            {
                Grid.SetColumnSpan(candi_SettingAlert_headingLabel_settings, 2);
                // The smaller, start-aligned heading applies only on screens 600 units tall or
                // less.
                if (App.ScreenHeight <= 600)
                {
                    candi_SettingAlert_headingLabel_settings.HorizontalTextAlignment = TextAlignment.Start;
                    candi_SettingAlert_headingLabel_settings.HorizontalOptions = LayoutOptions.Start;
                    candi_SettingAlert_headingLabel_settings.FontSize = FontSizes.TopBarSideLabel;
                    candi_SettingAlert_headingLabel_settings.Margin = new Thickness(0, 0, -1, 0);

                }

            }
        }

        /// <summary>
        /// Runs on every appearance, so returning to this page reloads the setting.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            await GetCandidateSettingAlerts();
        }

        public async System.Threading.Tasks.Task GetCandidateSettingAlerts()
        {
            try
            {
                candi_SettingAlert_activityInd.IsEnabled = true;
                candi_SettingAlert_activityInd.IsRunning = true;
                setting = await vm.GetCandidateSettingAlert();
                candi_SettingAlert_activityInd.IsEnabled = false;
                candi_SettingAlert_activityInd.IsRunning = false;
            }
            catch (Exception e)
            {
                Logger.Log("SettingAlert", e);
                // If the alert returns true, the whole load runs again as a nested call. On
                // failure the indicator-off lines are skipped, so the indicator keeps running
                // until a retry succeeds.
                if (await HandleExceptionAlert(e))
                {
                    await GetCandidateSettingAlerts();
                }
                else
                {
                    await NavigateBackToPreviousPage();
                }

                return;
            }
        }


        public void EveryTimeSelect()
        {
            vm.EveryTimeSelect();
        }
        public void AtIntervalSelect()
        {
            vm.AtIntervalSelect();
        }
        public void OnceDayselect()
        {
            vm.OnceDayselect();
        }

        public async System.Threading.Tasks.Task GoBackToSettings()
        {
            await NavigateBackToPreviousPage();
        }

    }
}
