/*
 * Exception type with an empty and a message constructor, adding no members.
 */
using System;
namespace Core.Exceptions
{
    public class ForbiddenException : Exception
    {
        public ForbiddenException()
        {
        }

        public ForbiddenException(string message) : base(message)
        {
        }
    }
}
