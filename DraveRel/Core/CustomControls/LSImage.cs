using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// The image used for the buttons of the sign-in pages' top bars.
    /// </summary>
    public class LSImage : Image
    {
    }
}
