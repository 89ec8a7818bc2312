/*
 * Shows a signature block: a header, the signer's name in large italics, a thin gray rule and a
 * submit button. Header, Signature and BtnCommand are not bound inside the control. Each one's
 * change callback writes the new value straight into the matching child label or button.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// An electronic signature block: the Header, the signer's name as the Signature, and a
    /// submit button that runs BtnCommand.
    /// </summary>
    public class ESignControl : ContentView
    {
        /// <summary>
        /// Xamarin.Forms runs this callback only when the value actually changes. Assigning the
        /// default null therefore leaves the header label as it was built.
        /// </summary>
        public static readonly BindableProperty HeaderProperty =
            BindableProperty.Create(nameof(Header), typeof(string), typeof(ESignControl), default(string),
                propertyChanged: (b, o, n) => ((ESignControl)b).header.Text = (string)n);

        public static readonly BindableProperty SignatureProperty =
            BindableProperty.Create(nameof(Signature), typeof(string), typeof(ESignControl), default(string),
                propertyChanged: (b, o, n) => ((ESignControl)b).signature.Text = (string)n);

        /// <summary>
        /// The submit button gets the command itself, so its enabled state follows the command's
        /// CanExecute.
        /// </summary>
        public static readonly BindableProperty BtnCommandProperty =
            BindableProperty.Create(nameof(BtnCommand), typeof(ICommand), typeof(ESignControl), default(ICommand),
                propertyChanged: (b, o, n) => ((ESignControl)b).button.Command = (ICommand)n);

        private readonly Label header = new Label();
        private readonly Label signature = new Label { FontAttributes = FontAttributes.Italic, FontSize = 24 };
        /// <summary>
        /// The caption is looked up once, when the control is created. It does not follow later
        /// changes.
        /// </summary>
        private readonly ButtonControl button = new ButtonControl { Text = Localize.GetString("Submit") };

        public ESignControl()
        {
            // Top to bottom: header, signature, a one-unit gray rule, then the button, 12 units
            // apart.
            Content = new StackLayout { Spacing = 12, Children = { header, signature, new BoxView { HeightRequest = 1, Color = Color.Gray }, button } };
        }

        public string Header { get => (string)GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }

        public string Signature { get => (string)GetValue(SignatureProperty); set => SetValue(SignatureProperty, value); }

        public ICommand BtnCommand { get => (ICommand)GetValue(BtnCommandProperty); set => SetValue(BtnCommandProperty, value); }
    }
}
