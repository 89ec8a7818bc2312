/*
 * Builds a square, round-cornered icon button from an AbsoluteLayout with three layers: a
 * full-size gradient, an icon placed by proportional bounds, and a full-size transparent Button on
 * top. Size drives the width, the height and the button's corner radius through UpdateSize. Input
 * reaches this view's TapGestureRecognizer, and OnTapped raises Clicked and then runs the Command
 * kept on the inner button.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// A round button of diameter Size on a two-colour gradient with an icon placed by
    /// IconBounds (proportional, centred by default). A tap raises Clicked and runs Command.
    /// </summary>
    public class BiColorIconButton : ContentView
    {
        public static readonly BindableProperty IconProperty =
            BindableProperty.Create(nameof(Icon), typeof(string), typeof(BiColorIconButton), default(string),
                propertyChanged: (b, o, n) => ((BiColorIconButton)b).icon.Source = (string)n);

        public static readonly BindableProperty TopColorProperty =
            BindableProperty.Create(nameof(TopColor), typeof(Color), typeof(BiColorIconButton), Color.Default,
                propertyChanged: (b, o, n) => ((BiColorIconButton)b).background.StartColor = (Color)n);

        public static readonly BindableProperty BottomColorProperty =
            BindableProperty.Create(nameof(BottomColor), typeof(Color), typeof(BiColorIconButton), Color.Default,
                propertyChanged: (b, o, n) => ((BiColorIconButton)b).background.EndColor = (Color)n);

        /// <summary>
        /// The default of 45 never triggers the callback, so the constructor calls UpdateSize
        /// itself.
        /// </summary>
        public static readonly BindableProperty SizeProperty =
            BindableProperty.Create(nameof(Size), typeof(double), typeof(BiColorIconButton), 45.0,
                propertyChanged: (b, o, n) => ((BiColorIconButton)b).UpdateSize());

        /// <summary>
        /// The bounds are proportional, because the icon is added with AbsoluteLayoutFlags.All. The
        /// default (0.5, 0.5, 0.5, 0.5) gives a box half the layout's width and height, centred: at
        /// Size 45 the icon is 22.5 units square in the middle. A change only resets the bounds,
        /// and the flags stay as set in the constructor.
        /// </summary>
        public static readonly BindableProperty IconBoundsProperty =
            BindableProperty.Create(nameof(IconBounds), typeof(Rectangle), typeof(BiColorIconButton), new Rectangle(0.5, 0.5, 0.5, 0.5),
                propertyChanged: (b, o, n) => AbsoluteLayout.SetLayoutBounds(((BiColorIconButton)b).icon, (Rectangle)n));

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(BiColorIconButton), default(ICommand),
                propertyChanged: (b, o, n) => ((BiColorIconButton)b).button.Command = (ICommand)n);

        private readonly GradientView background = new GradientView();
        private readonly Image icon = new Image { InputTransparent = true };
        private readonly Button button = new Button { BackgroundColor = Color.Transparent, InputTransparent = true };

        public event EventHandler Clicked;

        public BiColorIconButton()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => OnTapped();
            GestureRecognizers.Add(tap);
            var layout = new AbsoluteLayout();
            layout.Children.Add(background, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
            layout.Children.Add(icon, IconBounds, AbsoluteLayoutFlags.All);
            // The button is added last, so it lies above the icon. It is input-transparent, so
            // taps still fall through to this view.
            layout.Children.Add(button, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
            Content = layout;
            // This call applies the default Size of 45, which no propertyChanged callback would
            // apply.
            UpdateSize();
        }

        public string Icon { get => (string)GetValue(IconProperty); set => SetValue(IconProperty, value); }

        public Color TopColor { get => (Color)GetValue(TopColorProperty); set => SetValue(TopColorProperty, value); }

        public Color BottomColor { get => (Color)GetValue(BottomColorProperty); set => SetValue(BottomColorProperty, value); }

        public double Size { get => (double)GetValue(SizeProperty); set => SetValue(SizeProperty, value); }

        public Rectangle IconBounds { get => (Rectangle)GetValue(IconBoundsProperty); set => SetValue(IconBoundsProperty, value); }

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        private void UpdateSize()
        {
            WidthRequest = Size;
            HeightRequest = Size;
            // The cast truncates: Size 45 gives 45 / 2 = 22.5, which becomes a radius of 22.
            button.CornerRadius = (int)(Size / 2);
        }

        private void OnTapped()
        {
            Clicked?.Invoke(this, EventArgs.Empty);
            // This control exposes no CommandParameter, so CanExecute and Execute receive whatever
            // the inner button holds, which this code never sets.
            if (button.Command?.CanExecute(button.CommandParameter) == true)
                button.Command.Execute(button.CommandParameter);
        }
    }
}
