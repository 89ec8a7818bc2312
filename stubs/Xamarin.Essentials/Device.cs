// Stands in for Xamarin.Essentials DeviceInfo, AppInfo, DevicePlatform, Connectivity, MainThread and Permissions.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    /// <summary>A device platform name.</summary>
    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string name;
        DevicePlatform(string name) { this.name = name; }

        /// <summary>Android.</summary>
        public static DevicePlatform Android { get; } = new DevicePlatform("Android");
        /// <summary>iOS.</summary>
        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");
        /// <summary>Unknown.</summary>
        public static DevicePlatform Unknown { get; } = new DevicePlatform("Unknown");

        /// <inheritdoc/>
        public bool Equals(DevicePlatform other) => string.Equals(name, other.name, StringComparison.Ordinal);
        /// <inheritdoc/>
        public override bool Equals(object obj) => obj is DevicePlatform p && Equals(p);
        /// <inheritdoc/>
        public override int GetHashCode() => name?.GetHashCode() ?? 0;
        /// <inheritdoc/>
        public override string ToString() => name ?? "";
        /// <summary>Equality.</summary>
        public static bool operator ==(DevicePlatform a, DevicePlatform b) => a.Equals(b);
        /// <summary>Inequality.</summary>
        public static bool operator !=(DevicePlatform a, DevicePlatform b) => !a.Equals(b);
    }

    /// <summary>The stand-in device: an Android phone.</summary>
    public static class DeviceInfo
    {
        /// <summary>OS version.</summary>
        public static string VersionString { get; set; } = "11";
        /// <summary>Maker name.</summary>
        public static string Manufacturer { get; set; } = "Stand-in";
        /// <summary>Platform: Android.</summary>
        public static DevicePlatform Platform { get; set; } = DevicePlatform.Android;
    }

    /// <summary>The running app's version information.</summary>
    public static class AppInfo
    {
        /// <summary>App version (settable by the host).</summary>
        public static string VersionString { get; set; } = "1.0.0";
        /// <summary>App build (settable by the host).</summary>
        public static string BuildString { get; set; } = "1";

        /// <summary>Opens the app's settings screen: recorded.</summary>
        public static void ShowSettingsUI() => Launches.Record("settings");
    }

    /// <summary>Network state.</summary>
    public enum NetworkAccess { Unknown = 0, None = 1, Local = 2, ConstrainedInternet = 3, Internet = 4 }

    /// <summary>Connection kinds.</summary>
    public enum ConnectionProfile { Unknown = 0, Bluetooth = 1, Cellular = 2, Ethernet = 3, WiFi = 4 }

    /// <summary>Connectivity of the stand-in device: on the internet over WiFi.</summary>
    public static class Connectivity
    {
        /// <summary>Current access (settable).</summary>
        public static NetworkAccess NetworkAccess { get; set; } = NetworkAccess.Internet;
        /// <summary>Active connection kinds.</summary>
        public static IEnumerable<ConnectionProfile> ConnectionProfiles { get; set; } = new[] { ConnectionProfile.WiFi };
    }

    /// <summary>The UI thread, reached through Xamarin.Forms <see cref="Device"/>.</summary>
    public static class MainThread
    {
        /// <summary>True on the UI thread.</summary>
        public static bool IsMainThread => !Device.IsInvokeRequired;

        /// <summary>Runs the action now when on the UI thread, else posts it there.</summary>
        public static void BeginInvokeOnMainThread(Action action)
        {
            if (IsMainThread) action();
            else Device.BeginInvokeOnMainThread(action);
        }

        /// <summary>Runs the function on the UI thread; the task completes when its task does.</summary>
        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask)
        {
            var tcs = new TaskCompletionSource<object>();
            BeginInvokeOnMainThread(async () =>
            {
                try { await funcTask().ConfigureAwait(false); tcs.TrySetResult(null); }
                catch (Exception ex) { tcs.TrySetException(ex); }
            });
            return tcs.Task;
        }
    }

    /// <summary>Permission answers.</summary>
    public enum PermissionStatus { Unknown = 0, Denied = 1, Disabled = 2, Granted = 3, Restricted = 4 }

    /// <summary>Permissions: the stand-in device grants every one.</summary>
    public static class Permissions
    {
        /// <summary>A permission kind.</summary>
        public abstract class BasePermission
        {
            /// <summary>Current status.</summary>
            public virtual Task<PermissionStatus> CheckStatusAsync() => Task.FromResult(PermissionStatus.Granted);
            /// <summary>Asks the user.</summary>
            public virtual Task<PermissionStatus> RequestAsync() => Task.FromResult(PermissionStatus.Granted);
        }

        /// <summary>Location while in use.</summary>
        public class LocationWhenInUse : BasePermission { }
        /// <summary>Camera.</summary>
        public class Camera : BasePermission { }
        /// <summary>Storage read.</summary>
        public class StorageRead : BasePermission { }
        /// <summary>Photos.</summary>
        public class Photos : BasePermission { }
        /// <summary>Media library.</summary>
        public class Media : BasePermission { }

        /// <summary>Status of a permission.</summary>
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new()
            => new TPermission().CheckStatusAsync();

        /// <summary>Requests a permission.</summary>
        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
            => new TPermission().RequestAsync();
    }

    /// <summary>Thrown when a device feature is switched off.</summary>
    public class FeatureNotEnabledException : InvalidOperationException
    {
        /// <summary>Creates the exception.</summary>
        public FeatureNotEnabledException() { }
        /// <summary>Creates the exception with a message.</summary>
        public FeatureNotEnabledException(string message) : base(message) { }
    }
}
