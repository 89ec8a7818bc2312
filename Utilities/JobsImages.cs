/*
 * SVG file names for job card badges and icons, kept as const strings.
 */
namespace DraveRel.Utilities
{
    /// <summary>
    /// Image taken from JobsImages folder
    /// </summary>
    public class JobsImages
    {
        public const string HotJob = "HotJob.svg";
        public const string PayRaise = "PayRaise.svg";
        public const string StartsToday = "StartsToday.svg";
        public const string Cert = "Cert.svg";
        /// <summary>
        /// Clock and Hourglass here are separate files from ProfileImages.Clock and
        /// NavigationImages.HourglassFilled.
        /// </summary>
        public const string Clock = "clock_svg.svg";
        public const string Hourglass = "hourglass_svg.svg";
    }
}
