/*
 * An exception that carries an AggregateException as its inner exception, with a message supplied
 * by the caller.
 */
using System;

namespace DraveRel.Models
{
    public class UnhandledTaskException : Exception
    {
        public UnhandledTaskException(string message, AggregateException exception) : base(message, exception)
        {
        }
    }
}
