/*
 * Exception type that carries only a message, which it passes to the base Exception.
 */
using System;

namespace DraveRel.Models
{
    public class ConversionException : Exception
    {
        public ConversionException(string message): base(message)
        {}
    }
}
