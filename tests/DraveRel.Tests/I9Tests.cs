using System;
using System.IO;
using System.Linq;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.Enums;
using DraveRel.Helpers;
using DraveRel.Platform;
using DraveRel.UI.Profile.Views.I9;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xunit;

namespace DraveRel.Tests
{
    // The app signed in as candidate 42 in the US, against I9Data/Server, with the profile (name,
    // address, birth date) that section 1 starts from.
    [Collection(AppCollection.Name)]
    public class I9Tests
    {
        readonly AppFixture app;

        public I9Tests(AppFixture app)
        {
            this.app = app;
            app.UseData("I9Data/Server");
            Settings.applySettings(AppConstants.CANDIDATE_ID, "42");
            ProfileService.Instance().GetProfileDetails().Wait();
        }

        // Section 1 from the tutorial App opens: the profile fills the employee information
        // (the form picture's expand opens the read-only preview),
        // an empty SSN shows its rule's message, then attestation, no preparer, review and submit.
        [Fact]
        public void Section1IsFilledReviewedAndSubmitted()
        {
            app.OpenFromMenu(typeof(I9Tutorial1Page));
            app.Screen();
            Screen.Tap("_button");
            Assert.StartsWith("I9Tutorial2Page", app.Screen());
            Screen.Tap("_button");
            Assert.Contains("[LastNameEntry] \"Rivera\"", app.Screen());
            Screen.Tap("tappable#1");
            Assert.StartsWith("I9Section1PopupPage", app.Screen());
            Screen.Tap("tappable#1");

            Screen.Tap("_button");
            var refused = app.Screen();
            Assert.StartsWith("I9EmployeeInfoPage", refused);
            Assert.Contains("[SocialSecurityNumberError] \"Please enter a value for social security number\"", refused);

            Screen.Type("SocialSecurityNumberEntry", "212-45-6789");
            Screen.Pick("SecurityQuestionPicker", "In what city were you born?");
            Screen.Type("SecurityQuestionAnswerEntry", "Austin");
            Screen.Tap("_button");
            Assert.StartsWith("I9CitizenshipAttestationPage", app.Screen());
            Screen.Pick("CitizenshipPicker", "A citizen of the United States");
            Screen.Tap("_button");
            Assert.StartsWith("I9PreparerTranslatorPage", app.Screen());
            Screen.Tap("UsedPreparerNoButton");
            Assert.StartsWith("I9Section1ReviewEditPage", app.Screen());

            Screen.Tap("_button");
            Assert.StartsWith("I9Section2Tutorial1Page", app.Screen());
            Assert.True(app.Sent("POST", "/profile/i9verification", "Rivera"));
        }

        // The candidate comes back after submitting: the welcome-back page resumes at the
        // E-Verify wait, and "Review my info" shows the form the server holds, section 1 and the
        // List B and C documents of section 2.
        [Fact]
        public void ResumedI9WaitsForEVerifyAndShowsTheSubmittedForm()
        {
            app.Open(() => new I9WelcomeBackPage(I9CurrentI9PageEnum.Unknown, EvvatraI9Status.Submitted));
            app.Screen();
            Screen.Tap("_button");
            Assert.StartsWith("I9WaitingForEVerifyPage", app.Screen());
            Screen.Tap("Review my info");
            Assert.StartsWith("I9ReviewEditPage", app.Screen());
            Assert.True(app.Sent("GET", "/profile/i9verification/eformi9/42"));

            Screen.Tap("Employee information");
            Assert.Contains("label \"Last nameRivera\"", app.Screen());
            Screen.Tap("Section 2");
            app.Screen();
            Screen.Tap("Documents");
            var documents = app.Screen();
            Assert.Contains("label \"Document numberD1234567\"", documents);
            Assert.DoesNotContain("List a doc 1", documents);
        }

