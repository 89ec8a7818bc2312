/*
 * Draws a Frame around one centred Label and forwards text, colour and font settings to that label
 * through propertyChanged callbacks, while the frame's tap recognizer runs the bound command. The
 * label holds all the visual state: the tapped colour is written to it directly around the command
 * call, and the normal TextColor is written back afterwards.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// A rounded, bordered button of the V3 pages. A tap runs Command with CommandParameter; the
    /// text shows in TappedTextColor while the command runs.
    /// </summary>
    public class ButtonControl : Frame
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(ButtonControl), default(string),
                propertyChanged: (b, o, n) => ((ButtonControl)b).label.Text = (string)n);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(ButtonControl), Color.Default,
                propertyChanged: (b, o, n) => ((ButtonControl)b).label.TextColor = (Color)n);

        public static readonly BindableProperty TappedTextColorProperty =
            BindableProperty.Create(nameof(TappedTextColor), typeof(Color), typeof(ButtonControl), Color.Default);

        /// <summary>
        /// Callbacks fire only when a value changes, so a default is never pushed to the label: the
        /// label keeps its own size until FontSize is set to something other than 16, and setting
        /// exactly 16 changes nothing.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(ButtonControl), 16.0,
                propertyChanged: (b, o, n) => ((ButtonControl)b).label.FontSize = (double)n);

        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(ButtonControl), default(string),
                propertyChanged: (b, o, n) => ((ButtonControl)b).label.FontFamily = (string)n);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ButtonControl), default(ICommand));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(ButtonControl), default(object));

        /// <summary>
        /// Only Opacity changes: a button with IsOpaque false still runs its command, since taps
        /// are stopped only by IsEnabled and CanExecute.
        /// </summary>
        public static readonly BindableProperty IsOpaqueProperty =
            BindableProperty.Create(nameof(IsOpaque), typeof(bool), typeof(ButtonControl), true,
                propertyChanged: (b, o, n) => ((ButtonControl)b).Opacity = (bool)n ? 1 : 0.5);

        private readonly Label label = new Label { HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };

        public ButtonControl()
        {
            HasShadow = false;
            Content = label;
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => OnTapped();
            GestureRecognizers.Add(tap);
        }

        /// <summary>
        /// These wrappers only call GetValue and SetValue; bindings and XAML set the value without
        /// them, so any reaction to a change belongs in the property's callback.
        /// </summary>
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }

        public Color TappedTextColor { get => (Color)GetValue(TappedTextColorProperty); set => SetValue(TappedTextColorProperty, value); }

        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }

        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }

        /// <summary>False draws the button half transparent.</summary>
        public bool IsOpaque { get => (bool)GetValue(IsOpaqueProperty); set => SetValue(IsOpaqueProperty, value); }

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

        private void OnTapped()
        {
            // A null Command makes the comparison null != true, so the tap is ignored, just as
            // when CanExecute returns false.
            if (!IsEnabled || Command?.CanExecute(CommandParameter) != true) return;

            label.TextColor = TappedTextColor;
            // Execute is not awaited: TextColor is written back as soon as it returns, and if it
            // throws, the next line is skipped and the label keeps TappedTextColor.
            Command.Execute(CommandParameter);
            label.TextColor = TextColor;
        }
    }
}
