/*
 * Toolbar view that exposes help and back settings as bindable properties and forwards each change
 * to the named children from its XAML. The help flag and command go to NavigationControl, the back
 * command to the tap recognizer, and the back flag to the back image's visibility. The constructor
 * runs InitializeComponent first so those children exist, then picks a platform-specific back
 * arrow.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Svg.Forms;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class V3BaseToolbarControl : ContentView
    {
        /// <summary>
        /// The change callback runs only when the value differs from the previous one, so while the
        /// flag stays at its default true nothing is pushed to NavigationControl.
        /// </summary>
        public static readonly BindableProperty HasHelpButtonProperty = BindableProperty.Create("HasHelpButton",
            typeof(bool), typeof(V3BaseToolbarControl), true, BindingMode.TwoWay, null,
            (bindable, _, __) => { ((V3BaseToolbarControl) bindable).UpdateHasHelpButton(); });

        public static readonly BindableProperty HelpCommandProperty = BindableProperty.Create("HelpCommand",
            typeof(ICommand), typeof(V3BaseToolbarControl), null, BindingMode.TwoWay,
            null, (bindable, _, __) => { ((V3BaseToolbarControl) bindable).UpdateHelpCommand(); });

        /// <summary>
        /// The command reaches BackTapRecognizer rather than the image itself, so taps on the arrow
        /// are what run it.
        /// </summary>
        public static readonly BindableProperty BackButtonCommandProperty = BindableProperty.Create("BackButtonCommand",
            typeof(ICommand), typeof(V3BaseToolbarControl), null, BindingMode.TwoWay,
            null, (bindable, _, __) => { ((V3BaseToolbarControl) bindable).UpdateBackButtonCommand(); });

        /// <summary>
        /// Like the help flag, this defaults to true and only a real change reaches
        /// BackButton.IsVisible.
        /// </summary>
        public static readonly BindableProperty HasBackButtonProperty = BindableProperty.Create("HasBackButton",
            typeof(bool), typeof(V3BaseToolbarControl), true, BindingMode.TwoWay, null,
            (bindable, _, __) => { ((V3BaseToolbarControl) bindable).UpdateHasBackButton(); });

        public ICommand HelpCommand
        {
            get => (ICommand) GetValue(HelpCommandProperty);
            set => SetValue(HelpCommandProperty, value);
        }

        public ICommand BackButtonCommand
        {
            get => (ICommand) GetValue(BackButtonCommandProperty);
            set => SetValue(BackButtonCommandProperty, value);
        }

        public bool HasBackButton
        {
            get => (bool) GetValue(HasBackButtonProperty);
            set => SetValue(HasBackButtonProperty, value);
        }

        public bool HasHelpButton
        {
            get => (bool) GetValue(HasHelpButtonProperty);
            set => SetValue(HasHelpButtonProperty, value);
        }

        public V3BaseToolbarControl()
        {
            InitializeComponent();

            // Android gets its own arrow and a fixed 35 height request; every other platform gets
            // the iOS arrow with negative margins that pull it outward.
            if (Device.RuntimePlatform == Device.Android)
            {
                 BackButton.Source = "backArrow_Android.svg";
                 HeightRequest = 35;
            }
            else
            {
                BackButton.Source = "backArrow_iOS.svg";
                BackButton.Margin = new Thickness(-5, -10);
            }
        }

        /// <summary>
        /// Each Update method copies one property to its child; because they run from change
        /// callbacks, none of them runs during construction.
        /// </summary>
        void UpdateHasHelpButton()
        {
            NavigationControl.HasHelpButton = HasHelpButton;
        }

        void UpdateHelpCommand()
        {
            NavigationControl.HelpCommand = HelpCommand;
        }

        void UpdateBackButtonCommand()
        {
            BackTapRecognizer.Command = BackButtonCommand;
        }

        void UpdateHasBackButton()
        {
            BackButton.IsVisible = HasBackButton;
        }
    }
}
