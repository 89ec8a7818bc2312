/*
 * Reports app errors and log entries. Exceptions and error-level messages go to App Center Crashes
 * with a dictionary of caller and device details, and entries above Debug are sent by HTTP PUT to
 * the app log endpoint as a one-item batch. Caller member, file and line come from
 * compiler-supplied attributes. The public country, user, user type and model fields are shared
 * context stamped onto every report; UpdateErrorLog fills them and ClearErrorLog resets them, so
 * reports made before an update carry empty values.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Core;
using Core.DependencyServices;
using Core.Exceptions;
using DraveRel.Core;
using DraveRel.Utilities;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.Services
{
    public class LoggingService : Interfaces.ILoggingService
    {
        /// <summary>
        /// Mutable context read by every log call; empty strings are sent as-is until set.
        /// </summary>
        public string AppName = "";
        public string ModelVersion = "";
        public string DeviceOS = "";
        public string CountryCode = "";
        public string UserId = "";
        public string UserType = "";
        public string CorrelationId = "";
        /// <summary>
        /// Counter for OutputError, pre-incremented so the first block is numbered #1.
        /// </summary>
        private int exceptionCount;

        /// <summary>
        /// Resets user and device context; AppName and CorrelationId keep their values.
        /// </summary>
        public void ClearErrorLog()
        {
            CountryCode = "";
            UserId = "";
            ModelVersion = "";
            DeviceOS = "";
            UserType = "";
        }

        /// <summary>
        /// Returns the empty string if reading the platform throws, so log calls can still build
        /// their entries.
        /// </summary>
        public string DeviceRuntime()
        {
            var deviceOs = string.Empty;
            try
            {
                deviceOs = Xamarin.Forms.Device.RuntimePlatform;
            }
            catch (System.Exception e)
            {
                Logger.Log("Ignored Exception", e, AppLogLevel.Error);
            }

            return deviceOs;
        }

        /// <summary>
        /// Maps log levels to the numeric codes sent as the entry Type; for example Warn becomes 4
        /// and Error becomes 1, and any unlisted value falls to 5.
        /// </summary>
        public int GetErrorType(AppLogLevel logErrorLevel)
        {
            switch (logErrorLevel)
            {
                case AppLogLevel.Info:
                    return 0;

                case AppLogLevel.Warn:
                    return 4;

                case AppLogLevel.Debug:
                    return 2;

                case AppLogLevel.Error:
                    return 1;

                case AppLogLevel.Fatal:
                    return 3;

                default:
                    return 5;
            }
        }

        /// <summary>
        /// Reports the exception to Crashes, escalates VersionNotFoundException to Fatal, then
        /// forwards a flattened message to the string overload with alreadyLoggedException set so
        /// Crashes does not receive a second error. The forward is discarded rather than awaited,
        /// so this task completes before the upload does.
        /// </summary>
        public async Task Log(string logHeader, System.Exception ex, AppLogLevel AppLogLevel,
            ErrorInducedIn errorInducedIn = ErrorInducedIn.Client, bool isDebugOnly = false, string correlationId = "",
            [CallerMemberName] string memberName = "",
            [CallerFilePath] string sourceFilePath = "",
            [CallerLineNumber] int lineNumber = -1)
        {
            Dictionary<string, string> deviceInfo = GetDeviceInfo(logHeader, memberName, sourceFilePath, lineNumber);
            Crashes.TrackError(ex, deviceInfo);

            if (ex.GetType() == typeof(VersionNotFoundException))
                AppLogLevel = AppLogLevel.Fatal;

            var logMessage =
                $"{ex.Message}:Source:{ex.Source}:StackTrace:{ex.StackTrace}";

            _ = Log(logHeader, logMessage, AppLogLevel, errorInducedIn, isDebugOnly, correlationId, true, memberName, sourceFilePath,
                lineNumber);
        }

        /// <summary>
        /// Sends one entry; every failure inside is caught and reported to Crashes, so callers
        /// never see an exception from logging.
        /// </summary>
        public async Task Log(string logHeader, string logMessage, AppLogLevel AppLogLevel,
            ErrorInducedIn errorInducedIn = ErrorInducedIn.Client, bool isDebugOnly = false, string correlationId = "",
            bool alreadyLoggedException = false, [CallerMemberName] string memberName = "",
            [CallerFilePath] string sourceFilePath = "",
            [CallerLineNumber] int lineNumber = 0)
        {
            try
            {
                // Error messages not tied to an exception are wrapped in one so Crashes can record
                // them; for example, header "Sync" yields "Logged error not from exception: Sync
                // ".
                if (!alreadyLoggedException && AppLogLevel == AppLogLevel.Error)
                {
                    var ex = new ErrorNotFromExceptionException("Logged error not from exception: " + logHeader + " ", new System.Exception(logMessage ?? ""));

                    var deviceInfo = GetDeviceInfo(logHeader, memberName, sourceFilePath, lineNumber);
                    Crashes.TrackError(ex, deviceInfo);
                }
                // Debug-only entries stop after the Crashes step and never reach the server.
                if (isDebugOnly) return;

                // Only levels whose enum value exceeds Debug are uploaded.
                if (AppLogLevel > AppLogLevel.Debug)
                {
                    var clientLogs = new ClientLogs();
                    var clientLog = new ClientLogging
                    {
                        ClientVersion = Api.AppVersion,
                        Language = UriFactory.languageId.ToString(),
                        Platform = DeviceRuntime(),
                        CountryCode = CountryCode,
                        Type = GetErrorType(AppLogLevel),
                        ModuleName = logHeader,
                        Message = errorInducedIn + " : " + logMessage,
                        MethodName = memberName,
                        LineNumber = System.Convert.ToString(lineNumber),
                        SourceFilePath = sourceFilePath,
                        UserId = UserId,
                        UserType = UserType,
                        Model = ModelVersion,
                        DeviceOS = DeviceRuntime()
                    };

                    // The payload holds a list, so the single entry is wrapped in one.
                    clientLogs.clientLogs = new List<ClientLogging> {clientLog};

                    // A new client is created and disposed for each upload.
                    using (var cl = new HttpClient())
                    {
                        cl.DefaultRequestHeaders.Add("server_version", "36");
                        cl.DefaultRequestHeaders.Add("client_version", Api.AppVersion);
                        cl.DefaultRequestHeaders.Add("platform", DeviceRuntime());
                        cl.DefaultRequestHeaders.Add("IsoCountryCode", "");
                        cl.DefaultRequestHeaders.Add("correlationId", correlationId);
                        var content = new StringContent(JsonConvert.SerializeObject(clientLogs), Encoding.UTF8,
                            "application/json");
                        // The response status is not read; only thrown errors reach the catch
                        // below.
                        await cl.PutAsync(Profile.AppLogs, content);
                    }
                }
            }
            catch (System.Exception e)
            {
                Crashes.TrackError(e);
            }
        }

        //here just for the interface
        public void TrackEvent(string name, Dictionary<string, string> properties)
        {
            Analytics.TrackEvent(name, properties);
        }

        public void UpdateCorrelationId(string correlationId)
        {
            CorrelationId = correlationId;
        }

        /// <summary>
        /// Stores the user context. When both the device model and the app version are non-empty,
        /// it sets ModelVersion in the form "Model: &lt;model&gt; | Version : &lt;version&gt;";
        /// otherwise the previous ModelVersion stays.
        /// </summary>
        public void UpdateErrorLog(string countryCode, string userId, string userType)
        {
            CountryCode = countryCode;
            UserId = userId;
            UserType = userType;
            var deviceModel = DependencyService.Get<IDeviceModelInfo>(DependencyFetchTarget.GlobalInstance).GetDeviceModel();
            var appVersion = DeviceInfo.VersionString;
            if (!string.IsNullOrEmpty(deviceModel) && !string.IsNullOrEmpty(appVersion))
            {
                ModelVersion = $"Model: {deviceModel} | Version : {appVersion}";
            }
        }
        
        /// <summary>
        /// Builds the property dictionary attached to each Crashes report from caller details and
        /// the current context fields.
        /// </summary>
        private Dictionary<string, string> GetDeviceInfo(string logHeader, string memberName, string sourceFilePath,
            int lineNumber)
        {
            var deviceInfo = new Dictionary<string, string>()
            {
                { "LogHeader", logHeader }, {"SourceFilePath", sourceFilePath}, {"MethodName", memberName},
                {"LineNumber",System.Convert.ToString(lineNumber)}, {"DeviceOS", DeviceRuntime()}, {"Model",ModelVersion}, {"ClientVersion", Api.AppVersion},
                {"UserId",UserId}
            };

            return deviceInfo;
        }

        /// <summary>
        /// Writes a numbered, dashed block with time, file, method, line, header and exception
        /// message to the debug output.
        /// </summary>
        private void OutputError(string logHeader, string sourceFilePath, string methodName, int lineNumber, System.Exception exception)
        {
            var ErrorDetail =
                $"#{++exceptionCount}\n{"------------------------------------------------------"}\n" +
                $"{string.Format("{0}  {1}.{2}()  Line: {3}\n\n", System.DateTime.Now, sourceFilePath, methodName, lineNumber)}" +
                $"{"\tLog Message: "}{logHeader}\n" +
                $"{"\tException: "}{exception.Message}\n" +
                "------------------------------------------------------";
            Debug.WriteLine(ErrorDetail);
        }
        
        private delegate Task logDelegate(string logHeader, string logMessage, string AppLogLevel);
    }
}
