/*
 * SVG file names for profile, location, background check and status icons, kept as const strings.
 */
namespace DraveRel.Utilities
{
    /// <summary>
    /// Image taken from ProfileImages folder
    /// </summary>
    public class ProfileImages
    {
        public const string Video = "video.svg";
        /// <summary>
        /// Camera here is camera.svg, a separate file from CommunicationImages.Camera.
        /// </summary>
        public const string Camera = "camera.svg";
        public const string CloseToHome = "CloseToHome.svg";
        /// <summary>
        /// Location and LocationBackground name two separate files.
        /// </summary>
        public const string Location = "location_services_overlay.svg";
        public const string LocationBackground = "location_services_background.svg";
        public const string BackgroundCheck = "Background_Check.svg";
        public const string BackgroundCheckInitial = "Background_Check_Initial.svg";
        public const string LodingHourglass = "LodingHourglass.svg";
        public const string Check = "check.svg";
        /// <summary>
        /// Clock is clock.svg, while JobsImages.Clock is clock_svg.svg, a different file.
        /// </summary>
        public const string Clock = "clock.svg";
        public const string CircleClock = "Circle_Clock.svg";
        public const string CircleLock = "Circle_Lock.svg";
        public const string TrashCan = "trash.svg";
    }
}
