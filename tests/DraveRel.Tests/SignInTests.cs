using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.UI.DashBoard.Views;
using DraveRel.Candidate.UI.Profile.Views;
using DraveRel.Core;
using DraveRel.Core.AuthenticationClient.Interface;
using DraveRel.Device;
using DraveRel.UI.Profile.Views;
using DraveRel.Platform;
using DraveRel.Server;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xunit;

namespace DraveRel.Tests
{
    /// <summary>
    /// The app signed out in the US, against a back end of its own answering from SignInData/Server
    /// (or SignInData/WrongPassword), with the e-mail look-up pointed at it.
    /// </summary>
    public sealed class SignInFixture : IDisposable
    {
        BackendServer backend = new BackendServer();

        public SignInFixture()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DRAVEREL_HOME")))
                Environment.SetEnvironmentVariable("DRAVEREL_HOME", Path.Combine(Path.GetTempPath(), "DraveRel.Tests." + Guid.NewGuid().ToString("N")));
            UiPlatform.Init();
            DeviceServices.Register();
            Server = backend.Start(Path.Combine(AppContext.BaseDirectory, "SignInData", "Server"));
            Master.CountryNames = Server + "Countries";
            Master.IsUserRegistered = Server + "isregistered";
            App.ScreenWidth = Xamarin.Forms.Device.Info.ScaledScreenSize.Width;
            App.ScreenHeight = Xamarin.Forms.Device.Info.ScaledScreenSize.Height;
            DataService.CountryNamesAndDomains.Clear();
            DataService.Instance().GetCountriesAndDomains().Wait();
            DataService.Instance().SetServerDomainForCountry("US");
            DataService.Instance().LoadCountryDataFromJson();
            UiPlatform.Invoke(() => Application.Current ?? new App());
            UiPlatform.WaitIdle();
        }

        public string Server { get; }

        public List<RequestRecord> Requests => backend.Requests;

        public void UseData(string folder)
        {
            backend.Stop();
            backend = new BackendServer();
            backend.Start(Path.Combine(AppContext.BaseDirectory, "SignInData", folder), new Uri(Server).Port);
        }

        /// <summary>Opens the page as the e-mail option of the sign-in panel does: pushed on the welcome stack.</summary>
        public void Open(Page page)
        {
            UiPlatform.Invoke(() => Application.Current.MainPage = new NavigationPage(page));
            UiPlatform.WaitIdle();
        }

        public string Screen()
        {
            UiPlatform.WaitIdle();
            return DraveRel.Platform.Screen.Show();
        }

        public void Dispose() => backend.Stop();
    }

    [CollectionDefinition(Name, DisableParallelization = true)]
    public class SignInCollection : ICollectionFixture<SignInFixture>
    {
        public const string Name = "signin";
    }

    [Collection(SignInCollection.Name)]
    public class SignInTests
    {
        readonly SignInFixture app;

        public SignInTests(SignInFixture app) => this.app = app;

        // J6: the address is looked up first; a known account then asks for the password, and the
        // password signs in and opens the dashboard.
        [Fact]
        public void EmailAndPasswordSignInOpensTheDashboard()
        {
            app.UseData("Server");
            app.Open(new SignInWithEmail(true));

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

        // J6 error path: a wrong password shows the server's message and keeps the page.
        [Fact]
        public void WrongPasswordShowsTheServersMessage()
        {
            app.UseData("WrongPassword");
            app.Open(new SignInWithEmail(true));

            Screen.Type("uit_can_profile_login_emailEntry", "ann@example.org");
            app.Screen();
            Screen.Type("uit_can_profile_login_pswdEntry", "wrong");

            var screen = app.Screen();
            Assert.Contains("The e-mail or password is not right.", screen);
            Assert.Contains("SignInWithEmail", screen);
            Screen.Back();
        }

        // J6 rule: an empty address is refused on the page; nothing is sent.
        [Fact]
        public void EmptyEmailIsRefusedWithoutALookUp()
        {
            app.UseData("Server");
            var before = app.Requests.Count(r => r.Path == "/isregistered");
            app.Open(new SignInWithEmail(true));

            Screen.Tap("uit_can_profile_login_logInBtn");

            Assert.Contains(Localize.GetString("res_can_profile_login_invalidemail"), app.Screen());
            Assert.Equal(before, app.Requests.Count(r => r.Path == "/isregistered"));
        }
    
        // J7: Google sign-in (the run supplies the account) with an address the back end does not
        // know opens the profile creation of a new account, with the Google name and address.
        [Fact]
        public void GoogleSignInWithANewAddressOpensCreateProfile()
        {
            app.UseData("NewUser");
            GoogleSignIn.Account = new SocialUserData { FirstName = "Ann", LastName = "Lee", Email = "new@example.org", AccessToken = "g-token" };
            try
            {
                app.Open(new WelcomeScreen());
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
    
        // J9 (the step that ends J8): the code sent to the new number, typed box by box, is checked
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

        // J9 error path: a code the server refuses shows its message under the boxes; the screen stays.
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
            app.UseData(data);
            ProfileService.Instance().ProfileDetails = new CandidateProfileDetails { FirstName = "Ann", Email = "new@example.org", phoneCode = 1, phoneNumberWithoutExtension = "5125550100" };
            ProfileService.Instance().RequestOTP(OTPEventType.Registration, "15125550100").Wait();
            ProfileService.Instance().shouldRequestOTP = false;
            app.Open(new OTPSingleScreen(true, false));
            Screen.Type("uit_code1", "1");
            Screen.Type("uit_code2", "2");
            Screen.Type("uit_code3", "3");
            Screen.Type("uit_code4", "4");
        }
    
        // J10: "forgot password" sends the address for a reset link and tells the user to check
        // the mail.
        [Fact]
        public void ForgotPasswordRequestsTheResetLink()
        {
            app.UseData("Server");
            app.Open(new DeepLinkForgetPassword());

            Screen.Type("uit_cand_profile_Deeplinkf_fp_email_Entry", "ann@example.org");
            Screen.Tap("uit_cand_profile_DeepLink_forgetpassword_linkBtn");

            var screen = app.Screen();
            var request = app.Requests.Last(r => r.Method == "POST" && r.Path.EndsWith("ValidateEmailForForgotPassword"));
            Assert.Contains("ann@example.org", request.Body);
            Assert.Contains(Localize.GetString("res_can_sentmail_msg"), screen);
            Screen.Back();
        }
    }
}
