/*
 * Exposes a content view whose bindable properties are forwarded to child controls declared in its
 * XAML: a two-button toggle, a passport button, a passport card button and a gesture recognizer
 * that opens document samples. Each property's propertyChanged callback copies the new value
 * straight onto the matching child, so bindings on this view end up driving the children. The
 * selected button is synchronised in both directions. A binding change is pushed into the toggle,
 * and the toggle's SelectedButtonChanged event writes its choice back here, where the TwoWay mode
 * carries it out to the bound source.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListAUsCitizenDocSelectionContentControl : ContentView
    {

        /// <summary>
        /// Defaults to None and binds TwoWay by default, so a selection made in the toggle flows
        /// back to the view model without the binding declaring a mode. Xamarin.Forms fires
        /// propertyChanged only when the value actually changes, so setting None while None is
        /// already stored does not touch the toggle.
        /// </summary>
        public static readonly BindableProperty CurrentlySelectedButtonProperty =
            BindableProperty.Create(nameof(CurrentlySelectedButton),
                typeof(TwoButtonToggle.SelectedButtonEnum), typeof(ListAUsCitizenDocSelectionContentControl),
                TwoButtonToggle.SelectedButtonEnum.None, BindingMode.TwoWay,
                propertyChanged: (bindable, _, __) =>
                ((ListAUsCitizenDocSelectionContentControl)bindable).updateCurrentlySelectedButton());

        /// <summary>
        /// Stores the parameter here, and the callback copies it onto PassportButton. Until a value
        /// is set, the button keeps whatever parameter the XAML gave it, because the default null
        /// raises no change.
        /// </summary>
        public static readonly BindableProperty PassportButtonCommandParameterProperty =
            BindableProperty.Create(nameof(PassportButtonCommandParameter), typeof(object), declaringType:
                typeof(ListAUsCitizenDocSelectionContentControl), propertyChanged: (bindable, _, __) =>
                ((ListAUsCitizenDocSelectionContentControl)bindable).updatePassportButtonCommandParameter());

        public static readonly BindableProperty PassportCardButtonCommandParameterProperty =
            BindableProperty.Create(nameof(PassportCardButtonCommandParameter), typeof(object), declaringType:
                typeof(ListAUsCitizenDocSelectionContentControl), propertyChanged: (bindable, _, __) =>
                ((ListAUsCitizenDocSelectionContentControl)bindable).updatePassportCardButtonCommandParameter());

        public static readonly BindableProperty OpenDocSamplesCommandProperty =
            BindableProperty.Create(nameof(OpenDocSamplesCommand), typeof(ICommand),
                declaringType: typeof(ListAUsCitizenDocSelectionContentControl), propertyChanged:
                (bindable, _, __) =>
                    ((ListAUsCitizenDocSelectionContentControl)bindable).updateOpenDocSamplesCommand());
        /// <summary>
        /// Becomes the toggle's left-button command, the one named for List A.
        /// </summary>
        public static readonly BindableProperty ListAButtonCommandProperty =
            BindableProperty.Create(nameof(ListAButtonCommand), typeof(ICommand),
                declaringType: typeof(ListAUsCitizenDocSelectionContentControl), propertyChanged:
                (bindable, _, __) =>
                ((ListAUsCitizenDocSelectionContentControl)bindable).updateListAButtonCommand());

        /// <summary>
        /// Becomes the toggle's right-button command, the one named for Lists B and C.
        /// </summary>
        public static readonly BindableProperty ListBAndCButtonCommandProperty =
            BindableProperty.Create(nameof(ListBAndCButtonCommand), typeof(ICommand),
                declaringType: typeof(ListAUsCitizenDocSelectionContentControl), propertyChanged:
                (bindable, _, __) =>
                ((ListAUsCitizenDocSelectionContentControl)bindable).updateListBAndCCommand());

        public static readonly BindableProperty PassportButtonCommandProperty =
            BindableProperty.Create(nameof(PassportButtonCommand), typeof(ICommand),
                declaringType: typeof(ListAUsCitizenDocSelectionContentControl), propertyChanged:
                (bindable, _, __) =>
                ((ListAUsCitizenDocSelectionContentControl)bindable).updatePassportButtonCommand());

        public static readonly BindableProperty PassportCardButtonCommandProperty =
            BindableProperty.Create(nameof(PassportCardButtonCommand), typeof(ICommand),
                declaringType: typeof(ListAUsCitizenDocSelectionContentControl), propertyChanged:
                (bindable, _, __) =>
                ((ListAUsCitizenDocSelectionContentControl)bindable).updatePassportCardButtonCommand());

        public ICommand ListAButtonCommand
        {
            get => (ICommand)GetValue(ListAButtonCommandProperty);
            set => SetValue(ListAButtonCommandProperty, value);
        }

        public ICommand ListBAndCButtonCommand
        {
            get => (ICommand)GetValue(ListBAndCButtonCommandProperty);
            set => SetValue(ListBAndCButtonCommandProperty, value);
        }

        public ICommand OpenDocSamplesCommand
        {
            get => (ICommand)GetValue(OpenDocSamplesCommandProperty);
            set => SetValue(OpenDocSamplesCommandProperty, value);
        }

        public ICommand PassportButtonCommand
        {
            get => (ICommand)GetValue(PassportButtonCommandProperty);
            set => SetValue(PassportButtonCommandProperty, value);
        }

        public ICommand PassportCardButtonCommand
        {
            get => (ICommand)GetValue(PassportCardButtonCommandProperty);
            set => SetValue(PassportCardButtonCommandProperty, value);
        }

        public object PassportButtonCommandParameter
        {
            get => GetValue(PassportButtonCommandParameterProperty);
            set => SetValue(PassportButtonCommandParameterProperty, value);
        }

        public object PassportCardButtonCommandParameter
        {
            get => GetValue(PassportCardButtonCommandParameterProperty);
            set => SetValue(PassportCardButtonCommandParameterProperty, value);
        }

        /// <summary>
        /// Typed with the toggle's own enum so values pass between this view and the toggle without
        /// conversion.
        /// </summary>
        public TwoButtonToggle.SelectedButtonEnum CurrentlySelectedButton
        {
            get => (TwoButtonToggle.SelectedButtonEnum)GetValue(CurrentlySelectedButtonProperty);
            set => SetValue(CurrentlySelectedButtonProperty, value);
        }

        public ListAUsCitizenDocSelectionContentControl()
        {
            InitializeComponent();

            // Subscribed after InitializeComponent because ControlTwoButtonToggle is only created
            // by that call.
            ControlTwoButtonToggle.SelectedButtonChanged += updateSelectedButton;
        }

        /// <summary>
        /// Runs when the user changes the toggle and copies its choice into the bindable property.
        /// Because the stored value then differs, propertyChanged calls
        /// updateCurrentlySelectedButton, which sets the toggle to the value it already reports.
        /// </summary>
        void updateSelectedButton(object sender, EventArgs e)
        {
            CurrentlySelectedButton = ControlTwoButtonToggle.CurrentlySelectedButton;
        }

        /// <summary>
        /// Pushes a value set through binding or code down into the toggle so the visible selection
        /// matches the property.
        /// </summary>
        void updateCurrentlySelectedButton()
        {
            ControlTwoButtonToggle.CurrentlySelectedButton = CurrentlySelectedButton;
        }

        /// <summary>
        /// Overwrites the button's CommandParameter each time the bound value changes, including to
        /// null.
        /// </summary>
        void updatePassportButtonCommandParameter()
        {
            PassportButton.CommandParameter = PassportButtonCommandParameter;
        }

        void updatePassportCardButtonCommandParameter()
        {
            PassportCardButton.CommandParameter = PassportCardButtonCommandParameter;
        }

        /// <summary>
        /// Attaches the command to the gesture recognizer rather than to a button, so tapping
        /// whatever element in the XAML holds DocSamplesRecognizer runs OpenDocSamplesCommand.
        /// </summary>
        void updateOpenDocSamplesCommand()
        {
            DocSamplesRecognizer.Command = OpenDocSamplesCommand;
        }
        /// <summary>
        /// A null command passed through here also replaces the toggle's left-button command.
        /// </summary>
        void updateListAButtonCommand()
        {
            ControlTwoButtonToggle.LeftButtonCommand = ListAButtonCommand;
        }

        void updateListBAndCCommand()
        {
            ControlTwoButtonToggle.RightButtonCommand = ListBAndCButtonCommand;
        }

        /// <summary>
        /// Assigns the command directly. The parameter is kept in its own property and forwarded
        /// separately, so either can change without resetting the other.
        /// </summary>
        void updatePassportButtonCommand()
        {
            PassportButton.Command = PassportButtonCommand;
        }

        void updatePassportCardButtonCommand()
        {
            PassportCardButton.Command = PassportCardButtonCommand;
        }

        /// <summary>
        /// Removes the toggle subscription only when the garbage collector finalizes this view, not
        /// when it leaves the page.
        /// </summary>
        ~ListAUsCitizenDocSelectionContentControl()
        {
            ControlTwoButtonToggle.SelectedButtonChanged -= updateSelectedButton;
        }
    }
}
