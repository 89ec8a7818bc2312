/*
 * Shows a tutorial view built from XAML that binds to itself and opens a privacy policy page in
 * the browser when its help element is tapped.
 */
using DraveRel;
using DraveRel.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Svg.Forms;


namespace DraveRel.UI.JobOffers.Views.BackgroundCheckTutorial
{
    public partial class NotStartedView : BackgroundCheckTutorialView
    {
        private const string PrivacyUrl = "https://checkr.com/privacy-policy";

        public NotStartedView()
        {
            InitializeComponent();
            SetDefaultFonts();
            // Binding to itself lets the XAML bind directly to this view's own properties.
            BindingContext = this;
        }

        private async void Help_Tapped(object sender, System.EventArgs e)
        {
            // SystemPreferred lets the platform choose between an in-app browser and the external
            // browser.
            await Browser.OpenAsync(PrivacyUrl, BrowserLaunchMode.SystemPreferred);
        }
    }
}
