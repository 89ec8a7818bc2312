/*
 * Strips one leading "$" from a string: "$$5" becomes "$5", and "5" is unchanged.
 */
using System;

namespace DraveRel.Extensions
{
    public static class ExtensionMethods
    {
        public static string RemoveCurrencyMaskFromValue(this string value)
        {
            return value.StartsWith("$", StringComparison.Ordinal) ? value.Remove(0, 1) : value;
        }
    }
}
