namespace DraveRel.UI.Chat.Views
{
    using System;
    using System.IO;

    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Xamarin.Essentials;

    using global::Core.Base;

    using DraveRel.Core;
    using DraveRel.Core.DependencyServices;
    using DraveRel.DependencyServiceInterfaces;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatPhotoPreview : BaseView
    {
        #region Private fields

        byte[] _imageByteArray;

        #endregion

        #region Constructor

        public ChatPhotoPreview(byte[] imageByteArray)
        {
            this.InitializeComponent();

            _imageByteArray = imageByteArray;

            if(DeviceInfo.Platform == DevicePlatform.Android)
            {
                // On Android the top row collapses to zero height and the bottom row shrinks from
                // 50 to 25.
                this.grd_MainContent.RowDefinitions[0].Height = 0;
                this.grd_MainContent.RowDefinitions[3].Height = 25;
            }

            //To hide navigation bar
            NavigationPage.SetHasNavigationBar(this, false);

            // The stream factory opens a fresh MemoryStream over the same array each time the
            // image loads, so the array must not be changed while the page is shown.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                //To display the image
                PreviewCachedImage.Source = ImageSource.FromStream(() => new MemoryStream(imageByteArray));
            });
        }

        #endregion

        #region Events handler

        /// <summary>
        /// Goes the back tapped.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private async void GoBackTapped(object sender, EventArgs e)
        {
            await NavigateBackToPreviousPage();
        }

        /// <summary>
        /// Invokes when user taps on save image.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event.</param>
        void SaveImage_Clicked(object sender, System.EventArgs e)
        {
            try
            {
                // The file name is built from the current date and time, so two saves in different
                // seconds get different names; the fixed digits-only format keeps separators out of
                // the name whatever the device culture.
                DependencyService.Get<IsaveToDisk>().SaveImageToDisk("ChatImage" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".png", _imageByteArray);
                DependencyService.Get<IMessageToast>().ShortAlert(Localize.GetString("res_cand_chat_save_image_Toast"));
            }
            catch (Exception e1)
            {
                // Failures are only logged, so no notice is shown.
                Logger.Log("Profile", e1, DraveRel.Utilities.AppLogLevel.Error, DraveRel.Utilities.ErrorInducedIn.GraphicUserInterface, false);
            }
        }

        #endregion
    }
}
