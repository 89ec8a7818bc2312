/*
 * A view whose bindable back command is copied onto the GoBackButton from its XAML whenever the
 * command changes.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageSupportSuccessContentControl : ContentView
    {
        /// <summary>
        /// The callback ignores the old and new values and lets UpdateBackCommand read the current
        /// property value.
        /// </summary>
        public static readonly BindableProperty BackCommandProperty =
                                BindableProperty.Create(nameof(BackCommand),
                                    typeof(ICommand),
                                    typeof(MessageSupportSuccessContentControl),
                                    propertyChanged: (bindable, _, __) => ((MessageSupportSuccessContentControl)bindable).UpdateBackCommand());

        public ICommand BackCommand
        {
            get => (ICommand)GetValue(BackCommandProperty);
            set => SetValue(BackCommandProperty, value);
        }

        public MessageSupportSuccessContentControl()
        {
            InitializeComponent();
        }

        void UpdateBackCommand()
        {
            // A null BackCommand clears the button's command.
            GoBackButton.Command = BackCommand;
        }
    }
}
