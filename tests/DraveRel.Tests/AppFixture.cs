using System;
using System.Collections.Generic;
using System.IO;
using DraveRel.Platform;
using DraveRel.Server;
using Xamarin.Forms;
using Xunit;

namespace DraveRel.Tests
{
    /// <summary>
    /// What the host sets up (Host.Program.Setup), for tests: the stand-in platform, the device
    /// services with a device folder of the run's own (DRAVEREL_HOME), and the back-end stand-in on a
    /// free loopback port answering from tests/DraveRel.Tests/ServerData, with the app's bootstrap
    /// address pointed at it.
    /// Use with [Collection(AppCollection.Name)].
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        BackendServer backend = new BackendServer();

        public AppFixture()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DRAVEREL_HOME")))
                Environment.SetEnvironmentVariable("DRAVEREL_HOME", Path.Combine(Path.GetTempPath(), "DraveRel.Tests." + Guid.NewGuid().ToString("N")));
            Server = backend.Start(Path.Combine(AppContext.BaseDirectory, "ServerData"));
            Host.Program.Setup(Server);
        }

        /// <summary>
        /// Answers from another data folder of the tests (relative to tests/DraveRel.Tests, e.g.
        /// "StartData"), at the same address, with a fresh request log.
        /// </summary>
        public void UseData(string folder)
        {
            backend.Stop();
            backend = new BackendServer();
            backend.Start(Path.Combine(AppContext.BaseDirectory, folder), new Uri(Server).Port);
        }

        /// <summary>The back end's base address, "http://127.0.0.1:PORT/".</summary>
        public string Server { get; }

        /// <summary>The requests the back end has received so far, in order.</summary>
        public List<RequestRecord> Requests => backend.Requests;

        /// <summary>Creates the app on the UI thread and starts it, as the host does, once the splash screen has moved on.</summary>
        public Application Start(Func<Application> create) => Host.Program.Start(create);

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

        public void Dispose() => backend.Stop();
    }

    [CollectionDefinition(Name, DisableParallelization = true)]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
        public const string Name = "app";
    }
}
