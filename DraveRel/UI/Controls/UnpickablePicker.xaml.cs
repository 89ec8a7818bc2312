/*
 * Shows a tappable, picker-like field that runs a bound command when tapped and displays either a
 * placeholder or the selected text. Each bindable property's change callback copies its new value
 * into the named XAML elements, so the tap gesture recognizer and the labels are updated only when
 * a property changes.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnpickablePicker : ContentView
    {
        /// <summary>
        /// The callback fires only when the value actually changes, so a Command left at its
        /// default null never reaches the recognizer.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
            nameof(Command),
            typeof(ICommand),
            typeof(UnpickablePicker),
            propertyChanged: (bindable, _, __) => ((UnpickablePicker)bindable).updateCommand());

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
            nameof(CommandParameter),
            typeof(object),
            typeof(UnpickablePicker),
            propertyChanged: (bindable, _, __) => ((UnpickablePicker)bindable).updateCommandParameter());

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public static readonly BindableProperty SelectedTextProperty = BindableProperty.Create(
            nameof(SelectedText),
            typeof(string),
            typeof(UnpickablePicker),
            propertyChanged: (bindable, _, __) => ((UnpickablePicker)bindable).updateSelectedText());

        public string SelectedText
        {
            get => (string)GetValue(SelectedTextProperty);
            set => SetValue(SelectedTextProperty, value);
        }

        public UnpickablePicker()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes the bound command to the tap recognizer so that tapping the control runs it; a
        /// null Command leaves taps with nothing to run.
        /// </summary>
        private void updateCommand()
        {
            ControlTapGestureRecognizer.Command = Command;
        }

        private void updateCommandParameter()
        {
            ControlTapGestureRecognizer.CommandParameter = CommandParameter;
        }

        /// <summary>
        /// Null, empty or whitespace-only text, such as "  ", shows the placeholder and hides the
        /// value label; the value label keeps its previous Text while it is hidden.
        /// </summary>
        private void updateSelectedText()
        {
            if (string.IsNullOrWhiteSpace(SelectedText))
            {
                PlaceholderLabel.IsVisible = true;
                PickerValueLabel.IsVisible = false;
            }
            else
            {
                PlaceholderLabel.IsVisible = false;
                PickerValueLabel.IsVisible = true;
                PickerValueLabel.Text = SelectedText;
            }
        }
    }
}
