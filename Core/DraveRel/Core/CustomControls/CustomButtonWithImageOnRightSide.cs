/*
 * A Button whose constructor sets the font family to "Avenir Next"; later assignments override it.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    public class CustomButtonWithImageOnRightSide : Button
    {
        public CustomButtonWithImageOnRightSide()
        {
            this.FontFamily = "Avenir Next";
        }
    }
}
