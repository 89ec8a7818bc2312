using Xamarin.Forms;

namespace DraveRel.UI.Controls.General
{
    /// <summary>
    /// One option of an EnumTableControl: a button showing its item.
    /// </summary>
    public class ButtonToggle : Button
    {
        public ButtonToggle()
        {
            this.SetBinding(TextProperty, ".");
        }
    }
}
