using DraveRel.Enums;
using DraveRel.Validation.Interfaces;
using System.Windows.Input;

namespace DraveRel.UI.Support
{
	/// <summary>
	/// Defines properties and commands neccessary to support the mvvm
	/// bindings used for the universal contact (support) flyout.
	/// </summary>
	public interface ISupportFlyoutViewModel
	{
		/// <summary>
		/// Gets the command invoked when the faq button is tapped.
		/// </summary>
		ICommand ShowFaqContentCommand { get; }

		/// <summary>
		/// Gets the command invoked when the send message button is tapped.
		/// </summary>
		ICommand ShowSendMessageContentCommand { get; }

		/// <summary>
		/// Gets the command invoked when the request call button is tapped.
		/// </summary>
		ICommand ShowRequestCallContentCommand { get; }

		/// <summary>
		/// Gets or sets the command invoked when user indicates they would like to go to the full FAQ
		/// page.
		/// </summary>
		ICommand NavigateToFaqPageCommand { get; set; }

		/// <summary>
		/// Gets the command invoked when the user taps the submit message button.
		/// </summary>
		ICommand SubmitMessageCommand { get; }

		/// <summary>
		/// Gets the command invoked when the user taps the submit request call button.
		/// </summary>
		ICommand SubmitCallRequestCommand { get; }

		/// <summary>
		/// Gets the command invoked when the message editor loses focus.
		/// </summary>
		ICommand MessageEditorUnfocusedCommand { get; }

		/// <summary>
		/// Gets the command invoked when the user taps a fake dialog button for the
		/// purpose of showing the help support options.
		/// </summary>
		ICommand ShowHelpFlyoutCommand { get; }

		/// <summary>
		/// Gets the command invoked when the user taps the close button for the support
		/// flyout.
		/// </summary>
		ICommand HideHelpFlyoutCommand { get; }
		
		/// <summary>
		/// Gets or sets a value indicating if the support options are visible or not.
		/// </summary>
		bool IsSupportOptionsVisible { get; set; }

		/// <summary>
		/// Gets or sets a value indicating if the faq button is active or not.
		/// </summary>
		bool IsFaqButtonActive { get; set; }

		/// <summary>
		/// Gets or sets a value indicating if the faq content is visible or not.
		/// </summary>
		bool FaqContentIsVisible { get; set; }

		/// <summary>
		/// Gets or sets a value indicating if the send message button is active or not.
		/// </summary>
		bool IsSendMessageButtonActive { get; set; }

		/// <summary>
		/// Gets or sets a value indicating if the send message content is visible or not.
		/// </summary>
		bool SendMessageContentIsVisible { get; set; }

		/// <summary>
		/// Gets or sets a value indicating if the send message success content is vible or not.
		/// </summary>
		bool SendMessageSuccessContentIsVisible { get; set; }

		/// <summary>
		/// Gets or sets a value indicating if the request call button is active or not.
		/// </summary>
		bool IsRequestCallButtonActive { get; set; }

		/// <summary>
		/// Gets or sets a value indicating if the request call content is visible or not.
		/// </summary>
		bool RequestCallContentIsVisible { get; set; }

		/// <summary>
		/// Gets or sets a value indicating if the request call success content is visible or not.
		/// </summary>
		bool RequestCallSuccessContentIsVisible { get; set; }
	
		/// <summary>
		/// Gets or sets the text the user enters to communicate what
		/// they need help with to us.
		/// </summary>
		IValidatableObject<string> SupportMessageText { get; set; }

		/// <summary>
		/// Gets or sets the option that indicates how the user prefers to be
		/// contacted for support.
		/// </summary>
		SupportOptionsEnum SelectedSupportOption { get; set; }

		/// <summary>
		/// Gets or sets a value indicating if the support options are visible or not
		/// in a condensed manner (no titles, but still the components).
		/// </summary>
		bool IsCondensedSupportOptionsVisible { get; set; }
	}
}
