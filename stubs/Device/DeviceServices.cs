// Stands in for the platform head (Android/iOS project) that registers the device services with
// DependencyService at start-up.
using System.Collections.Generic;
using System.Diagnostics;
using Core.DependencyServices;
using Core.SQLite.Interfaces;
using DraveRel.Core.controls;
using DraveRel.Core.DependencyServices;
using DraveRel.DependencyServiceInterfaces;
using Xamarin.Forms;

namespace DraveRel.Device
{
    public static class DeviceServices
    {
        static readonly List<string> records = new List<string>();

        /// <summary>What the plain stand-ins (notifications, analytics, toasts, sharing, …) were asked to do, in order.</summary>
        public static List<string> Records
        {
            get { lock (records) return new List<string>(records); }
        }

        internal static void Record(string text)
        {
            lock (records) records.Add(text);
            Trace.WriteLine("device: " + text);
        }

        /// <summary>Registers every device service with DependencyService, as the platform head does.</summary>
        public static void Register()
        {
            DependencyService.Register<ISaveAccount, SaveAccount>();
            DependencyService.Register<IsaveToDisk, SaveToDisk>();
            DependencyService.Register<ISqlite, Sqlite>();
            DependencyService.Register<iCamera, Camera>();
            DependencyService.Register<ILocalize, Localize>();
            DependencyService.Register<IDeviceModelInfo, DeviceModelInfo>();
            DependencyService.Register<INotificationDependancy, Notifications>();
            DependencyService.Register<IFirebaseAnalyticsLog, FirebaseAnalyticsLog>();
            DependencyService.Register<IFacebookAnalyticsLog, FacebookAnalyticsLog>();
            DependencyService.Register<ICompressImage, CompressImage>();
            DependencyService.Register<IDisplayAlertDependencyService, NativeAlert>();
            DependencyService.Register<IListenToSmsRetriever, SmsRetriever>();
            DependencyService.Register<IAppSettingHelper, AppSettingHelper>();
            DependencyService.Register<IMessageToast, MessageToast>();
            DependencyService.Register<IShareService, ShareService>();
            DependencyService.Register<IScreenshotService, ScreenshotService>();
            DependencyService.Register<ICalculateDistance, CalculateDistance>();
            DependencyService.Register<IChangeStatusBar, ChangeStatusBar>();
            DependencyService.Register<IMedia, Media>();
            DependencyService.Register<ICalendar, CalendarSettings>();
            DependencyService.Register<DraveRel.Services.Interfaces.ILoadingPageService, LoadingOverlay>();
            DependencyService.Register<DraveRel.Services.Interfaces.IFlyoutPageService, FlyoutOverlay>();
            // The Android head signs in with Apple through the app's own web sign-in.
            DependencyService.Register<DraveRel.DependencyServiceInterfaces.IAppleSignInService, DraveRel.UI.Profile.Views.SocialSignin.AppleSignIn.Services.WebAppleSignInService>();
            Renderers.Register();
            // The push service hands the platform head this device's token, which it keeps in the app's settings.
            if (Xamarin.Essentials.Preferences.Get("deviceToken", null) == null) Xamarin.Essentials.Preferences.Set("deviceToken", "standin-" + System.Guid.NewGuid().ToString("N"));
        }
    }
}
