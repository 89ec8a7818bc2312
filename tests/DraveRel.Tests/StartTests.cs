using System;
using System.IO;
using System.Linq;
using System.Threading;
using DraveRel.Candidate.Business;
using DraveRel.Core.DependencyServices;
using DraveRel.Helpers;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xunit;

namespace DraveRel.Tests
{
    // The program's start through App as the host starts it: the splash screen's routing for a
    // signed-out or signed-in user, a tapped notification and an opened link (answers in StartData/).
    [Collection(AppCollection.Name)]
    public class StartTests
    {
        readonly AppFixture app;

        public StartTests(AppFixture app)
        {
            this.app = app;
            app.UseData("StartData");
        }

        void SignedIn(bool signedIn)
        {
            // A new process: no page of an earlier start, no link or push left over (UseData).
            var account = DependencyService.Get<ISaveAccount>();
            if (signedIn)
            {
                Settings.applySettings("isAlreadyLoggedIn", "1");
                Settings.applySettings("candidateId", "42");
                Settings.applySettings("UniqueId", "device-42");
                account.SetValueForKeyAndAccountAsync("token-42", "ServerToken", "token").Wait();
            }
            else account.DeleteKeyAsync("ServerToken").Wait();
        }

        // Whether the back end gets a request that matches within 5 s (some are sent in the background).
        bool Sent(Func<Server.RequestRecord, bool> match)
        {
            for (var end = DateTime.Now.AddSeconds(5); DateTime.Now < end; Thread.Sleep(100))
                if (app.Requests.ToArray().Any(match)) return true;
            return false;
        }

        // The type of the page on screen once the app has settled.
        string Page(Func<Application> create)
        {
            app.Start(create);
            return app.Screen().Split('\n').First(l => !l.StartsWith("[") && !l.StartsWith(" ") && l != "under the dialog:").Split(' ')[0];
        }

        [Theory]
        [InlineData(false, "WelcomeScreen")]
        [InlineData(true, "ActiveCandidateDashboard")]
        public void LaunchRoutesBySignIn(bool signedIn, string page)
        {
            SignedIn(signedIn);
            Assert.Equal(page, Page(() => new App()));
            Assert.Contains(app.Requests, r => r.Method == "GET" && r.Path == "/Countries");
        }

        [Theory]
        [InlineData("Default", "ActiveCandidateDashboard")]
        [InlineData("NewJobOffers", "JobMatches")]
        [InlineData("CandidateLike", "JobMatches")]
        [InlineData("ReserveOffers", "JobMatches")]
        [InlineData("InterviewPassed", "JobMatches")]
        [InlineData("ShiftStartHours", "ActiveCandidateDashboard")]
        [InlineData("ShiftEnd", "MyShiftPage")]
        [InlineData("ChatUnreadMessage", "ChatList")]
        [InlineData("CandidateVerified", "ActiveCandidateDashboard")]
        [InlineData("InterviewFailed", "CandidateJobCompliance")]
        [InlineData("InterviewPending", "CandidateJobCompliance")]
        [InlineData("TakeBreakReminder", "EmploymentPaperwork")]
        [InlineData("SomethingNew", "ActiveCandidateDashboard")]
        public void NotificationTypeOpensItsPage(string type, string page)
        {
            SignedIn(true);
            Assert.Equal(page, Page(() => new App(type)));
        }

        [Theory]
        [InlineData(true, "default", "ActiveCandidateDashboard")]
        [InlineData(true, "profile", "CandidateProfilePage")]
        [InlineData(true, "joboffers", "JobMatches")]
        [InlineData(true, "jobmatches", "JobMatches")]
        [InlineData(true, "shifts", "MyShiftPage")]
        [InlineData(true, "chats", "ChatList")]
        [InlineData(true, "settings", "CandidateSettings")]
        [InlineData(true, "topjobs", "TopJobs")]
        [InlineData(true, "candidateunresponsive", "CandidateJobCompliance")]
        [InlineData(true, "payslip", "PaySlip")]
        [InlineData(true, "reward", "PaySlip")]
        [InlineData(true, "support", "SupportPage")]
        [InlineData(true, "somethingnew", "ActiveCandidateDashboard")]
        [InlineData(false, "pwdreset", "ChangePasswordWithLink")]
        [InlineData(false, "forgotpassword", "ResetPasswordDeepLink")]
        [InlineData(false, "candidateonboarding", "CandidateOnBoarding")]
        [InlineData(false, "workerwebregistration", "CandidateWebOnboarding")]
        [InlineData(false, "candidatereferralactionname", "WelcomeScreen")]
        [InlineData(false, "profile", "WelcomeScreen")]
        public void LinkSourceOpensItsPage(bool signedIn, string source, string page)
        {
            SignedIn(signedIn);
            const string url = "https://links.example/open?emailid=ann@example.org&token=t1&pageid=2&id=7&countryCode=US&candidateType=New";
            Assert.Equal(page, Page(() => { Host.Program.Link(source, url); return new App(source, url); }));
        }

