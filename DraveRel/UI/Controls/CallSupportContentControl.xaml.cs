/*
 * A content view that passes a bindable SubmitCommand on to its SubmitButton and updates the
 * button whenever the property changes.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CallSupportContentControl : ContentView
    {
        /// <summary>
        /// The callback runs only when the value changes, so until a command is set the button
        /// keeps its own Command.
        /// </summary>
        public static readonly BindableProperty SubmitCommandProperty = BindableProperty.Create(nameof(SubmitCommand), typeof(ICommand), typeof(CallSupportContentControl), null, BindingMode.OneWay, null, (bindable, oldValue, newValue) => (bindable as CallSupportContentControl).updateSubmitCommand());

        public ICommand SubmitCommand
        {
            get => (ICommand)GetValue(SubmitCommandProperty);
            set => SetValue(SubmitCommandProperty, value);
        }

        public CallSupportContentControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting SubmitCommand to null clears the button's command.
        /// </summary>
        void updateSubmitCommand() => SubmitButton.Command = SubmitCommand;
    }
}
