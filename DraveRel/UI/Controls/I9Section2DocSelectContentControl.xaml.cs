/*
 * Puts a two-button toggle, a tap recognizer, a description card and an info control behind
 * bindable properties, so a page binds commands and state to this view rather than to its
 * children. Each property's change callback copies the new value onto the matching child, so
 * values flow inward. The toggle's selection also flows back out: its SelectedButtonChanged event
 * writes into CurrentlySelectedButton, and the two-way binding passes that on to the source. The
 * card and the info control are kept in opposite visibility states.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9Section2DocSelectContentControl : ContentView
    {
        public static readonly BindableProperty ShowingDocSelectPopoutProperty = BindableProperty.Create(
            "ShowingDocSelectPopout",
            typeof(bool),
            typeof(I9Section2DocSelectContentControl),
            false,
            BindingMode.OneWay,
            propertyChanged: (bindable, _, __) => ((I9Section2DocSelectContentControl) bindable).UpdateShowingDocSelectPopout());

        public static readonly BindableProperty OpenDocSamplesCommandProperty = BindableProperty.Create(
            "OpenDocSamplesCommand",
            typeof(ICommand),
            typeof(I9Section2DocSelectContentControl),
            null,
            BindingMode.OneWay,
            propertyChanged: (bindable, _, __) => ((I9Section2DocSelectContentControl) bindable).UpdateOpenDocSamplesCommand());

        public static readonly BindableProperty ListAButtonCommandProperty = BindableProperty.Create(
            "ListAButtonCommand",
            typeof(ICommand),
            typeof(I9Section2DocSelectContentControl),
            null,
            BindingMode.OneWay,
            propertyChanged: (bindable, _, __) => ((I9Section2DocSelectContentControl) bindable).UpdateListAButtonCommand());

        public static readonly BindableProperty ListBAndCButtonCommandProperty = BindableProperty.Create(
            "ListBAndCButtonCommand",
            typeof(ICommand),
            typeof(I9Section2DocSelectContentControl),
            null,
            BindingMode.OneWay,
            propertyChanged: (bindable, _, __) => ((I9Section2DocSelectContentControl) bindable).UpdateListBButtonCommand());

        /// <summary>
        /// Two-way, so a selection made by tapping the toggle reaches the bound source. The default
        /// None means no button is selected until a value is bound or a button is tapped.
        /// </summary>
        public static readonly BindableProperty CurrentlySelectedButtonProperty = BindableProperty.Create(
            "CurrentlySelectedButton",
            typeof(TwoButtonToggle.SelectedButtonEnum),
            typeof(I9Section2DocSelectContentControl),
            TwoButtonToggle.SelectedButtonEnum.None,
            BindingMode.TwoWay,
            propertyChanged: (bindable, _, __) =>
                ((I9Section2DocSelectContentControl) bindable).UpdateCurrentlySelectedButton());

        public bool ShowingDocSelectPopout
        {
            get => (bool) GetValue(ShowingDocSelectPopoutProperty);
            set => SetValue(ShowingDocSelectPopoutProperty, value);
        }

        public ICommand OpenDocSamplesCommand
        {
            get => (ICommand) GetValue(OpenDocSamplesCommandProperty);
            set => SetValue(OpenDocSamplesCommandProperty, value);
        }

        public ICommand ListAButtonCommand
        {
            get => (ICommand) GetValue(ListAButtonCommandProperty);
            set => SetValue(ListAButtonCommandProperty, value);
        }

        public ICommand ListBAndCButtonCommand
        {
            get => (ICommand) GetValue(ListBAndCButtonCommandProperty);
            set => SetValue(ListBAndCButtonCommandProperty, value);
        }

        public TwoButtonToggle.SelectedButtonEnum CurrentlySelectedButton
        {
            get => (TwoButtonToggle.SelectedButtonEnum) GetValue(CurrentlySelectedButtonProperty);
            set => SetValue(CurrentlySelectedButtonProperty, value);
        }

        public I9Section2DocSelectContentControl()
        {
            InitializeComponent();

            // This is subscribed after InitializeComponent because TwoButtonToggleControl is
            // created there.
            TwoButtonToggleControl.SelectedButtonChanged += onTwoButtonPropertyChanged;
        }

        private void onTwoButtonPropertyChanged(object sender, EventArgs e)
        {
            // Setting this runs UpdateCurrentlySelectedButton, which writes the same value back
            // into the toggle. The change callback runs only when the new value differs from the
            // stored one.
            CurrentlySelectedButton = TwoButtonToggleControl.CurrentlySelectedButton;
        }

        private void UpdateCurrentlySelectedButton()
        {
            TwoButtonToggleControl.CurrentlySelectedButton = CurrentlySelectedButton;
        }

        private void UpdateOpenDocSamplesCommand()
        {
            DocSamplesRecognizer.Command = OpenDocSamplesCommand;
        }

        /// <summary>
        /// True shows the card and hides the info, and false does the reverse. Change callbacks
        /// don't run for the default false, so this takes effect only after the value first
        /// changes.
        /// </summary>
        private void UpdateShowingDocSelectPopout()
        {
            DescriptionCard.IsVisible = ShowingDocSelectPopout;

            InfoControl.IsInfoDisplaying = !ShowingDocSelectPopout;
        }

        private void UpdateListAButtonCommand()
        {
            // The left button maps to list A, and the right button maps to lists B and C.
            TwoButtonToggleControl.LeftButtonCommand = ListAButtonCommand;
        }

        private void UpdateListBButtonCommand()
        {
            TwoButtonToggleControl.RightButtonCommand = ListBAndCButtonCommand;
        }

        /// <summary>
        /// The card's visibility comes from the info control, so the card shows exactly when the
        /// info is hidden.
        /// </summary>
        private void updateInfoPopoutVisibility(object sender, EventArgs e)
        {
            DescriptionCard.IsVisible = !InfoControl.IsInfoDisplaying;
        }

        private void closePopout(object sender, EventArgs e)
        {
            // The info state is flipped first, so the visibility update that follows reads the new
            // value. For example, info shown with the card hidden becomes info hidden with the
            // card shown.
            InfoControl.IsInfoDisplaying = !InfoControl.IsInfoDisplaying;

            updateInfoPopoutVisibility(sender, e);
        }

        ~I9Section2DocSelectContentControl()
        {
            TwoButtonToggleControl.PropertyChanged -= onTwoButtonPropertyChanged;
        }
    }
}
