/*
 * Exception type with no state of its own; the optional message goes to Exception.
 */
using System;
namespace Core.Exceptions
{
    public class VersionNotFoundException : Exception
    {
        public VersionNotFoundException()
        {
        }

        public VersionNotFoundException(string message) : base(message)
        {
        }
    }
}
