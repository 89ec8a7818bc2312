/*
 * Reports errors to App Center Crashes and sends log entries to the app's server as JSON over HTTP
 * PUT. User and device context lives in shared static fields: UpdateErrorLog fills them,
 * ClearErrorLog empties them, and both the crash properties (GetDeviceInfo) and the server payload
 * read them on each call. The exception overload of Log tracks the exception first. It then passes
 * a flattened message to the string overload with alreadyLoggedException set, so the same error is
 * not tracked a second time. Entries logged before UpdateErrorLog runs carry empty user, country
 * and model values.
 */
namespace DraveRel.Core
{
    using global::Core.DependencyServices;
    using DraveRel.Utilities;
    using Microsoft.AppCenter.Crashes;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading.Tasks;
    using Xamarin.Forms;
    using global::Core;
    using Xamarin.Essentials;

    public static class Logger
    {
        /// <summary>
        /// Counter used by OutputError; the prefix increment numbers the first entry #1.
        /// </summary>
        private static int exceptionCount = 0;

        /// <summary>
        /// Shared context that stays empty until UpdateErrorLog sets it; every later crash report
        /// and server entry reads the current values.
        /// </summary>
        public static String AppName = "";
        public static String CountryCode = "";
        public static String UserId = "";
        public static String ModelVersion = "";
        public static String DeviceOS = "";
        public static String UserType = "";
        public static string CorrelationId = "";