        // A link whose page cannot load its data (StartData/LinkFails answers the job offers
        // with HTTP 500) falls back to the dashboard instead of staying on the splash screen.
        [Fact]
        public void LinkWhoseDataFailsToLoadOpensTheDashboard()
        {
            app.UseData("StartData/LinkFails");
            SignedIn(true);
            const string url = "https://links.example/open?pageid=2";
            Assert.Equal("ActiveCandidateDashboard", Page(() => { Host.Program.Link("joboffers", url); return new App("joboffers", url); }));
        }

        [Fact]
        public void SignedInStartRegistersTheDeviceForNotifications()
        {
            SignedIn(true);
            Settings.applySettings("deviceToken", "push-token-1");
            Page(() => new App());
            Assert.Contains(app.Requests, r => r.Path == "/notification/Notification/NotificationDeviceRegistration" && r.Body.Contains("push-token-1"));
        }

        // A registration the back end fails (StartData/RegisterFails answers it with HTTP 500) is
        // sent again on the next start.
        [Fact]
        public void FailedDeviceRegistrationIsSentAgainOnTheNextStart()
        {
            app.UseData("StartData/RegisterFails");
            SignedIn(true);
            Settings.applySettings("deviceToken", "push-token-2");
            Page(() => new App());
            Assert.True(Sent(r => r.Path == "/notification/Notification/NotificationDeviceRegistration" && r.Body.Contains("push-token-2")));
            app.UseData("StartData");
            SignedIn(true);
            Settings.applySettings("deviceToken", "push-token-2");
            Page(() => new App());
            Assert.True(Sent(r => r.Path == "/notification/Notification/NotificationDeviceRegistration" && r.Body.Contains("push-token-2")));
        }

        [Fact]
        public void ExpiredSessionSignsOutToTheWelcomeScreenWithAnAlert()
        {
            SignedIn(true);
            Assert.Equal("ActiveCandidateDashboard", Page(() => new App()));
            app.Ui(() => MessagingCenter.Send("", "TokenExpired"));
            var screen = app.Screen();
            Assert.StartsWith("[alert]", screen);
            Assert.Contains("\nWelcomeScreen", screen);
            Assert.NotEqual("1", Settings.getSettings("isAlreadyLoggedIn"));
        }

        [Fact]
        public void ResumeRefreshesTheDashboardFromTheServer()
        {
            SignedIn(true);
            Page(() => new App());
            var before = app.Requests.Count;
            app.Ui(() => App.ReloadDashboard());
            System.Threading.Thread.Sleep(6000);
            app.Screen();
            Assert.True(app.Requests.Count > before);
        }

        [Theory]
        [InlineData(AppLogLevel.Error, true)]
        [InlineData(AppLogLevel.Debug, false)]
        public void LogsAboveDebugAreUploaded(AppLogLevel level, bool uploaded)
        {
            SignedIn(false);
            Page(() => new App());
            DraveRel.Core.Logger.Log("StartTests", "level " + level, level);
            app.Screen();
            Assert.Equal(uploaded, app.Requests.Any(r => r.Method == "PUT" && r.Path.EndsWith("ClientLogging") && r.Body.Contains("level " + level)));
        }

