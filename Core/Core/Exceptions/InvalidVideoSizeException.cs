/*
 * Exception type with no state of its own; the optional message goes to Exception.
 */
using System;
namespace Core.Exceptions
{
    public class InvalidVideoSizeException : Exception
    {
        public InvalidVideoSizeException()
        {
        }

        public InvalidVideoSizeException(string message) : base(message)
        {
        }
    }
}
