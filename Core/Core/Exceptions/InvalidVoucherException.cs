/*
 * Exception type with no state of its own; the optional message goes to Exception.
 */
using System;
namespace Core.Exceptions
{
    public class InvalidVoucherException : Exception
    {
        public InvalidVoucherException()
        {
        }

        public InvalidVoucherException(string message) : base(message)
        {
        }
    }
}
