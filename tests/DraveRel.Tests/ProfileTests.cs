using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.UI.DashBoard.Views;
using DraveRel.Candidate.UI.Profile.Views;
using DraveRel.Core;
using DraveRel.Helpers;
using DraveRel.Platform;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xunit;

namespace DraveRel.Tests
{
    // The app signed in as candidate 42 in the US, against ProfileData/Server, with no profile,
    // leave plan or language list held yet from the tests before.
    [Collection(AppCollection.Name)]
    public class ProfileTests
    {
        readonly AppFixture app;

        public ProfileTests(AppFixture app)
        {
            this.app = app;
            app.UseData("ProfileData/Server");
            Profile.placeSearchApi = app.Server + "maps/api/geocode/json";
            Settings.applySettings(AppConstants.CANDIDATE_ID, "42");
            ProfileService.Instance().ProfileDetails = new Candidate.Models.CandidateProfileDetails();
            ProfileService.Instance().ClearLeavePlans();
            DataService.Instance().GetMasterLanguageDetails(true).Wait();
        }

        // The profile page fetches the profile and shows the candidate and the section rows.
        [Fact]
        public void ProfileShowsTheCandidateAndItsSections()
        {
            app.Open(() => new CandidateProfilePage());

            var screen = app.Screen();
            Assert.Contains("[CandDashboardProfileName] \"Ann Lee\"", screen);
            Assert.Contains("\"Barista\"", screen);
            Assert.Contains(Localize.GetString("res_cand_dashboard_profilevm_14"), screen);
            Assert.True(app.Sent("GET", "/profile/Candidates/42/ProfileDetails/"));
        }

        // With the profile already loaded (as after sign-in) the completion ring shows its share.
        [Fact]
        public void LoadedProfileSetsTheCompletionRing()
        {
            ProfileService.Instance().ProfileDetails = new Candidate.Models.CandidateProfileDetails { FirstName = "Ann", ProfileCompletePercentage = "65" };
            CandidateProfilePage page = null;
            app.Open(() => page = new CandidateProfilePage());
            app.Screen();

            Assert.Equal(65f, app.Ui(() => page.FindByName<Grid>("ProfileImageHolder").Children.OfType<DraveRel.Core.CustomControls.ProgressProfileImage>().Single().progressring.IndicatorPercentage));
        }

        // A photo from the camera is sent as the profile photo and the page says so.
        [Fact]
        public void PhotoTakenOnTheProfileIsUploaded()
        {
            Plugin.Media.MediaImplementation.FilePath = Path.Combine(AppContext.BaseDirectory, "ProfileData", "photo.jpg");
            app.Open(() => new CandidateProfilePage());
            app.Screen();

            Screen.Tap("CandDashboardProfileCameraBtn");
            app.Screen();
            Screen.Tap(Localize.GetString("res_cand_profilephoto_takeBtn"));

            Assert.Contains(Localize.GetString("res_cand_uploadprofimg_success"), app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidates/42/Document/", "\"documentType\":\"ProfilePhoto\""));
        }

        // The address picked from the street search's suggestions is located by its place id (a wrong postcode,
        // once corrected, no longer stops the page), the radius page follows, and saving sends both.
        [Fact]
        public void HomeAddressAndRadiusAreSaved()
        {
            app.Open(() => new HomeAddress(true, HomeAddressPageRequests.Profile));
            app.Screen();

            Screen.Tap("streetsearch_nonUK");
            app.Screen();
            Screen.Type("uit_cli_profle_cmpanyname_entry", "12 Main", false);
            app.Screen();
            Screen.Tap("12 Main Street, New York, NY 10001, USA");
            app.Screen();
            Screen.Type("cd_profile_billingAddress_pcEntry", "1000X");
            Screen.Tap("cli_profile_SelectCountry_nextbtn");
            Assert.StartsWith("HomeAddress", app.Screen());
            Screen.Type("cd_profile_billingAddress_pcEntry", "10001");
            Screen.Tap("cli_profile_SelectCountry_nextbtn");
            Assert.StartsWith("MapWithRadius", app.Screen());

            Screen.Pick("uit_profile_pinCanLoctn_kmSlider", "32");
            Screen.Tap(Localize.GetString("res_cand_profile_pinCanLocation_saveLabel"));
            app.Screen();
            Assert.Contains(app.Requests, r => r.Path == "/maps/api/geocode/json" && r.Query.StartsWith("place_id=place-12-main&"));
            Assert.True(app.Sent("PUT", "/profile/Candidates/42/ProfileDetails/CandidateAddress", "\"Line1\":\"12 Main Street\""));
            Assert.True(app.Sent("PUT", "/profile/Candidates/42/ProfileDetails/CandidateAddress", "\"TravelDistance\":\"32\""));
        }

