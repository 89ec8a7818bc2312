using System;
using System.Linq;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.UI.DashBoard.Views;
using DraveRel.Core;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Platform;
using DraveRel.UI.DashBoard.Views;
using DraveRel.UI.DashBoard.Views.Tiles;
using DraveRel.Utilities;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace DraveRel.Tests
{
    // The app signed in as candidate 42 in the US, against DashboardData/Server (or
    // DashboardData/Survey, DashboardData/Disabled, DashboardData/Vaccine: a verified profile,
    // DashboardData/Rsvp: a shift under way and one to answer).
    [Collection(AppCollection.Name)]
    public class DashboardTests
    {
        readonly AppFixture app;

        public DashboardTests(AppFixture app)
        {
            this.app = app;
            Use("Server");
            // The master data (cancellation reasons) of this back end, not another's held or stored.
            ProfileService.Instance().GetMasterDataFromServer(true).Wait();
        }

        void Use(string data)
        {
            app.UseData("DashboardData/" + data);
            Settings.applySettings(AppConstants.CANDIDATE_ID, "42");
            Settings.applySettings("isAlreadyLoggedIn", "1");
        }

        /// <summary>What the splash screen does for a signed-in candidate: load, then the dashboard.</summary>
        void ShowDashboard(string data = "Server")
        {
            if (data != "Server") Use(data);
            ActiveCandidateDashboardService.Instance().LoadDataFromServiceAwaited().Wait();
            app.Ui(() => App.ActiveDashBoard());
        }

        // The dashboard greets the candidate and shows the tiles the matchers choose from the
        // server's profile and offers (one offer on top, onboarding below for an unverified profile).
        [Fact]
        public void DashboardGreetsTheCandidateAndShowsTheChosenTiles()
        {
            // As a sign-in starts it: the dashboard opens at once and loads behind, the frame the
            // sign-in builds first runs the splash screen's start load (cached data), and the
            // periodic refresh (10 s) draws what has come in.
            Settings.applySettings("UniqueId", "device-42");
            DependencyService.Get<Core.DependencyServices.ISaveAccount>().SetValueForKeyAndAccountAsync("token-42", "ServerToken", "token").Wait();
            // A new process: no refresh loop of an earlier test's dashboard.
            ActiveCandidateDashboardService.Instance().SetThreadStatus(DashboardThreads.UIThread, false);
            app.Ui(() => App.ActiveDashBoard());
            app.Screen();
            app.Ui(() => new MasterDetail());
            System.Threading.Thread.Sleep(TimeSpan.FromSeconds(11));

            var screen = app.Screen();
            Assert.StartsWith("ActiveCandidateDashboard", screen);
            Assert.Contains("Ann!", screen);
            Assert.Contains("[JobOfferCountLabel] \"1\"", screen);
            Assert.Contains("[lblUSComplainceDescription]", screen);
            Assert.True(app.Sent("GET", "/profile/Candidates/42/ProfileDetails/"));
            Assert.True(app.Sent("GET", "/job/v2/candidate/Offers"));
        }

        // A disabled account sees the disabled tile, alone, where offers would otherwise show.
        [Fact]
        public void DisabledAccountSeesOnlyTheDisabledTile()
        {
            ShowDashboard("Disabled");

            var screen = app.Screen();
            Assert.Contains(Localize.GetString("res_cand_disabledCandCardTitle"), screen);
            Assert.DoesNotContain("[JobOfferCountLabel]", screen);
            Assert.DoesNotContain("[lblUSComplainceDescription]", screen);
        }

        // The top tile the matchers choose: a shift starting now → the check-in tile, which
        // names the shift's role and client; a shift ahead and a tax form still to do → the payroll tile.
        [Theory]
        [InlineData("CheckIn", "[btnCheckIn] \"Go to check in\"", "Server", "Green Grill")]
        [InlineData("Payroll", "res_cand_profile_payrollcard_heading")]
        public void TopTileFollowsShiftsAndPayroll(string data, string shown, params string[] alsoShown)
        {
            ShowDashboard(data);

            var screen = app.Screen();
            Assert.Contains(shown.StartsWith("res_") ? Localize.GetString(shown) : shown, screen);
            foreach (var text in alsoShown) Assert.Contains(text, screen);
            Assert.True(app.Sent("GET", "/assignment/tempJobs/42/timesheets"));
        }

        // The network drops with the check-in tile on the dashboard: the clock-in attempt is
        // tracked as made offline, and fails with an error on the clock-in page.
        [Fact]
        public void ClockInWithoutANetworkIsTrackedAsOffline()
        {
            ShowDashboard("CheckIn");
            app.Screen();
            var events = new System.IO.StringWriter();
            var listener = new System.Diagnostics.TextWriterTraceListener(events);
            System.Diagnostics.Trace.Listeners.Add(listener);
            Xamarin.Essentials.Connectivity.NetworkAccess = Xamarin.Essentials.NetworkAccess.None;
            try
            {
                DraveRel.Platform.Screen.Tap("btnCheckIn");
                DraveRel.Platform.Screen.Tap("Clock in");
                app.Screen();
                DraveRel.Platform.Screen.Tap("Clock in");

                var screen = app.Screen();
                Assert.StartsWith("[alert] \"Error\"", screen);
                Assert.Contains("\nClockInTimeSelectionPage", screen);
                listener.Flush();
                Assert.Contains("Action Attempted While Offline {Candidate Id=42, TimeSheet Id=102, Offline Action=ClockIn}", events.ToString());
                Assert.False(app.Sent("POST", "/assignment/assignment/102/checkIn"));
            }
            finally
            {
                Xamarin.Essentials.Connectivity.NetworkAccess = Xamarin.Essentials.NetworkAccess.Internet;
                System.Diagnostics.Trace.Listeners.Remove(listener);
            }
        }

        // The menu lists the pages with the unseen offer as a badge, and opens the one tapped.
        [Fact]
        public void MenuShowsTheOfferBadgeAndOpensJobOffers()
        {
            ShowDashboard();
            app.Screen();
            DraveRel.Platform.Screen.Tap("menu");
            var menu = app.Screen();
            Assert.StartsWith("SlideOutMenu", menu);
            Assert.Contains("\"1\"", menu);

            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_joboffers"));
            Assert.StartsWith("JobMatches", app.Screen());
        }

        // An offline candidate goes online from the dashboard's offline icon.
        [Fact]
        public void OfflineCandidateGoesOnline()
        {
            ShowDashboard();
            app.Screen();
            DraveRel.Platform.Screen.Tap("cand_dashboard_can_offline");
            app.Screen();
            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_leaveplan_goOnline"));

            Assert.DoesNotContain("[cand_dashboard_can_offline]", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidates/Calendar", "\"isMuted\":1"));
            Assert.False(ProfileService.Instance().ProfileDetails.IsCandidateOffline);
        }

        // The survey popup asks each question from the server in turn and posts each answer,
        // closing after the last one.
        [Fact]
        public void SurveyPostsEachAnswerAndClosesAfterTheLast()
        {
            Use("Survey");
            var vm = new ActiveCandidateDashboardVM();
            vm.LoadAllSurveyQuestions().Wait();
            UiPlatform.Invoke(() => PopupNavigation.Instance.PushAsync(new AppSurveyPopUpPage(vm.GetDashboardAppSurveyQuestions())));
            Assert.Contains("How likely are you to recommend the app?", app.Screen());

            DraveRel.Platform.Screen.Tap("4");
            DraveRel.Platform.Screen.Tap("can_survey_submitBtn");
            Assert.Contains("How easy was your last shift to find?", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidate/42/appsurvey", "\"selectedScale\":4"));

            DraveRel.Platform.Screen.Tap("3");
            DraveRel.Platform.Screen.Tap("can_survey_submitBtn");
            app.Screen();
            Assert.Equal(0, UiPlatform.Invoke(() => PopupNavigation.Instance.PopupStack.Count));
            Assert.True(app.Sent("POST", "/profile/Candidate/42/appsurvey", "\"questionId\":\"q2\""));
        }

        // A verified candidate with no COVID document is prompted for it once the dashboard
        // has loaded; the prompt can be skipped, leaving the page under it.
        [Fact]
        public void VaccinePromptIsSkipped()
        {
            App.HasRunVaccineInfoCheck = false;
            ShowDashboard("Vaccine");
            Assert.StartsWith("VaccinePromptPage", app.Screen());

            DraveRel.Platform.Screen.Tap(Localize.GetString("SkipForNow"));
            Assert.StartsWith("ActiveCandidateDashboard", app.Screen());
        }

        // A profile photo upload that fails while the dashboard is open is told when the
        // dashboard appears next, once: the "FailPhoto" sent after it raises no second prompt.
        [Fact]
        public void FailedPhotoUploadIsToldWhenTheDashboardAppearsNext()
        {
            ShowDashboard();
            app.Screen();
            var upload = app.Ui(() => new DraveRel.Candidate.UI.Profile.Views.UploadPhoto(EventFlow.Registration, null));
            try
            {
                app.Ui(() => MessagingCenter.Send(upload, "Fail"));
                app.Ui(() => App.ActiveDashBoard());

                Assert.Contains(Localize.GetString("res_cand_photo_upload_failed"), app.Screen());
                DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_ok"));
                app.Ui(() => MessagingCenter.Send(upload, "FailPhoto"));
                app.Ui(() => App.ActiveDashBoard());
                Assert.DoesNotContain(Localize.GetString("res_cand_photo_upload_failed"), app.Screen());
            }
            finally
            {
                // The shown failure is kept for the app's life; the next test's app starts without it.
                ProfileService.Instance().shouldShowPromtForProfileUploadFailDidShowMessageForError = false;
            }
        }

        // An expired session still signs out from the dashboard after a page opened over it
        // is closed again (the dashboard listens again when it reappears).
        [Fact]
        public void ExpiredSessionSignsOutAfterReturningToTheDashboard()
        {
            ShowDashboard();
            var navigation = app.Ui(() => App.mdpage.Detail.Navigation);
            app.Ui(() => navigation.PushAsync(new ContentPage()));
            app.Screen();
            app.Ui(() => navigation.PopAsync());

            app.Ui(() => MessagingCenter.Send(ProfileService.Instance(), "SessionExpired"));
            var screen = app.Screen();
            Assert.StartsWith("[alert]", screen);
            Assert.Contains("\nWelcomeScreen", screen);
        }

        // A profile tile made without profile data takes the dashboard's screen settings once it
        // loads: for a Candidate the leave-plan flag is on and the profile button is hidden.
        [Fact]
        public void ProfileTileLoadedLaterTakesTheDashboardSettings()
        {
            ShowDashboard();
            global::Core.Base.UserProfileConfigFrameWork.Instance().UpdateCandidatePayrollTypeDetails(UserProfileDetailsUIConfigProvider.Instance().GetAppUIConfigBasedOnCandidateType("Candidate"));
            try
            {
                var vm = app.Ui(() => new DraveRel.UI.DashBoard.ViewModels.Tiles.ProfileTileVM());
                app.Ui(() => vm.Init()).Wait();
                Assert.True(vm.UserProfileDetailsUIConfig_IsNavigationToLeavePlanVisible);
                Assert.False(vm.IsProfileButton);
            }
            finally { global::Core.Base.UserProfileConfigFrameWork.Instance().UpdateCandidatePayrollTypeDetails(null); }
        }

        // The RSVP tile's cancellation: Send stays off until a reason is picked, "Other" also needs
        // its text, and the cancellation is sent with the reason.
        [Fact]
        public void ShiftCancellationNeedsAReason()
        {
            var shift = new MyShiftDetails { TimesheetId = 9, JobOrderId = 11, StaffRequestId = 3 };
            var cancelled = UiPlatform.Invoke(() => new CancellationPopup(shift).Open());
            Assert.Contains("(disabled)", app.Screen());

            DraveRel.Platform.Screen.Tap("cell");
            Assert.Contains("(disabled)", app.Screen());
            DraveRel.Platform.Screen.Type(Localize.GetString("res_cand_cancellation_other_placeholder"), "Car broke down");
            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_rsvp_cancel_submit"));
            app.Screen();

            Assert.True(cancelled.Wait(5000) && cancelled.Result);
            Assert.True(app.Sent("POST", "/assignment/Candidates/42/ShiftConfirm", "\"reasonCode\":\"Other\",\"reasonText\":\"Car broke down\""));
        }

        // A shift cancelled from the RSVP tile leaves the stored shifts without its job order,
        // and with the others, the one under way included (DashboardData/Rsvp).
        [Fact]
        public void RsvpCancelKeepsTheShiftUnderWayStored()
        {
            ShowDashboard("Rsvp");
            app.Screen();
            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_rsvp_cant_make_it"));
            DraveRel.Platform.Screen.Tap("cell");
            DraveRel.Platform.Screen.Type(Localize.GetString("res_cand_cancellation_other_placeholder"), "Car broke down");
            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_rsvp_cancel_submit"));
            app.Screen();

            var stored = new Candidate.Data.CacheServiceAgent().ReadDataFromCache<System.Collections.Generic.List<MyShiftDetails>>("AssignmentData.json").Result;
            Assert.Equal(new[] { 7230 }, stored.Select(s => s.TimesheetId));
        }
    }
}
