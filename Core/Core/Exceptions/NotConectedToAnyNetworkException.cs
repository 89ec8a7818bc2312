/*
 * Exception type adding a settable StatusMessage that neither constructor fills, so it stays null
 * until assigned.
 */
using System;
namespace Core.Exceptions
{
    public class NotConectedToAnyNetworkException : Exception
    {
        public string StatusMessage { get; set; }

        public NotConectedToAnyNetworkException()
        {

        }

        public NotConectedToAnyNetworkException(string message) : base(message)
        {

        }
    }
}
