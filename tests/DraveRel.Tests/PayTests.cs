using System;
using System.Linq;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.UI.DashBoard.Views;
using DraveRel.Candidate.UI.Profile.Views;
using DraveRel.Core;
using DraveRel.Helpers;
using DraveRel.Platform;
using DraveRel.UI.Profile.Views;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xunit;

namespace DraveRel.Tests
{
    // The app signed in as candidate 42 in the US, its profile (a W-4 to fill, no payment
    // preference yet) fetched from PayData/Server.
    [Collection(AppCollection.Name)]
    public class PayTests
    {
        readonly AppFixture app;

        public PayTests(AppFixture app)
        {
            this.app = app;
            app.UseData("PayData/Server");
            Settings.applySettings(AppConstants.CANDIDATE_ID, "42");
            // No profile held from the tests before; the master data (rewards) of this back end.
            ProfileService.Instance().ProfileDetails = new Candidate.Models.CandidateProfileDetails();
            ProfileService.Instance().GetMasterDataFromServer(true).Wait();
        }

        /// <summary>Fetches the profile afresh, as signing in does, and shows the menu's profile page.</summary>
        void SignIn()
        {
            ProfileService.Instance().GetProfileDetails().Wait();
            app.Ui(() => Application.Current.MainPage = App.mdpage = new MasterDetail(new CandidateProfilePage()));
            app.Screen();
        }

        /// <summary>Pushes the page as its caller does, on the navigation page of the menu's detail.</summary>
        void Push(Func<Page> page) => app.Ui(() => App.mdpage.Detail.Navigation.PushAsync(page()));

        // The payroll status page lists the W-4 to fill; its instructions open as a PDF; the
        // W-4 sent with a filing status is shown as submitted back on the status page. The saved
        // form's amounts show in their fields; the "only two jobs" box ticked is sent.
        [Fact]
        public void FederalW4IsSubmittedFromThePayrollStatus()
        {
            SignIn();
            Push(() => new PayrollStatusPage(PayrollStatusPageNavigation.Profile));
            Assert.Contains("item \"Federal W-4 | " + Localize.GetString("res_cand_compliance_status_notsubmitted") + "\"", app.Screen());

            Screen.Tap("Federal W-4");
            Assert.StartsWith("FederalAllowances", app.Screen());
            Screen.Tap(Localize.GetString("res_cand_federal_allowances_instructions_irs"));
            Assert.StartsWith("PDFViewer", app.Screen());
            Screen.Back();
            Assert.StartsWith("FederalAllowances", app.Screen());
            Screen.Tap(Localize.GetString("res_cand_FederalW4FilingSingle"));
            Assert.Contains("radio \"" + Localize.GetString("res_cand_FederalW4FilingSingle") + "\" checked", app.Screen());
            Screen.Tap(Localize.GetString("res_cand_FederalW4OtherAdjustments"));
            Assert.Contains("entry [FederalW4AdditionalIncome] \"1200\"", app.Screen());
            Assert.Contains("entry [FederalW4Deductions] \"300\"", app.Screen());
            Assert.Contains("entry [FederalW4ExtraWithholding] \"25\"", app.Screen());
            Screen.Tap("Only2JobsCheckBox");
            Screen.Tap("W4_Submit_Button");

            Assert.Contains("item \"Federal W-4 | " + Localize.GetString("res_cand_direct_deposit_submitted") + "\"", app.Screen());
            Assert.Contains(app.Requests, r => r.Method == "GET" && r.Path == "/profile/Candidate/42/taxforms" && r.Query.Contains("formName=W4"));
            Assert.True(app.Sent("POST", "/profile/Candidate/42/taxforms", "\"formName\":\"W4\",\"totalNumberOfAllowances\":0.0,\"additionalAmount\":0.0,\"currencyCode\":\"USD\",\"maritalFilingStatus\":\"Single\""));
            Assert.True(app.Sent("POST", "/profile/Candidate/42/taxforms", "\"hasOnlyTwoJobs\":true"));
        }

