/*
 * Builds a flyout button that shows a message SVG icon and a localized "SendMessage" label using
 * the base button's controls.
 */
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;

using DraveRel.Resources;

namespace DraveRel.UI.Controls
{
    public class MessageSupportFlyoutButton : FlyoutButtonBase
	{
        /// <summary>
        /// Setting the icon requires ButtonIcon to already be a CachedImage; any other type makes
        /// the cast throw InvalidCastException.
        /// </summary>
        public MessageSupportFlyoutButton ()
		{
            ((CachedImage)ButtonIcon).Source = "message.svg";
            ButtonLabel.Text = CustomResourceManager.Instance.GetString("SendMessage");
		}
	}
}
