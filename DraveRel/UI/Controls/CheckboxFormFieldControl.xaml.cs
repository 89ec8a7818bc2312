/*
 * Wraps a label and a button from the XAML into a checkbox-style form field, and forwards its
 * bindable properties to those inner views. Each property registers a change callback that copies
 * the new value onto FieldLabel or FieldButton. The inner views therefore pick up only changes,
 * not the registered defaults. The checked state shows the label, while the tappable flag shows
 * the button that runs the command.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CheckboxFormFieldControl : ContentView
	{
		/// <summary>
		/// A change to true shows FieldLabel and a change to false hides it, so the checked state
		/// appears only as the label's visibility.
		/// </summary>
		public static readonly BindableProperty IsCheckedProperty =
			BindableProperty.Create("IsChecked", typeof(bool), typeof(CheckboxFormFieldControl), false, BindingMode.TwoWay, null, (bindable, oldValue, newValue) => ((CheckboxFormFieldControl)bindable).updateIsChecked());
		public bool IsChecked
		{
			get
			{
				return (bool)GetValue(IsCheckedProperty);
			}
			set
			{
				SetValue(IsCheckedProperty, value);
			}
		}
		public static readonly BindableProperty CommandProperty =
			BindableProperty.Create("Command", typeof(ICommand), typeof(CheckboxFormFieldControl), null, BindingMode.TwoWay, null, (bindable, oldValue, newValue) => ((CheckboxFormFieldControl)bindable).updateCommand());
		public ICommand Command
		{
			get
			{
				return (ICommand)GetValue(CommandProperty);
			}
			set
			{
				SetValue(CommandProperty, value);
			}
		}
		public static readonly BindableProperty CommandParameterProperty =
			BindableProperty.Create("CommandParameter", typeof(Object), typeof(CheckboxFormFieldControl), null, BindingMode.TwoWay, null, (bindable, oldValue, newValue) => ((CheckboxFormFieldControl)bindable).updateCommandParameter());
		public object CommandParameter
		{
			get
			{
				return GetValue(CommandParameterProperty);
			}
			set
			{
				SetValue(CommandParameterProperty, value);
			}
		}
		/// <summary>
		/// The default of 5 never reaches FieldLabel because the callback runs only when the value
		/// changes. Setting 5 explicitly therefore leaves the label at its own size.
		/// </summary>
		public static readonly BindableProperty FontSizeProperty =
			BindableProperty.Create("FontSize", typeof(double), typeof(CheckboxFormFieldControl), (double)5, BindingMode.TwoWay, null, (bindable, oldValue, newValue) => ((CheckboxFormFieldControl)bindable).updateFontSize());
		public double FontSize
		{
			get
			{
				return (double)GetValue(FontSizeProperty);
			}
			set
			{
				SetValue(FontSizeProperty, value);
			}
		}
		public static readonly BindableProperty IsTappableProperty =
			BindableProperty.Create("IsTappable", typeof(bool), typeof(CheckboxFormFieldControl), false, BindingMode.TwoWay, null, (bindable, oldValue, newValue) => ((CheckboxFormFieldControl)bindable).updateIsTappable());
		public bool IsTappable
		{
			get
			{
				return (bool)GetValue(IsTappableProperty);
			}
			set
			{
				SetValue(IsTappableProperty, value);
			}
		}
		
		/// <summary>
		/// InitializeComponent creates FieldLabel and FieldButton, which every update method uses,
		/// so it must run before any property changes.
		/// </summary>
		public CheckboxFormFieldControl()
		{
			InitializeComponent();
		}

		private void updateIsChecked()
		{
			FieldLabel.IsVisible = IsChecked;
		}
		private void updateCommand()
		{
			FieldButton.Command = Command;
		}
		private void updateCommandParameter()
		{
			FieldButton.CommandParameter = CommandParameter;
		}
		private void updateFontSize()
		{
			FieldLabel.FontSize = FontSize;
		}
		private void updateIsTappable()
		{
			FieldButton.IsVisible = IsTappable;
		}
	}
}
