/*
 * Exception type with no state of its own; the optional message goes to Exception.
 */
using System;
namespace Core.Exceptions
{
    public class RecordNotFoundException : Exception
    {
        public RecordNotFoundException()
        {
        }

        public RecordNotFoundException(string message) : base(message)
        {
        }
    }
}