        // A Swiss account's home address is checked against the Swiss postcode
        // pattern (80X4 refused, 8004 taken), and saved from the radius page.
        [Fact]
        public void SwissAddressIsSaved()
        {
            DataService.Instance().SetServerDomainForCountry(Country.Switzerland);
            app.Open(() => new HomeAddress(true, HomeAddressPageRequests.Profile));
            app.Screen();
            Screen.Type("cli_profile_billingAddress_streetEntry", "Langstrasse 12");
            Screen.Type("cli_profile_billingAddress_cityEntry", "Zürich");
            Screen.Type("cd_profile_billingAddress_pcEntry", "80X4");
            Screen.Type("can_profile_addNewHomeAddress_Country", "Switzerland");
            Screen.Tap("cli_profile_SelectCountry_nextbtn");
            Assert.Contains(Localize.GetString("res_can_profile_homeAddress_postcodevalidationerror"), app.Screen());
            Screen.Type("cd_profile_billingAddress_pcEntry", "8004");
            Screen.Tap("cli_profile_SelectCountry_nextbtn");
            Assert.StartsWith("MapWithRadius", app.Screen());

            Screen.Tap(Localize.GetString("res_cand_profile_pinCanLocation_saveLabel"));
            app.Screen();
            Assert.True(app.Sent("PUT", "/profile/Candidates/42/ProfileDetails/CandidateAddress", "\"Line1\":\"Langstrasse 12\""));
            Assert.True(app.Sent("PUT", "/profile/Candidates/42/ProfileDetails/CandidateAddress", "\"PostalCode\":\"8004\""));
        }

        // A language added from the profile's languages row, with its level, is saved with the others.
        [Fact]
        public void LanguageAddedFromTheProfileIsSaved()
        {
            app.Open(() => new CandidateProfilePage());
            app.Screen();
            Screen.Tap(Localize.GetString("res_cand_dashboard_profilevm_4"));
            app.Screen();
            Screen.Tap("uit_cli_activeDashboard_validationBtn");
            app.Screen();
            Screen.Tap("German");
            app.Screen();
            Screen.Tap("Fluent");

            Assert.Contains("item \"German | Fluent\"", app.Screen());
            Screen.Tap(Localize.GetString("res_cand_profile_pinCanLocation_saveLabel"));
            Assert.StartsWith("CandidateProfilePage", app.Screen());
            Assert.True(app.Sent("PUT", "/profile/Candidates/42/ProfileDetails/CandidateLanguageFluency", "{\"LanguageId\":3,\"ProficiencyLevel\":\"Fluent\"}"));
        }

        // The profile's CV is listed (by its signed address) and removed; one taken with the
        // camera then is shown and sent as the resume.
        [Fact]
        public void CvIsListedRemovedAndUploaded()
        {
            Plugin.Media.MediaImplementation.FilePath = Path.Combine(AppContext.BaseDirectory, "ProfileData", "photo.jpg");
            app.Open(() => new CandidateProfilePage());
            app.Screen();
            Screen.Tap(Localize.GetString("res_cand_dashboard_profilevm_7"));
            Assert.Contains("[_deleteImage]", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Common/GenerateSasUrls", "documents/501.jpeg"));

            Screen.Tap("_deleteImage");
            app.Screen();
            Assert.True(app.Sent("POST", "/profile/Candidates/RemoveDocument", "documents/501.jpeg"));
            Screen.Tap("can_profile_uploadCV_uploadButton");
            app.Screen();
            Screen.Tap(Localize.GetString("res_cand_profilephoto_takeBtn"));
            Assert.Contains("CV1.jpeg", app.Screen());
            Screen.Tap("cand_profile_uploadCV_submitBtn");
            Assert.StartsWith("UploadCV", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidates/42/Document/", "\"documentType\":\"Resume\""));
        }

