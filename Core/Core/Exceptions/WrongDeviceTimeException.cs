/*
 * Exception type with no state of its own; the optional message goes to Exception.
 */
using System;
namespace Core.Exceptions
{
    public class WrongDeviceTimeException: Exception
    {
        public WrongDeviceTimeException()
        {
        }

        public WrongDeviceTimeException(string message) : base(message)
        {
        }
    }
}
