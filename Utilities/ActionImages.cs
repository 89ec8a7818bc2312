/*
 * SVG file names for action icons. Being const, each value is compiled into calling code, so
 * renaming a file means changing the constant and rebuilding every assembly that uses it.
 */
namespace DraveRel.Utilities
{
    /// <summary>
    /// Image taken from ActionImages folder
    /// </summary>
    public class ActionImages
    {
        public const string PaperPlane = "Send_icon.svg";
        public const string YouGotLiked = "YouGotLiked.svg";
        public const string Upload = "UploadIcon.svg";
        public const string AddCircle = "Add_Circle.svg";
        public const string RemoveCircle = "Remove_Circle.svg";
        public const string EditPencil = "Pencil.svg";
        public const string DeleteCert = "DeleteCert.svg";
        public const string Review = "Review.svg";
    }
}
