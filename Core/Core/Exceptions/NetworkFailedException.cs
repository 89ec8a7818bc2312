/*
 * Derives from WebException, so existing WebException handlers also catch it; adds no state.
 */
using System.Net;

namespace Core.Exceptions
{
    public class NetworkFailedException : WebException
    {
        public NetworkFailedException()
        {
        }

        public NetworkFailedException(string message) : base(message)
        {
        }
    }
}
