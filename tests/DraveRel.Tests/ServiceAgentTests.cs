using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Core.Exceptions;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Data;
using DraveRel.Core;
using DraveRel.Core.DependencyServices;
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
        // The keychain and the file cache of the phone, in memory.
        sealed class Keychain : ISaveAccount
        {
            public readonly Dictionary<string, string> Values = new Dictionary<string, string>();
            public Task CreateandSaveUniqueID() => Task.CompletedTask;
            public string nextSessionId() => Guid.NewGuid().ToString();
            public Task<string> GetValueFromAccountAndKeyAsync(string accountName, string key) => Task.FromResult(Values.TryGetValue(accountName + "/" + key, out var v) ? v : null);
            public Task SetValueForKeyAndAccountAsync(string value, string accountName, string key) { Values[accountName + "/" + key] = value; return Task.CompletedTask; }
            public Task DeleteKeyAsync(string accountName) { foreach (var k in Values.Keys.Where(k => k.StartsWith(accountName + "/")).ToList()) Values.Remove(k); return Task.CompletedTask; }
            public Task<object> GetAccountAsync(string userName) => Task.FromResult<object>(null);
            public Task SetRegistrationTrackingID() => Task.CompletedTask;
        }

        sealed class Disk : IsaveToDisk
        {
            public readonly Dictionary<string, object> Files = new Dictionary<string, object>();
            public Task SaveDataToCache<T>(string filename, T obj, bool encryptionRequired) { Files[filename] = obj; return Task.CompletedTask; }
            public Task<T> ReadDataFromCache<T>(string filename, bool decryptionRequired) => Task.FromResult(Files.TryGetValue(filename, out var o) ? (T)o : default(T));
            public void DeleteFileFromDisk(string filename) => Files.Remove(filename);
            public bool IfFileExists(string filename) => Files.ContainsKey(filename);
            public string SaveImageToDisk(string filename, byte[] data) => throw new NotSupportedException();
            public byte[] ReadImageTFromDisk(string filename) => throw new NotSupportedException();
            public byte[] ReadCVfromLocalDisk(string filename) => throw new NotSupportedException();
            public void DeleteCVfromLocalDisk(string filename) => throw new NotSupportedException();
            public Task SaveLinxChatImageToDisk(string filename, byte[] data) => throw new NotSupportedException();
            public Task SaveChatImageToDisk(string filename, ImageSource image) => throw new NotSupportedException();
            public void DeleteCacheFiles(List<string> excludedFilesList = null) => throw new NotSupportedException();
            public bool IsKitKatDevice() => false;
            public bool IsImageIconPresent(string imageName) => false;
            public string GetApplicationState() => string.Empty;
        }

        static readonly BackendServer server = new BackendServer();
        static readonly Keychain keychain = new Keychain();
        static readonly Disk disk = new Disk();

        static ServiceAgentTests()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DRAVEREL_HOME")))
                Environment.SetEnvironmentVariable("DRAVEREL_HOME", Path.Combine(Path.GetTempPath(), "DraveRel.Tests." + Guid.NewGuid().ToString("N")));
            UiPlatform.Init();
            DependencyService.RegisterSingleton<ISaveAccount>(keychain);
            DependencyService.RegisterSingleton<IsaveToDisk>(disk);
            var address = server.Start(Path.Combine(AppContext.BaseDirectory, "ServerData"));
            Api.ProfileDomainUrl = address + "profile/";
            Api.JobDomainUrl = address + "job/";
            Api.ClientLoggingDomainUrl = address + "log/";
            Profile.SetDomain();
            Job.SetDomain();
        }

        static RequestRecord Last(string method, string path) => server.Requests.Last(r => r.Method == method && r.Path == path);

        [Fact]
        public async Task SignInPostsTheCredentialsAndKeepsTheSession()
        {
            var agent = new ProfileServiceAgent();
            await agent.CandidateLogin("ann@example.org", "secret");

            var request = Last("POST", "/profile/Candidates/Login");
            Assert.Contains("\"Email\":\"ann@example.org\"", request.Body);
            Assert.Contains("\"Password\":\"secret\"", request.Body);
            Assert.Equal("token-42", keychain.Values["ServerToken/token"]);
            Assert.Equal("42", Settings.getSettings("candidateId"));
            Assert.False(string.IsNullOrEmpty(Settings.getSettings("UniqueId")));
            Assert.Equal("token-42", agent.TryGetToken());
        }

        [Fact]
        public async Task ProfileFetchMapsTheAnswerAndCachesIt()
        {
            var profile = await new ProfileServiceAgent().GetProfileDetails("42");

            Assert.StartsWith("languageId=", Last("GET", "/profile/Candidates/42/ProfileDetails/").Query);
            Assert.Equal("Ann", profile.FirstName);
            Assert.Equal("ann@example.org", profile.Email);
            Assert.Equal("5550100", profile.phoneNumberWithoutExtension);
            Assert.Equal(1, profile.phoneCode);
            Assert.Equal(7, profile.roleCategory.Single().roleDetails.Single().RoleID);
            Assert.Same(profile, disk.Files["Profile.json"]);
        }

        [Fact]
        public async Task JobOffersAskForTheTypeAndPageAndExpandTheShifts()
        {
            var offers = await new JobOfferServiceAgent().GetCandidateJobOffers("42", OfferType.BookingGig, 2);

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
            Func<Task> call = master switch
            {
                "Roles" => () => agent.GetRoles(),
                "Currencies" => () => agent.GetCurrencyDetails(),
                "MasterDetails" => () => agent.GetMasterData(),
                _ => () => agent.GetInterviewQuestionnaire()
            };
            var ex = await Assert.ThrowsAnyAsync<Exception>(call);
            Assert.IsType(expected, ex);
            if (ex is VersionNotFoundException)
                Assert.Equal("Please update the app", ex.Message);
        }
    }
}
