/*
 * A navigation bar view that exposes exit and help commands, an exit command parameter and a
 * help-button flag as bindable properties. Each property's change callback copies the new value
 * onto an element built from the XAML, so bindings on the page reach the tap gesture recognizers
 * and the help icon.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9NavigationBarControl : ContentView
    {
        /// <summary>
        /// Defaults to true, and Xamarin.Forms runs the change callback only when the value
        /// actually changes, so a page that never sets this leaves HelpIcon as the XAML declares
        /// it.
        /// </summary>
        public static readonly BindableProperty HasHelpButtonProperty = BindableProperty.Create("HasHelpButton", typeof(bool), typeof(I9NavigationBarControl), true, BindingMode.OneWay, propertyChanged: (bindable, _, __) => ((I9NavigationBarControl)bindable).updateHasHelpButton());
        public ICommand ExitCommand { get => (ICommand)GetValue(ExitCommandProperty); set => SetValue(ExitCommandProperty, value); }
        /// <summary>
        /// Held apart from ExitCommand and copied on its own, so the command and its parameter may
        /// be bound in either order.
        /// </summary>
        public static readonly BindableProperty ExitCommandParameterProperty = BindableProperty.Create("ExitCommandParameter", typeof(object), typeof(I9NavigationBarControl), default(object), BindingMode.OneWay, propertyChanged: (bindable, _, __) => ((I9NavigationBarControl)bindable).updateExitCommandParameter());
        public object ExitCommandParameter { get => GetValue(ExitCommandParameterProperty); set => SetValue(ExitCommandParameterProperty, value); }
        public static readonly BindableProperty ExitCommandProperty = BindableProperty.Create("ExitCommand", typeof(ICommand), typeof(I9NavigationBarControl), default(ICommand), BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) => ((I9NavigationBarControl)bindable).updateExitCommand());
        public ICommand HelpCommand { get => (ICommand)GetValue(HelpCommandProperty); set => SetValue(HelpCommandProperty, value); }
        public static readonly BindableProperty HelpCommandProperty = BindableProperty.Create("HelpCommand", typeof(ICommand), typeof(I9NavigationBarControl), default(ICommand), BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) => ((I9NavigationBarControl)bindable).updateHelpCommand());
        public bool HasHelpButton { get => (bool)GetValue(HasHelpButtonProperty); set => SetValue(HasHelpButtonProperty, value); }

        public I9NavigationBarControl()
        {
            // Builds HelpIcon and the gesture recognizers that every change callback below writes
            // into.
            InitializeComponent();
        }

        /// <summary>
        /// Hides only the icon; HelpGestureRecognizer keeps whatever HelpCommand holds.
        /// </summary>
        void updateHasHelpButton() => HelpIcon.IsVisible = HasHelpButton;
        void updateExitCommandParameter() => ExitGestureRecognizer.CommandParameter = ExitCommandParameter;
        void updateExitCommand() => ExitGestureRecognizer.Command = ExitCommand;
        /// <summary>
        /// A null HelpCommand simply clears the recognizer's command.
        /// </summary>
        void updateHelpCommand() => HelpGestureRecognizer.Command = HelpCommand;
    }
}
