using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.UI.CandidateSettings.Views;
using DraveRel.Candidate.UI.DashBoard.Views;
using DraveRel.Candidate.UI.Profile.Views;
using DraveRel.Core;
using DraveRel.Core.AuthenticationClient.Interface;
using DraveRel.Core.DependencyServices;
using DraveRel.Device;
using DraveRel.UI.Profile.ViewModels;
using DraveRel.UI.Profile.Views;
using DraveRel.Platform;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xunit;

namespace DraveRel.Tests
{
    // The app signed out in the US, against SignInData/Server (or SignInData/WrongPassword, ...).
    [Collection(AppCollection.Name)]
    public class SignInTests
    {
        readonly AppFixture app;

        public SignInTests(AppFixture app)
        {
            this.app = app;
            app.UseData("SignInData/Server");
        }

        // The address is looked up first; a known account then asks for the password, and the
        // password signs in and opens the dashboard.
        [Fact]
        public void EmailAndPasswordSignInOpensTheDashboard()
        {
            app.Open(() => new SignInWithEmail(true));

            Screen.Type("uit_can_profile_login_emailEntry", "ann@example.org");
            Assert.Contains("[uit_can_profile_login_pswdEntry]", app.Screen());
            Assert.Contains(app.Requests, r => r.Path == "/isregistered" && r.Query.Contains("ann%40example.org") || r.Path == "/isregistered" && r.Query.Contains("ann@example.org"));

            Screen.Type("uit_can_profile_login_pswdEntry", "Secret1");
            app.Screen();

            var login = app.Requests.Last(r => r.Method == "POST" && r.Path == "/profile/Candidates/Login");
            Assert.Contains("\"Email\":\"ann@example.org\"", login.Body);
            Assert.Contains("\"Password\":\"Secret1\"", login.Body);
            Assert.Equal("1", Helpers.Settings.getSettings("isAlreadyLoggedIn"));
            Assert.IsType<MasterDetail>(UiPlatform.Invoke(() => Application.Current.MainPage));
        }

        // The back end places the address in Switzerland: every service address moves to the
        // Swiss ones and the country's languages are offered; the language picked goes with the
        // sign-in request (only English strings ship, so the shown texts stay English).
        [Fact]
        public void ServersCountryRetargetsTheServicesAndOffersItsLanguages()
        {
            app.UseData("SignInData/OtherCountry");
            // The start fetched this back end's countries (the US and Switzerland).
            var countries = DataService.CountryNamesAndDomains;
            DataService.CountryNamesAndDomains = new System.Collections.Generic.List<CountryItem>();
            DataService.Instance().GetCountriesAndDomains().Wait();
            try
            {
                app.Open(() => new SignInWithEmail(true));
                Screen.Type("uit_can_profile_login_emailEntry", "ann@example.ch");
                app.Screen();

                var swiss = app.Server + "ch/";
                Assert.All(new[] { Api.ProfileDomainUrl, Api.OrderDomainUrl, Api.JobDomainUrl, Api.AssignmentDomainUrl, Api.NotificationDomainUrl, Api.ChatDomainUrl }, url => Assert.StartsWith(swiss, url));
                Screen.Tap("uit_cand_profile_signup_backBtn"); // the language button (its StyleId is a copied one)
                Assert.Contains("items [Deutsch|Français|Italiano]", app.Screen());
                Screen.Pick("uit_can_profile_billingAddress_State", "Français");
                Assert.Contains(Localize.GetString("res_can_login_status_enterpassword"), app.Screen());
                Screen.Type("uit_can_profile_login_pswdEntry", "Secret1");
                app.Screen();

                var login = app.Requests.Last(r => r.Method == "POST" && r.Path == "/ch/profile/Candidates/Login");
                Assert.Contains("languageId=" + LanguageCode.FRENCH, login.Query);
                Assert.Equal("fr", Helpers.Settings.getSettings(AppConstants.USER_LANGUAGE_CODE));
            }
            finally
            {
                Helpers.Settings.applySettings(AppConstants.USER_LANGUAGE_CODE, string.Empty);
                // On the UI thread, where the picked language set the culture.
                UiPlatform.Invoke(() => DataService.Instance().SetServerDomainForCountry("US"));
                DataService.CountryNamesAndDomains = countries;
            }
        }

