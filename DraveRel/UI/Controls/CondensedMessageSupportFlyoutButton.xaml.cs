/*
 * Condensed flyout button preset to show the message icon, keeping all base colors and command
 * behavior.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls {
    public class CondensedMessageSupportFlyoutButton : CondensedFlyoutButtonBase {

        public CondensedMessageSupportFlyoutButton() : base() {
            this.ButtonIcon.Source = "message.svg";
        }
    }
}
