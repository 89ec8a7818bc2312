/*
 * Exposes a bindable BackCommand and forwards it to the GoBackButton declared in XAML, so a parent
 * can bind the button's action through this view.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Windows.Input;
using FFImageLoading.Forms;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CallSupportSuccessContentControl : ContentView
    {
        /// <summary>
        /// The callback runs only when the value actually changes, so the button's command is
        /// updated only on a new BackCommand.
        /// </summary>
        public static readonly BindableProperty BackCommandProperty = BindableProperty.Create(nameof(BackCommand), typeof(ICommand), typeof(CallSupportSuccessContentControl), propertyChanged: (bindable, oldValue, newValue) => ((CallSupportSuccessContentControl)bindable).UpdateBackCommand(), defaultBindingMode: BindingMode.OneWay);

        public ICommand BackCommand
        {
            get => (ICommand)GetValue(BackCommandProperty);
            set => SetValue(BackCommandProperty, value);
        }

        public CallSupportSuccessContentControl()
        {
            // Creates GoBackButton, which UpdateBackCommand needs.
            InitializeComponent();
        }


        private void UpdateBackCommand()
        {
            GoBackButton.Command = BackCommand;
        }
    }
}