        // Error path: a wrong password shows the server's message and keeps the page.
        [Fact]
        public void WrongPasswordShowsTheServersMessage()
        {
            app.UseData("SignInData/WrongPassword");
            app.Open(() => new SignInWithEmail(true));

            Screen.Type("uit_can_profile_login_emailEntry", "ann@example.org");
            app.Screen();
            Screen.Type("uit_can_profile_login_pswdEntry", "wrong");

            var screen = app.Screen();
            Assert.Contains("The e-mail or password is not right.", screen);
            Assert.Contains("SignInWithEmail", screen);
            Screen.Back();
        }

        // Rule: an empty address is refused on the page; nothing is sent.
        [Fact]
        public void EmptyEmailIsRefusedWithoutALookUp()
        {
            var before = app.Requests.Count(r => r.Path == "/isregistered");
            app.Open(() => new SignInWithEmail(true));

            Screen.Tap("uit_can_profile_login_logInBtn");

            Assert.Contains(Localize.GetString("res_can_profile_login_invalidemail"), app.Screen());
            Assert.Equal(before, app.Requests.Count(r => r.Path == "/isregistered"));
        }
    
        // Google sign-in (the run supplies the account) with an address the back end does not
        // know opens the profile creation of a new account, with the Google name and address.
        [Fact]
        public void GoogleSignInWithANewAddressOpensCreateProfile()
        {
            app.UseData("SignInData/NewUser");
            GoogleSignIn.Account = new SocialUserData { FirstName = "Ann", LastName = "Lee", Email = "new@example.org", AccessToken = "g-token" };
            try
            {
                app.Open(() => new WelcomeScreen());
                Screen.Tap("cand_loginBtn");
                app.Screen();
                Screen.Tap(Localize.GetString("res_cand_signin_login_google"));

                Assert.StartsWith("CreateProfile", app.Screen());
                Assert.Contains(app.Requests, r => r.Path == "/isregistered" && r.Query.Contains("new"));
                Assert.Equal("new@example.org", ProfileService.Instance().ProfileDetails.Email);
                Assert.True(ProfileService.Instance().ProfileDetails.IsSocialAccount);
            }
            finally
            {
                GoogleSignIn.Account = null;
            }
        }

