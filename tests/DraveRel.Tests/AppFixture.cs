using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DraveRel.Candidate.Business;
using DraveRel.Platform;
using DraveRel.Server;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xunit;

namespace DraveRel.Tests
{
    /// <summary>
    /// What the host sets up (Host.Program.Setup), for all UI tests: the stand-in platform, the
    /// device services with a device folder of the run's own (DRAVEREL_HOME), the back-end stand-in
    /// on a free loopback port with the app's bootstrap address pointed at it, and the app started
    /// once (its splash settled). Each test class's constructor calls UseData and sets its part's state.
    /// Use with [Collection(AppCollection.Name)].
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        BackendServer backend = new BackendServer();
        string data;

        public AppFixture()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DRAVEREL_HOME")))
                Environment.SetEnvironmentVariable("DRAVEREL_HOME", Path.Combine(Path.GetTempPath(), "DraveRel.Tests." + Guid.NewGuid().ToString("N")));
            Server = backend.Start(Path.Combine(AppContext.BaseDirectory, "ServerData"));
            Host.Program.Setup(Server);
            Start(() => new App());
        }

        /// <summary>
        /// A clean start for a test: no dialog, popup or page left over; the back end answers from
        /// the tests' data folder (e.g. "StartData", "PayData/Server"; "{now+Nh}" in an answer
        /// becomes that time) at the same address, with a fresh request log; no settings or
        /// configuration or compliances kept; the US domains (of the countries the start fetched) set.
        /// </summary>
        public void UseData(string folder)
        {
            DraveRel.Platform.Screen.CloseDialogs();
            Ui(() => { App.mdpage = null; Application.Current.MainPage = new ContentPage(); });
            UiPlatform.WaitIdle();
            // Left set (an unconfirmed personal or bank edit, an account seen in the store by a
            // dashboard), either would let the next code screen skip its code.
            App.EditsArePersonalOrBank = App.UserIsUsingAppleSignin = false;
            backend.Stop();
            var old = data;
            data = Path.Combine(Path.GetTempPath(), "DraveRel.TestData." + Guid.NewGuid().ToString("N"));
            var source = Path.Combine(AppContext.BaseDirectory, folder);
            var now = DateTimeOffset.Now;
            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                var target = data + file.Substring(source.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.WriteAllText(target, Regex.Replace(File.ReadAllText(file), @"\{now([+-][\d.]+)h\}",
                    m => now.AddHours(double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToString("o")));
            }
            backend = new BackendServer();
            backend.Start(data, new Uri(Server).Port);
            if (old != null) Directory.Delete(old, true);
            Helpers.Settings.ClearAppSettings();
            Configuration.ClearConfigurationValue();
            DataService.Instance().GetCountriesAndDomains().Wait();
            DataService.Instance().SetServerDomainForCountry("US");
            DataService.Instance().LoadCountryDataFromJson();
            DataService.Instance().ClearMasterCompliance();
        }

        /// <summary>The back end's base address, "http://127.0.0.1:PORT/".</summary>
        public string Server { get; }

        /// <summary>The requests the back end has received so far, in order.</summary>
        public List<RequestRecord> Requests => backend.Requests;

        /// <summary>Whether a request was sent with this method and path and a body holding the part.</summary>
        public bool Sent(string method, string path, string bodyPart = "") =>
            Requests.Any(r => r.Method == method && r.Path == path && (r.Body ?? "").Contains(bodyPart));

        /// <summary>Creates the app on the UI thread and starts it, as the host does, once the splash screen has moved on.</summary>
        public Application Start(Func<Application> create) => Host.Program.Start(create);

        /// <summary>Shows the page as its caller pushes it, on a navigation page of its own.</summary>
        public void Open(Func<Page> page)
        {
            DraveRel.Platform.Screen.CloseDialogs();
            Ui(() => Application.Current.MainPage = new NavigationPage(page()));
            UiPlatform.WaitIdle();
        }

        /// <summary>Shows the page as the menu opens it: the detail of a new master-detail page of the app.</summary>
        public void OpenFromMenu(Type page, object param = null)
        {
            DraveRel.Platform.Screen.CloseDialogs();
            Ui(() => { App.mdpage = null; App.SetMasterDetailPage(page, param); });
        }

        /// <summary>The screen as text once the app has settled.</summary>
        public string Screen()
        {
            UiPlatform.WaitIdle();
            return DraveRel.Platform.Screen.Show();
        }

        /// <summary>Runs on the UI thread and returns the result.</summary>
        public T Ui<T>(Func<T> func) => UiPlatform.Invoke(func);

        /// <summary>Runs on the UI thread.</summary>
        public void Ui(Action action) => UiPlatform.Invoke(action);

        public void Dispose()
        {
            Ui(() => { App.mdpage = null; Application.Current.MainPage = new ContentPage(); });
            UiPlatform.WaitIdle();
            // Left set (an unconfirmed personal or bank edit, an account seen in the store by a
            // dashboard), either would let the next code screen skip its code.
            App.EditsArePersonalOrBank = App.UserIsUsingAppleSignin = false;
            backend.Stop();
            if (data != null) Directory.Delete(data, true);
        }
    }

    [CollectionDefinition(Name, DisableParallelization = true)]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
        public const string Name = "app";
    }
}
