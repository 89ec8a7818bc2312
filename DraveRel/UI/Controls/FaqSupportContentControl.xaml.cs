/*
 * A Xamarin.Forms view that passes its bindable SubmitCommand on to the SubmitButton it declares,
 * updating the button whenever the bound value changes.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FaqSupportContentControl : ContentView
    {
        #region Fields

        /// <summary>
        /// The callback runs only when the value actually changes, so the button's command stays as
        /// it is until a command is first set.
        /// </summary>
        public static readonly BindableProperty SubmitCommandProperty = BindableProperty.Create(nameof(SubmitCommand), typeof(ICommand), typeof(FaqSupportContentControl), propertyChanged: (bindable, _, __) => ((FaqSupportContentControl)bindable).updateSubmitCommand());

        #endregion
        #region Constructor

        public FaqSupportContentControl()
        {
            // Builds the XAML tree, which creates the SubmitButton that updateSubmitCommand writes
            // to.
            InitializeComponent();
        }

        #endregion
        #region Properties
        public ICommand SubmitCommand
        {
            get => (ICommand)GetValue(SubmitCommandProperty);
            set => SetValue(SubmitCommandProperty, value);
        }

        #endregion
        #region Methods

        #endregion
        #region Events Methods

        private void updateSubmitCommand()
        {
            // Copies the current value, null included, so clearing SubmitCommand also clears the
            // button's command.
            SubmitButton.Command = SubmitCommand;
        }

        #endregion
    }
}
