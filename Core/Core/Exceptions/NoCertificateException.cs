/*
 * Exception type with no state of its own; the optional message goes to Exception.
 */
using System;
namespace Core.Exceptions
{
    public class NoCertificateException : Exception
    {
        public NoCertificateException()
        {
        }

        public NoCertificateException(string message) : base(message)
        {
        }
    }
}
