// The program's start on this machine. It does what the phone's platform head does: sets up the
// stand-in platform and device services, points the app's bootstrap address at the back end (env
// DRAVEREL_SERVER, else stubs/Server started here on the 127.0.0.1 port kept in DRAVEREL_HOME/server-port
// (a free one on the first run) with its data folder or
// the one named by env DRAVEREL_DATA), creates App and starts it. Then it reads commands from
// standard input, one per line, and prints the screen after each:
//   show | tap NAME|TEXT | type NAME TEXT | keys NAME TEXT | pick NAME ITEM|VALUE | swipe NAME|TEXT | browse URL | back | wait SECONDS | quit
// and, as the platform head does while the app runs: push TYPE | link SOURCE URL | resume | screenshot
// | network off|on (the device loses or regains its network: Xamarin.Essentials Connectivity's access)
// Env DRAVEREL_TRACE: a file the device log (trace lines: analytics events, the app's own logs) is appended to.
// Options: --push TYPE (started from a notification), --link SOURCE URL (started from a link).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Web;
using DraveRel.Device;
using DraveRel.Platform;
using DraveRel.Server;
using DraveRel.Utilities;
using Xamarin.Forms;

namespace DraveRel.Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string push = null, linkSource = null, link = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--push" && i + 1 < args.Length) push = args[++i];
                else if (args[i] == "--link" && i + 2 < args.Length) { linkSource = args[++i]; link = args[++i]; }
                else { Console.Error.WriteLine("usage: DraveRel.Host [--push TYPE | --link SOURCE URL]"); return 2; }
            }
            var server = Environment.GetEnvironmentVariable("DRAVEREL_SERVER");
            if (string.IsNullOrEmpty(server))
            {
                var data = Environment.GetEnvironmentVariable("DRAVEREL_DATA");
                // The port is kept in the home, so a kept home (its cached country list) finds the back end at the same address.
                var portFile = Path.Combine(Xamarin.Essentials.DeviceFolder.Path, "server-port");
                server = new BackendServer().Start(string.IsNullOrEmpty(data) ? Path.Combine(AppContext.BaseDirectory, "ServerData") : data, File.Exists(portFile) ? int.Parse(File.ReadAllText(portFile)) : 0);
                Directory.CreateDirectory(Xamarin.Essentials.DeviceFolder.Path);
                File.WriteAllText(portFile, new Uri(server).Port.ToString());
            }
            if (Environment.GetEnvironmentVariable("DRAVEREL_TRACE") is string trace && trace.Length > 0)
            { System.Diagnostics.Trace.Listeners.Add(new System.Diagnostics.TextWriterTraceListener(trace)); System.Diagnostics.Trace.AutoFlush = true; }
            Setup(server);
            if (linkSource != null) Link(linkSource, link);
            Start(() => push != null ? new App(push) : linkSource != null ? new App(linkSource, link) : new App());
            Console.WriteLine("back end: " + server);
            Print();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                Console.WriteLine("> " + line);
                var parts = line.Split(' ', 2);
                var rest = parts.Length > 1 ? parts[1].Trim() : "";
                try
                {
                    switch (parts[0])
                    {
                        case "quit": return 0;
                        case "show": break;
                        case "tap": Screen.Tap(rest); break;
                        case "type": Screen.Type(First(rest, out var text), text); break;
                        case "keys": Screen.Type(First(rest, out var keys), keys, false); break;
                        case "pick": Screen.Pick(First(rest, out var item), item); break;
                        case "swipe": Screen.Swipe(rest); break;
                        case "browse": Screen.Browse(rest); break;
                        case "back": if (!Screen.Back()) Console.WriteLine("(back left the app)"); break;
                        case "wait": Thread.Sleep(TimeSpan.FromSeconds(double.Parse(rest, System.Globalization.CultureInfo.InvariantCulture))); break;
                        // What the platform head does while the app runs: a tapped notification, an opened link, a return to the app.
                        case "push": UiPlatform.Invoke(() => App.DecideNavigationByPushNotification(rest)); break;
                        case "link": UiPlatform.Invoke(() => { Link(First(rest, out var url), url); return App.DecideNavigationByDeepLink(Configuration.GetConfigValue("dynamicLinkSource")); }).Wait(); break;
                        case "resume": UiPlatform.Invoke(() => { Application.Current.SendResume(); App.ReloadDashboard(); }); break;
                        case "network": Xamarin.Essentials.Connectivity.NetworkAccess = rest == "off" ? Xamarin.Essentials.NetworkAccess.None : Xamarin.Essentials.NetworkAccess.Internet; break;
                        // The user took a screenshot: the platform head tells the shown page.
                        case "screenshot": UiPlatform.Invoke(() => MessagingCenter.Send(string.Empty, "CaptureScreenshotEvent")); break;
                        default: Console.WriteLine("commands: show, tap NAME|TEXT, type NAME TEXT, keys NAME TEXT, pick NAME ITEM|VALUE, swipe NAME|TEXT, browse URL, back, wait SECONDS, push TYPE, link SOURCE URL, resume, screenshot, network off|on, quit"); continue;
                    }
                }
                catch (Exception ex) { Console.WriteLine("error: " + ex.Message); }
                Print();
            }
            return 0;
        }

        /// <summary>
        /// The platform head's part before the app exists: the stand-in platform and device services,
        /// the bootstrap address pointed at the back end at <paramref name="server"/>, the screen size.
        /// </summary>
        public static void Setup(string server)
        {
            if (!server.EndsWith("/")) server += "/";
            UiPlatform.Init();
            DeviceServices.Register();
            Core.Master.MultiCountry = server;
            Core.Master.Domain = server + "Domain";
            Core.Master.UserCountry = server + "UserCountry";
            Core.Master.CountryNames = server + "Countries";
            Core.Master.Masters = server + "Masters/";
            Core.Master.AppLogs = Core.Master.Masters + "ClientLogging";
            Core.Master.IsUserRegistered = server + "isregistered";
            // The map service's look-ups (an outside service: geocoding, place suggestions) and the UK postcode look-up are answered by the back-end stand-in too.
            Core.Profile.GetClientLocation = Core.Profile.placeSearchApi = server + "maps/api/geocode/json";
            Core.Profile.GetGoogleSuggestonQueryList = server + "maps/api/place/queryautocomplete/json";
            Core.Profile.GetAddressAPI = server + "find/{postcode}";
            App.ScreenWidth = Xamarin.Forms.Device.Info.ScaledScreenSize.Width;
            App.ScreenHeight = Xamarin.Forms.Device.Info.ScaledScreenSize.Height;
        }

        /// <summary>Creates the app on the UI thread as the platform does, starts it and waits until it settles.</summary>
        public static Application Start(Func<Application> create)
        {
            var app = UiPlatform.Invoke(() =>
            {
                var a = create();
                typeof(Application).GetMethod("SendStart", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(a, null);
                return a;
            });
            // The splash screen loads in the background and then moves on by itself: wait for that.
            for (var end = DateTime.Now.AddSeconds(20); UiPlatform.WaitIdle() && Screen.Show().StartsWith("SplashScreen") && DateTime.Now < end;)
                Thread.Sleep(200);
            return app;
        }

        // The link keys (Utilities.DeepLinkKeys) and the configuration keys the app reads them from.
        static readonly Dictionary<string, string> linkKeys = new Dictionary<string, string>
        {
            ["emailid"] = "deepLinkEmail", ["token"] = "deepLinkToken", ["pageid"] = "1", ["id"] = "candidateReferralId",
            ["joborderid"] = "deeplinkJobOrderId", ["groupid"] = "deeplinkGroupId", ["shiftdate"] = "deepLinkShiftdate", ["timesheetid"] = "deepLinktimesheetid",
        };

        /// <summary>
        /// What the platform head does with an opened link: the source names the page, and each query
        /// value of the link is kept in the app's configuration for the splash screen's link flows.
        /// </summary>
        public static void Link(string source, string url)
        {
            Configuration.UpdateConfigValue("dynamicLinkSource", source);
            var query = HttpUtility.ParseQueryString(new Uri(url).Query);
            foreach (string key in query)
                if (key != null) Configuration.UpdateConfigValue(linkKeys.TryGetValue(key, out var name) ? name : key, query[key]);
            // A top-jobs link carries its job as "key=value" pairs.
            App.Jobdetails = new Uri(url).Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries);
            DeepLinkPage.deepLinkClicked = true;
        }

        static string First(string text, out string rest)
        {
            var parts = text.Split(' ', 2);
            rest = parts.Length > 1 ? parts[1] : "";
            return parts[0];
        }

        static void Print()
        {
            UiPlatform.WaitIdle();
            Console.Write(Screen.Show());
        }
    }
}