        // The payment preference row of the payroll status opens the direct deposit form; the
        // account entered is confirmed by a code (event DirectDepositEdited), then sent, and the
        // status page shows direct deposit.
        [Fact]
        public void DirectDepositIsSavedAfterTheOtp()
        {
            SignIn();
            Push(() => new PayrollStatusPage(PayrollStatusPageNavigation.Profile));
            app.Screen();
            Screen.Tap(Localize.GetString("res_can_payment_Preference"));
            Assert.StartsWith("DirectDepositSubmission", app.Screen());

            FillDirectDeposit("021000021", "123456789");
            Screen.Tap("directDepositSubmission_approveButton");

            Assert.Contains("item \"" + Localize.GetString("res_can_payment_Preference") + " | " + Localize.GetString("res_cand_profile_directDepositSubmission_headingLabel") + "\"", app.Screen());
            Assert.True(app.Sent("POST", "/profile/V2/Authenticate/GenerateOTP", "\"EventType\":" + (int)OTPEventType.DirectDepositEdited));
            Assert.True(app.Sent("PUT", "/profile/Candidates/42/BankDetails", "\"InstitutionId\":\"021000021\",\"AccountNumber\":\"123456789\",\"AccountType\":\"Checking\",\"BankName\":\"First Bank\""));
        }

        void FillDirectDeposit(string routing, string account)
        {
            Screen.Type("cand_profile_directDepositSubmission_bankEntry", "First Bank");
            Screen.Type("cand_profile_directDepositSubmission_routingNumberEntry", routing);
            Screen.Type("cand_profile_directDepositSubmission_reEnter_routingNumberEntry", "021000021");
            Screen.Type("cand_profile_directDepositSubmission_accountNumberEntry", account);
            Screen.Type("cand_profile_directDepositSubmission_reEnter_accountNumberEntry", "123456789");
        }

        // Bank details from the profile with a valid Swiss IBAN, civil status, nationality
        // and a C permit are confirmed by a code (event CandidateBankChangeRequest), then sent,
        // and the profile follows.
        [Fact]
        public void BankAccountWithIbanIsSavedAfterTheOtp()
        {
            SignIn();
            Push(() => new BankAccountDetails());
            app.Screen();
            FillBankDetails("CH93 0076 2011 6238 5295 7");
            Screen.Tap("uit_cand_profile_bankAccountDetails_savebtn");

            Assert.StartsWith("CandidateProfilePage", app.Screen());
            Assert.True(app.Sent("GET", "/profile/Candidates/42/ProfileDetails/BankDetails"));
            Assert.True(app.Sent("POST", "/profile/V2/Authenticate/GenerateOTP", "\"EventType\":" + (int)OTPEventType.CandidateBankChangeRequest));
            Assert.True(app.Sent("PUT", "/profile/Candidates/42/ProfileDetails/BankDetails", "\"iban\":\"CH9300762011623852957\",\"accountHolderName\":\"Ann Lee\",\"ahvNumber\":\"756.1234.5678.97\",\"civilStatus\":1"));
            Assert.True(app.Sent("PUT", "/profile/Candidates/42/ProfileDetails/BankDetails", "\"permitType\":2"));
        }

        // An account of the Swiss market (no US country list) has its own country to pick
        // as nationality on the bank page, and the details are sent.
        [Fact]
        public void SwissAccountPicksSwitzerlandAsNationality()
        {
            DataService.Instance().SetServerDomainForCountry(Country.Switzerland);
            SignIn();
            Push(() => new BankAccountDetails());
            app.Screen();
            FillBankDetails("CH89 0023 5000 0123 4567 8", "Switzerland");
            Screen.Tap("uit_cand_profile_bankAccountDetails_savebtn");

            Assert.StartsWith("CandidateProfilePage", app.Screen());
            Assert.True(app.Sent("PUT", "/profile/Candidates/42/ProfileDetails/BankDetails", "\"iban\":\"CH8900235000012345678\""));
            Assert.True(app.Sent("PUT", "/profile/Candidates/42/ProfileDetails/BankDetails", "\"nationality\":41"));
        }