        // Edited personal details ask for a code by SMS (event EditPersonalDetail); the OTP
        // screen, for a personal edit, saves them at once and the profile follows.
        [Fact]
        public void PersonalDetailsEditAsksForTheOtp()
        {
            app.Open(() => new CandidateProfilePage());
            app.Screen();
            Screen.Tap(Localize.GetString("res_cand_dashboard_profilevm_8"));
            Assert.Contains("[cand_personalDetails_firstName] \"Ann\"", app.Screen());

            Screen.Type("cand_personalDetails_firstName", "Anna");
            Screen.Tap("cand_personalDetails_saveBtn");
            Assert.StartsWith("CandidateProfilePage", app.Screen());
            Assert.True(app.Sent("POST", "/profile/V2/Authenticate/GenerateOTP", "\"EventType\":" + (int)OTPEventType.EditPersonalDetail));
            Assert.True(app.Sent("PUT", "/profile/Candidates/42/ProfileDetails/CandidateProfile", "\"FirstName\":\"Anna\""));
        }

        // A certificate photographed from the profile's certificates row is sent and then listed.
        [Fact]
        public void CertificateTakenWithTheCameraIsUploadedAndListed()
        {
            Plugin.Media.MediaImplementation.FilePath = Path.Combine(AppContext.BaseDirectory, "ProfileData", "photo.jpg");
            app.Open(() => new CandidateProfilePage());
            app.Screen();
            Screen.Tap(Localize.GetString("res_cand_dashboard_profilevm_6"));
            app.Screen();
            Screen.Tap("can_profile_uploadDiploma_uploadDiplomaButton");
            Assert.StartsWith("UploadDiplomaName", app.Screen());
            Screen.Tap("can_profile_uploadDiploma_uploadDiplomaButton");
            app.Screen();
            Screen.Tap(Localize.GetString("res_cand_profilephoto_takeBtn"));
            Assert.Contains("Diploma1.jpeg", app.Screen());

            Screen.Tap("uit_cand_profile_can_profile_uploadDiplomasWithName_mainGrid_save");
            var listed = app.Screen();
            Assert.StartsWith("UploadDiplomas", listed);
            Assert.Contains("documents/501_thumbnail.jpeg", listed);
            Assert.True(app.Sent("POST", "/profile/Candidates/42/Document/", "\"documentType\":\"Certificate\""));
        }

        // The job offer's certificate overview lists each certificate once after every change
        // of its list (an upload gives it a new one).
        [Fact]
        public void CertificateOverviewListsEachCertificateOnce()
        {
            var overview = app.Ui(() => new DraveRel.UI.JobOffers.Views.UploadCertsOverviewControl());
            app.Open(() => new ContentPage { Content = overview });
            for (var i = 0; i < 3; i++)
                app.Ui(() => overview.Certificates = new System.Collections.Generic.List<DraveRel.UI.JobOffers.ViewModels.CertificateUploadViewModel> { new() { TagName = "OSHA10" } });

            Assert.Single(app.Screen().Split('\n'), l => l.Trim() == "label \"OSHA10\"");
        }

        // Rules the address and personal details rest on: a postcode that does not match the
        // country's pattern, and an empty name, stop the page with its message and send nothing.
        [Fact]
        public void InvalidAddressAndEmptyNameAreRefused()
        {
            var sent = app.Requests.Count;
            app.Open(() => new HomeAddress(true, HomeAddressPageRequests.Profile));
            app.Screen();
            Screen.Type("cli_profile_billingAddress_streetEntry", "12 Main Street");
            Screen.Type("cli_profile_billingAddress_cityEntry", "New York");
            Screen.Pick("can_profile_addNewHomeAddress_Statepicker", "NY");
            Screen.Type("cd_profile_billingAddress_pcEntry", "ABC");
            Screen.Type("can_profile_addNewHomeAddress_Country", "United States");
            Screen.Tap("cli_profile_SelectCountry_nextbtn");
            var address = app.Screen();
            Assert.StartsWith("HomeAddress", address);
            Assert.Contains("label [res_can_profile_homeAddress_validationerror] \"", address);

            app.Open(() => new PersonelDetails());
            app.Screen();
            Screen.Type("cand_personalDetails_firstName", "");
            Screen.Tap("cand_personalDetails_saveBtn");
            var details = app.Screen();
            Assert.StartsWith("PersonelDetails", details);
            Assert.Contains(Localize.GetString("res_can_profile_addNewHomeAddress_fillAllMandatoryPopup"), details);
            Assert.DoesNotContain(app.Requests.Skip(sent), r => r.Path.Contains("geocode") || r.Path.EndsWith("GenerateOTP"));
        }

