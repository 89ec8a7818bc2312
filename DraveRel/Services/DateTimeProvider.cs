using System;
using DraveRel.Helpers;

namespace DraveRel.Services
{
    /// <summary>
    /// The device clock, in local time.
    /// </summary>
    public class DateTimeProvider : IDateTimeProvider
    {
        public DateTime GetNow() => DateTime.Now;
    }
}
