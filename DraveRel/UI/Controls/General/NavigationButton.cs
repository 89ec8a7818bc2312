using Xamarin.Forms;

namespace DraveRel.UI.Controls.General
{
    /// <summary>
    /// The page's forward button, bound to its binding context's Text and Command.
    /// </summary>
    public class NavigationButton : Button
    {
        public NavigationButton()
        {
            this.SetBinding(TextProperty, "Text");
            this.SetBinding(CommandProperty, "Command");
        }
    }
}
