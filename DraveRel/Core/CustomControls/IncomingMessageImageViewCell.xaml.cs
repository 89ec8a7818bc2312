/*
 * Shows an incoming image message; a tap loads the image as PNG bytes behind a busy indicator and
 * raises the image-pressed event with them.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Core.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IncomingMessageImageViewCell : ChatMessageBaseViewCell
    {
        public IncomingMessageImageViewCell()
        {
            InitializeComponent();
        }
        private void CachedImageGestureRecognizerTapped(object sender, EventArgs e)
        {
            // The running indicator doubles as a guard, so repeated taps during a load start no
            // second fetch.
            if (!indicator_Busyindicator.IsRunning)
            {
                indicator_Busyindicator.IsVisible = true;
                indicator_Busyindicator.IsRunning = true;

                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var imageAsBytes = await AttachedFile.GetImageAsPngAsync();

                    // Hidden before the null check so a failed load doesn't leave the spinner
                    // running.
                    indicator_Busyindicator.IsRunning = indicator_Busyindicator.IsVisible = false;

                    if (imageAsBytes == null) return;

                    RaiseImagePressedEvent(imageAsBytes);
                });
            }
        }
    }
}
