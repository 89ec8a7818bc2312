/*
 * Shows a title and description as a popout panel that animates in and out when its own IsVisible
 * property changes. Each bindable property's change callback copies the new value into a named
 * child from the XAML layout. The element's real visibility is switched only around the fade and
 * scale animations, and the constructor's first hide runs with no animation.
 */
using System;
using System.Windows.Input;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FieldInfoPopoutControl : ContentView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(propertyName: nameof(Title), 
            returnType: typeof(string), 
            declaringType: typeof(FieldInfoPopoutControl), 
            defaultValue: null, 
            propertyChanged: (bindable, oldvalue, newValue) => ((FieldInfoPopoutControl)bindable).updateTitle());
        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(propertyName: nameof(Description),
            returnType: typeof(string),
            declaringType: typeof(FieldInfoPopoutControl),
            defaultValue: null,
            propertyChanged: (bindable, oldvalue, newValue) => ((FieldInfoPopoutControl)bindable).updateDescription());
        /// <summary>
        /// The default of true differs from the false set in the constructor, so that assignment
        /// raises a change and runs the hide path once.
        /// </summary>
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(propertyName: nameof(IsVisible),
            returnType: typeof(bool),
            declaringType: typeof(FieldInfoPopoutControl),
            defaultValue: true,
            propertyChanged: (bindable, oldvalue, newValue) => ((FieldInfoPopoutControl)bindable).updateIsVisible());
        public static readonly BindableProperty CloseCommandProperty = BindableProperty.Create(propertyName: nameof(CloseCommand),
            returnType: typeof(ICommand),
            declaringType: typeof(FieldInfoPopoutControl),
            defaultValue: null,
            propertyChanged: (bindable, oldvalue, newValue) => ((FieldInfoPopoutControl)bindable).updateCloseCommand());
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(propertyName: nameof(CommandParameter),
            returnType: typeof(object),
            declaringType: typeof(FieldInfoPopoutControl),
            defaultValue: null,
            propertyChanged: (bindable, oldvalue, newValue) => ((FieldInfoPopoutControl)bindable).updateCommandParameter());

        /// <summary>
        /// True only while the constructor sets the first hidden state, which gives updateIsVisible
        /// a zero-length animation.
        /// </summary>
        private readonly bool _initializing;

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        /// <summary>
        /// Hides the inherited IsVisible, so setting this one does not change real visibility
        /// directly; updateIsVisible sets that through base.
        /// </summary>
        public new bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        public event EventHandler<EventArgs> Tapped;

        public ICommand CloseCommand
        {
            get => (ICommand)GetValue(CloseCommandProperty);
            set => SetValue(CloseCommandProperty, value);
        }
        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public FieldInfoPopoutControl()
        {
            InitializeComponent();
            _initializing = true;
            IsVisible = false;
            _initializing = false;
        }

        /// <summary>
        /// A null Title stays null through the conditional call and clears the label.
        /// </summary>
        private void updateTitle() =>
            TitleLabel.Text = Title?.ToUpper();

        private void updateDescription() =>
            DescriptionLabel.Text = Description;

        private void updateIsVisible()
        {
            // The duration is taken before dispatch, so the constructor's hide gets 0 even though
            // the lambda runs after _initializing is reset.
            var duration = (uint) (_initializing ? 0 : 250);
            Device.BeginInvokeOnMainThread(async () =>
            {
                // IsVisible is read when the lambda runs, so quick toggles act on the latest
                // value.
                if (!IsVisible)
                {
                    // The fade is not awaited and runs alongside the scale; the element is hidden
                    // only after scaling reaches 0.
                    this.FadeTo(0, duration, Easing.SpringIn);
                    await this.ScaleTo(0, duration, Easing.SpringIn);
                    base.IsVisible = false;
                    return;
                }

                // Made visible before animating so the fade and scale back to 1 can be seen.
                base.IsVisible = true;
                this.FadeTo(1, duration, Easing.SpringOut);
                await this.ScaleTo(1, duration, Easing.SpringOut);
            });
        }

        /// <summary>
        /// A null default raises no change, so the recognizer is updated only once another value is
        /// assigned.
        /// </summary>
        private void updateCloseCommand() =>
            CloseRecognizer.Command = CloseCommand;

        private void updateCommandParameter() =>
            CloseRecognizer.CommandParameter = CommandParameter;

        /// <summary>
        /// Passes the recognizer's sender and arguments unchanged to Tapped; with no subscribers
        /// nothing happens.
        /// </summary>
        private void tapGestureRecognizer_OnTapped(object sender, EventArgs e) =>
            Tapped?.Invoke(sender, e);
    }
}
