/*
 * Chat message view cell whose layout comes from its paired XAML.
 */
using DraveRel.Core.Effects;
using DraveRel.Utilities;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
	public partial class OutgoingMessageViewCell : ChatMessageBaseViewCell
    {
		public OutgoingMessageViewCell()
		{
			// Builds the XAML-declared elements, which don't exist before this call.
			InitializeComponent();
		}

    }
}
