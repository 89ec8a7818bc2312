// Stands in for Xamarin.Essentials Browser, Launcher, Email, PhoneDialer, Share and Clipboard: requests are recorded.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>Every request the app made to leave for another app (browser, mail, dialer, share, settings, clipboard).</summary>
    public static class Launches
    {
        static readonly List<string> requests = new List<string>();

        /// <summary>A copy of the recorded requests, oldest first ("browser URL", "email TO|SUBJECT", …).</summary>
        public static IReadOnlyList<string> Requests { get { lock (requests) return requests.ToArray(); } }

        internal static void Record(string request) { lock (requests) requests.Add(request); }
    }

    /// <summary>How a browser opens.</summary>
    public enum BrowserLaunchMode { SystemPreferred = 0, External = 1 }

    /// <summary>Title bar of the browser.</summary>
    public enum BrowserTitleMode { Default = 0, Show = 1, Hide = 2 }

    /// <summary>Browser options.</summary>
    public class BrowserLaunchOptions
    {
        /// <summary>Launch mode.</summary>
        public BrowserLaunchMode LaunchMode { get; set; }
        /// <summary>Title mode.</summary>
        public BrowserTitleMode TitleMode { get; set; }
    }

    /// <summary>Opens web pages: recorded.</summary>
    public static class Browser
    {
        /// <summary>Opens a URL.</summary>
        public static Task OpenAsync(string uri) => Open(uri);
        /// <summary>Opens a URL.</summary>
        public static Task OpenAsync(Uri uri) => Open(uri?.ToString());
        /// <summary>Opens a URL in a mode.</summary>
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode) => Open(uri);
        /// <summary>Opens a URL in a mode.</summary>
        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode) => Open(uri?.ToString());
        /// <summary>Opens a URL with options.</summary>
        public static Task OpenAsync(string uri, BrowserLaunchOptions options) => Open(uri);
        /// <summary>Opens a URL with options.</summary>
        public static Task OpenAsync(Uri uri, BrowserLaunchOptions options) => Open(uri?.ToString());

        static Task Open(string uri)
        {
            Launches.Record("browser " + uri);
            return Task.CompletedTask;
        }
    }

    /// <summary>Opens URIs in other apps: recorded.</summary>
    public static class Launcher
    {
        /// <summary>Opens a URI.</summary>
        public static Task OpenAsync(string uri) { Launches.Record("launch " + uri); return Task.CompletedTask; }
        /// <summary>Opens a URI.</summary>
        public static Task OpenAsync(Uri uri) => OpenAsync(uri?.ToString());
    }

    /// <summary>An e-mail to compose.</summary>
    public class EmailMessage
    {
        /// <summary>Subject.</summary>
        public string Subject { get; set; }
        /// <summary>Body.</summary>
        public string Body { get; set; }
        /// <summary>Recipients.</summary>
        public List<string> To { get; set; }
    }

    /// <summary>Composes e-mail: recorded.</summary>
    public static class Email
    {
        /// <summary>Opens the mail composer.</summary>
        public static Task ComposeAsync(EmailMessage message)
        {
            Launches.Record("email " + string.Join(",", message?.To ?? new List<string>()) + "|" + message?.Subject);
            return Task.CompletedTask;
        }
    }

    /// <summary>Dials numbers: recorded.</summary>
    public static class PhoneDialer
    {
        /// <summary>Opens the dialer.</summary>
        public static void Open(string number) => Launches.Record("dial " + number);
    }

    /// <summary>A file to share.</summary>
    public class ShareFile
    {
        /// <summary>Creates a share file from a path.</summary>
        public ShareFile(string fullPath) { FullPath = fullPath; }
        /// <summary>Path of the file.</summary>
        public string FullPath { get; }
    }

    /// <summary>Text to share.</summary>
    public class ShareTextRequest
    {
        /// <summary>Title.</summary>
        public string Title { get; set; }
        /// <summary>Subject.</summary>
        public string Subject { get; set; }
        /// <summary>Text.</summary>
        public string Text { get; set; }
    }

    /// <summary>A file to share.</summary>
    public class ShareFileRequest
    {
        /// <summary>Title.</summary>
        public string Title { get; set; }
        /// <summary>File.</summary>
        public ShareFile File { get; set; }
    }

    /// <summary>The share sheet: recorded.</summary>
    public static class Share
    {
        /// <summary>Shares text.</summary>
        public static Task RequestAsync(ShareTextRequest request) { Launches.Record("share " + request?.Text); return Task.CompletedTask; }
        /// <summary>Shares a file.</summary>
        public static Task RequestAsync(ShareFileRequest request) { Launches.Record("share-file " + request?.File?.FullPath); return Task.CompletedTask; }
    }

    /// <summary>The clipboard.</summary>
    public static class Clipboard
    {
        /// <summary>Puts text on the clipboard (recorded).</summary>
        public static Task SetTextAsync(string text) { Launches.Record("clipboard " + text); return Task.CompletedTask; }
    }
}
