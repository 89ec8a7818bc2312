// Stands in for Xamarin.Essentials Preferences and SecureStorage: real values kept in JSON files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>A string key/value store kept in one JSON file under the device folder.</summary>
    internal sealed class FileStore
    {
        readonly string path;
        readonly object gate = new object();
        Dictionary<string, string> values;

        internal FileStore(string fileName) { path = Path.Combine(DeviceFolder.Path, fileName); }

        Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(path)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                        : new Dictionary<string, string>();
                return values;
            }
        }

        internal string Get(string key, string defaultValue)
        {
            lock (gate) return Values.TryGetValue(key, out var v) ? v : defaultValue;
        }

        internal void Set(string key, string value)
        {
            lock (gate)
            {
                if (value == null) Values.Remove(key); else Values[key] = value;
                Save();
            }
        }

        internal bool Remove(string key)
        {
            lock (gate) { var removed = Values.Remove(key); Save(); return removed; }
        }

        internal void Clear()
        {
            lock (gate) { Values.Clear(); Save(); }
        }

        void Save()
        {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonSerializer.Serialize(values));
        }
    }

    /// <summary>The folder that holds the device's stored data: env DRAVEREL_HOME, else a folder under the temp dir (each store reads it when first used).</summary>
    public static class DeviceFolder
    {
        /// <summary>Full path of the device folder.</summary>
        public static string Path =>
            Environment.GetEnvironmentVariable("DRAVEREL_HOME") is string home && home.Length > 0
                ? home
                : System.IO.Path.Combine(System.IO.Path.GetTempPath(), "DraveRel");
    }

    /// <summary>Application preferences, kept in preferences.json.</summary>
    public static class Preferences
    {
        static readonly FileStore store = new FileStore("preferences.json");

        /// <summary>Reads a value, or <paramref name="defaultValue"/> when the key is not set.</summary>
        public static string Get(string key, string defaultValue) => store.Get(key, defaultValue);

        /// <summary>Stores a value (null removes it).</summary>
        public static void Set(string key, string value) => store.Set(key, value);

        /// <summary>Removes a key.</summary>
        public static void Remove(string key) => store.Remove(key);

        /// <summary>Removes every key.</summary>
        public static void Clear() => store.Clear();
    }

    /// <summary>Secure storage, kept in securestorage.json (no encryption on the stand-in device).</summary>
    public static class SecureStorage
    {
        static readonly FileStore store = new FileStore("securestorage.json");

        /// <summary>Reads a value, null when not set.</summary>
        public static Task<string> GetAsync(string key) => Task.FromResult(store.Get(key, null));

        /// <summary>Stores a value.</summary>
        public static Task SetAsync(string key, string value)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));
            store.Set(key, value);
            return Task.CompletedTask;
        }

        /// <summary>Removes a key; true when it was there.</summary>
        public static bool Remove(string key) => store.Remove(key);
    }

    /// <summary>Tracks the app versions and builds launched on this device (stored in preferences).</summary>
    public static class VersionTracking
    {
        const string VersionsKey = "VersionTracking.Versions";
        const string BuildsKey = "VersionTracking.Builds";
        static bool tracked;
        static bool firstForVersion, firstForBuild;

        /// <summary>Records the current version and build as launched.</summary>
        public static void Track()
        {
            if (tracked) return;
            tracked = true;
            firstForVersion = Add(VersionsKey, CurrentVersion);
            firstForBuild = Add(BuildsKey, CurrentBuild);
        }

        static bool Add(string key, string value)
        {
            var seen = new List<string>((Preferences.Get(key, "") ?? "").Split('|', StringSplitOptions.RemoveEmptyEntries));
            if (seen.Contains(value)) return false;
            seen.Add(value);
            Preferences.Set(key, string.Join("|", seen));
            return true;
        }

        /// <summary>The running version.</summary>
        public static string CurrentVersion => AppInfo.VersionString;

        /// <summary>The running build.</summary>
        public static string CurrentBuild => AppInfo.BuildString;

        /// <summary>True when this version had not been launched before this run.</summary>
        public static bool IsFirstLaunchForCurrentVersion { get { Track(); return firstForVersion; } }

        /// <summary>True when this build had not been launched before this run.</summary>
        public static bool IsFirstLaunchForCurrentBuild { get { Track(); return firstForBuild; } }
    }
}