        // Section 2 from its tutorial: the trusted friend takes over (section 2 initiated),
        // chooses List A and a passport, uploads both pages, enters its data, signs as the
        // employer's representative and submits; the phone goes back to the candidate.
        [Fact]
        public void Section2DocumentsAreEnteredAndSubmitted()
        {
            Plugin.Media.MediaImplementation.FilePath = Path.Combine(AppContext.BaseDirectory, "ProfileData", "photo.jpg");
            app.OpenFromMenu(typeof(I9Section2Tutorial1Page));
            app.Screen();
            Screen.Tap("_button");
            Assert.StartsWith("I9TrustedFriendPage", app.Screen());
            Screen.Tap("_button");
            app.Screen();
            Screen.Tap("Yes lets go");
            Assert.Contains("Hand the phone to Ana", app.Screen());
            Screen.Tap("_button");
            Assert.StartsWith("I9Section2DocumentSelectionPage", app.Screen());
            Assert.True(app.Sent("POST", "/profile/candidate/42/initiateSection2"));

            Screen.Tap("List a");
            app.Screen();
            Screen.Tap("U.S. Passport");
            var upload = app.Screen();
            Assert.StartsWith("I9Section2DocumentUploadPage", upload);
            Assert.Contains("[_button] \"Next\" (disabled)", upload);
            foreach (var side in new[] { "ButtonLeft", "ButtonRight" })
            {
                Screen.Tap(side);
                app.Screen();
                Screen.Tap("Choose");
            }
            app.Screen();
            Screen.Tap("_button");
            Assert.StartsWith("I9Section2DocumentEntryPage", app.Screen());
            Screen.Pick("ListADoc1IssuingAuthorityPicker", "United States Department of State");
            Screen.Type("ListADoc1DocNumberEntry", "123456789");
            Screen.Pick("ListADoc1ExpirationDatePicker", DateTime.Today.AddYears(2).ToString("yyyy-MM-dd"));
            Screen.Tap("_button");
            Assert.StartsWith("I9Section2VerifySubmitPage", app.Screen());

            Screen.Pick("FirstDayPicker", DateTime.Today.AddDays(3).ToString("yyyy-MM-dd"));
            Screen.Type("AuthRepLastNameEntry", "Lee");
            Screen.Type("AuthRepFirstNameEntry", "Sam");
            Screen.Pick("SecurityQuestionPicker", "In what city were you born?");
            Screen.Type("SecurityQuestionAnswerEntry", "Austin");
            Screen.Tap("_button");
            Assert.StartsWith("I9HandingPhoneBackPage", app.Screen());
            Assert.Equal(2, app.Requests.Count(r => r.Path == "/profile/i9verification/42/document/upload"));
            Assert.True(app.Sent("POST", "/profile/i9Section2", "\"ListADocumentNumber\":\"123456789\""));
            Screen.Tap("Im handing the phone back");
            Assert.StartsWith("I9SubmittedPage", app.Screen());
        }

        // A Permanent Resident Card needs a second, number-only document: its number field
        // and that field's message are on the entry page, so Next can be answered.
        [Fact]
        public void PermanentResidentCardShowsTheSecondDocumentNumber()
        {
            var section2 = new DraveRel.UI.Profile.ViewModels.I9.I9Section2ViewModel { ProvidedDocsType = Section2ProvidingDocTypeEnum.ListA, ListADocType = ListADocTypeEnum.PermResCardI551 };
            app.Open(() => new I9Section2DocumentEntryPage(section2));
            app.Screen();
            Screen.Tap("_button");
            Assert.Contains("entry [ListADoc2DocNumberEntry] \"\" placeholder \"Document number\"\n  label \"This field is required\"", app.Screen());
        }

        // The checklist's I-9 row goes by the tag's current workflow step: at the E-Verify step it
        // opens the E-Verify wait.
        [Fact]
        public void ComplianceRowOpensTheEVerifyWaitAtTheEVerifyStep()
        {
            app.OpenFromMenu(typeof(DraveRel.UI.JobOffers.Views.CandidateJobCompliance), EventFlow.CandidateDashboard);
            app.Screen();
            Screen.Tap("Form I-9");
            Assert.StartsWith("I9WaitingForEVerifyPage", app.Screen());
            Assert.True(app.Sent("GET", "/profile/i9/status/42"));
        }

