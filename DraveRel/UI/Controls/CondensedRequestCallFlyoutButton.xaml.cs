/*
 * Condensed flyout button preset to show the phone-call icon, otherwise identical to its base.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls {
    public class CondensedRequestCallFlyoutButton : CondensedFlyoutButtonBase {

        public CondensedRequestCallFlyoutButton() : base() {
            this.ButtonIcon.Source = "phonecall.svg";
        }
    }
}
