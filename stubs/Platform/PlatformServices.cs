// Stands in for the phone platform's Xamarin.Forms services: IPlatformServices, Ticker, DeviceInfo, system resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DraveRel.Platform
{
    /// <summary>Device.PlatformServices of the stand-in phone (an Android phone).</summary>
    sealed class PlatformServices : IPlatformServices
    {
        static readonly HttpClient http = new HttpClient();
        static readonly HashSet<Timer> timers = new HashSet<Timer>();

        public bool IsInvokeRequired => !UiPlatform.IsUiThread;
        public string RuntimePlatform => Device.Android;
        /// <summary>
        /// This is always Light here, whereas the Android platform reports Dark when the system's
        /// night mode is on.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => UiPlatform.Post(action);
        public Ticker CreateTicker() => new StandInTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);
        public string GetMD5Hash(string input)
        {
            var sb = new StringBuilder();
            foreach (var b in MD5.HashData(Encoding.UTF8.GetBytes(input))) sb.Append(b.ToString("x2"));
            return sb.ToString();
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Caption: return 12;
                default: return targetElementType == typeof(Button) ? 14 : 15;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            if (uri.IsFile) return File.OpenRead(uri.LocalPath);
            var response = await http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false) : null;
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStorage();
        /// <summary>
        /// This only records the address, where the Android platform starts an activity to open it.
        /// </summary>
        public void OpenUriAction(Uri uri) => UiPlatform.RecordUri(uri);
        public void QuitApplication() => UiPlatform.QuitRequested = true;

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => UiPlatform.Post(() =>
            {
                bool again = false;
                try { again = callback(); }
                finally
                {
                    if (again) timer.Change(interval, Timeout.InfiniteTimeSpan);
                    else { lock (timers) timers.Remove(timer); timer.Dispose(); }
                }
            }));
            lock (timers) timers.Add(timer);
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        /// <summary>
        /// This estimates size from the text instead of measuring a native view as Android does.
        /// Each character counts as 0.55 of the font size wide and each line as 1.3 of it high, and
        /// text wider than a finite constraint wraps. For example, 20 characters at size 14 give a
        /// width of 154, so a constraint of 100 makes 2 lines and the result is 100 by 36.4. Views
        /// without text get 40 by 40.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            string text = null;
            double fontSize = 14;
            switch (view)
            {
                case Label l: text = l.Text ?? l.FormattedText?.ToString(); fontSize = l.FontSize; break;
                case Button b: text = b.Text; fontSize = b.FontSize; break;
                case Entry e: text = e.Text ?? e.Placeholder ?? ""; fontSize = e.FontSize; break;
                case Editor ed: text = ed.Text ?? ed.Placeholder ?? ""; fontSize = ed.FontSize; break;
            }
            if (text == null) return new SizeRequest(new Size(40, 40));
            var width = Math.Max(text.Length * fontSize * 0.55, fontSize);
            var lines = 1.0;
            if (!double.IsInfinity(widthConstraint) && widthConstraint > 0 && width > widthConstraint)
            {
                lines = Math.Ceiling(width / widthConstraint);
                width = widthConstraint;
            }
            return new SizeRequest(new Size(width, lines * fontSize * 1.3));
        }
    }

    /// <summary>Animation clock: about 60 frames a second on the UI thread while animations run.</summary>
    sealed class StandInTicker : Ticker
    {
        Timer timer;
        int pending;

        protected override void EnableTimer()
        {
            timer?.Dispose();
            timer = new Timer(_ =>
            {
                if (Interlocked.Exchange(ref pending, 1) == 1) return;
                UiPlatform.Enqueue(() => { pending = 0; SendSignals(-1); }, false);
            }, null, 16, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    /// <summary>Screen of the stand-in phone: 1080x1920 pixels at 2.625 scale.</summary>
    sealed class StandInDeviceInfo : DeviceInfo
    {
        /// <summary>
        /// The screen is fixed here, where the Android platform reads the device's display. The
        /// scaled size comes to about 411.4 by 731.4, which is 1080 and 1920 divided by 2.625.
        /// </summary>
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(1080 / ScalingFactor, 1920 / ScalingFactor);
        public override double ScalingFactor => 2.625;
    }

    /// <summary>The platform's Device.Styles resources.</summary>
    sealed class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var dictionary = new ResourceDictionary();
            void Add(string key, double size) =>
                dictionary[key] = new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = size } } };
            Add(Device.Styles.TitleStyleKey, 24);
            Add(Device.Styles.SubtitleStyleKey, 16);
            Add(Device.Styles.BodyStyleKey, 16);
            Add(Device.Styles.CaptionStyleKey, 12);
            Add(Device.Styles.ListItemTextStyleKey, 16);
            Add(Device.Styles.ListItemDetailTextStyleKey, 14);
            return dictionary;
        }
    }

    /// <summary>The app's isolated storage: a folder under DRAVEREL_HOME (else the temp dir).</summary>
    sealed class FolderStorage : IIsolatedStorageFile
    {
        static string Root
        {
            get
            {
                var home = Environment.GetEnvironmentVariable("DRAVEREL_HOME");
                return Path.Combine(string.IsNullOrEmpty(home) ? Path.Combine(Path.GetTempPath(), "DraveRel") : home, "isolated");
            }
        }

        static string Full(string path) => Path.Combine(Root, path);

        public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }
}
