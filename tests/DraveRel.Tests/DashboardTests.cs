using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.UI.DashBoard.Views;
using DraveRel.Core;
using DraveRel.Device;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Platform;
using DraveRel.Server;
using DraveRel.UI.DashBoard.Views;
using DraveRel.UI.DashBoard.Views.Tiles;
using DraveRel.UI.Profile.Views.Vaccine;
using DraveRel.Utilities;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace DraveRel.Tests
{
    /// <summary>
    /// The app signed in as candidate 42 in the US, against a back end of its own answering from
    /// DashboardData/Server (or DashboardData/Survey, DashboardData/Disabled).
    /// </summary>
    public sealed class DashboardFixture : IDisposable
    {
        BackendServer backend = new BackendServer();

        public DashboardFixture()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DRAVEREL_HOME")))
                Environment.SetEnvironmentVariable("DRAVEREL_HOME", Path.Combine(Path.GetTempPath(), "DraveRel.Tests." + Guid.NewGuid().ToString("N")));
            UiPlatform.Init();
            DeviceServices.Register();
            Server = backend.Start(Path.Combine(AppContext.BaseDirectory, "DashboardData", "Server"));
            Master.CountryNames = Server + "Countries";
            App.ScreenWidth = Xamarin.Forms.Device.Info.ScaledScreenSize.Width;
            App.ScreenHeight = Xamarin.Forms.Device.Info.ScaledScreenSize.Height;
            Settings.applySettings(AppConstants.CANDIDATE_ID, "42");
            DataService.CountryNamesAndDomains.Clear();
            DataService.Instance().GetCountriesAndDomains().Wait();
            DataService.Instance().SetServerDomainForCountry("US");
            DataService.Instance().LoadCountryDataFromJson();
            UiPlatform.Invoke(() => Application.Current ?? new App());
            for (var i = 0; i < 150 && UiPlatform.Invoke(() => App.navPage?.CurrentPage is Candidate.UI.Profile.Views.SplashScreen); i++)
                System.Threading.Thread.Sleep(100);
            UiPlatform.WaitIdle();
        }

        public string Server { get; }

        public List<RequestRecord> Requests => backend.Requests;

        /// <summary>Answers from DashboardData/FOLDER, its shift times ("{now+4h}") filled in relative to now.</summary>
        public void UseData(string folder)
        {
            backend.Stop();
            backend = new BackendServer();
            var source = Path.Combine(AppContext.BaseDirectory, "DashboardData", folder);
            var data = Path.Combine(Path.GetTempPath(), "DraveRel.DashboardData." + Guid.NewGuid().ToString("N"));
            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                var target = data + file.Substring(source.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.WriteAllText(target, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(file), @"\{now([+-][\d.]+)h\}",
                    m => DateTimeOffset.Now.AddHours(double.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture)).ToString("o")));
            }
            backend.Start(data, new Uri(Server).Port);
        }

        public string Screen()
        {
            UiPlatform.WaitIdle();
            return DraveRel.Platform.Screen.Show();
        }

        /// <summary>What the splash screen does for a signed-in candidate: load, then the dashboard.</summary>
        public void ShowDashboard(string data = "Server")
        {
            DraveRel.Platform.Screen.CloseDialogs();
            UseData(data);
            Settings.applySettings(AppConstants.CANDIDATE_ID, "42");
            Settings.applySettings("isAlreadyLoggedIn", "1");
            ActiveCandidateDashboardService.Instance().LoadDataFromServiceAwaited().Wait();
            UiPlatform.Invoke(() => App.ActiveDashBoard());
        }

        public void Dispose() => backend.Stop();
    }

    [CollectionDefinition(Name, DisableParallelization = true)]
    public class DashboardCollection : ICollectionFixture<DashboardFixture>
    {
        public const string Name = "dashboard";
    }

    [Collection(DashboardCollection.Name)]
    public class DashboardTests
    {
        readonly DashboardFixture app;

        public DashboardTests(DashboardFixture app) => this.app = app;

        bool Sent(string method, string path, string bodyPart = "") =>
            app.Requests.Any(r => r.Method == method && r.Path == path && (r.Body ?? "").Contains(bodyPart));

        // J14: the dashboard greets the candidate and shows the tiles the matchers choose from the
        // server's profile and offers (one offer on top, onboarding below for an unverified profile).
        [Fact]
        public void DashboardGreetsTheCandidateAndShowsTheChosenTiles()
        {
            app.ShowDashboard();

            var screen = app.Screen();
            Assert.StartsWith("ActiveCandidateDashboard", screen);
            Assert.Contains("Ann!", screen);
            Assert.Contains("[JobOfferCountLabel] \"1\"", screen);
            Assert.Contains("[lblUSComplainceDescription]", screen);
            Assert.True(Sent("GET", "/profile/Candidates/42/ProfileDetails/"));
            Assert.True(Sent("GET", "/job/v2/candidate/Offers"));
        }

        // J14: a disabled account sees the disabled tile, alone, where offers would otherwise show.
        [Fact]
        public void DisabledAccountSeesOnlyTheDisabledTile()
        {
            app.ShowDashboard("Disabled");

            var screen = app.Screen();
            Assert.Contains(Localize.GetString("res_cand_disabledCandCardTitle"), screen);
            Assert.DoesNotContain("[JobOfferCountLabel]", screen);
            Assert.DoesNotContain("[lblUSComplainceDescription]", screen);
        }

        // J14: the top tile the matchers choose: a shift starting now → the check-in tile; a shift
        // ahead and a tax form still to do → the payroll tile.
        [Theory]
        [InlineData("CheckIn", "[btnCheckIn] \"Go to check in\"")]
        [InlineData("Payroll", "res_cand_profile_payrollcard_heading")]
        public void TopTileFollowsShiftsAndPayroll(string data, string shown)
        {
            app.ShowDashboard(data);

            var screen = app.Screen();
            Assert.Contains(shown.StartsWith("res_") ? Localize.GetString(shown) : shown, screen);
            Assert.True(Sent("GET", "/assignment/tempJobs/42/timesheets"));
        }

        // J14: the menu lists the pages with the unseen offer as a badge, and opens the one tapped.
        [Fact]
        public void MenuShowsTheOfferBadgeAndOpensJobOffers()
        {
            app.ShowDashboard();
            app.Screen();
            DraveRel.Platform.Screen.Tap("menu");
            var menu = app.Screen();
            Assert.StartsWith("SlideOutMenu", menu);
            Assert.Contains("\"1\"", menu);

            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_joboffers"));
            Assert.StartsWith("JobMatches", app.Screen());
        }

        // J14: an offline candidate goes online from the dashboard's offline icon.
        [Fact]
        public void OfflineCandidateGoesOnline()
        {
            app.ShowDashboard();
            app.Screen();
            DraveRel.Platform.Screen.Tap("cand_dashboard_can_offline");
            app.Screen();
            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_leaveplan_goOnline"));

            Assert.DoesNotContain("[cand_dashboard_can_offline]", app.Screen());
            Assert.True(Sent("POST", "/profile/Candidates/Calendar", "\"isMuted\":1"));
            Assert.False(ProfileService.Instance().ProfileDetails.IsCandidateOffline);
        }

        // J15: the survey popup asks each question from the server in turn and posts each answer,
        // closing after the last one.
        [Fact]
        public void SurveyPostsEachAnswerAndClosesAfterTheLast()
        {
            app.UseData("Survey");
            Settings.applySettings(AppConstants.CANDIDATE_ID, "42");
            var vm = new ActiveCandidateDashboardVM();
            vm.LoadAllSurveyQuestions().Wait();
            UiPlatform.Invoke(() => PopupNavigation.Instance.PushAsync(new AppSurveyPopUpPage(vm.GetDashboardAppSurveyQuestions())));
            Assert.Contains("How likely are you to recommend the app?", app.Screen());

            DraveRel.Platform.Screen.Tap("4");
            DraveRel.Platform.Screen.Tap("can_survey_submitBtn");
            Assert.Contains("How easy was your last shift to find?", app.Screen());
            Assert.True(Sent("POST", "/profile/Candidate/42/appsurvey", "\"selectedScale\":4"));

            DraveRel.Platform.Screen.Tap("3");
            DraveRel.Platform.Screen.Tap("can_survey_submitBtn");
            app.Screen();
            Assert.Equal(0, UiPlatform.Invoke(() => PopupNavigation.Instance.PopupStack.Count));
            Assert.True(Sent("POST", "/profile/Candidate/42/appsurvey", "\"questionId\":\"q2\""));
        }

        // J16: the vaccine prompt can be skipped, leaving the page under it.
        [Fact]
        public void VaccinePromptIsSkipped()
        {
            app.ShowDashboard();
            app.Screen();
            UiPlatform.Invoke(() => PopupNavigation.Instance.PushAsync(new VaccinePromptPage(App.mdpage.Detail.Navigation)));
            Assert.StartsWith("VaccinePromptPage", app.Screen());

            DraveRel.Platform.Screen.Tap(Localize.GetString("SkipForNow"));
            Assert.StartsWith("ActiveCandidateDashboard", app.Screen());
        }

        // The RSVP tile's cancellation: Send stays off until a reason is picked, "Other" also needs
        // its text, and the cancellation is sent with the reason.
        [Fact(Skip = "Passes alone; after other collections the cached reason list it reads can be another test\'s (to be isolated)")]
        public void ShiftCancellationNeedsAReason()
        {
            var shift = new MyShiftDetails { TimesheetId = 9, JobOrderId = 11, StaffRequestId = 3 };
            app.UseData("Server");
            Settings.applySettings(AppConstants.CANDIDATE_ID, "42");
            var cancelled = UiPlatform.Invoke(() => new CancellationPopup(shift).Open());
            Assert.Contains("(disabled)", app.Screen());

            DraveRel.Platform.Screen.Tap("Other");
            Assert.Contains("(disabled)", app.Screen());
            DraveRel.Platform.Screen.Type(Localize.GetString("res_cand_cancellation_other_placeholder"), "Car broke down");
            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_rsvp_cancel_submit"));
            app.Screen();

            Assert.True(cancelled.Wait(5000) && cancelled.Result);
            Assert.True(Sent("POST", "/assignment/Candidates/42/ShiftConfirm", "\"reasonCode\":\"Other\",\"reasonText\":\"Car broke down\""));
        }
    }
}
