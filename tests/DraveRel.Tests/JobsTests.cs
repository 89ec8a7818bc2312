using System;
using System.Linq;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.UI.JobOffers.Views;
using DraveRel.UI.JobOffers.Views;
using DraveRel.UI.Profile.Views.SkillAssessment;
using DraveRel.Core;
using DraveRel.Helpers;
using DraveRel.Platform;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xunit;

namespace DraveRel.Tests
{
    // The app signed in as candidate 42 in the US, against JobsData/Server: the job offers,
    // compliance and interview pages.
    [Collection(AppCollection.Name)]
    public class JobsTests
    {
        readonly AppFixture app;

        public JobsTests(AppFixture app)
        {
            this.app = app;
            app.UseData("JobsData/Server");
            Settings.applySettings(AppConstants.CANDIDATE_ID, "42");
        }

        void ShowJobMatches()
        {
            Settings.applySettings("isAlreadyLoggedIn", "1");
            ActiveCandidateDashboardService.Instance().LoadDataFromServiceAwaited().Wait();
            ProfileService.Instance().GetMasterDataFromServer(true).Wait();
            app.OpenFromMenu(typeof(JobMatches));
        }

        static int Count(string text, string part) => text.Split(part).Length - 1;

        // J32: the offers list shows the server's gig; booking it asks to confirm, books it and
        // says so, and the list reloaded after the booking shows each offer once.
        [Fact]
        public void OfferIsBookedFromTheConfirmPopup()
        {
            ShowJobMatches();
            var list = app.Screen();
            Assert.Contains("Mon, Dec 14  9:00 AM - 5:00 PM", list);

            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_jobmatches_bookgig_text"));
            Assert.StartsWith("JobConfirmPopup", app.Screen());
            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_jobmatches_bookgig_text"));

            var booked = app.Screen();
            Assert.Contains("[alert] \"" + Localize.GetString("res_cand_jobmatches_confirmed_job_msg_header") + "\"", booked);
            Assert.True(app.Sent("POST", "/job/12/book"));
            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_jobmatches_confirmed_job_msg_ok"));
            Assert.Equal(1, Count(app.Screen(), "group \"MONDAY, DECEMBER 14, 2026\""));
        }

        // J32: passing an offer shows the server's reasons and sends the one picked.
        [Fact]
        public void OfferIsPassedWithAReason()
        {
            ShowJobMatches();
            app.Screen();
            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_jobmatches_pass_text"));
            Assert.Contains("Too far away", app.Screen());

            DraveRel.Platform.Screen.Tap("Too far away");
            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_jobmatches_pass_submit_text"));
            Assert.Contains(Localize.GetString("res_cand_jobmatches_bookgig_text"), app.Screen());
            Assert.True(app.Sent("POST", "/job/12/pass", "\"code\":\"TooFar\""));
        }

        // J34: the compliance checklist lists the server's pending tags and opens each tag's step:
        // the I-9 paperwork opens its consent form; an approved tag is not listed.
        [Fact]
        public void ComplianceChecklistOpensTheConsentFormOfAPendingTag()
        {
            app.UseData("JobsData/Compliance");
            Settings.applySettings(AppConstants.CANDIDATE_ID, "42");
            app.OpenFromMenu(typeof(CandidateJobCompliance), EventFlow.CandidateDashboard);
            Assert.StartsWith("CandidateJobCompliance", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Masters/tagdefinitions"));
            Assert.True(app.Sent("GET", "/profile/Candidates/42/candidatetags"));
            Assert.Throws<InvalidOperationException>(() => DraveRel.Platform.Screen.Tap("Resume"));

            DraveRel.Platform.Screen.Tap("Employment paperwork");
            Assert.StartsWith("ConsentForm", app.Screen());
        }

        // J41: the skill interview asks the server's questions in turn, Next turning to Submit on
        // the last, and submits every answer before showing the thank-you page.
        [Fact]
        public void SkillInterviewSubmitsEveryAnswer()
        {
            app.Open(() => new QuestionnaireStart("t-int", "s1"));
            app.Screen();
            DraveRel.Platform.Screen.Tap(Localize.GetString("can_preQuestionnaire_start_buttonText"));
            Assert.Contains("Have you worked as a server before?", app.Screen());

            DraveRel.Platform.Screen.Tap("Yes");
            DraveRel.Platform.Screen.Tap("cand_interviewQuestion_answer_nextbtn");
            var last = app.Screen();
            Assert.Contains("Which shifts can you work?", last);
            Assert.Contains("[cand_interviewQuestion_answer_nextbtn] \"" + Localize.GetString("res_cd_jobcontract_Submitbtn") + "\"", last);

            DraveRel.Platform.Screen.Tap("Nights");
            DraveRel.Platform.Screen.Tap("cand_interviewQuestion_answer_nextbtn");
            Assert.StartsWith("QuestionnaireSubmitted", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidates/42/submitinterview", "\"questionId\":\"q1\",\"question\":\"Have you worked as a server before?\",\"preferredAnswers\":[\"Yes\"]"));
            Assert.True(app.Sent("POST", "/profile/Candidates/42/submitinterview", "\"preferredAnswers\":[\"Nights\"]"));
        }

        // J42: the interview call is scheduled on a working day at a free slot of the server's
        // working hours; Schedule stays off until a time is picked, and the date is sent.
        [Fact]
        public void InterviewCallIsScheduled()
        {
            ProfileService.Instance().LoadHolidays(DateTimeOffset.Now, DateTimeOffset.Now.AddDays(30)).Wait();
            app.Open(() => new ScheduleInterviewPage());
            var day = DateTime.Now.Date.AddDays(1);
            while (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday) day = day.AddDays(1);
            var screen = app.Screen();
            Assert.Contains("[uit_candidate_scheduleInterview_Submit] \"" + Localize.GetString("res_can_scheduleinterview_headtxt") + "\" (disabled)", screen);
            Assert.DoesNotContain("Saturday", screen);

            DraveRel.Platform.Screen.Tap("10:00 AM");
            DraveRel.Platform.Screen.Tap("uit_candidate_scheduleInterview_Submit");
            Assert.StartsWith("QuestionnaireAllSetStepper", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidate/42/scheduleinterview", day.ToString("yyyy-MM-dd") + "T10:00:00"));
        }
    }
}
