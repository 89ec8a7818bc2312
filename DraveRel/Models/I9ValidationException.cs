/*
 * Exception that carries only a message string, which it hands to the base Exception.
 */
using System;

namespace DraveRel.Models
{
    public class I9ValidationException : Exception
    {
        public I9ValidationException(string message) : base(message)
        {
        }
    }
}
