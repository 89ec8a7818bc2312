/*
 * Shows a small text label and turns a tap anywhere on it into a command call. Text, font size and
 * alignment are forwarded one way into the label as they change. Command and CommandParameter are
 * only stored, and both are read at the moment of each tap.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// One filled-in field laid over the image of a printed form: it shows TextValue and, when
    /// tapped, runs Command with its CommandParameter (the field it stands for).
    /// </summary>
    public class TextFormFieldControl : ContentView
    {
        public static readonly BindableProperty TextValueProperty =
            BindableProperty.Create(nameof(TextValue), typeof(string), typeof(TextFormFieldControl), default(string),
                propertyChanged: (b, o, n) => ((TextFormFieldControl)b).label.Text = (string)n);

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(TextFormFieldControl), 8.0,
                propertyChanged: (b, o, n) => ((TextFormFieldControl)b).label.FontSize = (double)n);

        public static readonly BindableProperty HorizontalTextAlignmentProperty =
            BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(TextFormFieldControl), TextAlignment.Center,
                propertyChanged: (b, o, n) => ((TextFormFieldControl)b).label.HorizontalTextAlignment = (TextAlignment)n);

        /// <summary>
        /// No change callback: the tap handler reads Command and CommandParameter when it runs, so
        /// rebinding either one takes effect on the next tap.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(TextFormFieldControl), default(ICommand));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(TextFormFieldControl), default(object));

        /// <summary>
        /// The label starts with the same size 8 and centred alignment as the property defaults
        /// because a bindable property's change callback does not run for its default value;
        /// changing one of these without the other leaves the label out of step with its property
        /// until that property is set.
        /// </summary>
        private readonly Label label = new Label { FontSize = 8, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };

        public TextFormFieldControl()
        {
            Content = label;
            var tap = new TapGestureRecognizer();
            // A null Command makes the tap do nothing; CanExecute is not consulted before Execute.
            tap.Tapped += (sender, e) => Command?.Execute(CommandParameter);
            GestureRecognizers.Add(tap);
        }

        public string TextValue { get => (string)GetValue(TextValueProperty); set => SetValue(TextValueProperty, value); }

        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }

        public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
    }
}