        // A German IBAN saved: an account of the German market has the German IBAN rule, so
        // a wrong check digit is refused with the German message and a valid DE IBAN is sent.
        [Fact]
        public void GermanAccountSavesGermanIban()
        {
            DataService.Instance().SetServerDomainForCountry(Country.Germany);
            SignIn();
            Push(() => new BankAccountDetails());
            app.Screen();
            FillBankDetails("DE88 3704 0044 0532 0130 00", "Germany");
            Screen.Tap("uit_cand_profile_bankAccountDetails_savebtn");
            var screen = app.Screen();
            Assert.StartsWith("BankAccountDetails", screen);
            Assert.Contains(Localize.GetString("res_cand_profile_bankAccountDetails_validIbanNumber_DE"), screen);

            Screen.Type("uit_cand_profile_bankAccountDetails_ibanNumberEntry", "DE89 3704 0044 0532 0130 00");
            Screen.Tap("uit_cand_profile_bankAccountDetails_savebtn");
            Assert.StartsWith("CandidateProfilePage", app.Screen());
            Assert.True(app.Sent("PUT", "/profile/Candidates/42/ProfileDetails/BankDetails", "\"iban\":\"DE89370400440532013000\""));
            Assert.True(app.Sent("PUT", "/profile/Candidates/42/ProfileDetails/BankDetails", "\"nationality\":49"));
        }

        // UK bank details saved with a second tap on save while the code is still asked for:
        // save is off until the answer, so one code is asked for and the details are sent once.
        [Fact]
        public void UkBankDetailsSavedTwiceAskOneOtp()
        {
            SignIn();
            Push(() => new BankAccountDetailsUK());
            app.Screen();
            Screen.Type("can_profile_uk_bank_nameentry", "Ann Lee");
            Screen.Type("can_profile_uk_bank_numberentry", "44120098");
            Screen.Type("can_profile_uk_bank_sortcodeentry", "40-12-76");
            Screen.Type("can_profile_uk_bank_ninentry", "QQ123456C");
            Screen.Type("can_profile_uk_bank_rolerefentry", "ROS-7781");
            var sent = app.Requests.Count;
            Screen.Tap("can_profile_uk_bank_savebtn");
            try { Screen.Tap("can_profile_uk_bank_savebtn"); } catch (InvalidOperationException) { }

            Assert.StartsWith("CandidateProfilePage", app.Screen());
            Assert.Single(app.Requests.Skip(sent), r => r.Path.EndsWith("GenerateOTP"));
            Assert.Single(app.Requests.Skip(sent), r => r.Method == "PUT" && r.Path == "/profile/Candidates/42/ProfileDetails/BankDetails" && r.Body.Contains("\"sortCode\":\"40-12-76\""));
        }

        void FillBankDetails(string iban, string nationality = "United States")
        {
            Screen.Type("uit_cand_profile_bankAccountDetails_ibanNumberEntry", iban);
            Screen.Type("uit_cand_profile_bankAccountDetails_bankAccountOwnerEntry", "Ann Lee");
            Screen.Type("uit_cand_profile_bankAccountDetails_socialSecurityNumberEntry", "756.1234.5678.97");
            Screen.Pick("uit_cand_profile_bankAccountDetails_civilStatusPicker", Localize.GetString("res_cand_profile_bankAccountDetails_civilStatus_single"));
            Screen.Pick("uit_cand_profile_bankAccountDetails_nationalityPicker", nationality);
            Screen.Pick("uit_cand_profile_bankAccountDetails_permitgridPicker", Localize.GetString("res_cand_profile_bankAccountDetails_permit_c"));
        }

