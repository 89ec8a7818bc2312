/*
 * Lays out three flyout buttons in a row, in the order FAQ, message, call, and forwards a command
 * and an active flag to each one. Every bindable property here only copies its new value onto the
 * matching child from its propertyChanged callback; nothing is read back from the children, so the
 * children hold the state the layout shows.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// The three small support buttons (FAQ, message, call) of the support flyout; each button's
    /// command and active state are bound from the flyout's view model.
    /// </summary>
    public class CondensedSupportOptionsControl : StackLayout
    {
        /// <summary>
        /// The callback receives the new value, which is null when a binding clears it, and assigns
        /// it unchanged to the child's Command.
        /// </summary>
        public static readonly BindableProperty FaqButtonCommandProperty =
            BindableProperty.Create(nameof(FaqButtonCommand), typeof(ICommand), typeof(CondensedSupportOptionsControl), default(ICommand),
                propertyChanged: (b, o, n) => ((CondensedSupportOptionsControl)b).faq.Command = (ICommand)n);

        /// <summary>
        /// Defaults to false and the callback runs only on a change, so a binding that yields false
        /// leaves the child's IsActive as the child set it; only a later true, or true then false,
        /// reaches it.
        /// </summary>
        public static readonly BindableProperty FaqButtonIsActiveProperty =
            BindableProperty.Create(nameof(FaqButtonIsActive), typeof(bool), typeof(CondensedSupportOptionsControl), false,
                propertyChanged: (b, o, n) => ((CondensedSupportOptionsControl)b).faq.IsActive = (bool)n);

        public static readonly BindableProperty MessageButtonCommandProperty =
            BindableProperty.Create(nameof(MessageButtonCommand), typeof(ICommand), typeof(CondensedSupportOptionsControl), default(ICommand),
                propertyChanged: (b, o, n) => ((CondensedSupportOptionsControl)b).message.Command = (ICommand)n);

        public static readonly BindableProperty MessageButtonIsActiveProperty =
            BindableProperty.Create(nameof(MessageButtonIsActive), typeof(bool), typeof(CondensedSupportOptionsControl), false,
                propertyChanged: (b, o, n) => ((CondensedSupportOptionsControl)b).message.IsActive = (bool)n);

        public static readonly BindableProperty RequestCallButtonCommandProperty =
            BindableProperty.Create(nameof(RequestCallButtonCommand), typeof(ICommand), typeof(CondensedSupportOptionsControl), default(ICommand),
                propertyChanged: (b, o, n) => ((CondensedSupportOptionsControl)b).call.Command = (ICommand)n);

        public static readonly BindableProperty RequestCallButtonIsActiveProperty =
            BindableProperty.Create(nameof(RequestCallButtonIsActive), typeof(bool), typeof(CondensedSupportOptionsControl), false,
                propertyChanged: (b, o, n) => ((CondensedSupportOptionsControl)b).call.IsActive = (bool)n);

        /// <summary>
        /// The children are created by field initializers, which run before the constructor and
        /// before any property can be set, so the callbacks never meet a null child.
        /// </summary>
        private readonly CondensedFaqSupportFlyoutButton faq = new CondensedFaqSupportFlyoutButton();
        private readonly CondensedMessageSupportFlyoutButton message = new CondensedMessageSupportFlyoutButton();
        private readonly CondensedRequestCallFlyoutButton call = new CondensedRequestCallFlyoutButton();

        public CondensedSupportOptionsControl()
        {
            // The order of these Add calls is the order of the buttons from left to right.
            Orientation = StackOrientation.Horizontal;
            Children.Add(faq);
            Children.Add(message);
            Children.Add(call);
        }

        /// <summary>
        /// Bindings set the value through SetValue, not through these wrappers, so logic added to a
        /// setter here would not run for bound values.
        /// </summary>
        public ICommand FaqButtonCommand { get => (ICommand)GetValue(FaqButtonCommandProperty); set => SetValue(FaqButtonCommandProperty, value); }

        public bool FaqButtonIsActive { get => (bool)GetValue(FaqButtonIsActiveProperty); set => SetValue(FaqButtonIsActiveProperty, value); }

        public ICommand MessageButtonCommand { get => (ICommand)GetValue(MessageButtonCommandProperty); set => SetValue(MessageButtonCommandProperty, value); }

        public bool MessageButtonIsActive { get => (bool)GetValue(MessageButtonIsActiveProperty); set => SetValue(MessageButtonIsActiveProperty, value); }

        public ICommand RequestCallButtonCommand { get => (ICommand)GetValue(RequestCallButtonCommandProperty); set => SetValue(RequestCallButtonCommandProperty, value); }

        public bool RequestCallButtonIsActive { get => (bool)GetValue(RequestCallButtonIsActiveProperty); set => SetValue(RequestCallButtonIsActiveProperty, value); }
    }
}
