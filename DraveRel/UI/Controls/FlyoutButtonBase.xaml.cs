/*
 * A reusable flyout button that shows one of two colour sets, active or inactive, on its border,
 * fill, icon tint and caption, and hands taps to a bound command. Every colour property and
 * IsActive registers a change callback that calls updateButtonColors, which repaints all four
 * parts from the current property values. The Command and CommandParameter callbacks copy their
 * values onto the tap recognizer declared in the XAML. The colour defaults come from the shared
 * resource manager when the type's static fields are initialised. Callbacks fire only when a value
 * actually changes, so defaults alone never reach the XAML parts until some property is set.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraveRel.Resources;


namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FlyoutButtonBase : ContentView
    {

        #region Properties

        /// <summary>
        /// The default colour is looked up once, during static initialisation, and cast to Color.
        /// Every later instance shares that value. If the resource is missing or is not a Color,
        /// the cast throws and the whole type fails to initialise. The other colour properties
        /// below follow the same pattern.
        /// </summary>
        public static readonly BindableProperty ActiveBackgroundColorProperty = BindableProperty.Create(
            nameof(ActiveBackgroundColor),
            typeof(Color),
            typeof(FlyoutButtonBase),
            (Color)ResourceManager.GetResource(
                "FlyoutButtonActiveBackgroundColor"),
            BindingMode.OneWay, null, (bindable, _, __) =>
            {
                ((FlyoutButtonBase)bindable).updateButtonColors();
            });

        /// <summary>
        /// This is a property rather than a field, so it is evaluated on each call. The static
        /// field initialisers above can therefore use it even though it is declared after them,
        /// since static fields initialise in textual order.
        /// </summary>
        private static ICustomResourceManager ResourceManager
        {
            get => CustomResourceManager.Instance;
        }


        /// <summary>
        /// Writing through SetValue routes the change via the bindable property, so bindings and
        /// the repaint callback see it. A plain backing field would bypass both.
        /// </summary>
        public Color ActiveBackgroundColor
        {
            get => (Color)GetValue(ActiveBackgroundColorProperty);
            set => SetValue(ActiveBackgroundColorProperty, value);
        }


        public static readonly BindableProperty InactiveBackgroundColorProperty =
            BindableProperty.Create(
                nameof(InactiveBackgroundColor),
                typeof(Color),
                typeof(FlyoutButtonBase),
                (Color)ResourceManager.GetResource(
                    "FlyoutButtonInactiveBackgroundColor"),
                BindingMode.OneWay, null, (bindable, _, __) =>
                {
                    ((FlyoutButtonBase)bindable).updateButtonColors();
                });


        public Color InactiveBackgroundColor
        {
            get => (Color)GetValue(InactiveBackgroundColorProperty);
            set => SetValue(InactiveBackgroundColorProperty, value);
        }


        public static readonly BindableProperty InactiveBorderColorProperty =
            BindableProperty.Create(
                nameof(InactiveBorderColor),
                typeof(Color),
                typeof(FlyoutButtonBase),
                (Color)ResourceManager.GetResource(
                    "FlyoutButtonInactiveBorderColor"),
                BindingMode.OneWay, null, (bindable, _, __) =>
                {
                    ((FlyoutButtonBase)bindable).updateButtonColors();
                });


        public Color InactiveBorderColor
        {
            get => (Color)GetValue(InactiveBorderColorProperty);
            set => SetValue(InactiveBorderColorProperty, value);
        }


        public static readonly BindableProperty ActiveBorderColorProperty =
            BindableProperty.Create(
                nameof(ActiveBorderColor),
                typeof(Color),
                typeof(FlyoutButtonBase),
                (Color)ResourceManager.GetResource(
                    "FlyoutButtonActiveBorderColor"),
                BindingMode.OneWay, null, (bindable, _, __) =>
                {
                    ((FlyoutButtonBase)bindable).updateButtonColors();
                });


        public Color ActiveBorderColor
        {
            get => (Color)GetValue(ActiveBorderColorProperty);
            set => SetValue(ActiveBorderColorProperty, value);
        }


        /// <summary>
        /// The callback's parameters are named here but unused, as in the other colour callbacks.
        /// The repaint always reads every colour again from the properties.
        /// </summary>
        public static readonly BindableProperty InactiveImageColorProperty =
            BindableProperty.Create(
                nameof(InactiveImageColor),
                typeof(Color),
                typeof(FlyoutButtonBase),
                (Color)ResourceManager.GetResource(
                    "FlyoutButtonInactiveImageColor"),
                BindingMode.OneWay, null,
                (bindable, oldValue, newValue) =>
                {
                    ((FlyoutButtonBase)bindable).updateButtonColors();
                });


        public Color InactiveImageColor
        {
            get => (Color)GetValue(InactiveImageColorProperty);
            set => SetValue(InactiveImageColorProperty, value);
        }


        public static readonly BindableProperty ActiveImageColorProperty =
            BindableProperty.Create(
                nameof(ActiveImageColor),
                typeof(Color),
                typeof(FlyoutButtonBase),
                (Color)ResourceManager.GetResource(
                    "FlyoutButtonActiveImageColor"),
                BindingMode.OneWay, null, (bindable, _, __) =>
                {
                    ((FlyoutButtonBase)bindable).updateButtonColors();
                });


        public Color ActiveImageColor
        {
            get => (Color)GetValue(ActiveImageColorProperty);
            set => SetValue(ActiveImageColorProperty, value);
        }


        public static readonly BindableProperty InactiveTextColorProperty =
            BindableProperty.Create(
                nameof(InactiveTextColor),
                typeof(Color),
                typeof(FlyoutButtonBase),
                (Color)ResourceManager.GetResource(
                    "FlyoutButtonInactiveTextColor"),
                BindingMode.OneWay, null, (bindable, _, __) =>
                {
                    ((FlyoutButtonBase)bindable).updateButtonColors();
                });


        public Color InactiveTextColor
        {
            get => (Color)GetValue(InactiveTextColorProperty);
            set => SetValue(InactiveTextColorProperty, value);
        }


        public static readonly BindableProperty ActiveTextColorProperty =
            BindableProperty.Create(
                nameof(ActiveTextColor),
                typeof(Color),
                typeof(FlyoutButtonBase),
                (Color)ResourceManager.GetResource(
                    "FlyoutButtonActiveTextColor"),
                BindingMode.OneWay, null, (bindable, _, __) =>
                {
                    ((FlyoutButtonBase)bindable).updateButtonColors();
                });


        public Color ActiveTextColor
        {
            get => (Color)GetValue(ActiveTextColorProperty);
            set => SetValue(ActiveTextColorProperty, value);
        }


        /// <summary>
        /// The default is false, so a new button uses the inactive colour set. Setting true, for
        /// example, switches the border, fill, icon and caption to their Active counterparts in one
        /// call.
        /// </summary>
        public static readonly BindableProperty IsActiveProperty =
            BindableProperty.Create(
                nameof(IsActive),
                typeof(bool),
                typeof(FlyoutButtonBase),
                false, BindingMode.OneWay,
                null, (bindable, _, __) =>
                {
                    ((FlyoutButtonBase)bindable).updateButtonColors();
                });


        public bool IsActive
        {
            get => (bool)GetValue(IsActiveProperty);
            set => SetValue(IsActiveProperty, value);
        }


        /// <summary>
        /// The change callback pushes the new command to the tap recognizer. Assigning null passes
        /// null on as well, leaving the recognizer without a command.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(
                nameof(Command),
                typeof(ICommand),
                typeof(FlyoutButtonBase),
                null, BindingMode.OneWay,
                null, (bindable, _, __) =>
                {
                    ((FlyoutButtonBase)bindable).updateCommand();
                });


        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }


        /// <summary>
        /// Declared as object so any value can be passed to the command. It is forwarded separately
        /// from Command, so either can change without resetting the other.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(
                nameof(CommandParameter),
                typeof(object),
                typeof(FlyoutButtonBase),
                null, BindingMode.OneWay,
                null, (bindable, _, __) =>
                {
                    ((FlyoutButtonBase)bindable).updateCommandParameter();
                });


        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        #endregion


        /// <summary>
        /// The named parts BackgroundBoxView, ButtonIcon, ButtonLabel and ControlTapRecognizer are
        /// created by the XAML this constructor loads.
        /// </summary>
        public FlyoutButtonBase()
        {
            // The update methods dereference the named XAML parts, so they depend on this call
            // having created them. It completes before any outside code can set a property on the
            // instance.
            InitializeComponent();
        }


        #region Private methods

        /// <summary>
        /// Each colour is read from its bindable property on every call, so a new value reaches
        /// the button the next time IsActive or any colour property changes. All four parts switch
        /// together so that the border, fill, icon and caption never mix active and inactive
        /// colours.
        /// </summary>
        private void updateButtonColors()
        {
            // The border and fill both belong to BackgroundBoxView. With IsActive false, for
            // example, it gets InactiveBorderColor and InactiveBackgroundColor.
            BackgroundBoxView.BorderColor = IsActive
                ? ActiveBorderColor
                : InactiveBorderColor;
            BackgroundBoxView.BackgroundColor = IsActive
                ? ActiveBackgroundColor
                : InactiveBackgroundColor;
            // The icon is recoloured through its tint rather than by swapping images. One image
            // therefore serves both states.
            ButtonIcon.TintColor = IsActive
                ? ActiveImageColor
                : InactiveImageColor;
            ButtonLabel.TextColor = IsActive
                ? ActiveTextColor
                : InactiveTextColor;
        }

        /// <summary>
        /// Runs only from the Command change callback. The recognizer keeps whatever command was
        /// last copied here.
        /// </summary>
        private void updateCommand()
        {
            // Taps reach the bound command only through the recognizer, so this copy is what
            // connects the button to its Command.
            ControlTapRecognizer.Command = Command;
        }

        /// <summary>
        /// Runs only from the CommandParameter change callback. It is independent of updateCommand,
        /// so the order in which a binding sets the two does not matter.
        /// </summary>
        private void updateCommandParameter()
        {
            // The parameter is copied as-is, including null, and the recognizer supplies it when
            // invoking the command.
            ControlTapRecognizer.CommandParameter = CommandParameter;
        }
        #endregion
    }
}
