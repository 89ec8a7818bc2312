using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// Password entry with Avenir Next Font
    /// </summary>
    public class PasswordEntry : Entry
    {
        /// <summary>
        /// Only the font family differs from a plain Entry; IsPassword is not set in this class.
        /// </summary>
        public PasswordEntry()
        {
            FontFamily = "Avenir Next";
        }
    }

}
