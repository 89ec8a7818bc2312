using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// The list cell of the chat; the platform renderer draws it without the selection highlight.
    /// </summary>
    public class CustomViewCell : ViewCell
    {
    }
}
