/*
 * Shows a document in a popup sized to 80% of screen height and 90% of width, and closes it when
 * its content is tapped. When a source is given, a web view loads it and stops the spinner once
 * navigation finishes. On Android the source goes through the Google Drive viewer. Setup errors
 * are logged and shown in an alert.
 */
using System;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System.Threading.Tasks;
using System.Net;
using DraveRel.Core;
using System.Runtime.CompilerServices;
using Xamarin.Forms.Xaml;
using DraveRel.Core.CustomControls;

namespace DraveRel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentPopUp : PopupPage
    {
        public DocumentPopUp ()
        {
            InitializeComponent();
            TapGestureRecognizer TapGesture = new TapGestureRecognizer();
            TapGesture.Tapped += (sender,  e) => Handle_Clicked(sender, e);
            // Attached to the page's root content, so a tap anywhere on it closes the popup.
            base.Content.GestureRecognizers.Add(TapGesture);
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so tap-to-close is wired before the
        /// viewer is added; a null src leaves an empty holder.
        /// </summary>
        public DocumentPopUp(string heading, string src) : this()
        {
            try
            {
                PopUpDocumentHolder.HeightRequest = (App.ScreenHeight * 0.8);
                PopUpDocumentHolder.WidthRequest = (App.ScreenWidth * 0.9);

                if (src != null)
                {
                    CustomWebviewViewer View = new CustomWebviewViewer();
                    View.Navigated += (sender, e) => LoadedWebView();

                    if (Device.RuntimePlatform == "Android")
                    {
                        // Encoding keeps characters in src from breaking the viewer's query
                        // string.
                        var urlencoded = WebUtility.UrlEncode(src);
                        View.Source = $"https://drive.google.com/viewerng/viewer?embedded=true&url={urlencoded}";
                    }
                    else View.Source = src;

                    PopUpDocumentHolder.Children.Add(View);
                    PopUpDocumentHolder.BackgroundColor = Color.White;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ImagePopUp", ex, Utilities.AppLogLevel.Error);
                Task.Run(async () => await DisplayAlert(string.Empty, ex.Message, "OK"));
            }
        }

        /// <summary>
        /// Runs on the web view's Navigated event.
        /// </summary>
        private void LoadedWebView() => activityIndicator.IsRunning = false;
        private async void Close(object sender, EventArgs args) => await PopupNavigation.PopAsync();
        private async void Handle_Clicked(object sender, EventArgs e) => await PopupNavigation.PopAsync();
    }
}
