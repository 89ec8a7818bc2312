/*
 * Declares writing log messages, either per view or with a header and level, reading the logs back
 * asynchronously, and checking that a file exists.
 */
using System.Threading.Tasks;

namespace DraveRel.Core
{
	public interface ILogger
	{
        void WriteToLogs(string viewName, string logMessage);
        Task WriteLogAsync(string logHeader, string logMessage, string AppLogLevel);

        Task<string> GetLogsAsync();
        bool FileExists(string filename);


    }
}
