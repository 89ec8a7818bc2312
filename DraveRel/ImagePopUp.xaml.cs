using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraveRel.Utilities;
using DraveRel.Core;

namespace DraveRel
{
    public partial class ImagePopUp : PopupPage
    {
        public ImagePopUp()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Sets the title and sizes the image to the screen, then loads it from the given string.
        /// </summary>
        public ImagePopUp(String heading, String url) : this()
        {
            DisplayPopupImage(heading,url);
        }
        public ImagePopUp(String heading, Byte[] content):this()
        {
            try
            {
                DisplayPopupImage(heading, "");
                // The stream factory wraps the same byte array in a new MemoryStream each time the
                // image source opens it, and replaces whatever source DisplayPopupImage set.
                PopUpImageHolder.Source = ImageSource.FromStream(() => new System.IO.MemoryStream(content));
            }
            catch (Exception e)
            {
                "ImagePopUp- Byte content".Log(e, AppLogLevel.Error, ErrorInducedIn.Profile);
            }
        }
        void DisplayPopupImage(String heading,String url)
        {
            try
            {
                imagePopUpTitle.Text = heading;
                // The image takes 70% of screen height and 80% of width; on an 800 by 400 screen
                // that is 560 by 320.
                var height = App.ScreenHeight*0.7;
                var width = App.ScreenWidth * 0.8;
                PopUpImageHolder.HeightRequest = height;
                PopUpImageHolder.WidthRequest = width;
                // Only absolute, well-formed URIs are downloaded; any other string falls to the
                // else branch.
                if(Uri.IsWellFormedUriString(url,UriKind.Absolute))
                {
                    Uri uri;
                    Uri.TryCreate(url, UriKind.Absolute, out uri);
                var task = Task<UriImageSource>.Factory.StartNew(() => new UriImageSource
                    {
                        Uri = uri,
                    CachingEnabled = true
            });
                // Blocks the calling thread until the background task has built the
                // UriImageSource, so the source is set before the constructor returns.
                PopUpImageHolder.Source = Task.Run(async () => await task).Result;
                    // The activity indicator spins while the image's IsLoading is true, which
                    // covers the download; it is bound only for remote images.
                    Loading.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoading");
                    Loading.BindingContext = PopUpImageHolder;
                }
                else
                {
                // Relies on the implicit string-to-ImageSource conversion.
                PopUpImageHolder.Source = url;
                }
            }
            catch (Exception ex)
            {
                "ImagePopUp".Log(ex);
            // The alert is started on a separate task and not awaited, so the constructor does not
            // wait for it.
            Task.Run(async () => await DisplayAlert(string.Empty, ex.Message, "OK"));
            }
        }
        /// <summary>
        /// Shows an already built source at 80% of screen height, with no title and no width set; a
        /// null source leaves the image empty.
        /// </summary>
        public ImagePopUp(ImageSource src):this()
        {
            try
            {
                var height = App.ScreenHeight * 0.8;
                PopUpImageHolder.HeightRequest = height;
                if(src!=null)
                {
                    PopUpImageHolder.Source = src;
                }
            }
            catch(Exception ex)
            {
                "ImagePopUp".Log(ex);
            Task.Run(async () => await DisplayAlert(string.Empty, ex.Message, "OK"));
            }
        }
        async void Close(object sender, EventArgs args)
        {
            try
            {
                await PopupNavigation.PopAsync(true);
            }
            catch(Exception e)
            {
                "Close".Log(e);
            }

        }
        async void Handle_Clicked(object sender, System.EventArgs e)
        {
            try
            {
                // Disabling the button stops a second tap from popping again mid-animation; it is
                // re-enabled if the pop fails so the user can retry.
                closeButton.IsEnabled = false;
                await PopupNavigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                closeButton.IsEnabled = true;
                "Close".Log(ex);
            }
        }

        void Handle_ClickedNull(object sender, System.EventArgs e)
        {
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Clearing the source drops the page's reference to the image when the popup closes.
            PopUpImageHolder.Source = null;
        }
    }
}
