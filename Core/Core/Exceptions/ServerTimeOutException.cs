/*
 * Derives from TaskCanceledException, so cancellation handlers also catch it; StatusMessage stays
 * null unless set.
 */
using System.Threading.Tasks;

namespace Core.Exceptions
{
    public class ServerTimeOutException : TaskCanceledException
    {
        public string StatusMessage { get; set; }

        public ServerTimeOutException()
        {
        }

        public ServerTimeOutException(string message) : base(message)
        {
        }
    }
}