        // Social sign-in with Apple: the return link of the shown Apple page (its id token carrying the page's
        // nonce) signs in; the back end's answer names a new user, whose names fill CreateProfile.
        [Fact]
        public void AppleSignInWithANewAddressOpensCreateProfileWithTheNames()
        {
            app.UseData("SignInData/NewUser");
            app.Open(() => new WelcomeScreen());
            Screen.Tap("cand_loginBtn");
            app.Screen();
            Screen.Tap(Localize.GetString("res_cand_signin_login_apple"));
            var nonce = Regex.Match(app.Screen(), "nonce=([^&\"]+)").Groups[1].Value;
            string Part(string json) => Convert.ToBase64String(Encoding.UTF8.GetBytes(json)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            Screen.Browse("evvatra://applesignin?IdToken=" + Part("{\"alg\":\"none\"}") + "." + Part("{\"sub\":\"apple.user\",\"email\":\"new@example.org\",\"nonce\":\"" + nonce + "\"}") + ".c2ln");

            var screen = app.Screen();
            Assert.StartsWith("CreateProfile", screen);
            Assert.Contains("[cand_profile_createprofile_firstNameEntry] \"Ines Maria\"", screen);
            Assert.Contains("[cand_profile_createprofile_lastNameEntry] \"Duarte\"", screen);
        }
    
        // The sign-up's phone step: the code sent to the new number, typed box by box, is checked
        // with the reference id of its request, and the registration goes on to the home address.
        [Fact]
        public void RightCodeVerifiesTheNumberAndGoesOnToTheHomeAddress()
        {
            EnterCode("Server");

            Assert.StartsWith("HomeAddress", app.Screen());
            var check = app.Requests.Last(r => r.Path == "/profile/Candidate/ValidateOTPCandidateRegistration");
            Assert.Contains("ref-1", check.Body);
            Assert.Contains("1234", check.Body);
        }

        // Error path: a code the server refuses shows its message under the boxes; the screen stays.
        [Fact]
        public void WrongCodeShowsTheServersMessageUnderTheBoxes()
        {
            EnterCode("WrongCode");

            var screen = app.Screen();
            Assert.StartsWith("OTPSingleScreen", screen);
            Assert.Contains("The code is not right.", screen);
        }

        /// <summary>What CreateProfile does for a new number (the code request, then the code screen), then the user types 1234.</summary>
        void EnterCode(string data)
        {
            app.UseData("SignInData/" + data);
            ProfileService.Instance().ProfileDetails = new CandidateProfileDetails { FirstName = "Ann", Email = "new@example.org", phoneCode = 1, phoneNumberWithoutExtension = "5125550100" };
            ProfileService.Instance().RequestOTP(OTPEventType.Registration, "15125550100").Wait();
            ProfileService.Instance().shouldRequestOTP = false;
            app.Open(() => new OTPSingleScreen(true, false));
            Screen.Type("uit_code1", "1");
            Screen.Type("uit_code2", "2");
            Screen.Type("uit_code3", "3");
            Screen.Type("uit_code4", "4");
        }
    
        // "forgot password" sends the address for a reset link and tells the user to check
        // the mail.
        [Fact]
        public void ForgotPasswordRequestsTheResetLink()
        {
            app.Open(() => new DeepLinkForgetPassword());

            Screen.Type("uit_cand_profile_Deeplinkf_fp_email_Entry", "ann@example.org");
            Screen.Tap("uit_cand_profile_DeepLink_forgetpassword_linkBtn");

            var screen = app.Screen();
            var request = app.Requests.Last(r => r.Method == "POST" && r.Path.EndsWith("ValidateEmailForForgotPassword"));
            Assert.Contains("ann@example.org", request.Body);
            Assert.Contains(Localize.GetString("res_can_sentmail_msg"), screen);
            Screen.Back();
        }
    
        // The password set from the e-mailed link ("pwdreset") is kept for the change and a
        // code is sent to the number the link was validated for; the code screen follows.
        [Fact]
        public void PasswordFromTheLinkAsksForACode()
        {
            Configuration.UpdateConfigValue("dynamicLinkSource", "pwdreset");
            Configuration.UpdateConfigValue("deepLinkEmail", "ann@example.org");
            ProfileService.Instance().ValidateDeepLinkModel.EmailId = "ann@example.org";
            ProfileService.Instance().ValidateDeepLinkModel.PhoneNumber = 15125550100;
            ProfileService.Instance().ProfileDetails = new CandidateProfileDetails { phoneCode = 1, phoneNumberWithoutExtension = "5125550100" };
            app.Open(() => new ChangePasswordWithLink());
            Screen.Type("uit_cand_profile_changePassword_newPswdEntry", "Secret12");
            Screen.Type("uit_cand_profile_changePassword_reconfirmPswdEntry", "Secret12");

            Assert.StartsWith("OTPSingleScreen", app.Screen());
            Assert.Equal("Secret12", ProfileService.Instance().ValidateDeepLinkModel.NewPassword);
            var request = app.Requests.Last(r => r.Path == "/profile/V2/Authenticate/GenerateOTP");
            Assert.Contains("15125550100", request.Body);
            Assert.Contains("\"EventType\":3", request.Body);
        }
    
        // "Join" with a phone number: the number gets a code, the code typed on the same page
        // is checked, and the community map of a first registration follows.
        [Fact]
        public void JoinWithAPhoneNumberVerifiesTheCodeAndShowsTheCommunityMap()
        {
            ProfileService.Instance().ProfileDetails = new CandidateProfileDetails();
            app.Open(() => new WelcomeScreen());

            Screen.Tap("cand_joinEvvatra_btn");
            app.Screen();
            Screen.Type("PhoneNumberEditor", "5125550100");
            Screen.Tap("YesRadioButton");
            Screen.Tap(Localize.GetString("res_cand_signin_register_continue"));
            app.Screen();
            Screen.Type("codeBox1", "1");
            Screen.Type("codeBox2", "2");
            Screen.Type("codeBox3", "3");
            Screen.Type("codeBox4", "4");

            Assert.StartsWith("CommunityMapRegistrationBegin", app.Screen());
            Assert.Contains("5125550100", app.Requests.Last(r => r.Path == "/profile/V2/Authenticate/GenerateOTP").Body);
            Assert.Contains("1234", app.Requests.Last(r => r.Path == "/profile/Candidate/ValidateOTPCandidateRegistration").Body);
        }
    
        // The community map after a registration asks the back end for the members around the
        // phone and pins those with a place; its info button opens the walkthrough, whose close
        // comes back; "Finish" goes on to the notification opt-in (notifications are off).
        [Fact]
        public void CommunityMapPinsTheMembersAndOpensTheWalkthrough()
        {
            app.UseData("SignInData/Server");
            ProfileService.Instance().ClearUserProfiles();
            Notifications.Enabled = false;
            try
            {
                var page = new CommunityMapRegistrationBegin(EventFlow.FirstTimeRegistration);
                app.Open(() => page);
                app.Screen();

                Assert.Contains(app.Requests, r => r.Path == "/profile/candidateprofiles" && r.Body.Contains("30.") && r.Body.Contains("-97."));
                var map = UiPlatform.Invoke(() => page.FindByName<Grid>("community_map_reg_grid").Children.OfType<CommunityMapControl>().Last());
                Assert.Equal(new[] { "Bea", "Cal" }, map.CustomPins.Select(p => p.UserName));

                Screen.Tap("communityreg_tutorialBtn");
                var walkthrough = app.Screen();
                Assert.StartsWith("AppOnBoardingTutorial", walkthrough);
                Assert.Contains(Localize.GetString("res_can_onboarding_tutorial_title_page3"), walkthrough);
                Screen.Tap("cand_apponboarding_closeImg");
                Assert.StartsWith("CommunityMapRegistrationBegin", app.Screen());

                Screen.Tap("cand_comm_getstartedBtn");
                Assert.StartsWith("NotificationOptIn", app.Screen());
            }
            finally
            {
                Notifications.Enabled = true;
            }
        }

        // The top jobs shown before registering (the bundled sample jobs of the country); applying
        // to one keeps its ids for the registration and opens the sign-in panel.
        [Fact]
        public void ApplyingToATopJobKeepsItForTheRegistration()
        {
            Helpers.Settings.applySettings("selectedCountryCode", "US");
            app.Open(() => new TopJobs(null));

            Assert.Contains("@Sample Catering", app.Screen());
            Screen.Tap(Localize.GetString("res_can_profile_virtualjobs_apply"));
            app.Screen();

            Assert.Equal(901, ProfileService.Instance().AppliedJobOrderId);
        }
    
        // Allowing notifications after registering turns them on and opens the dashboard (no
        // job was chosen before registering).
        [Fact]
        public void AllowingNotificationsOpensTheDashboard()
        {
            ProfileService.Instance().ClearSelectedJobDetails();
            app.Open(() => new NotificationOptIn());

            Screen.Tap("cd_Notification_opt_in_btn");
            app.Screen();

            Assert.IsType<MasterDetail>(UiPlatform.Invoke(() => Application.Current.MainPage));
        }
    
        // A candidate whose account a recruiter created sets a password from the onboarding
        // link; a code is asked for the link's number (as a password change) and the code screen follows.
        [Fact]
        public void RecruiterCreatedAccountSetsAPasswordAndGetsACode()
        {
            Configuration.UpdateConfigValue("dynamicLinkSource", "candidateonboarding");
            ProfileService.Instance().ValidateDeepLinkModel.PhoneNumber = 15125550100;
            ProfileService.Instance().ProfileDetails = new CandidateProfileDetails { phoneCode = 1, phoneNumberWithoutExtension = "5125550100" };
            app.Open(() => new CandidateOnBoarding());
            Screen.Type("uit_cand_profile_resetPassword_newPswdEntry", "Secret12");
            Screen.Type("uit_cand_profile_resetPassword_confirmPswdEntry", "Secret12");

            Assert.StartsWith("OTPSingleScreen", app.Screen());
            Assert.Equal("Secret12", ProfileService.Instance().ValidateDeepLinkModel.NewPassword);
            Assert.Contains("\"EventType\":3", app.Requests.Last(r => r.Path == "/profile/V2/Authenticate/GenerateOTP").Body);
        }
    
        // With mandatory terms the new password opens the terms first; accepting them asks
        // for the onboarding code (no sign-up is sent) and the code screen follows.
        [Fact]
        public void MandatoryTermsAfterTheNewPasswordAskForTheCode()
        {
            ProfileService.Instance().ValidateDeepLinkModel.PhoneNumber = 15125550100;
            ((DataService)DataService.Instance()).SetConsentDocuments(new System.Collections.Generic.List<ConsentDocuments> { new ConsentDocuments { documentType = "CandidateTerms", isMandatory = true, languageId = 1, userType = "Candidate" } });
            try
            {
                app.Open(() => new CandidateOnBoarding());
                Screen.Type("uit_cand_profile_resetPassword_newPswdEntry", "Secret12");
                Screen.Type("uit_cand_profile_resetPassword_confirmPswdEntry", "Secret12");
                Screen.Tap("arb_AcceptTerms");
                Screen.Tap("uit_cand_profile_uploadPhoto_submitBtn");

                Assert.StartsWith("OTPSingleScreen", app.Screen());
                Assert.DoesNotContain(app.Requests, r => r.Path.EndsWith("/Signup"));
            }
            finally { ((DataService)DataService.Instance()).SetConsentDocuments(null); }
        }

        // An address the back end does not know signs up: the new password, then the profile
        // (name, birth date, number) asks for a code for the number and the code screen follows.
        [Fact]
        public void SignUpWithANewAddressCreatesTheProfileAndAsksForACode()
        {
            app.UseData("SignInData/NewUser");
            app.Open(() => new SignInWithEmail(true));
            Screen.Type("uit_can_profile_login_emailEntry", "new@example.org");
            app.Screen();
            Screen.Type("uit_can_profile_login_pswdEntry", "Secret#123");
            Screen.Type("uit_can_profile_login_confirmpswdEntry", "Secret#123");
            Assert.StartsWith("CreateProfile", app.Screen());

            Screen.Type("cand_profile_createprofile_firstNameEntry", "Nia");
            Screen.Type("cand_profile_createprofile_lastNameEntry", "Moss");
            Screen.Pick("cand_profile_createprofile_dobPicker", "1990-04-02");
            Screen.Type("cand_profile_createprofile_mobileNumberEntry", "5125550100");
            Screen.Tap("cand_profile_createprofile_nextBtn");

            Assert.StartsWith("OTPSingleScreen", app.Screen());
            Assert.Contains("5125550100", app.Requests.Last(r => r.Path == "/profile/V2/Authenticate/GenerateOTP").Body);
            Assert.Equal("Nia", ProfileService.Instance().ProfileDetails.FirstName);
        }

        // The sign-up's last step: the photo step that the roles open ends the sign-up; without a photo
        // (confirmed) the candidate is registered and the dashboard opens.
        [Fact]
        public void PhotoStepRegistersTheCandidate()
        {
            app.UseData("SignInData/Server");
            DependencyService.Get<IsaveToDisk>().DeleteFileFromDisk("profileimage.jpeg");
            ProfileService.Instance().ProfileDetails = new CandidateProfileDetails { FirstName = "Nia", LastName = "Moss", Email = "new@example.org", Password = "Secret#123", phoneCode = 1, phoneNumberWithoutExtension = "5125550100" };
            app.Open(() => new UploadPhoto(EventFlow.Registration, null));

            Screen.Tap("uit_cand_profile_uploadPhoto_submitBtn");
            Screen.Tap(Localize.GetString("res_can_yes"));
            app.Screen();

            var signup = app.Requests.Last(r => r.Path == "/profile/V2/Candidates/Signup");
            Assert.Contains("new@example.org", signup.Body);
            Assert.Contains("Nia", signup.Body);
            Assert.Equal("43", Helpers.Settings.getSettings("candidateId"));
            Assert.IsType<MasterDetail>(UiPlatform.Invoke(() => Application.Current.MainPage));
        }

        // The sign-up's terms step: optional terms that the candidate ticks are sent as accepted with
        // the sign-up.
        [Fact]
        public void TickedOptionalTermsAreSentAsAccepted()
        {
            app.UseData("SignInData/Server");
            DependencyService.Get<IsaveToDisk>().DeleteFileFromDisk("profileimage.jpeg");
            ProfileService.Instance().ProfileDetails = new CandidateProfileDetails { FirstName = "Nia", LastName = "Moss", Email = "new@example.org", Password = "Secret#123", phoneCode = 1, phoneNumberWithoutExtension = "5125550100" };
            ((DataService)DataService.Instance()).SetConsentDocuments(new System.Collections.Generic.List<ConsentDocuments> { new ConsentDocuments { documentId = 7, documentType = "CandidateTerms", isMandatory = false, languageId = 1, userType = "Candidate" } });
            try
            {
                app.Open(() => new TermsOfUseAndPrivacyPolicy(TermsOfUseAndPrivacyPolicyScreenName.ConsentData, null));
                Screen.Tap("arb_AcceptTerms");
                Screen.Tap("uit_cand_profile_uploadPhoto_submitBtn");
                app.Screen();

                var signup = app.Requests.Last(r => r.Path == "/profile/V2/Candidates/Signup");
                Assert.Contains("\"documentId\":7,\"isAccepted\":true", signup.Body);
            }
            finally { ((DataService)DataService.Instance()).SetConsentDocuments(null); }
        }

        // Rule: without a photo too, the sign-up is not sent while the terms are unticked: after an
        // offline submit the candidate unticks them and submits again; the page asks to accept them.
        [Fact]
        public void UntickedTermsWithoutAPhotoAreRefused()
        {
            app.UseData("SignInData/Server");
            DependencyService.Get<IsaveToDisk>().DeleteFileFromDisk("profileimage.jpeg");
            ProfileService.Instance().ProfileDetails = new CandidateProfileDetails { FirstName = "Nia", LastName = "Moss", Email = "new@example.org", Password = "Secret#123", phoneCode = 1, phoneNumberWithoutExtension = "5125550100" };
            ((DataService)DataService.Instance()).SetConsentDocuments(new System.Collections.Generic.List<ConsentDocuments> { new ConsentDocuments { documentId = 7, documentType = "CandidateTerms", isMandatory = true, languageId = 1, userType = "Candidate" } });
            try
            {
                app.Open(() => new TermsOfUseAndPrivacyPolicy(TermsOfUseAndPrivacyPolicyScreenName.ConsentPrivacyPolicyData, null));
                Screen.Tap("arb_AcceptTerms");
                Xamarin.Essentials.Connectivity.NetworkAccess = Xamarin.Essentials.NetworkAccess.None;
                Screen.Tap("uit_cand_profile_uploadPhoto_submitBtn");
                app.Screen();
                Xamarin.Essentials.Connectivity.NetworkAccess = Xamarin.Essentials.NetworkAccess.Internet;
                Screen.Tap(Localize.GetString("res_cand_ok"));
                Screen.Tap("arb_AcceptTerms");
                Screen.Tap("uit_cand_profile_uploadPhoto_submitBtn");

                var screen = app.Screen();
                Assert.Contains(Localize.GetString("res_cand_profile_uploadPhoto_tcPopup"), screen);
                Assert.DoesNotContain(app.Requests, r => r.Path == "/profile/V2/Candidates/Signup");
            }
            finally
            {
                Xamarin.Essentials.Connectivity.NetworkAccess = Xamarin.Essentials.NetworkAccess.Internet;
                ((DataService)DataService.Instance()).SetConsentDocuments(null);
            }
        }

        // Rule: the profile of a new account is not saved with empty fields; the page says all
        // fields are needed and no code is asked for.
        [Fact]
        public void CreateProfileWithEmptyFieldsAsksForAllOfThem()
        {
            ProfileService.Instance().ProfileDetails = new CandidateProfileDetails { Email = "new@example.org" };
            ProfileService.Instance().IsMobilenumberVisible = true;
            var before = app.Requests.Count(r => r.Path == "/profile/V2/Authenticate/GenerateOTP");
            app.Open(() => new CreateProfile());

            Screen.Tap("cand_profile_createprofile_nextBtn");

            var screen = app.Screen();
            Assert.StartsWith("CreateProfile", screen);
            Assert.Contains(Localize.GetString("res_cand_allfields"), screen);
            Assert.Equal(before, app.Requests.Count(r => r.Path == "/profile/V2/Authenticate/GenerateOTP"));
        }
    }
}
