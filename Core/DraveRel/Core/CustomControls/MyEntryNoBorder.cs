/*
 * Entry with a fixed Avenir Next font, a bindable float CustomFontSize (default 16) and a bindable
 * HandleBackSpacekey flag. A backspace event lets a caller report key presses through
 * OnBackspacePressed to subscribers.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
	public class MyEntryNoBorder : Entry
	{
		public const string ReturnKeyPropertyName = "ReturnKeyType";

		public event BackspaceEventHandler OnBackspace;

		/// <summary>
		/// The default is cast to float because it must match the declared return type.
		/// </summary>
		public static readonly BindableProperty CustomFontSizeProperty =
		BindableProperty.Create(
			propertyName: "CustomFontSize",
			returnType: typeof(float),
			declaringType: typeof(MyEntryNoBorder),
			defaultValue: (float)16,
			defaultBindingMode: BindingMode.OneWay);

		public float CustomFontSize
		{
			get { return (float)GetValue(CustomFontSizeProperty); }
			set { SetValue(CustomFontSizeProperty, value); }
		}

		public MyEntryNoBorder()
		{
			FontFamily = "Avenir Next";
		}

		public delegate void BackspaceEventHandler(object sender, bool isBackSpaceKey);
		/// <summary>
		/// The incoming sender is not forwarded; subscribers always receive this entry as sender.
		/// The handler is read into a local so the null check and the call use the same delegate.
		/// </summary>
		public void OnBackspacePressed(object sender, bool isBackSpaceKey)
		{
			BackspaceEventHandler handler = OnBackspace;
			if (handler != null)
			{
				handler(this, isBackSpaceKey);
			}
		}
		public static readonly BindableProperty HandleBackSpacekeyProperty =
		BindableProperty.Create(
			propertyName: "HandleBackSpacekey",
			returnType: typeof(bool),
			declaringType: typeof(MyEntryNoBorder),
			defaultValue: false,
			defaultBindingMode: BindingMode.OneWay);

		public bool HandleBackSpacekey
		{
			get
			{
				return (bool)GetValue(HandleBackSpacekeyProperty);
			}
			set
			{
				SetValue(HandleBackSpacekeyProperty, value);
			}
		}
	}
}
