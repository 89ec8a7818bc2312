/*
 * SVG file names for messaging, status and support icons, kept as const strings compiled into
 * callers.
 */
namespace DraveRel.Utilities
{
    /// <summary>
    /// Image taken from CommunicationImages folder
    /// </summary>
    public class CommunicationImages
    {
        public const string ChatBubbles = "Chat_Bubbles.svg";
        public const string Exclamation = "ExclamationRed.svg";
        public const string Success = "Success.svg";
        /// <summary>
        /// CircleWarning and TriangleWarning name two different files, Warn.svg and warning.svg.
        /// </summary>
        public const string CircleWarning = "Warn.svg";
        public const string TriangleWarning = "warning.svg";
        public const string Camera = "Camera_icon.svg";
        public const string PhoneSupport = "SupportBig.svg";
        public const string EmailHeader = "EmailHead.svg";
    }
}
