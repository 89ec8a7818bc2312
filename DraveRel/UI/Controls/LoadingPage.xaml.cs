/*
 * A content page that shows a loading message; the text passed to the constructor goes into the
 * XAML-defined LoadingLabel.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Lottie.Forms;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingPage : ContentPage
    {
        public String LoadingText
        {
            get => LoadingLabel?.Text;
            // Before the label exists, the setter drops the value and the getter returns null.
            set
            {
                if (LoadingLabel != null)
                    LoadingLabel.Text = value;
            }
        }

        public LoadingPage(String loadingPageText)
        {
            InitializeComponent();
            // This must come after InitializeComponent, or the label would still be null and the
            // text would be lost.
            LoadingText = loadingPageText;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
