/*
 * Provides a tappable flyout button whose border, background and icon tint switch between two
 * color sets depending on IsActive, and whose tap runs a bindable command. Every color property
 * and IsActive share one change callback, updateButtonColors, which recomputes all three visuals
 * from the current values, so the visuals match the final values whatever order the properties are
 * set in. Command and CommandParameter are each copied onto the tap recognizer as they change.
 * Default colors are looked up once through the resource manager when the static property fields
 * are initialized, and subclasses only set the icon source after the base constructor has built
 * the visuals.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Windows.Input;
using DraveRel.Resources;

namespace DraveRel.UI.Controls {

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CondensedFlyoutButtonBase : ContentView {

        /// <summary>
        /// Resolved on each access rather than stored; the static BindableProperty initializers
        /// below call it, so the singleton must be available when this type's statics first
        /// initialize.
        /// </summary>
        private static ICustomResourceManager ResourceManager { get => CustomResourceManager.Instance; }

        /// <summary>
        /// InitializeComponent creates BackgroundBoxView, ButtonIcon and ControlTapRecognizer, so
        /// it must run before anything touches them, including derived constructors that set
        /// ButtonIcon.Source after calling base().
        /// </summary>
        public CondensedFlyoutButtonBase() {
            InitializeComponent();
        }

        // Active background color
        public static readonly BindableProperty ActiveBackgroundColorProperty =
            BindableProperty.Create(
                propertyName: nameof(ActiveBackgroundColor),
                returnType:typeof(Color),
                declaringType: typeof(CondensedFlyoutButtonBase),
                defaultValue: (Color) ResourceManager.GetResource("FlyoutButtonActiveBackgroundColor"),
                propertyChanged: (bindable, oldValue, newValue) => {
                    (bindable as CondensedFlyoutButtonBase).updateButtonColors();
                });

        /// <summary>
        /// Used while IsActive is true; its default comes from the
        /// FlyoutButtonActiveBackgroundColor resource, which the cast requires to be a Color value.
        /// </summary>
        public Color ActiveBackgroundColor {
            set => SetValue(ActiveBackgroundColorProperty, value);
            get => (Color) GetValue(ActiveBackgroundColorProperty);
        }

        // Inactive background color
        public static readonly BindableProperty InactiveBackgroundColorProperty =
            BindableProperty.Create(
                propertyName: nameof(InactiveBackgroundColor),
                returnType: typeof(Color),
                declaringType: typeof(CondensedFlyoutButtonBase),
                defaultValue: (Color) ResourceManager.GetResource("FlyoutButtonInactiveBackgroundColor"),
                propertyChanged: (bindable, oldValue, newValue) => {
                    (bindable as CondensedFlyoutButtonBase).updateButtonColors();
                });

        /// <summary>
        /// Used while IsActive is false; setting it while the button is active still runs
        /// updateButtonColors, which simply reapplies the active colors.
        /// </summary>
        public Color InactiveBackgroundColor {
            set => SetValue(InactiveBackgroundColorProperty, value);
            get => (Color) GetValue(InactiveBackgroundColorProperty);
        }

        // Inactive border color
        public static readonly BindableProperty InactiveBorderColorProperty =
            BindableProperty.Create(
                propertyName: nameof(InactiveBorderColor),
                returnType: typeof(Color),
                declaringType: typeof(CondensedFlyoutButtonBase),
                defaultValue: (Color) ResourceManager.GetResource("FlyoutButtonInactiveBorderColor"),
                propertyChanged: (bindable, oldValue, newValue) => {
                    (bindable as CondensedFlyoutButtonBase).updateButtonColors();
                });

        /// <summary>
        /// Border used while inactive; as with every color here, a change triggers a full recompute
        /// of all three visuals rather than an update of one.
        /// </summary>
        public Color InactiveBorderColor {
            set => SetValue(InactiveBorderColorProperty, value);
            get => (Color)GetValue(InactiveBorderColorProperty);
        }

        // Active border color
        public static readonly BindableProperty ActiveBorderColorProperty =
            BindableProperty.Create(
                propertyName: nameof(ActiveBorderColor),
                returnType: typeof(Color),
                declaringType: typeof(CondensedFlyoutButtonBase),
                defaultValue: (Color)ResourceManager.GetResource("FlyoutButtonActiveBorderColor"),
                propertyChanged: (bindable, oldValue, newValue) => {
                    (bindable as CondensedFlyoutButtonBase).updateButtonColors();
                });

        /// <summary>
        /// Border used while active, chosen in updateButtonColors by the same IsActive test as the
        /// background and tint.
        /// </summary>
        public Color ActiveBorderColor {
            set => SetValue(ActiveBorderColorProperty, value);
            get => (Color)GetValue(ActiveBorderColorProperty);
        }

        // Inactive icon color
        public static readonly BindableProperty InactiveImageColorProperty =
            BindableProperty.Create(
                propertyName: nameof(InactiveImageColor),
                returnType: typeof(Color),
                declaringType: typeof(CondensedFlyoutButtonBase),
                defaultValue: (Color) ResourceManager.GetResource("FlyoutButtonInactiveImageColor"),
                propertyChanged: (bindable, oldValue, newValue) => {
                    (bindable as CondensedFlyoutButtonBase).updateButtonColors();
                });

        /// <summary>
        /// Applied as ButtonIcon.TintColor rather than by changing the image, so one icon renders
        /// in either state's color.
        /// </summary>
        public Color InactiveImageColor {
            set => SetValue(InactiveImageColorProperty, value);
            get => (Color)GetValue(InactiveImageColorProperty);
        }

        // Active icon color
        public static readonly BindableProperty ActiveImageColorProperty =
            BindableProperty.Create(
                propertyName: nameof(ActiveImageColor),
                returnType: typeof(Color),
                declaringType: typeof(CondensedFlyoutButtonBase),
                defaultValue: (Color) ResourceManager.GetResource("FlyoutButtonActiveImageColor"),
                propertyChanged: (bindable, oldValue, newValue) => {
                    (bindable as CondensedFlyoutButtonBase).updateButtonColors();
                });

        /// <summary>
        /// Tint for the active state; changing it while inactive has no visible effect until
        /// IsActive becomes true.
        /// </summary>
        public Color ActiveImageColor {
            set => SetValue(ActiveImageColorProperty, value);
            get => (Color)GetValue(ActiveImageColorProperty);
        }

        // Button is active
        public static readonly BindableProperty IsActiveProperty =
            BindableProperty.Create(
                propertyName: nameof(IsActive),
                returnType: typeof(bool), 
                declaringType: typeof(CondensedFlyoutButtonBase),
                defaultValue: false,
                propertyChanged: (bindable, oldValue, newValue) => {
                    (bindable as CondensedFlyoutButtonBase).updateButtonColors();
                });

        /// <summary>
        /// Selects which color set is applied and defaults to false, so a new button uses the
        /// inactive set; setting true swaps border, background and tint to the Active values in a
        /// single callback.
        /// </summary>
        public bool IsActive {
            set => SetValue(IsActiveProperty, value);
            get => (bool) GetValue(IsActiveProperty);
        }

        // Command
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(
                propertyName: nameof(Command),
                returnType: typeof(ICommand),
                declaringType: typeof(CondensedFlyoutButtonBase),
                defaultValue: null,
                propertyChanged: (bindable, oldValue, newValue) => {
                    (bindable as CondensedFlyoutButtonBase).updateCommand();
                });

        /// <summary>
        /// Forwarded to ControlTapRecognizer on each change; assigning null removes the command
        /// from the recognizer.
        /// </summary>
        public ICommand Command {
            set => SetValue(CommandProperty, value);
            get => (ICommand) GetValue(CommandProperty);
        }

        // Command parameter
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(
                propertyName: nameof(CommandParameter),
                returnType: typeof(object), 
                declaringType: typeof(CondensedFlyoutButtonBase), 
                defaultValue: null,
                propertyChanged: (bindable, oldValue, newValue) => {
                    (bindable as CondensedFlyoutButtonBase).updateCommandParameter();
                });

        /// <summary>
        /// Forwarded to the recognizer independently of Command, so the two may be bound in either
        /// order and the recognizer always holds the last value set for each.
        /// </summary>
        public object CommandParameter {
            set => SetValue(CommandParameterProperty, value);
            get => GetValue(CommandParameterProperty);
        }

        /// <summary>
        /// Evaluates IsActive for each of the three visuals and picks the matching color; for
        /// example, IsActive false yields InactiveBorderColor, InactiveBackgroundColor and
        /// InactiveImageColor.
        /// </summary>
        private void updateButtonColors() {
            BackgroundBoxView.BorderColor = IsActive ? ActiveBorderColor : InactiveBorderColor;
            BackgroundBoxView.BackgroundColor = IsActive ? ActiveBackgroundColor : InactiveBackgroundColor;
            ButtonIcon.TintColor = IsActive ? ActiveImageColor : InactiveImageColor;
        }

        /// <summary>
        /// Replaces the recognizer's command with the current value, null included.
        /// </summary>
        private void updateCommand() {
            ControlTapRecognizer.Command = Command;
        }

        /// <summary>
        /// Mirrors CommandParameter onto the recognizer, passing null through unchanged.
        /// </summary>
        private void updateCommandParameter() {
            ControlTapRecognizer.CommandParameter = CommandParameter;
        }
    }
}