        // A shift ticked for Monday on the availability page opened from the profile is saved,
        // with the saved Wednesday evening kept, and the profile follows.
        [Fact]
        public void AvailabilityTickedIsSaved()
        {
            app.OpenFromMenu(typeof(CandidateProfilePage));
            app.Screen();
            Screen.Tap(Localize.GetString("res_cand_dashboard_profilevm_3"));
            Assert.EndsWith("(disabled)", app.Screen().Split('\n').Single(l => l.Contains("[uit_cli_profile_availability_saveBtn]")));

            Screen.Tap(Localize.GetString("res_can_profile_availability_mornings"));
            app.Screen();
            Screen.Tap("uit_cli_profile_availability_saveBtn");
            Assert.StartsWith("CandidateProfilePage", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidates/42/ProfileDetails/ShiftPreference", "{\"day\":1,\"weekDayShifts\":[1]}"));
            Assert.True(app.Sent("POST", "/profile/Candidates/42/ProfileDetails/ShiftPreference", "{\"day\":3,\"weekDayShifts\":[3]}"));
        }

        // The availability page shown again (after a page over it is closed) starts on Monday with
        // Monday's shifts, though Wednesday (evening saved) was picked before: evenings ticked is
        // saved for Monday.
        [Fact]
        public void AvailabilityShownAgainStartsOnMondaysShifts()
        {
            app.OpenFromMenu(typeof(CandidateProfilePage));
            app.Screen();
            Screen.Tap(Localize.GetString("res_cand_dashboard_profilevm_3"));
            app.Screen();
            Screen.Tap(Localize.GetString("res_can_profile_availability_wednesday").ToUpper());
            app.Screen();
            app.Ui(() => App.mdpage.Detail.Navigation.PushAsync(new ContentPage()));
            app.Screen();
            Screen.Back();
            Assert.StartsWith("CandidateAvailability", app.Screen());

            Screen.Tap(Localize.GetString("res_can_profile_availability_evenings"));
            app.Screen();
            Screen.Tap("uit_cli_profile_availability_saveBtn");
            Assert.StartsWith("CandidateProfilePage", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidates/42/ProfileDetails/ShiftPreference", "{\"day\":1,\"weekDayShifts\":[3]}"));
        }

