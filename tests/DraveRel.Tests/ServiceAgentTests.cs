/*
 * Runs the profile and job service agents against a local HTTP server that answers from files
 * under ServerData and records each request it receives. The static constructor runs once before
 * any test. It gives the app a home folder, initialises the UI platform and device services,
 * starts the server and points the profile, job and logging base URLs at it. Each test calls an
 * agent, finds the request it sent with Last, and checks that request's body or query, the mapped
 * result, or what was stored locally.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Core.Exceptions;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Data;
using DraveRel.Core;
using DraveRel.Core.DependencyServices;
using DraveRel.Device;
using DraveRel.Helpers;
using DraveRel.Platform;
using DraveRel.Server;
using Xamarin.Forms;
using Xunit;

namespace DraveRel.Tests
{
    // The service agents against the back-end stand-in (answers in ServerData/): the request each
    // call builds, what it keeps after sign-in, and how an answer becomes a result or an exception.
    public class ServiceAgentTests
    {
        /// <summary>
        /// One server is shared by every test in the class and keeps every request they send.
        /// </summary>
        static readonly BackendServer server = new BackendServer();

        static ServiceAgentTests()
        {
            // An existing DRAVEREL_HOME is kept; otherwise a new folder named with a GUID keeps
            // this run's stored settings and cache apart from other runs.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DRAVEREL_HOME")))
                Environment.SetEnvironmentVariable("DRAVEREL_HOME", Path.Combine(Path.GetTempPath(), "DraveRel.Tests." + Guid.NewGuid().ToString("N")));
            UiPlatform.Init();
            DeviceServices.Register();
            // The paths checked below, such as /profile/Candidates/Login, show that the returned
            // address ends with a slash, so each domain is appended without one.
            var address = server.Start(Path.Combine(AppContext.BaseDirectory, "ServerData"));
            Api.ProfileDomainUrl = address + "profile/";
            Api.JobDomainUrl = address + "job/";
            Api.ClientLoggingDomainUrl = address + "log/";
            Profile.SetDomain();
            Job.SetDomain();
        }

        /// <summary>
        /// Takes the latest matching request, so an earlier call to the same endpoint by another
        /// test is skipped; Enumerable.Last throws if none matches.
        /// </summary>
        static RequestRecord Last(string method, string path) => server.Requests.Last(r => r.Method == method && r.Path == path);

        [Fact]
        public async Task SignInPostsTheCredentialsAndKeepsTheSession()
        {
            var agent = new ProfileServiceAgent();
            await agent.CandidateLogin("ann@example.org", "secret");

            var request = Last("POST", "/profile/Candidates/Login");
            Assert.Contains("\"Email\":\"ann@example.org\"", request.Body);
            Assert.Contains("\"Password\":\"secret\"", request.Body);
            // The token is read back from account storage under account ServerToken and key token.
            Assert.Equal("token-42", await DependencyService.Get<ISaveAccount>().GetValueFromAccountAndKeyAsync("ServerToken", "token"));
            Assert.Equal("42", Settings.getSettings("candidateId"));
            Assert.False(string.IsNullOrEmpty(Settings.getSettings("UniqueId")));
            Assert.Equal("token-42", agent.TryGetToken());
        }

        [Fact]
        public async Task ProfileFetchMapsTheAnswerAndCachesIt()
        {
            var profile = await new ProfileServiceAgent().GetProfileDetails("42");

            // Only the start of the query is checked; the value after languageId= is not.
            Assert.StartsWith("languageId=", Last("GET", "/profile/Candidates/42/ProfileDetails/").Query);
            Assert.Equal("Ann", profile.FirstName);
            Assert.Equal("ann@example.org", profile.Email);
            Assert.Equal("5550100", profile.phoneNumberWithoutExtension);
            Assert.Equal(1, profile.phoneCode);
            Assert.Equal(7, profile.roleCategory.Single().roleDetails.Single().RoleID);
            Assert.Equal("Ann", (await DependencyService.Get<IsaveToDisk>().ReadDataFromCache<Candidate.Models.CandidateProfileDetails>("Profile.json", true)).FirstName);
        }

        [Fact]
        public async Task JobOffersAskForTheTypeAndPageAndExpandTheShifts()
        {
            var offers = await new JobOfferServiceAgent().GetCandidateJobOffers("42", OfferType.BookingGig, 2);

            // OfferType.BookingGig is sent as offerType=1, and page 2 goes out with a page size of
            // 20.
            Assert.StartsWith("candidateId=42&offerType=1&pageNumber=2&pageSize=20&languageId=", Last("GET", "/job/v2/candidate/Offers").Query);
            Assert.Equal(1, offers.GuaranteedCount);
            var offer = offers.JobOffers.Single();
            Assert.Equal(11, offer.OrderId);
            Assert.True(offer.IsGuaranteed);
            Assert.Equal(5, offer.Shifts.Single().ShiftId);
        }

        // An envelope status other than 200 becomes the typed exception with the first message.
        [Fact]
        public async Task EnvelopeStatusBecomesTypedException()
        {
            // The canned answer for this call carries a non-200 envelope status that maps to
            // AccountLockException.
            var ex = await Assert.ThrowsAsync<global::Core.AccountLockException>(() =>
                new ProfileServiceAgent().GenerateOTP(new Candidate.ServiceModels.NumberVerificationRequest(), ""));
            Assert.Equal("Account locked", ex.Message);
        }

        // HTTP 401 (which the pages turn into "TokenExpired"), 410 with the update message, and 403
        // with or without a privilege challenge.
        [Theory]
        [InlineData("Roles", typeof(UnauthorizedAccessException))]
        [InlineData("Currencies", typeof(VersionNotFoundException))]
        [InlineData("MasterDetails", typeof(ForbiddenException))]
        [InlineData("interviewquestions", typeof(SasExpiryException))]
        public async Task HttpStatusBecomesTypedException(string master, Type expected)
        {
            var agent = new ProfileServiceAgent();
            // The name from InlineData picks which master call runs. Each endpoint's canned answer
            // carries a different HTTP status, so each case exercises one status mapping.
            Func<Task> call = master switch
            {
                "Roles" => () => agent.GetRoles(),
                "Currencies" => () => agent.GetCurrencyDetails(),
                "MasterDetails" => () => agent.GetMasterData(),
                _ => () => agent.GetInterviewQuestionnaire()
            };
            // ThrowsAnyAsync also accepts subclasses, so IsType then checks for the exact type.
            var ex = await Assert.ThrowsAnyAsync<Exception>(call);
            Assert.IsType(expected, ex);
            // Only the 410 case has its message checked.
            if (ex is VersionNotFoundException)
                Assert.Equal("Please update the app", ex.Message);
        }
    }
}
