/*
 * A Xamarin.Forms view for composing a support message that wraps the named children TextEditor
 * and SubmitButton and exposes their settings as bindable properties. Each property's change
 * callback copies the new value into the matching child, so bindings set on this view reach the
 * inner controls. Message text flows both ways: edits come in through onTextChange, are stored
 * trimmed in SupportMessageText, and that property's callback writes the trimmed text back to the
 * editor and sets whether the submit button is enabled.
 */
using System;
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MessageSupportContentControl : ContentView
	{
		/// <summary>
		/// All six properties follow one pattern: the propertyChanged lambda casts the bindable
		/// back to this control and calls an update method. Xamarin.Forms runs that callback only
		/// when a value changes, so while a property keeps its default the child control keeps its
		/// own setting.
		/// </summary>
		public static readonly BindableProperty MessageTextUnfocusedCommandProperty = BindableProperty.Create(nameof(MessageTextUnfocusedCommand),
																											  typeof(ICommand),
																											  typeof(MessageSupportContentControl),
																											  null,
																											  BindingMode.OneWay,
																											  propertyChanged: (bindable, _, __) => ((MessageSupportContentControl)bindable).updateMessageTextUnfocusedCommand());
		public static readonly BindableProperty MessageTextIsRequiredProperty = BindableProperty.Create(nameof(MessageTextIsRequired),
																									   typeof(bool),
																									   typeof(MessageSupportContentControl),
																									   false,
																									   BindingMode.OneWay,
																									   propertyChanged: (bindable, _, __) => ((MessageSupportContentControl)bindable).updateMessageTextIsRequired());
		public static readonly BindableProperty MessageTextErrorMessageProperty = BindableProperty.Create(nameof(MessageTextErrorMessage),
																										  typeof(string),
																										  typeof(MessageSupportContentControl),
																										  null,
																										  BindingMode.OneWay,
																										  propertyChanged: (bindable, _, __) => ((MessageSupportContentControl)bindable).updateMessageTextErrorMessage());
		/// <summary>
		/// Defaults to true, so the message counts as valid until a binding supplies false.
		/// </summary>
		public static readonly BindableProperty MessageTextIsValidProperty = BindableProperty.Create(nameof(MessageTextIsValid),
																									 typeof(bool),
																									 typeof(MessageSupportContentControl),
																									 true,
																									 BindingMode.OneWay,
																									 propertyChanged: (bindable, _, __) => ((MessageSupportContentControl)bindable).updateMessageTextIsValid());
		public static readonly BindableProperty SubmitCommandProperty = BindableProperty.Create(nameof(SubmitCommand),
																								typeof(ICommand),
																								typeof(MessageSupportContentControl),
																								null,
																								BindingMode.OneWay,
																								propertyChanged: (bindable, _, __) => ((MessageSupportContentControl)bindable).updateSubmitCommand());
		/// <summary>
		/// TwoWay so that text typed into the editor and written back by onTextChange also updates
		/// the bound source.
		/// </summary>
		public static readonly BindableProperty SupportMessageTextProperty = BindableProperty.Create(nameof(SupportMessageText),
																									 typeof(string),
																									 typeof(MessageSupportContentControl),
																									 null,
																									 BindingMode.TwoWay,
																									 propertyChanged: (bindable, _, __) => ((MessageSupportContentControl)bindable).updateSupportMessageText());

		public ICommand SubmitCommand
		{
			get => (ICommand) GetValue(SubmitCommandProperty);
			set => SetValue(SubmitCommandProperty, value);
		}

		public string SupportMessageText
		{
			get => (string) GetValue(SupportMessageTextProperty);
			set => SetValue(SupportMessageTextProperty, value);
		}

		public bool MessageTextIsValid
		{
			get => (bool) GetValue(MessageTextIsValidProperty);
			set => SetValue(MessageTextIsValidProperty, value);
		}

		public string MessageTextErrorMessage
		{
			get => (string) GetValue(MessageTextErrorMessageProperty);
			set => SetValue(MessageTextErrorMessageProperty, value);
		}

		public bool MessageTextIsRequired
		{
			get => (bool) GetValue(MessageTextIsRequiredProperty);
			set => SetValue(MessageTextIsRequiredProperty, value);
		}

		public ICommand MessageTextUnfocusedCommand
		{
			get => (ICommand) GetValue(MessageTextUnfocusedCommandProperty);
			set => SetValue(MessageTextUnfocusedCommandProperty, value);
		}

		public MessageSupportContentControl()
		{
			InitializeComponent();
		}

		private void updateMessageTextUnfocusedCommand() => TextEditor.UnfocusedCommand = MessageTextUnfocusedCommand;

		private void updateMessageTextIsRequired() => TextEditor.IsRequired = MessageTextIsRequired;

		private void updateMessageTextErrorMessage() => TextEditor.ErrorMessage = MessageTextErrorMessage;

		private void updateMessageTextIsValid() => TextEditor.IsValid = MessageTextIsValid;

		private void updateSubmitCommand() => SubmitButton.Command = SubmitCommand;

		/// <summary>
		/// Runs for changes made by the binding source and for changes made from onTextChange.
		/// </summary>
		private void updateSupportMessageText()
		{
			TextEditor.Text = SupportMessageText?.Trim();
			// Reads the editor's text after trimming, so a null or whitespace-only message
			// disables submit and any visible character enables it. The button's enabled state is
			// first set on the first text change, not at construction.
			SubmitButton.IsEnabled = !string.IsNullOrWhiteSpace(TextEditor.Text);
		}

		/// <summary>
		/// Trims before storing, so typing "hi " stores "hi", and updateSupportMessageText then
		/// writes "hi" back into the editor. The null-conditional operators turn null event args or
		/// null new text into a null message.
		/// </summary>
		private void onTextChange(object sender, TextChangedEventArgs e) => SupportMessageText = e?.NewTextValue?.Trim();
	}
}