        // A day off tapped on the leave plan opened from the profile is counted and saved.
        [Fact]
        public void LeaveDayTappedIsSaved()
        {
            app.OpenFromMenu(typeof(CandidateProfilePage));
            app.Screen();
            Screen.Tap(Localize.GetString("res_cand_dashboard_profilevm_14"));
            Assert.StartsWith("LeavePlan", app.Screen());

            var day = DateTime.Today.AddDays(3);
            Screen.Pick("can_profile_LeavePlanCalendar_myeventcalendar", day.ToString("yyyy-MM-dd"));
            Assert.Contains("[res_can_days_selected] \"" + string.Format(Localize.GetString("res_can_profile_leave_plan_days_selected"), 1) + "\"", app.Screen());

            Screen.Tap("cand_profile_leavePlans_submitBtn");
            Assert.StartsWith("CandidateProfilePage", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidates/Calendar", "\"fromDateTime\":\"" + day.ToString("yyyy-MM-dd")));
        }

        // For a Candidate the leave plan offers going offline (the screen configuration's
        // bulk-offline flag).
        [Fact]
        public void LeavePlanOffersGoingOfflineToACandidate()
        {
            global::Core.Base.UserProfileConfigFrameWork.Instance().UpdateCandidatePayrollTypeDetails(UserProfileDetailsUIConfigProvider.Instance().GetAppUIConfigBasedOnCandidateType("Candidate"));
            try
            {
                app.OpenFromMenu(typeof(CandidateProfilePage));
                app.Screen();
                Screen.Tap(Localize.GetString("res_cand_dashboard_profilevm_14"));
                Assert.Contains("button [cand_offline_Btn]", app.Screen());
            }
            finally { global::Core.Base.UserProfileConfigFrameWork.Instance().UpdateCandidatePayrollTypeDetails(null); }
        }

        // A video recorded from the profile's video button is sent, and the page says so and offers to play it.
        [Fact]
        public void IntroductionVideoIsUploaded()
        {
            Plugin.Media.MediaImplementation.FilePath = Path.Combine(AppContext.BaseDirectory, "ProfileData", "photo.jpg");
            app.OpenFromMenu(typeof(CandidateProfilePage));
            app.Screen();
            Screen.Tap("CandDashboardProfileVideoBtn");
            Assert.StartsWith("UploadIntroductionVideo", app.Screen());
            Screen.Tap("cand_profile_UploadVideo_Btn");
            app.Screen();
            Screen.Tap(Localize.GetString("res_cand_profilevideo_takeBtn"));

            var uploaded = app.Screen();
            Assert.Contains(Localize.GetString("res_cand_uploadprofvideo_success"), uploaded);
            Assert.Contains("button [cand_profile_VideoUploaded_Btn]", uploaded);
            Assert.True(app.Sent("POST", "/profile/Candidates/42/ProfileDetails/ProfileVideo", "\"documentType\":\"ProfileVideo\""));
        }

        // The roles row lists the role categories with the candidate's roles, a role's info
        // shows what each experience level means until back closes it, and a level given is saved.
        [Fact]
        public void RolesAreListedWithTheirExperienceLevels()
        {
            // Roles dropped (as a country set-up does) are fetched and listed when the page opens.
            DataService.CandidateCategoryRolesList = null;
            app.OpenFromMenu(typeof(CandidateProfilePage));
            app.Screen();
            Screen.Tap(Localize.GetString("res_cand_dashboard_profilevm_1"));
            var roles = app.Screen();
            Assert.StartsWith("AddRole", roles);
            Assert.Contains("[Title] \"BARISTA\"", roles);
            Assert.Contains("[Title] \"WAITER\"", roles);

            Screen.Tap("infoIcon");
            var info = app.Screen();
            Assert.StartsWith("ShowExperienceInfoDetails", info);
            Assert.Contains("\"Beginner\"", info);
            Assert.Contains("\"Over a year\"", info);
            Screen.Back();
            Assert.StartsWith("AddRole", app.Screen());

            // A level given to the first role (plus once: its first level) is saved, and the profile follows.
            Screen.Tap("addRoleExperience");
            Assert.Contains("[RoleExperienceText] \"Beginner\"", app.Screen());
            Screen.Tap("uit_cli_staffHiring_addAsgnmntRoles_nextBtn");
            Assert.StartsWith("CandidateProfilePage", app.Screen());
            Assert.True(app.Sent("PUT", "/profile/Candidates/42/ProfileDetails/Experience", "{\"RoleId\":7,\"ExperienceLevel\":1}"));
        }

        // A level raised twice on a role whose levels have names of their own (the porter's
        // Trainee, Skilled) follows each tap and is saved.
        [Fact]
        public void RoleLevelRaisedTwiceIsSaved()
        {
            DataService.CandidateCategoryRolesList = null;
            app.OpenFromMenu(typeof(CandidateProfilePage));
            app.Screen();
            Screen.Tap(Localize.GetString("res_cand_dashboard_profilevm_1"));
            app.Screen();
            Screen.Tap("addRoleExperience#3");
            app.Screen();
            Screen.Tap("addRoleExperience#3");
            Assert.Contains("[RoleExperienceText] \"Skilled\"", app.Screen());
            Screen.Tap("uit_cli_staffHiring_addAsgnmntRoles_nextBtn");
            app.Screen();
            ProfileService.Instance().ProfileCategory.Clear(); // as the dashboard does: no role chosen for the next test
            Assert.True(app.Sent("PUT", "/profile/Candidates/42/ProfileDetails/Experience", "{\"RoleId\":9,\"ExperienceLevel\":2}"));
        }

        // In the I-9 address form a phone number with letters, or none, is refused: its line
        // turns red and the form stays open. (Here the birth date is refused too: no date format
        // is set for the country.)
        [Theory]
        [InlineData("555CALLME")]
        [InlineData("")]
        public void I9AddressWithAWrongPhoneIsRefused(string phone)
        {
            Settings.applySettings("selectedCountryCode", "US");
            ProfileService.Instance().I9FormCandidateDetails = new DraveRel.Models.I9FormCandidateDetails { street = "12 Main Street", city = "New York", state = "NY", zipCode = "10001", dateOfBirth = new DateTime(1990, 2, 3), telephonenumber = phone, email = "ann@example.org" };
            try
            {
                HomeAddress page = null;
                app.Open(() => page = new HomeAddress(false, HomeAddressPageRequests.I9));
                app.Screen();
                Screen.Tap("cli_profile_SelectCountry_nextbtn");

                Assert.StartsWith("HomeAddress", app.Screen());
                Assert.Equal(Color.Red, app.Ui(() => page.FindByName<BoxView>("can_profile_homeAddress_mobileSeperator").Color));
            }
            finally { ProfileService.Instance().I9FormCandidateDetails = null; }
        }

        // A profile awaiting its uploads is not verified and is offered the onboarding (US
        // compliance) tile; a verified one is not.
        [Theory]
        [InlineData("To_Be_Uploaded", true)]
        [InlineData("Verified", false)]
        public void OnboardingTileFollowsTheVerificationStatus(string status, bool shown)
        {
            ProfileService.Instance().ProfileDetails = new Candidate.Models.CandidateProfileDetails { FirstName = "Ann", VerificationStatus = status };

            Assert.Equal(shown, new DraveRel.Business.Implementation.TileConditionMatchers.USComplainceTileConditionMatcher().IsConditionMet().Result);
        }

        // A profile with roles in two categories counts the roles of both.
        [Fact]
        public void RolesOfEveryCategoryAreCounted()
        {
            app.UseData("ProfileData/TwoCategories");
            Settings.applySettings(AppConstants.CANDIDATE_ID, "42");
            ProfileService.Instance().GetProfileDetails().Wait();

            Assert.Equal(3, ProfileService.Instance().SelectedRoleCount);
        }

        // (legacy) In a job's document flow a cancelled photo pick turns submit on; a tap on it
        // then sends nothing and stays on the photo page, the photo not taken as uploaded.
        [Fact]
        public void PhotoStepWithThePickCancelledUploadsNothing()
        {
            Plugin.Media.MediaImplementation.FilePath = null;
            var pending = new List<Candidate.Models.ApplicableTagModel> { new Candidate.Models.ApplicableTagModel { TagID = "t-photo", TagType = WorkFlowStepType.ProfilePhoto, Tapped = true }, new Candidate.Models.ApplicableTagModel { TagID = "t-cv", TagType = WorkFlowStepType.CV } };
            app.Open(() => new UploadPhoto(EventFlow.JobApply, pending));
            app.Screen();
            Screen.Tap("button#1");
            app.Screen();
            Screen.Tap(Localize.GetString("res_cand_profilephoto_chooseBtn"));
            app.Screen();
            Screen.Tap(Localize.GetString("res_cand_ok"));
            app.Screen();
            Screen.Tap("uit_cand_profile_uploadPhoto_submitBtn");

            Assert.StartsWith("UploadPhoto", app.Screen());
            Assert.False(app.Sent("POST", "/profile/Candidates/42/Document/"));
        }

        // (UK): for an account of the UK market (ProfileData/UK) the home address is found by its
        // postcode at the back end's stand-in of the postcode look-up; the address picked is saved.
        [Fact]
        public void UkPostcodePickIsSaved()
        {
            app.UseData("ProfileData/UK");
            Settings.applySettings(AppConstants.CANDIDATE_ID, "42");
            DataService.Instance().SetServerDomainForCountry("GB");
            app.Open(() => new HomeAddress(true, HomeAddressPageRequests.Profile));
            app.Screen();

            Screen.Tap("postcodesearch_UK");
            app.Screen();
            Screen.Type("uit_cli_profle_cmpanyname_entry", "NW3 2RS", false);
            app.Screen();
            Screen.Tap("14 Keats Grove, Hampstead, London, Greater London");
            app.Screen();
            Screen.Tap("cli_profile_SelectCountry_nextbtn");
            Assert.StartsWith("MapWithRadius", app.Screen());
            Screen.Tap(Localize.GetString("res_cand_profile_pinCanLocation_saveLabel"));
            app.Screen();
            Assert.True(app.Sent("GET", "/find/NW3%202RS"));
            Assert.True(app.Sent("PUT", "/profile/Candidates/42/ProfileDetails/CandidateAddress", "\"Line1\":\"14 Keats Grove\",\"Line2\":\"\",\"City\":\"London\""));
            Assert.True(app.Sent("PUT", "/profile/Candidates/42/ProfileDetails/CandidateAddress", "\"PostalCode\":\"NW3 2RS\""));
        }
    }
}
