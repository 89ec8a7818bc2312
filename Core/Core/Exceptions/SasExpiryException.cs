/*
 * Exception type with no own state; the optional message goes to Exception.
 */
using System;
namespace Core.Exceptions
{
    public class SasExpiryException : Exception
    {
        public SasExpiryException()
        {
        }

        public SasExpiryException(string message) : base(message)
        {
        }
    }
}
