/*
 * Logging contract with two Log overloads, one for an exception and one for a message string, plus
 * event tracking with string properties. Caller attributes fill in the calling member, file path
 * and line when those arguments are left out.
 */
using DraveRel.Utilities;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace DraveRel.Services.Interfaces
{
    public interface ILoggingService
    {
        /// <summary>
        /// The default line number is -1 here but 0 in the string overload.
        /// </summary>
        Task Log(string logHeader, Exception ex, AppLogLevel appLogLevel = AppLogLevel.Error, ErrorInducedIn errorInducedIn = ErrorInducedIn.None, bool isDebugOnly = false, string correlationId = "", [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int lineNumber = -1);

        Task Log(string logHeader, string logMessage, AppLogLevel appLogLevel = AppLogLevel.Error, ErrorInducedIn errorInducedIn = ErrorInducedIn.None, bool isDebugOnly = false, string correlationId = "", bool alreadyLoggedException = false, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int lineNumber = 0);

        void TrackEvent(string name, Dictionary<string, string> properties);
    }
}
