/*
 * A flyout button subclass that sets its inherited icon to a question-mark SVG.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
	public class CondensedFaqSupportFlyoutButton : CondensedFlyoutButtonBase
	{
		public CondensedFaqSupportFlyoutButton()
		{
			ButtonIcon.Source = "QuestionMark.svg";
		}
	}
}