        // The start fetches the country list first, then reaches the profile service at the
        // address the list gives for the US ("{server}profile/") to preload the country data and
        // the candidate's profile.
        [Fact]
        public void StartPreloadsFromTheCountrysServices()
        {
            SignedIn(true);
            Page(() => new App());
            // Both are sent in the background: wait for them, then check the order.
            Sent(r => r.Path == "/profile/Masters/Countries");
            Sent(r => r.Path == "/profile/Candidates/42/ProfileDetails/");
            var paths = app.Requests.ToArray().Select(r => r.Method + " " + r.Path).ToList();
            var countries = paths.IndexOf("GET /Countries");
            Assert.True(countries >= 0);
            Assert.True(paths.IndexOf("GET /profile/Masters/Countries") > countries);
            Assert.True(paths.IndexOf("GET /profile/Candidates/42/ProfileDetails/") > countries);
        }

        // A job-offer notification is recorded as an analytics event, which the job matches
        // page's next event sends to the analytics service.
        [Fact]
        public void JobOfferNotificationIsSentToAnalytics()
        {
            SignedIn(true);
            Assert.Equal("JobMatches", Page(() => new App("NewJobOffers")));
            Assert.True(Sent(r => r.Method == "POST" && r.Path == "/job/analytics" && r.Body.Contains("Job matches notification")));
        }

        // Viewed offers are reported only once some were viewed.
        [Fact]
        public void ViewedOffersAreReportedOnlyOnceSomeWereViewed()
        {
            SignedIn(true);
            Page(() => new App());
            App.UpdateStatusOfViewedJobOffer();
            Assert.False(Sent(r => r.Path == "/job/42/viewedOffers"));

            JobOfferService.Instance().UpdateViewedOffersList(12, DateTimeOffset.Now);
            App.UpdateStatusOfViewedJobOffer();
            Assert.True(Sent(r => r.Method == "POST" && r.Path == "/job/42/viewedOffers" && r.Body.Contains("\"offerId\":12")));
        }

        // A signed-in start syncs the device's location permission (granted here) to the
        // candidate's settings.
        [Fact]
        public void SignedInStartSyncsTheLocationPermission()
        {
            SignedIn(true);
            Page(() => new App());
            Assert.True(Sent(r => r.Method == "PUT" && r.Path == "/profile/Candidates/42/Settings"
                && r.Body.Contains("\"preferenceKey\":\"GeoLocationAllowed\",\"preferenceValue\":\"1\"")));
        }

        // The profile photo's upload fails while the new candidate is asked about
        // notifications at the end of sign-up (UploadPhoto as AddRole opens it); the dashboard,
        // once shown, tells of the failure (StartData answers every document upload with HTTP 500).
        [Fact]
        public void FailedPhotoUploadIsToldOnTheDashboard()
        {
            SignedIn(false);
            Page(() => new App());
            Plugin.Media.MediaImplementation.FilePath = Path.Combine(AppContext.BaseDirectory, "ProfileData", "photo.jpg");
            Device.Notifications.Enabled = false;
            try
            {
                var page = app.Ui(() => new Candidate.UI.Profile.Views.UploadPhoto(EventFlow.Registration, null));
                app.Ui(() => Application.Current.MainPage.Navigation.PushAsync(page));
                app.Screen();
                DraveRel.Platform.Screen.Tap("button#1"); // the bare button over the photo
                DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_profilephoto_chooseBtn"));
                app.Screen();
                DraveRel.Platform.Screen.Tap("uit_cand_profile_uploadPhoto_submitBtn");
                Assert.StartsWith("NotificationOptIn", app.Screen());
                Assert.True(Sent(r => r.Method == "POST" && r.Path == "/profile/Candidates/0/Document/"));
                // The failure is announced 250 ms after the upload fails.
                for (var end = DateTime.Now.AddSeconds(5); !ProfileService.Instance().shouldShowPromtForProfileUploadFail && DateTime.Now < end;)
                    Thread.Sleep(100);
                DraveRel.Platform.Screen.Tap("cd_Notification_opt_in_btn");
                var screen = app.Screen();
                Assert.StartsWith("[alert]", screen);
                Assert.Contains(Localize.GetString("res_cand_photo_upload_failed"), screen);
                Assert.Contains("\nActiveCandidateDashboard", screen);
            }
            finally
            {
                Device.Notifications.Enabled = true;
                Plugin.Media.MediaImplementation.FilePath = null;
            }
        }
    }
}
