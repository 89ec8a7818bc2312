/*
 * Draws a tappable button as three stacked layers: a gradient background, a transparent Button,
 * and an optional icon beside a label. The bindable properties each push their new value straight
 * into one of these inner views, so those views hold the visible state. Every layer above the
 * gradient ignores input, so a tap reaches only this view's own TapGestureRecognizer. OnTapped
 * then raises Clicked and runs the Command kept on the inner button, if that command can execute.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// A button on a two-colour gradient (TopColor to BottomColor) with a label and an optional
    /// icon before the text. A tap raises Clicked and runs Command.
    /// </summary>
    public class BiColorButton : ContentView
    {
        /// <summary>
        /// Each property below forwards its value in a propertyChanged callback, which runs only
        /// when the value changes. A property left at its default therefore never touches the inner
        /// view, and that view keeps the value it was given at construction.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(BiColorButton), default(string),
                propertyChanged: (b, o, n) => ((BiColorButton)b).label.Text = (string)n);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(BiColorButton), Color.Default,
                propertyChanged: (b, o, n) => ((BiColorButton)b).label.TextColor = (Color)n);

        public static readonly BindableProperty TopColorProperty =
            BindableProperty.Create(nameof(TopColor), typeof(Color), typeof(BiColorButton), Color.Default,
                propertyChanged: (b, o, n) => ((BiColorButton)b).background.StartColor = (Color)n);

        public static readonly BindableProperty BottomColorProperty =
            BindableProperty.Create(nameof(BottomColor), typeof(Color), typeof(BiColorButton), Color.Default,
                propertyChanged: (b, o, n) => ((BiColorButton)b).background.EndColor = (Color)n);

        /// <summary>
        /// CornerRadius, and ButtonStyle below, go to the transparent Button layer, not to the
        /// GradientView behind it.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(int), typeof(BiColorButton), 0,
                propertyChanged: (b, o, n) => ((BiColorButton)b).button.CornerRadius = (int)n);

        public static readonly BindableProperty LabelStyleProperty =
            BindableProperty.Create(nameof(LabelStyle), typeof(Style), typeof(BiColorButton), default(Style),
                propertyChanged: (b, o, n) => ((BiColorButton)b).label.Style = (Style)n);

        public static readonly BindableProperty ButtonStyleProperty =
            BindableProperty.Create(nameof(ButtonStyle), typeof(Style), typeof(BiColorButton), default(Style),
                propertyChanged: (b, o, n) => ((BiColorButton)b).button.Style = (Style)n);

        /// <summary>
        /// Command and CommandParameter are stored on the inner button, and OnTapped reads them
        /// back from there. The button is input-transparent, so it never runs the command on its
        /// own.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(BiColorButton), default(ICommand),
                propertyChanged: (b, o, n) => ((BiColorButton)b).button.Command = (ICommand)n);

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(BiColorButton), default(object),
                propertyChanged: (b, o, n) => ((BiColorButton)b).button.CommandParameter = n);

        public static readonly BindableProperty ButtonAutomationIdProperty =
            BindableProperty.Create(nameof(ButtonAutomationId), typeof(string), typeof(BiColorButton), default(string),
                propertyChanged: (b, o, n) => ((BiColorButton)b).button.AutomationId = (string)n);

        /// <summary>
        /// The default of false matches the icon's initial IsVisible = false, so the icon stays
        /// hidden until ShowIcon is set to true.
        /// </summary>
        public static readonly BindableProperty ShowIconProperty =
            BindableProperty.Create(nameof(ShowIcon), typeof(bool), typeof(BiColorButton), false,
                propertyChanged: (b, o, n) => ((BiColorButton)b).icon.IsVisible = (bool)n);

        public static readonly BindableProperty SvgIconProperty =
            BindableProperty.Create(nameof(SvgIcon), typeof(string), typeof(BiColorButton), default(string),
                propertyChanged: (b, o, n) => ((BiColorButton)b).icon.Source = (string)n);

        private readonly GradientView background = new GradientView();
        /// <summary>
        /// The label, the icon, the button and the StackLayout in the constructor are all
        /// InputTransparent, so touches pass through them to the tap recognizer on this
        /// ContentView.
        /// </summary>
        private readonly Label label = new Label { HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, InputTransparent = true };
        private readonly IconView icon = new IconView { IsVisible = false, InputTransparent = true, VerticalOptions = LayoutOptions.Center };
        private readonly Button button = new Button { BackgroundColor = Color.Transparent, InputTransparent = true };

        public event EventHandler Clicked;

        public BiColorButton()
        {
            // This recognizer is the only source of Clicked and of command execution.
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => OnTapped();
            GestureRecognizers.Add(tap);

            var text = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                InputTransparent = true,
                Children = { icon, label }
            };
            // The Grid places all three children in the same cell, drawn in the order added: the
            // gradient at the back, the transparent button over it, and the icon and label on top.
            Content = new Grid { Children = { background, button, text } };
        }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }

        public Color TopColor { get => (Color)GetValue(TopColorProperty); set => SetValue(TopColorProperty, value); }

        public Color BottomColor { get => (Color)GetValue(BottomColorProperty); set => SetValue(BottomColorProperty, value); }

        public int CornerRadius { get => (int)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }

        public Style LabelStyle { get => (Style)GetValue(LabelStyleProperty); set => SetValue(LabelStyleProperty, value); }

        public Style ButtonStyle { get => (Style)GetValue(ButtonStyleProperty); set => SetValue(ButtonStyleProperty, value); }

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

        public string ButtonAutomationId { get => (string)GetValue(ButtonAutomationIdProperty); set => SetValue(ButtonAutomationIdProperty, value); }

        public bool ShowIcon { get => (bool)GetValue(ShowIconProperty); set => SetValue(ShowIconProperty, value); }

        public string SvgIcon { get => (string)GetValue(SvgIconProperty); set => SetValue(SvgIconProperty, value); }

        private void OnTapped()
        {
            // Clicked fires before the command. With "== true", a null Command or a CanExecute
            // result of false skips Execute, and Clicked has still fired.
            Clicked?.Invoke(this, EventArgs.Empty);
            if (button.Command?.CanExecute(button.CommandParameter) == true)
                button.Command.Execute(button.CommandParameter);
        }
    }
}
