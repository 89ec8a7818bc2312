// Stands in for the platform head's device services that have no device here: notifications,
// analytics, image compression, native alerts and toasts, the SMS retriever, settings screens,
// sharing, screenshots, location and the status bar. They record what they are asked
// (DeviceServices.Records) and answer as a plain Android phone would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Core.DependencyServices;
using DraveRel.Core.CustomControls;
using DraveRel.Core.DependencyServices;
using DraveRel.DependencyServiceInterfaces;
using DraveRel.Utilities;
using Xamarin.Forms;

namespace DraveRel.Device
{
    public class DeviceModelInfo : IDeviceModelInfo
    {
        public string GetDeviceModel() => "Stand-in device";

        public string GetIPAddress() => "127.0.0.1";
    }

    /// <summary>Push notifications and the app badge. Notifications are allowed, as on Android by default (off when env DRAVEREL_NOTIFICATIONS is "off").</summary>
    public class Notifications : INotificationDependancy
    {
        public static bool Enabled { get; set; } = Environment.GetEnvironmentVariable("DRAVEREL_NOTIFICATIONS") != "off";

        public static int BadgeCount { get; private set; }

        public void ClearNotificationBadge() => BadgeCount = 0;

        public void UpdateNotificationBadgeCount(int count) => BadgeCount = count;

        public void EnablePushNotifications(string source)
        {
            DeviceServices.Record("enable push notifications: " + source);
            Enabled = true;
        }

        public void UpdateNotificationBadgeCount() => BadgeCount++;

        public bool CheckNotificationStatusInDevice() => Enabled;

        public Task<NotificationStatusType> CheckNotificationStatusIniOS() =>
            Task.FromResult(Enabled ? NotificationStatusType.NotificationStatusAuthorized : NotificationStatusType.NotificationStatusDenied);

        public void OpenNotificationSettingsInPhone() => DeviceServices.Record("open notification settings");

        public bool RateApp()
        {
            DeviceServices.Record("rate app");
            return true;
        }
    }

    public class FirebaseAnalyticsLog : IFirebaseAnalyticsLog
    {
        public void LogAnalyticsEvent(string eventName, Dictionary<string, string> bundleParam) =>
            DeviceServices.Record("firebase event: " + eventName + Format(bundleParam));

        public void SetUserProperty(string propertyName, string propertyValue) =>
            DeviceServices.Record("firebase user property: " + propertyName + "=" + propertyValue);

        public void SetScreenName(string screenName) => DeviceServices.Record("firebase screen: " + screenName);

        internal static string Format(Dictionary<string, string> values) =>
            values == null ? "" : " {" + string.Join(", ", values.Select(x => x.Key + "=" + x.Value)) + "}";
    }

    public class FacebookAnalyticsLog : IFacebookAnalyticsLog
    {
        public void LogCustomEventToFacebook(string eventname, Dictionary<string, string> bundleParam) =>
            DeviceServices.Record("facebook event: " + eventname + FirebaseAnalyticsLog.Format(bundleParam));
    }

    /// <summary>Image compression: the stand-in hands the image back as it is.</summary>
    public class CompressImage : ICompressImage
    {
        public byte[] CompressUploadedImage(Stream image)
        {
            using (var memory = new MemoryStream())
            {
                image.CopyTo(memory);
                return memory.ToArray();
            }
        }

        public void OpenDoc(string docName) => DeviceServices.Record("open document: " + docName);

        public byte[] CompressUploadedImage(byte[] image, string docName) => image;

        public int getRotation(string filepath) => 0;

        public byte[] CompressUploadedImageWithExif(Stream image, string docName, string Exifval) => CompressUploadedImage(image);

        public int GetImageDimen() => 1024;

        public byte[] CaptureAsync(View viewToTakeScreenshot) => new byte[0];
    }

    /// <summary>The native alert: shown as a page alert, so the stand-in screen shows it and takes the answer.</summary>
    public class NativeAlert : IDisplayAlertDependencyService
    {
        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
        {
            var answer = new TaskCompletionSource<bool>();
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () => answer.SetResult(await Application.Current.MainPage.DisplayAlert(title, message, accept, cancel)));
            return answer.Task;
        }
    }

    public class SmsRetriever : IListenToSmsRetriever
    {
        public void ListenToSmsRetriever() => DeviceServices.Record("listen to sms retriever");
    }

    public class AppSettingHelper : IAppSettingHelper
    {
        public EventHandler AuthorizationLocationHandler { get; set; }

        public Task OpenAppSettings()
        {
            DeviceServices.Record("open app settings");
            return Task.CompletedTask;
        }

        public void OpenLocationServiceSettings() => DeviceServices.Record("open location settings");

        public void DisposeLocationManager() => AuthorizationLocationHandler = null;
    }

    public class MessageToast : IMessageToast
    {
        public void LongAlert(string message) => DeviceServices.Record("toast: " + message);

        public void ShortAlert(string message) => DeviceServices.Record("toast: " + message);
    }

    public class ShareService : IShareService
    {
        public void ShareText(string title, string body) => DeviceServices.Record("share: " + title + ": " + body);
    }

    public class ScreenshotService : IScreenshotService
    {
        /// <summary>The stand-in screen has no pixels: an empty image.</summary>
        public byte[] CaptureScreenShot() => new byte[0];
    }

    /// <summary>Location services are on; the device stands where the Essentials stand-in puts it.</summary>
    public class CalculateDistance : ICalculateDistance
    {
        class LocationEventArgs : ILocationEventArgs
        {
            public double lat { get; set; }
            public double lng { get; set; }
        }

        public event EventHandler<ILocationEventArgs> locationObtained;

        /// <summary>Distance in kilometres.</summary>
        double ICalculateDistance.CalculateDistance(double Startlatitude, double StartLongitude, double Endlatitude, double EndLongitude) =>
            Xamarin.Essentials.Location.CalculateDistance(new Xamarin.Essentials.Location(Startlatitude, StartLongitude), new Xamarin.Essentials.Location(Endlatitude, EndLongitude), Xamarin.Essentials.DistanceUnits.Kilometers);

        public void GetDeviceLocation() => locationObtained?.Invoke(this, GetLastKnownLocation());

        public bool CheckLocationServicesEnabled() => true;

        public ILocationEventArgs GetLastKnownLocation()
        {
            var location = Xamarin.Essentials.Geolocation.DeviceLocation;
            return new LocationEventArgs { lat = location.Latitude, lng = location.Longitude };
        }
    }

    public class ChangeStatusBar : IChangeStatusBar
    {
        public void CloseApplication() => Application.Current?.Quit();

        public void SetSatusBarColor(StatusBarTheme color) => DeviceServices.Record("status bar: " + color);
    }

    /// <summary>The native calendar's setting for the leave plan: recorded; the stand-in calendars show every date.</summary>
    public class CalendarSettings : ICalendar
    {
        public void AddDatesInPast() => DeviceServices.Record("calendar: dates in the past shown");
    }

    /// <summary>The document picker: nothing picked, as when the user cancels.</summary>
    public class Media : IMedia
    {
        public Task<byte[]> OpenDocument() => Task.FromResult<byte[]>(null);
    }
}
