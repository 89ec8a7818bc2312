/*
 * Navigation bar view with two bindable properties whose change callbacks push each new value onto
 * elements defined in its XAML. HasHelpButton shows or hides the help icon, and HelpCommand is
 * copied onto that icon's gesture recognizer, so tapping the icon runs the command most recently
 * bound.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class V3NavigationBarControl : ContentView {
		/// <summary>
		/// Defaults to true. The callback runs only when the value actually changes.
		/// </summary>
		public static readonly BindableProperty HasHelpButtonProperty = BindableProperty.Create(
            propertyName: nameof(HasHelpButton),
            returnType: typeof(bool),
            declaringType: typeof(V3NavigationBarControl),
                        defaultValue: true,
            defaultBindingMode: BindingMode.OneWay, propertyChanged: (bindable, _, __) => ((V3NavigationBarControl) bindable).UpdateHasHelpButton());
        
        public ICommand HelpCommand {
            get => (ICommand) GetValue(HelpCommandProperty);
            set => SetValue(HelpCommandProperty, value);
        }
        
        /// <summary>
        /// Defaults to null. Each new value replaces the command on the gesture recognizer.
        /// </summary>
        public static readonly BindableProperty HelpCommandProperty = BindableProperty.Create(
            propertyName: nameof(HelpCommand),
            returnType: typeof(ICommand),
            declaringType: typeof(V3NavigationBarControl),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) => ((V3NavigationBarControl)bindable).UpdateHelpCommand());

        public bool HasHelpButton {
            get => (bool) GetValue(HasHelpButtonProperty);
            set => SetValue(HasHelpButtonProperty, value);
        }


        public V3NavigationBarControl() {
            // This creates HelpIcon and HelpGestureRecognizer, which both callbacks use.
            InitializeComponent();
        }

        private void UpdateHasHelpButton() => HelpIcon.IsVisible = HasHelpButton;

        private void UpdateHelpCommand() => HelpGestureRecognizer.Command = HelpCommand;
    }
}
