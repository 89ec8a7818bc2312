/*
 * Sets up a flyout button with a question-mark icon and the localized text found under the FAQ
 * key.
 */
using DraveRel.Resources;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    public class FaqSupportFlyoutButton : FlyoutButtonBase
    {
        public FaqSupportFlyoutButton()
        {
            ButtonIcon.Source = "QuestionMark.svg";
            ButtonLabel.Text = CustomResourceManager.Instance.GetString("FAQ");
        }
    }
}
