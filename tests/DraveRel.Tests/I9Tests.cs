using System;
using System.Linq;
using DraveRel.Candidate.Business;
using DraveRel.Core;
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

        // J38: section 1 from the tutorial App opens: the profile fills the employee information,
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

        // J40: waiting for E-Verify, "Review my info" fetches the submitted form and opens the
        // review page on its section 1 (whose XAML templates show no field yet).
        [Fact]
        public void WaitingForEVerifyOpensTheSubmittedFormForReview()
        {
            app.OpenFromMenu(typeof(I9WaitingForEVerifyPage));
            app.Screen();
            Screen.Tap("Review my info");

            var review = app.Screen();
            Assert.StartsWith("I9ReviewEditPage", review);
            Assert.Contains("[_header] \"Employee information\"", review);
            Assert.True(app.Sent("GET", "/profile/i9verification/eformi9/42"));
        }

        // J39: section 2 from its tutorial: the trusted friend takes over (section 2 initiated, the
        // document lists fetched), chooses List A and a passport, and a past expiry date is refused.
        [Fact]
        public void Section2DocumentIsChosenAndItsExpiryChecked()
        {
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
            Assert.True(app.Sent("GET", "/profile/v2/documentTypes/listCDocumentTitles"));

            Screen.Tap("List a");
            app.Screen();
            Screen.Tap("U.S. Passport");
            app.Screen();
            Screen.Tap("_button");
            Assert.StartsWith("I9Section2DocumentEntryPage", app.Screen());
            Screen.Pick("ListADoc1IssuingAuthorityPicker", "United States Department of State");
            Screen.Type("ListADoc1DocNumberEntry", "123456789");
            Screen.Pick("ListADoc1ExpirationDatePicker", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"));
            Screen.Tap("_button");
            var refused = app.Screen();
            Assert.StartsWith("I9Section2DocumentEntryPage", refused);
            Assert.Contains("[_error] \"Please select a date in the future\"", refused);
            Assert.True(app.Sent("GET", "/profile/v2/documentTypes/listAData"));
        }
    }
}
