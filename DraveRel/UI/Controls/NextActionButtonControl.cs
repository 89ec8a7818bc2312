using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// The round "next" button at the foot of the I-9 pages: a tap runs Command; disabled with the control.
    /// </summary>
    public class NextActionButtonControl : ContentView
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(NextActionButtonControl), null,
                propertyChanged: (bindable, _, value) => ((NextActionButtonControl)bindable)._button.Command = (ICommand)value);

        private readonly Button _button = new Button { Text = "Next", AutomationId = "NextActionButton" };

        public NextActionButtonControl()
        {
            Content = _button;
            _button.SetBinding(IsEnabledProperty, new Binding(nameof(IsEnabled), source: this));
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }
    }
}
