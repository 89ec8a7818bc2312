/*
 * Rebuilds a color with the same RGB channels but a caller-chosen alpha on the 0–255 scale.
 */
using Xamarin.Forms;

namespace DraveRel.Extensions
{
    public static class ColorExtensions
    {
        public static Color Reduced(this Color color, int alpha)
        {
            return Color.FromRgba((int) (color.R * 255), (int) (color.G * 255), (int) (color.B * 255), alpha);
        }
    }
}
