/*
 * Shows two side-by-side upload slots, left and right, each with a button, an image, a label and a
 * close control defined in the XAML part of this class. Every bindable property has a change
 * callback that copies the new value into those named children. The four-case switch in
 * UpdateButtonLeftState or UpdateButtonRightState turns an UploadStateEnum into an image, an
 * opacity, input blocking and close-control visibility. Properties shared by both slots, such as
 * the status images and texts, call UpdateButtonState, which reruns both sides. Per-side
 * properties refresh only their own slot.
 */
using System.Text;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Enums;
using DraveRel.Resources;

namespace DraveRel.UI.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class I9DoubleUploadControl : ContentView
	{
		/// <summary>
		/// Static initializers run in text order, so this field must stay above the property fields
		/// below. Their defaults call it during type initialization, and moving it lower would
		/// leave it null at that point.
		/// </summary>
		static readonly ICustomResourceManager ResourceManager = CustomResourceManager.Instance;

		/// <summary>
		/// The default is read from the resource manager once, when the type is initialized, and
		/// the result is unboxed to Color. A change to this property reruns the state refresh for
		/// both slots.
		/// </summary>
		public static readonly BindableProperty BorderColorErrorProperty =
			BindableProperty.Create("BorderColorError", typeof(Color), typeof(I9DoubleUploadControl),
									(Color)ResourceManager.GetResource("I9PagesToolbarItemColor"),
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateButtonState());

		public Color BorderColorError
		{
			get { return (Color)GetValue(BorderColorErrorProperty); }
			set { SetValue(BorderColorErrorProperty, value); }
		}

		public static readonly BindableProperty BorderColorNormalProperty =
			BindableProperty.Create("BorderColorNormal", typeof(Color), typeof(I9DoubleUploadControl),
									(Color)ResourceManager.GetResource("I9PagesToolbarItemColor"),
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateButtonState());

		public Color BorderColorNormal
		{
			get { return (Color)GetValue(BorderColorNormalProperty); }
			set { SetValue(BorderColorNormalProperty, value); }
		}

		public static readonly BindableProperty BorderColorSuccessProperty =
			BindableProperty.Create("BorderColorSuccess", typeof(Color), typeof(I9DoubleUploadControl),
									(Color)ResourceManager.GetResource("SuccessCheckColor"),
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateButtonState());

		public Color BorderColorSuccess
		{
			get { return (Color)GetValue(BorderColorSuccessProperty); }
			set { SetValue(BorderColorSuccessProperty, value); }
		}

		/// <summary>
		/// The callback runs only when the value changes, and the default null is not pushed to
		/// ButtonLeft by this code. Setting null later clears the button's command.
		/// </summary>
		public static readonly BindableProperty ButtonLeftCommandProperty =
			BindableProperty.Create("ButtonLeftCommand", typeof(ICommand), typeof(I9DoubleUploadControl),
									null,
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateButtonLeftCommand());

		public ICommand ButtonLeftCommand
		{
			get { return (ICommand)GetValue(ButtonLeftCommandProperty); }
			set { SetValue(ButtonLeftCommandProperty, value); }
		}

		/// <summary>
		/// This command goes to the tap recognizer ButtonLeftCloseRecognizer, not to the
		/// ButtonLeftClose view itself. That view is only shown or hidden by the state switch.
		/// </summary>
		public static readonly BindableProperty ButtonLeftCloseCommandProperty =
			BindableProperty.Create("ButtonLeftCloseCommand", typeof(ICommand), typeof(I9DoubleUploadControl),
									null,
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateButtonLeftCloseCommand());

		public ICommand ButtonLeftCloseCommand
		{
			get { return (ICommand)GetValue(ButtonLeftCloseCommandProperty); }
			set { SetValue(ButtonLeftCloseCommandProperty, value); }
		}

		/// <summary>
		/// Declared before ButtonRightCommandProperty, but order between these two fields does not
		/// matter, because neither initializer reads the other.
		/// </summary>
		public static readonly BindableProperty ButtonRightCloseCommandProperty =
			BindableProperty.Create("ButtonRightCloseCommand", typeof(ICommand), typeof(I9DoubleUploadControl),
									null,
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateButtonRightCloseCommand());

		public static readonly BindableProperty ButtonRightCommandProperty =
			BindableProperty.Create("ButtonRightCommand", typeof(ICommand), typeof(I9DoubleUploadControl),
									null,
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateButtonRightCommand());

		public ICommand ButtonRightCommand
		{
			get { return (ICommand)GetValue(ButtonRightCommandProperty); }
			set { SetValue(ButtonRightCommandProperty, value); }
		}

		public ICommand ButtonRightCloseCommand
		{
			get { return (ICommand)GetValue(ButtonRightCloseCommandProperty); }
			set { SetValue(ButtonRightCloseCommandProperty, value); }
		}

		/// <summary>
		/// Every change runs UpdateButtonLeftState, which reapplies the image, opacity, input
		/// blocking and close visibility together. The default Ready is not applied through the
		/// callback.
		/// </summary>
		public static readonly BindableProperty ButtonLeftStateProperty =
			BindableProperty.Create("ButtonLeftState", typeof(UploadStateEnum), typeof(I9DoubleUploadControl),
									UploadStateEnum.Ready,
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateButtonLeftState());

		public UploadStateEnum ButtonLeftState
		{
			get { return (UploadStateEnum)GetValue(ButtonLeftStateProperty); }
			set { SetValue(ButtonLeftStateProperty, value); }
		}

		public static readonly BindableProperty ButtonRightStateProperty =
			BindableProperty.Create("ButtonRightState", typeof(UploadStateEnum), typeof(I9DoubleUploadControl),
									UploadStateEnum.Ready,
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateButtonRightState());

		public UploadStateEnum ButtonRightState
		{
			get { return (UploadStateEnum)GetValue(ButtonRightStateProperty); }
			set { SetValue(ButtonRightStateProperty, value); }
		}

		/// <summary>
		/// The localized default is fetched once per type, so it does not follow a later language
		/// change. Changing the text reruns the whole left-state refresh, not only the button text.
		/// </summary>
		public static readonly BindableProperty ButtonLeftTextProperty =
			BindableProperty.Create("ButtonLeftText", typeof(string), typeof(I9DoubleUploadControl),
									ResourceManager.GetString("Upload"),
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateButtonLeftState());

		public string ButtonLeftText
		{
			get { return (string)GetValue(ButtonLeftTextProperty); }
			set { SetValue(ButtonLeftTextProperty, value); }
		}

		public static readonly BindableProperty ButtonRightTextProperty =
			BindableProperty.Create("ButtonRightText", typeof(string), typeof(I9DoubleUploadControl),
									ResourceManager.GetString("Upload"),
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateButtonRightState());

		public string ButtonRightText
		{
			get { return (string)GetValue(ButtonRightTextProperty); }
			set { SetValue(ButtonRightTextProperty, value); }
		}

		/// <summary>
		/// Copied as is to LabelLeft.Text. Null is passed through unchanged.
		/// </summary>
		public static readonly BindableProperty LabelLeftTextProperty =
			BindableProperty.Create("LabelLeftText", typeof(string), typeof(I9DoubleUploadControl), null,
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateLabelLeftText());

		public string LabelLeftText
		{
			get { return (string)GetValue(LabelLeftTextProperty); }
			set { SetValue(LabelLeftTextProperty, value); }
		}

		public static readonly BindableProperty LabelRightTextProperty =
			BindableProperty.Create("LabelRightText", typeof(string), typeof(I9DoubleUploadControl), null,
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateLabelRightText());

		public string LabelRightText
		{
			get { return (string)GetValue(LabelRightTextProperty); }
			set { SetValue(LabelRightTextProperty, value); }
		}

		/// <summary>
		/// One error image serves both slots, so a change refreshes both sides. It is shown only
		/// while a side is in the Error state.
		/// </summary>
		public static readonly BindableProperty ErrorSourceProperty =
			BindableProperty.Create("ErrorSource", typeof(string), typeof(I9DoubleUploadControl),
									"image_upload_error.svg",
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateButtonState());

		public string ErrorSource
		{
			get { return (string)GetValue(ErrorSourceProperty); }
			set { SetValue(ErrorSourceProperty, value); }
		}

		/// <summary>
		/// Changing this reruns both state refreshes, as do the other shared texts and the border
		/// colours. The refresh methods below set only button text, image, opacity, input and close
		/// visibility.
		/// </summary>
		public static readonly BindableProperty ErrorTextProperty =
			BindableProperty.Create("ErrorText", typeof(string), typeof(I9DoubleUploadControl),
									ResourceManager.GetString("ErrorUploading"),
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateButtonState());

		public string ErrorText
		{
			get { return (string)GetValue(ErrorTextProperty); }
			set { SetValue(ErrorTextProperty, value); }
		}

		public static readonly BindableProperty ErrorInstructionTextProperty =
			BindableProperty.Create("ErrorInstructionText", typeof(string), typeof(I9DoubleUploadControl),
									ResourceManager.GetString("ErrorUploadingInstructions"),
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateButtonState());

		public string ErrorInstructionText
		{
			get { return (string)GetValue(ErrorInstructionTextProperty); }
			set { SetValue(ErrorInstructionTextProperty, value); }
		}


		/// <summary>
		/// This ready image is used only by the left slot and only in the Ready state, so the two
		/// slots can show different prompts while the status images stay shared.
		/// </summary>
		public static readonly BindableProperty LeftReadySourceProperty =
			BindableProperty.Create("LeftReadySource", typeof(string), typeof(I9DoubleUploadControl), null,
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateButtonLeftState());

		public string LeftReadySource
		{
			get { return (string)GetValue(LeftReadySourceProperty); }
			set { SetValue(LeftReadySourceProperty, value); }
		}

		public static readonly BindableProperty RightReadySourceProperty =
			BindableProperty.Create("RightReadySource", typeof(string), typeof(I9DoubleUploadControl), null,
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateButtonRightState());

		public string RightReadySource
		{
			get { return (string)GetValue(RightReadySourceProperty); }
			set { SetValue(RightReadySourceProperty, value); }
		}


		public static readonly BindableProperty SuccessSourceProperty =
			BindableProperty.Create("SuccessSource", typeof(string), typeof(I9DoubleUploadControl),
									"image_upload_success.svg",
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateButtonState());

		public string SuccessSource
		{
			get { return (string)GetValue(SuccessSourceProperty); }
			set { SetValue(SuccessSourceProperty, value); }
		}

		public static readonly BindableProperty SuccessTextProperty =
			BindableProperty.Create("SuccessText", typeof(string), typeof(I9DoubleUploadControl),
									ResourceManager.GetString("Uploaded"),
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateButtonState());

		public string SuccessText
		{
			get { return (string)GetValue(SuccessTextProperty); }
			set { SetValue(SuccessTextProperty, value); }
		}

		public static readonly BindableProperty UploadingSourceProperty =
			BindableProperty.Create("UploadingSource", typeof(string), typeof(I9DoubleUploadControl),
									"image_uploading.svg",
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateButtonState());

		public string UploadingSource
		{
			get { return (string)GetValue(UploadingSourceProperty); }
			set { SetValue(UploadingSourceProperty, value); }
		}

		public static readonly BindableProperty UploadingTextProperty =
			BindableProperty.Create("UploadingText", typeof(string), typeof(I9DoubleUploadControl),
									ResourceManager.GetString("Uploading"),
									propertyChanged: (bindable, _, __) => ((I9DoubleUploadControl)bindable).UpdateButtonState());

		public string UploadingText
		{
			get { return (string)GetValue(UploadingTextProperty); }
			set { SetValue(UploadingTextProperty, value); }
		}

		/// <summary>
		/// InitializeComponent creates ButtonLeft, NewLeftImage and the other named children. Every
		/// callback dereferences them, so it must run before any property is set.
		/// </summary>
		public I9DoubleUploadControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The left side is refreshed before the right. Each side reads only its own state and the
		/// shared sources, so the order has no effect on the result.
		/// </summary>
		void UpdateButtonState()
		{
			UpdateButtonLeftState();
			UpdateButtonRightState();
		}
	
		void UpdateButtonLeftCommand()
		{
			ButtonLeft.Command = ButtonLeftCommand;
		}

		void UpdateButtonRightCommand()
		{
			ButtonRight.Command = ButtonRightCommand;
		}

		/// <summary>
		/// Assigning null removes the command from the recognizer, so tapping the close control
		/// then does nothing through this path.
		/// </summary>
		void UpdateButtonLeftCloseCommand()
		{
			ButtonLeftCloseRecognizer.Command = ButtonLeftCloseCommand;
		}

		void UpdateButtonRightCloseCommand()
		{
			ButtonRightCloseRecognizer.Command = ButtonRightCloseCommand;
		}

		/// <summary>
		/// The text is set before the switch, so it updates even when the state is not one of the
		/// four handled values. For any other value the image, opacity, input and close visibility
		/// keep whatever they were before.
		/// </summary>
		void UpdateButtonLeftState()
		{
			ButtonLeft.Text = ButtonLeftText;
			switch (ButtonLeftState)
			{
				// While uploading, the button is dimmed to 0.2 and made input-transparent so it
				// cannot be pressed again. The close control stays visible so the upload can still
				// be dismissed.
				case UploadStateEnum.Uploading:
					NewLeftImage.Source = UploadingSource;
					ButtonLeft.Opacity = .2;
					ButtonLeft.InputTransparent = true;
					ButtonLeftClose.IsVisible = true;
					break;
				// Success looks like Uploading apart from the image, so the slot is still locked
				// until something sets the state back to Ready.
				case UploadStateEnum.Success:
					NewLeftImage.Source = SuccessSource;
					ButtonLeft.Opacity = .2;
					ButtonLeft.InputTransparent = true;
					ButtonLeftClose.IsVisible = true;
					break;
				// Ready is the only state that hides the close control. The button is fully opaque
				// and accepts taps again.
				case UploadStateEnum.Ready:
					NewLeftImage.Source = LeftReadySource;
					ButtonLeft.Opacity = 1;
					ButtonLeft.InputTransparent = false;
					ButtonLeftClose.IsVisible = false;
					break;
				// Error keeps the button tappable for a retry, unlike Uploading and Success. It
				// also shows the close control so the failed item can be cleared.
				case UploadStateEnum.Error:
					NewLeftImage.Source = ErrorSource;
					ButtonLeft.Opacity = 1;
					ButtonLeft.InputTransparent = false;
					ButtonLeftClose.IsVisible = true;
					break;
			}
		}

		/// <summary>
		/// Mirrors UpdateButtonLeftState for the right slot, reading ButtonRightState,
		/// ButtonRightText and RightReadySource. The status images are shared with the left slot,
		/// so both sides must be changed together to keep them matching.
		/// </summary>
		void UpdateButtonRightState()
		{
			ButtonRight.Text = ButtonRightText;
			switch (ButtonRightState)
			{
				case UploadStateEnum.Uploading:
					NewRightImage.Source = UploadingSource;
					ButtonRight.Opacity = .2;
					ButtonRight.InputTransparent = true;
					ButtonRightClose.IsVisible = true;
					break;
				case UploadStateEnum.Success:
					NewRightImage.Source = SuccessSource;
					ButtonRight.Opacity = .2;
					ButtonRight.InputTransparent = true;
					ButtonRightClose.IsVisible = true;
					break;
				case UploadStateEnum.Ready:
					NewRightImage.Source = RightReadySource;
					ButtonRight.Opacity = 1;
					ButtonRight.InputTransparent = false;
					ButtonRightClose.IsVisible = false;
					break;
				case UploadStateEnum.Error:
					NewRightImage.Source = ErrorSource;
					ButtonRight.Opacity = 1;
					ButtonRight.InputTransparent = false;
					ButtonRightClose.IsVisible = true;
					break;
			}
		}

		/// <summary>
		/// Called only when LabelLeftText changes. The label therefore keeps its XAML text until
		/// the property is first set.
		/// </summary>
		void UpdateLabelLeftText()
		{
			LabelLeft.Text = LabelLeftText;
		}

		/// <summary>
		/// Called only when LabelRightText changes, so the right label likewise keeps its XAML text
		/// until then.
		/// </summary>
		void UpdateLabelRightText()
		{
			LabelRight.Text = LabelRightText;
		}
	}
}