        // "My earnings" lists the pay slips; the rewards tab shows the tier and the points.
        [Fact]
        public void EarningsListPaySlipsAndRewards()
        {
            SignIn();
            app.OpenFromMenu(typeof(PaySlip));
            var earnings = app.Screen();
            Assert.Contains("item \"2026-11-30 - 2026-12-06 | $612.4", earnings);
            Assert.Contains("item \"2026-11-23 - 2026-11-29 | $377", earnings);

            Screen.Tap("cand_payslip_rewards_tab_header");
            var rewards = app.Screen();
            Assert.Contains("\"Silver\"", rewards);
            Assert.Contains("\"150 / 300\"", rewards);
            Assert.Contains("item \"Early pay\"", rewards);
            Assert.True(app.Sent("POST", "/profile/candidate/42/payslip", "\"pageNumber\":1"));
            Assert.True(app.Sent("GET", "/profile/candidates/42/rewards"));
        }

        // The IBAN rule: the Swiss rule wants a CH IBAN of 21 characters whose check digits hold
        // (mod 97). A wrong check digit, and a valid German IBAN, stop the page with its message.
        [Fact]
        public void IbanWithWrongCheckDigitsOrCountryIsRefused()
        {
            SignIn();
            var sent = app.Requests.Count;
            Push(() => new BankAccountDetails());
            app.Screen();
            foreach (var iban in new[] { "CH9400762011623852957", "DE89370400440532013000" })
            {
                FillBankDetails(iban);
                Screen.Tap("uit_cand_profile_bankAccountDetails_savebtn");
                var screen = app.Screen();
                Assert.StartsWith("BankAccountDetails", screen);
                Assert.Contains(Localize.GetString("res_cand_profile_bankAccountDetails_validIbanNumber"), screen);
            }
            Assert.DoesNotContain(app.Requests.Skip(sent), r => r.Path.EndsWith("GenerateOTP"));
        }

        // A social security number left empty is refused with its message.
        [Fact]
        public void BankAccountWithoutSsnIsRefused()
        {
            SignIn();
            Push(() => new BankAccountDetails());
            app.Screen();
            Screen.Type("uit_cand_profile_bankAccountDetails_ibanNumberEntry", "CH93 0076 2011 6238 5295 7");
            Screen.Type("uit_cand_profile_bankAccountDetails_bankAccountOwnerEntry", "Ann Lee");
            Screen.Tap("uit_cand_profile_bankAccountDetails_savebtn");
            var screen = app.Screen();
            Assert.StartsWith("BankAccountDetails", screen);
            Assert.Contains(Localize.GetString("res_cand_profile_bankAccountDetails_invalidSSN"), screen);
        }

        // Direct deposit and W-4 checks: a routing number not of 9 digits, an account number not
        // re-entered the same, and a W-4 with no filing status are refused and nothing is sent.
        [Fact]
        public void DirectDepositAndW4ValidationRefuse()
        {
            SignIn();
            var sent = app.Requests.Count;
            Push(() => new DirectDepositSubmission());
            app.Screen();
            FillDirectDeposit("12345678", "123456789");
            Screen.Tap("directDepositSubmission_approveButton");
            Assert.Contains(Localize.GetString("res_cand_routingNumber"), app.Screen());
            FillDirectDeposit("021000021", "123456780");
            Screen.Tap("directDepositSubmission_approveButton");
            Assert.Contains(Localize.GetString("res_cand_accountNumber_verify"), app.Screen());

            Push(() => new FederalAllowances("W4"));
            app.Screen();
            Screen.Tap("W4_Submit_Button");
            Assert.StartsWith("FederalAllowances", app.Screen());
            Assert.DoesNotContain(app.Requests.Skip(sent), r => r.Path.EndsWith("GenerateOTP") || r.Method == "POST" && r.Path.EndsWith("taxforms"));
        }
    }
}
