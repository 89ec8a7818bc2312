/*
 * Adds a Color extension that formats a color as an #AARRGGBB hex string, with alpha first.
 */
using Xamarin.Forms;

namespace DraveRel.Utilities
{
    public static class Extensions
    {
        public static string GetHexString(this Color color)
        {
            const double DoubleScale = 255.0;
            // Each channel runs from 0 to 1, is scaled by 255 and truncated by the cast, so 0.5
            // gives 127, written as 7F, and 1 gives FF.
            int redInHexInDecimal = (int)(color.R * DoubleScale);
            int greenInHexInDecimal = (int)(color.G * DoubleScale);
            int blueInHexInDecimal = (int)(color.B * DoubleScale);
            int alphaInHexInDecimal = (int)(color.A * DoubleScale);
            var hexColorString = $"#{alphaInHexInDecimal:X2}{redInHexInDecimal:X2}{greenInHexInDecimal:X2}{blueInHexInDecimal:X2}";
            return hexColorString;
        }
    }
}
