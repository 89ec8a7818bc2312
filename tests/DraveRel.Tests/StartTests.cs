using System;
using System.Linq;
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

        [Fact]
        public void SignedInStartRegistersTheDeviceForNotifications()
        {
            SignedIn(true);
            Settings.applySettings("deviceToken", "push-token-1");
            Page(() => new App());
            Assert.Contains(app.Requests, r => r.Path == "/notification/Notification/NotificationDeviceRegistration" && r.Body.Contains("push-token-1"));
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
    }
}
