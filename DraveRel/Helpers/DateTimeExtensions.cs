using System;

namespace DraveRel.Helpers
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// An unset (default) DateTime becomes null, any other value itself.
        /// </summary>
        public static DateTime? ToNullableDate(this DateTime value) => value == default ? (DateTime?)null : value;
    }
}
