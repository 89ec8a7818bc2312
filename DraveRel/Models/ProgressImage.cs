/*
 * Describes how a progress icon is drawn; Build derives all of its colours and its shadow from a
 * single enabled flag.
 */
using Xamarin.Forms;

namespace DraveRel.Models
{
    public class ProgressImage
    {
        public string Source { get; set; }

        public double Size { get; set; }

        public Color IconColor { get; set; }

        public Color BackgroundColor { get; set; }

        public Color BorderColor { get; set; }

        public string BaseColor { get; set; } = "#000000";

        public bool HasShadow { get; set; }

        /// <summary>
        /// Enabled gives a green icon on white with a white border and a shadow; disabled gives a
        /// half-transparent white icon and border on a transparent background with no shadow.
        /// BaseColor keeps its black default.
        /// </summary>
        public static ProgressImage Build(string source, double size, bool isEnabled)
        {
            return new ProgressImage
            {
                Source = source,
                Size = size,
                IconColor = isEnabled ? Color.FromHex("#30d485") : Color.FromRgba(255, 255, 255, 0.5),
                BackgroundColor = isEnabled ? Color.White : Color.Transparent,
                BorderColor = isEnabled ? Color.White : Color.FromRgba(255, 255, 255, 0.5),
                HasShadow = isEnabled
            };
        }
    }
}
