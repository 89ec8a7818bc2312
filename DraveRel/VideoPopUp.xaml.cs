/*
 * Plays a video from a URL inside a popup. When the page appears, the player is given the URL, a
 * loading spinner is shown, and playback starts. The player's registered callback later reports
 * the video's width and height; the popup then hides the spinner and resizes the player to keep
 * that aspect ratio. Each way of closing stops the player first. Disappearing resets the
 * "isShowingVideo" configuration value.
 */
using System;
using System.Threading.Tasks;
using DraveRel.Utilities;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel
{
	public partial class VideoPopUp
	{
		public string videoUrl;

		public float WidthMultiplier;

		public float HeightMultiplier;

		public float ScreenWidth = (float)App.ScreenWidth;

		public float ScreenHeight = (float)App.ScreenHeight;

		public float FinalVideoWidth;

		public float FinalVideoHeight;

		private Candidate.UI.Profile.Views.UploadIntroductionVideo uploadVideoInstance;

		private string url;
        public VideoPopUp ()
        {
			InitializeComponent();
            // The player invokes this callback with the video's width and height once it has
            // prepared the video.
            this.PopUpVideoHolder.RegisterActionHideIndicator((o,p) => 
            {
                this.ActionsOnVideoPrepareCompletionForDroid(o,p);
			});
        }

        public string Url
        {
            get
            {
                return url;
            }
            set
            {
                url = value;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Url must be set before the page appears, because it is only read here.
            this.videoUrl = this.Url;
            try
            {
                // If assigning the source throws, the error is logged and shown in an alert, but
                // loading and playback still go ahead.
                this.PopUpVideoHolder.FileSource = this.Url;
            }
            catch (Exception ex)
            {
                Core.Logger.Log("Ignored Exception", ex, AppLogLevel.Error);
                Task.Run(async () => {
                    await DisplayAlert(string.Empty, ex.Message, "Ok");
                });
            }
            // The spinner stays visible until the prepare callback hides it.
            Loading.IsVisible = true;
            Loading.IsRunning = true;
            VideoPopUpTitle.Text = Localize.GetString("res_cand_profile_videointroduction_loadinglabel");
            PopUpVideoHolder.PlayExampleVideo();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Configuration.UpdateConfigValue("isShowingVideo", "false");
        }

        async void Close(System.Object sender, EventArgs args)
        {
            // Stopping before popping keeps playback from continuing after the popup is gone.
            PopUpVideoHolder.Stop();
            await PopupNavigation.PopAsync();
        }

		async void Handle_Clicked(System.Object sender, EventArgs e)
		{
            PopUpVideoHolder.Stop();
			await PopupNavigation.PopAsync();
        }

        void Handle_ClickedNull(System.Object sender, EventArgs e)
		{

		}

		public void ActionsOnVideoPrepareCompletionForDroid(int width,int height)
		{
            this.IsVisible = true;
            Loading.IsRunning = false;
            Loading.IsVisible = false;
            PopUpVideoHolder.IsVisible = true;
            VideoPopUpTitle.Text = "";
            CalculateVideoDimensions(width, height);
        }

		/// <summary>
		/// Landscape video keeps the player's current Width and derives the height from it, so
		/// 1920x1080 at width 300 gives 300 * 1080 / 1920 = 168.75. Portrait or square video keeps
		/// the current Height and derives the width instead.
		/// </summary>
		public void CalculateVideoDimensions(float videoWidth ,float videoHeight)
		{
            if (videoWidth > videoHeight)
            {
				PopUpVideoHolder.HeightRequest = ( PopUpVideoHolder.Width  * videoHeight ) / videoWidth;
				PopUpVideoHolder.WidthRequest = PopUpVideoHolder.Width ; 
            }
			else{
				PopUpVideoHolder.WidthRequest = (PopUpVideoHolder.Height * videoWidth) / videoHeight;
				PopUpVideoHolder.HeightRequest = PopUpVideoHolder.Height;

			}
		}

		protected override bool OnBackButtonPressed()
		{
			// Stop the custom video player's media, before the page is popped
			PopUpVideoHolder.Stop();
			return base.OnBackButtonPressed();
		}

	}
}
