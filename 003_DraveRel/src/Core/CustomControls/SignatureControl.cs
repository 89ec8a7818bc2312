using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// The signature box of the tax and consent forms: shows the signer's name (ESignature) as the
    /// electronic signature above a line.
    /// </summary>
    public class SignatureControl : ContentView
    {
        public static readonly BindableProperty ESignatureProperty =
            BindableProperty.Create(nameof(ESignature), typeof(string), typeof(SignatureControl), default(string),
                propertyChanged: (b, o, n) => ((SignatureControl)b).signature.Text = (string)n);

        private readonly Label signature = new Label { FontAttributes = FontAttributes.Italic, FontSize = 24 };

        public SignatureControl()
        {
            Content = new StackLayout { Children = { signature, new BoxView { HeightRequest = 1, Color = Color.Gray } } };
        }

        public string ESignature { get => (string)GetValue(ESignatureProperty); set => SetValue(ESignatureProperty, value); }
    }
}
