/*
 * Wraps a set of support buttons, declared in the accompanying XAML, in one reusable view that
 * pages configure through bindable properties. Each button has a command property and an
 * active-flag property, and each property's change callback calls a matching Update method. The
 * FAQ and message Update methods copy the new value onto the named flyout button, so the page
 * binds to this control instead of reaching into its children. The named buttons exist only after
 * the constructor has run InitializeComponent, and the callbacks depend on that.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class SupportOptionsControl : ContentView
    {
        #region =============================================[ Properties ]=========================================================

        #region === FaqButtonCommand ===

        /// <summary>
        /// Registers the FAQ command as a bindable property with a null default and one-way
        /// binding, so values flow from the binding source into the control but not back. The
        /// propertyChanged lambda ignores the old and new values passed to it and lets the Update
        /// method read the current value through the getter. The cast is valid because the callback
        /// is raised on the instance whose property changed.
        /// </summary>
        public static readonly BindableProperty FaqButtonCommandProperty
            = BindableProperty.Create(
                propertyName:   nameof( FaqButtonCommand ),
                returnType:     typeof( ICommand ),
                declaringType:  typeof( SupportOptionsControl ),
                defaultValue:   null,
                defaultBindingMode:             BindingMode.OneWay,
                validateValue:                  null,
                propertyChanged:                ( bindable, _, __ ) => ((SupportOptionsControl)bindable).UpdateFaqButtonCommand(),
                propertyChanging:               null,
                coerceValue:                    null,
                defaultValueCreator:            null );

        /// <summary>
        /// The CLR wrapper stores its value in the bindable property system rather than in a field,
        /// so a XAML binding and direct code assignment both end up in the same storage and both
        /// trigger the change callback.
        /// </summary>
        public ICommand FaqButtonCommand
        {
            get => (ICommand) GetValue( FaqButtonCommandProperty );
            set => SetValue( FaqButtonCommandProperty, value );
        }

        #endregion


        #region === FaqButtonIsActive ===

        /// <summary>
        /// Defaults to false, and Xamarin.Forms raises propertyChanged only when a new value
        /// differs from the current one. Leaving the flag unset, or setting it to false while it is
        /// still at its default, therefore never calls UpdateFaqButtonIsActive, and the child
        /// button keeps whatever IsActive value its XAML gives it.
        /// </summary>
        public static readonly BindableProperty FaqButtonIsActiveProperty
            = BindableProperty.Create(
                propertyName:   nameof( FaqButtonIsActive ),
                returnType:     typeof( bool ),
                declaringType:  typeof( SupportOptionsControl ),
                defaultValue:   false,
                defaultBindingMode:             BindingMode.OneWay,
                validateValue:                  null,
                propertyChanged:                ( bindable, _, __ ) => ((SupportOptionsControl)bindable).UpdateFaqButtonIsActive(),
                propertyChanging:               null,
                coerceValue:                    null,
                defaultValueCreator:            null );

        /// <summary>
        /// GetValue returns the registered default of false until a value is set, so the unboxing
        /// cast does not meet a null here.
        /// </summary>
        public bool FaqButtonIsActive
        {
            get => (bool) GetValue( FaqButtonIsActiveProperty );
            set => SetValue( FaqButtonIsActiveProperty, value );
        }

        #endregion


        #region === MessageButtonCommand ===

        /// <summary>
        /// Follows the same registration pattern as the FAQ command, but its callback routes to
        /// UpdateMessageButtonCommand, so a new value reaches the message button.
        /// </summary>
        public static readonly BindableProperty MessageButtonCommandProperty
            = BindableProperty.Create(
                propertyName:   nameof( MessageButtonCommand ),
                returnType:     typeof( ICommand ),
                declaringType:  typeof( SupportOptionsControl ),
                defaultValue:   null,
                defaultBindingMode:             BindingMode.OneWay,
                validateValue:                  null,
                propertyChanged:                ( bindable, _, __ ) => ((SupportOptionsControl)bindable).UpdateMessageButtonCommand(),
                propertyChanging:               null,
                coerceValue:                    null,
                defaultValueCreator:            null );

        public ICommand MessageButtonCommand
        {
            get => (ICommand) GetValue( MessageButtonCommandProperty );
            set => SetValue( MessageButtonCommandProperty, value );
        }

        #endregion


        #region === MessageButtonIsActive ===

        /// <summary>
        /// Like the FAQ flag, this defaults to false, and its callback runs only when a different
        /// value is assigned.
        /// </summary>
        public static readonly BindableProperty MessageButtonIsActiveProperty
            = BindableProperty.Create(
                propertyName:   nameof( MessageButtonIsActive ),
                returnType:     typeof( bool ),
                declaringType:  typeof( SupportOptionsControl ),
                defaultValue:   false,
                defaultBindingMode:             BindingMode.OneWay,
                validateValue:                  null,
                propertyChanged:                ( bindable, _, __ ) => ((SupportOptionsControl)bindable).UpdateMessageButtonIsActive(),
                propertyChanging:               null,
                coerceValue:                    null,
                defaultValueCreator:            null );

        public bool MessageButtonIsActive
        {
            get => (bool) GetValue( MessageButtonIsActiveProperty );
            set => SetValue( MessageButtonIsActiveProperty, value );
        }

        #endregion


        #region === RequestCallButtonCommand ===

        /// <summary>
        /// Registered with the same null default and one-way binding as the other commands, with
        /// its change callback pointing at UpdateRequestCallButtonCommand.
        /// </summary>
        public static readonly BindableProperty RequestCallButtonCommandProperty
            = BindableProperty.Create(
                propertyName:   nameof( RequestCallButtonCommand ),
                returnType:     typeof( ICommand ),
                declaringType:  typeof( SupportOptionsControl ),
                defaultValue:   null,
                defaultBindingMode:             BindingMode.OneWay,
                validateValue:                  null,
                propertyChanged:                ( bindable, _, __ ) => ((SupportOptionsControl)bindable).UpdateRequestCallButtonCommand(),
                propertyChanging:               null,
                coerceValue:                    null,
                defaultValueCreator:            null );

        public ICommand RequestCallButtonCommand
        {
            get => (ICommand) GetValue( RequestCallButtonCommandProperty );
            set => SetValue( RequestCallButtonCommandProperty, value );
        }

        #endregion


        #region === RequestCallButtonIsActive ===

        /// <summary>
        /// Registered like the other active flags, and its callback calls
        /// UpdateRequestCallButtonIsActive when the value changes.
        /// </summary>
        public static readonly BindableProperty RequestCallButtonIsActiveProperty
            = BindableProperty.Create(
                propertyName:   nameof( RequestCallButtonIsActive ),
                returnType:     typeof( bool ),
                declaringType:  typeof( SupportOptionsControl ),
                defaultValue:   false,
                defaultBindingMode:             BindingMode.OneWay,
                validateValue:                  null,
                propertyChanged:                ( bindable, _, __ ) => ((SupportOptionsControl)bindable).UpdateRequestCallButtonIsActive(),
                propertyChanging:               null,
                coerceValue:                    null,
                defaultValueCreator:            null );

        public bool RequestCallButtonIsActive
        {
            get => (bool) GetValue( RequestCallButtonIsActiveProperty );
            set => SetValue( RequestCallButtonIsActiveProperty, value );
        }

        #endregion

        #endregion


        #region =============================================[ Constructors ]=======================================================

        public SupportOptionsControl()
        {
            // Builds the XAML tree and assigns the named button fields. The Update methods
            // dereference these fields, so any property change that arrived before this call would
            // find them null.
            InitializeComponent();
        }

        #endregion


        #region =============================================[ Methods ]============================================================

        /// <summary>
        /// Overwrites whatever command the FAQ button had from XAML. Binding null here removes the
        /// button's command.
        /// </summary>
        private void UpdateFaqButtonCommand()
        {
            FaqSupportFlyoutButton.Command = FaqButtonCommand;
        }
        /// <summary>
        /// Copies the flag as it is, so the FAQ button's active state follows the bound value
        /// whenever that value changes.
        /// </summary>
        private void UpdateFaqButtonIsActive()
        {
            FaqSupportFlyoutButton.IsActive = FaqButtonIsActive;
        }

        private void UpdateMessageButtonCommand()
        {
            MessageSupportFlyoutButton.Command = MessageButtonCommand;
        }
        /// <summary>
        /// Mirrors the FAQ case for the message button, and runs only when the bound flag actually
        /// changes value.
        /// </summary>
        private void UpdateMessageButtonIsActive()
        {
            MessageSupportFlyoutButton.IsActive = MessageButtonIsActive;
        }

        private void UpdateRequestCallButtonCommand()
        {
        }
        private void UpdateRequestCallButtonIsActive()
        {
        }

        #endregion
    }
}