        #region -------------------- API Methods ------------------
        /// <summary>
        /// Extension method on the header string, so callers can write header.Log(ex). Unlike the
        /// string overload, its level defaults to Error.
        /// </summary>
        public static void Log(this String logHeader, Exception ex, AppLogLevel AppLogLevel = AppLogLevel.Error, ErrorInducedIn errorInducedIn = ErrorInducedIn.None,
                                    Boolean isDebugOnly = false, string correlationId = "", [CallerMemberName] string memberName = "",
                                        [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int lineNumber = -1)
        {
            // Caller member, file and line come from the compiler-filled attributes and go into
            // the crash report's properties.
            var deviceInfo = GetDeviceInfo(logHeader, memberName, sourceFilePath, lineNumber);
            Crashes.TrackError(ex, deviceInfo); 
            // This is an exact type comparison, so a subclass of VersionNotFoundException keeps
            // the given level. The raised level changes only the server entry, because the crash
            // has already been tracked above.
            if (ex.GetType() == typeof(global::Core.Exceptions.VersionNotFoundException))
            {
                AppLogLevel = AppLogLevel.AppUpgradeRequired;
            }
            // Collapses the exception into one string so the string overload can send it.
            var exMessage = ex.Message + ":Source:" + ex.Source
                            + ":StackTrace:" + ex.StackTrace;
            // Passing true for alreadyLoggedException stops the string overload from tracking a
            // synthetic ErrorNotFromExceptionException for an error that was just tracked.
            Log(logHeader, exMessage, AppLogLevel, errorInducedIn,
                isDebugOnly, correlationId, true, memberName, sourceFilePath, lineNumber);
        }

        private static void OutputError(string logHeader, string sourceFilePath, string methodName, int lineNumber, Exception exception)
        {
            var errorMessage = $"#{++exceptionCount}\n------------------------------------------------------\n" +
                                $"{DateTime.Now}  {sourceFilePath}.{methodName}()  Line: {lineNumber}\n\n" +
                                    $"\tLog Message: {logHeader}\n" +
                                    $"\tException: {exception.Message}\n------------------------------------------------------";
        }

        /// <summary>
        /// Builds a new dictionary of string properties for Crashes.TrackError. It reads
        /// DeviceRuntime and the static ModelVersion and UserId at the moment of the call.
        /// </summary>
        private static Dictionary<string, string> GetDeviceInfo(String logHeader, string memberName, string sourceFilePath, int lineNumber)
        {
            return new Dictionary<string, string>
                    {
                        {"LogHeader", logHeader },
                        {"SourceFilePath", sourceFilePath },
                        {"MethodName", memberName},
                        {"LineNumber", Convert.ToString(lineNumber)},
                        {"DeviceOS", DeviceRuntime()},
                        { "Model", ModelVersion},
                        { "ClientVersion", Api.AppVersion },
                        { "UserId", UserId }
                    };
        }

        delegate Task logDelegate(String logHeader, String logMessage,
                                            String AppLogLevel);

        /// <summary>
        /// Reports errors to crash tracking and posts log entries
        /// above debug level to the server
        /// </summary>
        /// <param name="logHeader">Log header.</param>
        /// <param name="logMessage">Log message.</param>
        /// <param name="AppLogLevel">App log level.</param>
        /// <param name="isDebugOnly">If set to <c>true</c> is debug only.</param>
        public static async void Log(String logHeader, String logMessage,
                                    AppLogLevel AppLogLevel = AppLogLevel.Debug, ErrorInducedIn errorInducedIn= ErrorInducedIn.None,
                                    Boolean isDebugOnly = false, string correlationId="", bool alreadyLoggedException = false,
                                    [CallerMemberName] string memberName = "", 
                                    [CallerFilePath] string sourceFilePath = "", 
                                    [CallerLineNumber] int lineNumber = 0) {
            // The try covers crash tracking, payload building and the network call, so any failure
            // is sent to Crashes instead of escaping this async void method.
            try
            {
                // Errors logged without an exception are wrapped in an exception so that Crashes
                // can track them. A null message becomes an empty inner message.
                if (!alreadyLoggedException && AppLogLevel == AppLogLevel.Error)
                {
                    var errorNotFromException = new global::Core.ErrorNotFromExceptionException("Logged error not from exception: " + logHeader + " "
                    , new Exception(logMessage ?? ""));
                    // Gives the synthetic exception the same crash properties as an
                    // exception-based error.
                    var deviceInfo = GetDeviceInfo(logHeader, memberName, sourceFilePath, lineNumber);
                    Crashes.TrackError(errorNotFromException, deviceInfo);
                }

                // Debug-only entries are still tracked in Crashes when they are errors, but they
                // never reach the server.
                if (isDebugOnly)
                    return;

                // Log errors on the server
                if ((int)AppLogLevel > (int)AppLogLevel.Debug)
                {
                    // The server payload is a list, here always holding one entry. The level
                    // filter compares the enum's integer values, so it depends on the order of the
                    // enum members.
                    ClientLogs clientLogs = new ClientLogs();
                    // Message is prefixed with the ErrorInducedIn name; for example, None and
                    // "timeout" give "None : timeout".
                    ClientLogging clientLogging = new ClientLogging()
                    {
                        ClientVersion = Api.AppVersion,
                        Language = UriFactory.languageId.ToString(),
                        Platform = DeviceRuntime(),
                        CountryCode = CountryCode,
                        Type = GetErrorType(AppLogLevel),
                        ModuleName = logHeader,
                        Message = errorInducedIn.ToString() + " : " + logMessage,
                        MethodName = memberName,
                        LineNumber = Convert.ToString(lineNumber),
                        SourceFilePath = sourceFilePath,
                        UserId = UserId,
                        UserType = UserType,
                        Model = ModelVersion,
                        DeviceOS = DeviceRuntime()
                    };
                    clientLogs.clientLogs = new List<ClientLogging>() { clientLogging };
                    // Each call creates and disposes its own client after the PUT completes.
                    using (HttpClient client = new HttpClient())
                    {
                        client.DefaultRequestHeaders.Add("server_version", "36");
                        client.DefaultRequestHeaders.Add("client_version", Api.AppVersion);
                        client.DefaultRequestHeaders.Add("platform", DeviceRuntime());
                        client.DefaultRequestHeaders.Add("IsoCountryCode", "");
                        // Takes the correlation id from the method parameter, which defaults to an
                        // empty string.
                        client.DefaultRequestHeaders.Add("correlationId", correlationId);

                        var jsonString = JsonConvert.SerializeObject(clientLogs);
                        var requestContent = new StringContent(jsonString, Encoding.UTF8, "application/json");

                        // PutAsync does not throw on a non-success status code and the response is
                        // not read, so only transport failures reach the catch.
                        await client.PutAsync(Profile.AppLogs, requestContent);
                    }
                }
            }
            catch (Exception ex)
            {
                // Tracked without device properties, because the failure may have come from
                // building them.
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Maps a level to the server's numeric type: Info 0, Error 1, Debug 2, AppUpgradeRequired
        /// 3, Warning 4, any other value 5. For example, Warning gives 4.
        /// </summary>
        public static int GetErrorType(AppLogLevel logErrorLevel)
        {
            if (logErrorLevel == AppLogLevel.Info)
                return 0;
            else if (logErrorLevel == AppLogLevel.Warning)
                return 4;
            else if (logErrorLevel == AppLogLevel.Debug)
                return 2;
            else if (logErrorLevel == AppLogLevel.Error)
                return 1;
            else if (logErrorLevel == AppLogLevel.AppUpgradeRequired)
                return 3;
            else
                return 5;
        }

        /// <summary>
        /// update error log with user and device information
        /// </summary>
        /// <param name="countryCode">country code of the user</param>
        /// <param name="userId">user id</param>
        /// <param name="userType">user type</param>
        public static void UpdateErrorLog(String countryCode, String userId, String userType)
        {
            CountryCode = countryCode;
            UserId = userId;
            UserType = userType;
            // DependencyService needs an IDeviceModelInfo implementation registered on the running
            // platform.
            var deviceModel = DependencyService.Get<IDeviceModelInfo>().GetDeviceModel();
            var deviceVersion = DeviceInfo.VersionString;
            // ModelVersion is replaced only when both parts are present; otherwise it keeps its
            // previous value. For example, model "X1" and version "14" give "Model: X1 | Version :
            // 14".
            if (!String.IsNullOrEmpty(deviceModel) && !String.IsNullOrEmpty(deviceVersion))
            {
                ModelVersion = "Model: " + deviceModel + " | Version : " + deviceVersion;
            }
        }

        public static void UpdateCorrelationId(string correlationId)
        {
            CorrelationId = correlationId;
        }

        /// <summary>
        /// Clears the error log's user, countryCode, model version...etc
        /// </summary>
        public static void ClearErrorLog()
        {
            // AppName and CorrelationId are not reset here.
            CountryCode = "";
            UserId = "";
            ModelVersion = "";
            DeviceOS = "";
            UserType = "";
        }
        #endregion

        #region --------------- logger helper functions ---------------

        /// <summary>
        /// Returns the mobile device OS
        /// </summary>
        /// <returns>The device runtime.</returns>
        public static String DeviceRuntime()
        {
            // Falls back to an empty string when reading the platform throws; that exception is
            // tracked rather than rethrown.
            String deviceRuntime = String.Empty;
            try
            {
                deviceRuntime = Device.RuntimePlatform;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return deviceRuntime;
        }
        #endregion

    }
}
