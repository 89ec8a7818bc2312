/*
 * SVG file names for navigation bar and paging icons, compiled into callers as constants.
 */
namespace DraveRel.Utilities
{
    /// <summary>
    /// Image taken from NavigationImages folder
    /// </summary>
    public class NavigationImages
    {
        public const string Info = "Info.svg";
        public const string ChevronLeft = "chevron_left_black.svg";
        public const string ChevronRight = "chevron_right_black.svg";
        public const string NavbarHelp = "navbar_help.svg";
        public const string NavbarSettings = "navbar_settings.svg";
        /// <summary>
        /// HourglassFilled is a different file from JobsImages.Hourglass and
        /// ProfileImages.LodingHourglass.
        /// </summary>
        public const string HourglassFilled = "Hourglass_Upper_Filled.svg";
        public const string Menu = "menu.svg";
    }
}
