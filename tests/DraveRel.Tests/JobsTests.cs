using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.UI.Profile.Views;
using DraveRel.Candidate.UI.JobOffers.Views;
using DraveRel.UI.JobOffers.Views;
using DraveRel.UI.Resources;
using DraveRel.UI.Profile.Views;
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

        // The offers list shows the server's gig; booking it asks to confirm, books it and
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

        // Passing an offer shows the server's reasons and sends the one picked.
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

        // The waitlist puts the offer the server holds reserved under the reserved header;
        // reserving the other joins it there, counted "2 of 3"; releasing one counts "1 of 3" again.
        [Fact]
        public void WaitlistOffersAreReservedAndReleased()
        {
            app.UseData("JobsData/Waitlist");
            Settings.applySettings(AppConstants.CANDIDATE_ID, "42");
            ShowJobMatches();
            DraveRel.Platform.Screen.Tap("waitlistjobButton");
            string Header(int n) => "group \"" + string.Format(Localize.GetString("res_cand_jobmatches_waitlist_reserveditems_header_text"), n, 3) + "\"";
            Assert.Contains(Header(1), app.Screen());

            DraveRel.Platform.Screen.Tap("$15.25");
            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_jobmatches_reserve_btn_text"));
            app.Screen();
            DraveRel.Platform.Screen.Tap("Ok");
            var reserved = app.Screen();
            Assert.Contains(Header(2), reserved);
            Assert.Equal(2, Count(reserved.Substring(reserved.IndexOf(Header(2))), "item \""));
            Assert.True(app.Sent("POST", "/job/33/reserve"));

            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_jobmatches_release_btn_text"));
            app.Screen();
            DraveRel.Platform.Screen.Tap("Confirm");
            Assert.Contains(Header(1), app.Screen());
            Assert.Equal(2, app.Requests.Count(r => r.Path.EndsWith("/reserve")));
        }

        // The upload sheet of a certificate that already has a document, left by Cancel, or a
        // gallery left without a picture, keeps that document in the profile.
        [Fact]
        public void CancelledCertificateUploadKeepsTheDocument()
        {
            app.UseData("JobsData/Certs");
            Settings.applySettings(AppConstants.CANDIDATE_ID, "42");
            ShowJobMatches();
            DraveRel.Platform.Screen.Tap("waitlistjobButton");
            app.Screen();
            DraveRel.Platform.Screen.Tap("$15.25");
            app.Screen();
            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_jobmatches_upload_you_certs"));
            app.Screen();
            DraveRel.Platform.Screen.Tap("Food Handler");
            app.Screen();
            DraveRel.Platform.Screen.Tap("UploadLabel");
            app.Screen();
            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_profilephoto_cancelBtn"));
            app.Screen();
            Plugin.Media.MediaImplementation.FilePath = null;
            DraveRel.Platform.Screen.Tap("UploadLabel");
            app.Screen();
            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_profilephoto_chooseBtn"));
            app.Screen();
            var document = ProfileService.Instance().ProfileDetails.profileDocumentsUrlList.First(d => d.DocumentName == "Food Handler");
            Assert.Equal("https://docs.example.org/foodhandler.pdf", document.Url);
        }

        // An offer card opened is reported as viewed with the viewed offers.
        [Fact]
        public void OpenedOfferIsReportedAsViewed()
        {
            ShowJobMatches();
            app.Screen();
            DraveRel.Platform.Screen.Tap("Server");
            app.Screen();

            App.UpdateStatusOfViewedJobOffer();
            for (var end = DateTime.Now.AddSeconds(5); !app.Sent("POST", "/job/42/viewedOffers") && DateTime.Now < end; System.Threading.Thread.Sleep(100)) { }
            Assert.True(app.Sent("POST", "/job/42/viewedOffers", "\"offerId\":12"));
        }

        // (legacy): applying with documents walks the pending ones, photo then CV, each sent
        // as it is saved; with no offer selected anywhere the application itself is never sent.
        [Fact]
        public void ApplyWithDocumentsUploadsThePhotoThenTheCv()
        {
            Plugin.Media.MediaImplementation.FilePath = Path.Combine(AppContext.BaseDirectory, "ProfileData", "photo.jpg");
            var pending = new List<ApplicableTagModel> { new ApplicableTagModel { TagID = "t-photo", TagType = WorkFlowStepType.ProfilePhoto, Tapped = true }, new ApplicableTagModel { TagID = "t-cv", TagType = WorkFlowStepType.CV } };
            UploadPhoto page = null;
            app.Open(() => page = new UploadPhoto(EventFlow.JobApply, pending));
            app.Screen();
            app.Ui(() => _ = page.ChooseOption());
            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_profilephoto_chooseBtn"));
            app.Screen();
            DraveRel.Platform.Screen.Tap("uit_cand_profile_uploadPhoto_submitBtn");
            Assert.StartsWith("UploadCV", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidates/42/Document/", "\"documentType\":\"ProfilePhoto\""));

            DraveRel.Platform.Screen.Tap("can_profile_uploadCV_uploadButton");
            app.Screen();
            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_profilephoto_chooseBtn"));
            app.Screen();
            DraveRel.Platform.Screen.Tap("cand_profile_uploadCV_submitBtn");
            Assert.StartsWith("UploadCV", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidates/42/Document/", "\"documentType\":\"Resume\""));
            Assert.DoesNotContain(app.Requests, r => r.Path.EndsWith("/Apply"));
        }

        void ShowCompliance(string data = "JobsData/Compliance")
        {
            app.UseData(data);
            Settings.applySettings(AppConstants.CANDIDATE_ID, "42");
            DataService.Instance().GetAllCompliances(true).Wait();
            app.OpenFromMenu(typeof(CandidateJobCompliance), EventFlow.CandidateDashboard);
            app.Screen();
        }

        // The compliance checklist lists the server's pending tags and opens each tag's step:
        // the I-9 paperwork opens its consent form, which returns to the checklist once its last
        // agreement is signed; an approved tag is not listed. Its requirements page closes by its own
        // bar's button.
        [Fact]
        public void ComplianceChecklistOpensTheConsentFormOfAPendingTag()
        {
            ShowCompliance();
            Assert.StartsWith("CandidateJobCompliance", app.Screen());
            Assert.True(app.Sent("GET", "/profile/Candidates/42/candidatetags"));
            Assert.Throws<InvalidOperationException>(() => DraveRel.Platform.Screen.Tap("Resume"));
            DraveRel.Platform.Screen.Tap("can_CandidateJobCompliance_InfoDetail");
            Assert.StartsWith("ComplianceRequirements", app.Screen());
            DraveRel.Platform.Screen.Tap("button#1");
            Assert.StartsWith("CandidateJobCompliance", app.Screen());

            DraveRel.Platform.Screen.Tap("Employment paperwork");
            Assert.StartsWith("ConsentForm", app.Screen());
            DraveRel.Platform.Screen.Type("entry_ESignature", "Ann Lee");
            DraveRel.Platform.Screen.Tap("can_concent_form_next_btn");
            Assert.StartsWith("CandidateJobCompliance", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidate/42/tags", "\"StepId\":\"a1\",\"Status\":6"));
        }

        // The checklist's photo row (opened from the dashboard) uploads the photo picked and
        // returns to the checklist.
        [Fact]
        public void ChecklistPhotoRowUploadsThePhoto()
        {
            Plugin.Media.MediaImplementation.FilePath = Path.Combine(AppContext.BaseDirectory, "ProfileData", "photo.jpg");
            ShowCompliance();
            DraveRel.Platform.Screen.Tap("Headshot photo");
            app.Screen();
            DraveRel.Platform.Screen.Tap("button#1");
            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_profilephoto_chooseBtn"));
            app.Screen();
            DraveRel.Platform.Screen.Tap("uit_cand_profile_uploadPhoto_submitBtn");
            Assert.StartsWith("CandidateJobCompliance", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidates/42/Document/", "\"documentType\":\"ProfilePhoto\""));
        }

        // A background check not yet started shows the tutorial, whose action opens the
        // background check consent at the candidate's first open step.
        [Fact]
        public void BackgroundCheckTutorialOpensTheConsentForm()
        {
            ShowCompliance();
            DraveRel.Platform.Screen.Tap("Background check");
            Assert.Contains(Localize.GetString("res_cand_background_check_not_submitted_title"), app.Screen());

            DraveRel.Platform.Screen.Tap(Localize.GetString("res_cand_background_check_not_submitted_cta"));
            var consent = app.Screen();
            Assert.StartsWith("ConsentForm", consent);
            Assert.Contains(Localize.GetString("res_can_consent_form_disclosure_labe"), consent);
        }

        // The tutorial opens too where the server defines no E-Verify tag.
        [Fact]
        public void BackgroundCheckTutorialOpensWithoutAnEverifyTag()
        {
            ShowCompliance("JobsData/NoEverify");
            DraveRel.Platform.Screen.Tap("Background check");
            Assert.Contains(Localize.GetString("res_cand_background_check_not_submitted_title"), app.Screen());
        }

        // The processing view of the meet-your-friend step names that step on its button.
        [Fact]
        public void ProcessingViewOfTheMeetFriendStepShowsTheMeetFriendCaption()
        {
            var view = app.Ui(() => new DraveRel.UI.JobOffers.Views.BackgroundCheckTutorial.ProcessingView(WorkFlowStepType.MeetFriend));
            Assert.Equal(Localize.GetString("res_cand_background_check_processing_meet_your_friend"), view.ActionButtonText);
        }

        // The background check consent is signed on its authorization step with the
        // candidate's name as e-signature, then submitted with the SSN and that signature; the app
        // says it started.
        [Fact]
        public void BackgroundCheckConsentIsSignedAndSubmitted()
        {
            ShowCompliance();
            ProfileService.Instance().GetProfileDetails().Wait();
            app.Open(() => new ConsentForm("t-bg", TagTypes.BackgroundCheck, (CandidateComplianceVerificationFlow)(int)TagTypes.BackgroundCheck, WorkFlowStepType.FCRAFormAuthorization));
            Assert.Contains("[entry_ESignature] \"Ann Lee\"", app.Screen());

            DraveRel.Platform.Screen.Tap("can_concent_form_next_btn");
            Assert.Contains("[cand_joboffer_complianceform_lastNameEntry] \"Lee\"", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidate/42/tags", "\"StepId\":\"s3\",\"Status\":17"));
            Assert.True(app.Sent("POST", "/profile/Candidate/42/tags", "{\"key\":\"ESignature\",\"value\":\"Ann Lee\"}"));

            DraveRel.Platform.Screen.Type("cand_joboffer_complianceform_ssnEntry", "123-45-6789");
            DraveRel.Platform.Screen.Tap("can_concent_form_next_btn");
            Assert.Contains("[alert] \"" + Localize.GetString("res_cand_compliance_checkr_initiated_alert_header") + "\"", app.Screen());
            DraveRel.Platform.Screen.Tap(Localize.GetString("res_can_ok"));
            Assert.StartsWith("CandidateJobCompliance", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidates/42/backgroundcheck", "\"TagDefinitionId\":[\"t-bg\"],\"MiddleName\":null,\"Ssn\":\"123-45-6789\",\"Signature\":\"Ann Lee\""));
        }

        // Rules: the background check is not submitted with an SSN missing or malformed; the
        // form says which.
        [Fact]
        public void BackgroundCheckIsNotSubmittedWithoutAValidSsn()
        {
            ShowCompliance();
            ProfileService.Instance().GetProfileDetails().Wait();
            app.Open(() => new ConsentForm("t-bg", TagTypes.BackgroundCheck, (CandidateComplianceVerificationFlow)(int)TagTypes.BackgroundCheck, WorkFlowStepType.FCRAFormSubmission));
            app.Screen();
            DraveRel.Platform.Screen.Tap("can_concent_form_next_btn");
            Assert.Contains("[cand_joboffer_complianceform_compliance_errorlabel] \"" + Localize.GetString("res_cand_compliance_ssn_missing") + "\"", app.Screen());

            DraveRel.Platform.Screen.Type("cand_joboffer_complianceform_ssnEntry", "123456789");
            DraveRel.Platform.Screen.Tap("can_concent_form_next_btn");
            Assert.Contains("[cand_joboffer_complianceform_compliance_errorlabel] \"" + Localize.GetString("res_cand_SSN") + "\"", app.Screen());
            Assert.False(app.Sent("POST", "/profile/Candidates/42/backgroundcheck"));
        }

        // The I-9 E-Verify step is marked verified by its "got it" button, back to the checklist.
        [Fact]
        public void I9EVerifyStepIsMarkedVerified()
        {
            ShowCompliance();
            ProfileService.Instance().GetProfileDetails().Wait();
            app.Open(() => new ConsentForm("t-i9", TagTypes.ADPI9, CandidateComplianceVerificationFlow.CanVerifyI9, WorkFlowStepType.CodeOfConduct));
            app.Screen();
            DraveRel.Platform.Screen.Tap("can_concent_form_next_btn");
            Assert.StartsWith("CandidateJobCompliance", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidate/42/tags", "\"StepId\":\"a1\",\"Status\":16"));
        }

        // (nothing opens it yet): the driving record check shows its three documents in turn,
        // the e-signature prefilled from the profile, then the driver's details; the licence is
        // checked with the server and the record request sent.
        [Fact]
        public void DrivingRecordCheckIsSubmitted()
        {
            app.UseData("JobsData/Compliance");
            Settings.applySettings(AppConstants.CANDIDATE_ID, "42");
            ProfileService.Instance().GetProfileDetails().Wait();
            App.HasRunVaccineInfoCheck = true; // the verified candidate was asked for the vaccine earlier in the session
            Dictionary<string, string> Doc(string name) => new Dictionary<string, string> { { name, "https://docs.example.org/" + name + ".pdf" } };
            app.Open(() => new ContentPage());
            app.Ui(() => Application.Current.MainPage.Navigation.PushAsync(new DrivingRecordDisclosurePage(Application.Current.MainPage.Navigation,
                Doc("disclosure"), Doc("investigative"), Doc("authorization"), new Guid("00000000-0000-0000-0000-0000000000a1"))));
            Assert.Contains("web \"https://docs.example.org/disclosure.pdf\"", app.Screen());
            DraveRel.Platform.Screen.Tap("Next");
            app.Screen();
            DraveRel.Platform.Screen.Tap("Next");
            Assert.Contains("[signature] \"Ann Lee\"", app.Screen());

            DraveRel.Platform.Screen.Tap("Submit");
            app.Screen();
            DraveRel.Platform.Screen.Type(ResourceLoader.GetString("SsnEntryPlaceholder"), "123-45-6789");
            DraveRel.Platform.Screen.Pick("picker#1", "1990-02-03");
            DraveRel.Platform.Screen.Type("entry#5", "A1234567");
            DraveRel.Platform.Screen.Pick("picker#2", "NY");
            DraveRel.Platform.Screen.Type("entry#2", "");
            DraveRel.Platform.Screen.Tap("Submit");
            Assert.Contains("[alert] \"" + ResourceLoader.GetString("SubmittedSuccessfully") + "\"", app.Screen());
            DraveRel.Platform.Screen.Tap(ResourceLoader.GetString("Ok"));
            Assert.StartsWith("ActiveCandidateDashboard", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidates/42/DriversLicense/Validate", "{\"driversLicenseNumber\":\"A1234567\",\"stateOfIssuance\":\"NY\"}"));
            Assert.True(app.Sent("POST", "/profile/Candidates/42/Mvr", "\"signature\":\"Ann Lee\",\"ssn\":\"123-45-6789\",\"driverlicensestate\":\"NY\",\"tagdefinitionid\":[\"00000000-0000-0000-0000-0000000000a1\"]"));
        }

        // Opens the skill interview and starts it from its start page.
        void StartSkillInterview()
        {
            app.Open(() => new QuestionnaireStart("t-int", "s1"));
            app.Screen();
            DraveRel.Platform.Screen.Tap(Localize.GetString("can_preQuestionnaire_start_buttonText"));
        }

        // The skill interview asks the server's questions in turn, Next turning to Submit on
        // the last, and submits every answer before showing the thank-you page.
        [Fact]
        public void SkillInterviewSubmitsEveryAnswer()
        {
            StartSkillInterview();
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

        // An interview left after its first answer reopens on the last question, and the
        // answer given there is submitted too.
        [Fact]
        public void ReopenedSkillInterviewSubmitsTheLastAnswer()
        {
            StartSkillInterview();
            app.Screen();
            DraveRel.Platform.Screen.Tap("Yes");
            DraveRel.Platform.Screen.Tap("cand_interviewQuestion_answer_nextbtn");
            app.Screen();

            StartSkillInterview();
            Assert.Contains("Which shifts can you work?", app.Screen());
            DraveRel.Platform.Screen.Tap("Nights");
            DraveRel.Platform.Screen.Tap("cand_interviewQuestion_answer_nextbtn");
            Assert.StartsWith("QuestionnaireSubmitted", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidates/42/submitinterview", "\"preferredAnswers\":[\"Nights\"]"));
        }

        // The interview call is scheduled on a working day at a free slot of the server's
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
