/*
 * Exception type with no state of its own; the optional message goes to Exception.
 */
using System;

namespace Core.Exceptions
{
    public class OperationFailedException : Exception
    {
        public OperationFailedException()
        {
        }

        public OperationFailedException(string message) : base(message)
        {
        }
    }
}
