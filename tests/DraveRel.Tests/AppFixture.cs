using System;
using System.Collections.Generic;
using System.IO;
using DraveRel.Device;
using DraveRel.Platform;
using DraveRel.Server;
using Xunit;

namespace DraveRel.Tests
{
    /// <summary>
    /// What the host sets up, for tests: the stand-in platform, the device services with a device
    /// folder of the run's own (DRAVEREL_HOME), and the back-end stand-in on a free loopback port
    /// answering from tests/DraveRel.Tests/ServerData, with the app's bootstrap address pointed at it.
    /// Use with [Collection(AppCollection.Name)].
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        BackendServer backend = new BackendServer();

        public AppFixture()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DRAVEREL_HOME")))
                Environment.SetEnvironmentVariable("DRAVEREL_HOME", Path.Combine(Path.GetTempPath(), "DraveRel.Tests." + Guid.NewGuid().ToString("N")));
            UiPlatform.Init();
            DeviceServices.Register();
            Server = backend.Start(Path.Combine(AppContext.BaseDirectory, "ServerData"));
            Core.Master.MultiCountry = Server;
            Core.Master.Domain = Server + "Domain";
            Core.Master.UserCountry = Server + "UserCountry";
            Core.Master.CountryNames = Server + "Countries";
            Core.Master.Masters = Server + "Masters/";
            Core.Master.AppLogs = Core.Master.Masters + "ClientLogging";
            Core.Master.IsUserRegistered = Server + "isregistered";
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

    [CollectionDefinition(Name)]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
        public const string Name = "app";
    }
}