        // The I-9 status service's "Not Started" is the routing's never-verified candidate: a
        // first use marks the I-9 tag in progress and opens the tutorials.
        [Fact]
        public void ComplianceRowStartsTheTutorialsOnFirstUse()
        {
            app.UseData("I9Data/NotStarted");
            Settings.applySettings(AppConstants.CANDIDATE_ID, "42");
            app.OpenFromMenu(typeof(DraveRel.UI.JobOffers.Views.CandidateJobCompliance), EventFlow.CandidateDashboard);
            app.Screen();
            Screen.Tap("Form I-9");
            Assert.StartsWith("I9Tutorial1Page", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidate/42/tags", "s-i9"));
        }

        // Section 1 refused by the server (a field error in its answer): the saving error shows
        // and the candidate stays on the review page.
        [Fact]
        public void Section1RefusedByTheServerStaysOnTheReview()
        {
            app.UseData("I9Data/Refused");
            Settings.applySettings(AppConstants.CANDIDATE_ID, "42");
            var i9 = DependencyService.Resolve<DraveRel.Controller.Interfaces.II9Controller>();
            i9.UpdateI9CurrentStepAsync(I9CurrentI9PageEnum.Section1_ReviewEdit).Wait();
            var section1 = I9SectionRuleTests.FilledEmployeeInfo();
            section1.CitizenshipAttestation.Value = CitizenshipEnum.UsCitizen;
            section1.UsedPreparerOrTranslator.Value = UsedPreparerEnum.No;
            app.Open(() => new I9Section1ReviewEditPage(section1));
            app.Screen();
            Screen.Tap("_button");
            var refused = app.Screen();
            Assert.Contains("Generic saving error message", refused);
            Assert.Contains("under the dialog:\nI9Section1ReviewEditPage", refused);
            Assert.True(app.Sent("POST", "/profile/i9verification", "212-45-6789"));
            // The stored I-9 step stays where it was, so a restart does not skip to section 2.
            Assert.Equal(I9CurrentI9PageEnum.Section1_ReviewEdit, i9.GetI9CurrentStepAsync().Result);
        }

        // A preparer's state typed before the candidate chooses No is not sent with section 1.
        [Fact]
        public void PreparerStateIsNotSentAfterChoosingNoPreparer()
        {
            var section1 = I9SectionRuleTests.FilledEmployeeInfo();
            section1.CitizenshipAttestation.Value = CitizenshipEnum.UsCitizen;
            app.Open(() => new I9PreparerTranslatorPage(section1));
            app.Screen();
            Screen.Tap("UsedPreparerYesButton");
            Screen.Type("PreparerStateEntry", "NM");
            Screen.Tap("UsedPreparerNoButton");
            Assert.StartsWith("I9Section1ReviewEditPage", app.Screen());
            Screen.Tap("_button");
            Assert.StartsWith("I9Section2Tutorial1Page", app.Screen());
            Assert.True(app.Sent("POST", "/profile/i9verification", "Rivera"));
            Assert.False(app.Sent("POST", "/profile/i9verification", "\"NM\""));
        }

        // The phone cannot store section 1 (its cache file cannot be written): choosing no
        // preparer shows the saving error and the candidate stays on the preparer page.
        [Fact]
        public void PreparerPageStaysWhenSection1CannotBeSaved()
        {
            var section1 = I9SectionRuleTests.FilledEmployeeInfo();
            section1.CitizenshipAttestation.Value = CitizenshipEnum.UsCitizen;
            var cache = Path.Combine(Xamarin.Essentials.DeviceFolder.Path, "files", "I9Section1Data");
            if (File.Exists(cache)) File.Delete(cache);
            Directory.CreateDirectory(cache);
            try
            {
                app.Open(() => new I9PreparerTranslatorPage(section1));
                app.Screen();
                Screen.Tap("UsedPreparerNoButton");
                var refused = app.Screen();
                Assert.Contains("Generic saving error message", refused);
                Assert.Contains("under the dialog:\nI9PreparerTranslatorPage", refused);
                Screen.Tap("Ok");
                Assert.StartsWith("I9PreparerTranslatorPage", app.Screen());
            }
            finally
            {
                DraveRel.Platform.Screen.CloseDialogs();
                Directory.Delete(cache);
            }
        }
    }
}
