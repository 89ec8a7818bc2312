namespace DraveRel.UI.Controls {
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [Xamarin.Forms.Xaml.XamlCompilationAttribute(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class I9ToolbarControl : Xamarin.Forms.ContentView {
        
        public static readonly BindableProperty HasHelpButtonProperty = BindableProperty.Create("HasHelpButton", typeof(bool), typeof(I9ToolbarControl), true, BindingMode.OneWay, null, (bindable, _, __) => { ((I9ToolbarControl)bindable).updateHasHelpButton(); }, null, null, null);
        
        public static readonly BindableProperty ExitCommandProperty = BindableProperty.Create("ExitCommand", typeof(System.Windows.Input.ICommand), typeof(I9ToolbarControl), null, BindingMode.OneWay, null, (bindable, _, __) => { ((I9ToolbarControl)bindable).updateExitCommand(); }, null, null, null);
        
        public static readonly BindableProperty ExitCommandParameterProperty = BindableProperty.Create("ExitCommandParameter", typeof(object), typeof(I9ToolbarControl), null, BindingMode.OneWay, null, (bindable, _, __) => { ((I9ToolbarControl)bindable).updateExitCommandParameter(); }, null, null, null);
        
        public static readonly BindableProperty HelpCommandProperty = BindableProperty.Create("HelpCommand", typeof(System.Windows.Input.ICommand), typeof(I9ToolbarControl), null, BindingMode.OneWay, null, (bindable, _, __) => { ((I9ToolbarControl)bindable).updateHelpCommand(); }, null, null, null);
        
        public static readonly BindableProperty BackButtonCommandProperty = BindableProperty.Create("BackButtonCommand", typeof(System.Windows.Input.ICommand), typeof(I9ToolbarControl), null, BindingMode.OneWay, null, (bindable, _, __) => { ((I9ToolbarControl)bindable).updateBackButtonCommand(); }, null, null, null);
        
        public static readonly BindableProperty HasBackButtonProperty = BindableProperty.Create("HasBackButton", typeof(bool), typeof(I9ToolbarControl), true, BindingMode.OneWay, null, (bindable, _, __) => { ((I9ToolbarControl)bindable).updateHasBackButton(); }, null, null, null);
        
        public System.Windows.Input.ICommand ExitCommand {
            get { return (System.Windows.Input.ICommand)GetValue(ExitCommandProperty); }
            set { SetValue(ExitCommandProperty, value); }
        }
        
        public object ExitCommandParameter {
            get { return GetValue(ExitCommandParameterProperty); }
            set { SetValue(ExitCommandParameterProperty, value); }
        }
        
        public System.Windows.Input.ICommand HelpCommand {
            get { return (System.Windows.Input.ICommand)GetValue(HelpCommandProperty); }
            set { SetValue(HelpCommandProperty, value); }
        }
        
        public System.Windows.Input.ICommand BackButtonCommand {
            get { return (System.Windows.Input.ICommand)GetValue(BackButtonCommandProperty); }
            set { SetValue(BackButtonCommandProperty, value); }
        }
        
        public bool HasBackButton {
            get { return (bool)GetValue(HasBackButtonProperty); }
            set { SetValue(HasBackButtonProperty, value); }
        }
        
        public bool HasHelpButton {
            get { return (bool)GetValue(HasHelpButtonProperty); }
            set { SetValue(HasHelpButtonProperty, value); }
        }
        
        public I9ToolbarControl() {
            InitializeComponent();
            if (Device.RuntimePlatform == "Android") {
                BackButton.Source = "backArrow_Android.svg";
                HeightRequest = 35;
                return;
            }
            BackButton.Source = "backArrow_iOS.svg";
            BackButton.Margin = new Thickness(-5, -10);
        }
        
        private void updateHasHelpButton() {
            NavigationControl.HasHelpButton = HasHelpButton;
        }
        
        private void updateExitCommand() {
            NavigationControl.ExitCommand = ExitCommand;
        }
        
        private void updateExitCommandParameter() {
            NavigationControl.ExitCommandParameter = ExitCommandParameter;
        }
        
        private void updateHelpCommand() {
            NavigationControl.HelpCommand = HelpCommand;
        }
        
        private void updateBackButtonCommand() {
            BackTapRecognizer.Command = BackButtonCommand;
        }
        
        private void updateHasBackButton() {
            BackButton.IsVisible = HasBackButton;
        }
    }
}
