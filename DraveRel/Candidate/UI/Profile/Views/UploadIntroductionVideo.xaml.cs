/*
 * Lets a candidate record or pick an intro video, upload it, and watch either that video or a
 * localized example clip. The constructor wires the buttons and a tap on the preview image, and
 * OnAppearing loads a preview from FindVideoUrl. CreateVideo and ChooseVideo both fill
 * IntroducionVideo and then call UploadVideo. A successful upload saves the returned URL under
 * "VideoUrl", sets "VideoUploadedFlag", and reloads the preview. Android plays videos in a
 * VideoPopUp guarded by the shared "isShowingVideo" config flag, while iOS plays inline in
 * customVideoView.
 */
namespace DraveRel.Candidate.UI.Profile.Views
{
    using System;
    using System.Threading.Tasks;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Plugin.Media;
    using Plugin.Media.Abstractions;
    using DraveRel.Candidate.UI.Profile.ViewModels;
    using DraveRel.Candidate.Models;
    using System.Collections.Generic;
    using DraveRel.Candidate.ServiceModels;
    using DraveRel.Helpers;
    using Plugin.Permissions;
    using Plugin.Permissions.Abstractions;
    using DraveRel.Utilities;
    using global::Core.Exceptions;
    using Rg.Plugins.Popup.Extensions;
    using DraveRel.Core;
    using System.Net;
    using FFImageLoading;
    using Rg.Plugins.Popup.Pages;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadIntroductionVideo : global::Core.Base.BaseView
    {
        /// <summary>
        /// View model whose Upload sends the built DocumentRequest and returns the server's
        /// document list.
        /// </summary>
        UploadIntroductionVideoVM vm;
        /// <summary>
        /// The file most recently captured by CreateVideo or picked by ChooseVideo. UploadVideo
        /// reads it, and ShowPopVideo prefers its local Path over the remote URL.
        /// </summary>
        Plugin.Media.Abstractions.MediaFile IntroducionVideo;
        /// <summary>
        /// Reused across uploads: UploadVideo replaces its document, the page attributes and the
        /// content on every call, so a retry starts from a fresh payload.
        /// </summary>
        DocumentRequest documentRequest;
        DocumentPage docpage;

        private string candidateId;

        /// <summary>
        /// Documents returned by the last upload. UploadVideo scans them for a non-empty
        /// documentUrl.
        /// </summary>
        List<DraveRel.Candidate.ServiceModels.Document> uploadedVideoUrlResponse;

        /// <summary>
        /// True while an upload is in flight. OnBackButtonPressed reads it to consume the hardware
        /// back press. It is cleared when a URL arrives or by DisableProgressBar in UploadVideo's
        /// catch paths.
        /// </summary>
        bool uploading;

        /// <summary>
        /// Set once the user leaves through GoBack or the back button. ShowPopVideo and
        /// PlayVideoiOS then ignore taps, so nothing starts playing on a page that is closing.
        /// </summary>
        bool closewindow;

        /// <summary>
        /// While true, ChooseOption ignores the upload button, so the capture sheet cannot open
        /// during the start of an example playback.
        /// </summary>
        bool isExampleVideoPlaying;

        /// <summary>
        /// Single popup instance reused for every Android playback. On Android, leaving the page
        /// sets it to null, and both popup methods skip the push when it is null.
        /// </summary>
        VideoPopUp popupPage;

        public UploadIntroductionVideo()
        {
            candidateId = "11";
            uploadedVideoUrlResponse = new List<DraveRel.Candidate.ServiceModels.Document>();
            InitializeComponent();

            // The stored candidate id replaces the initial value and is used for the captured file
            // name in CreateVideo.
            candidateId = Settings.getSettings("candidateId");
            this.documentRequest = new DocumentRequest();
            this.docpage = new DocumentPage();

            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = vm = new UploadIntroductionVideoVM();
            popupPage = new VideoPopUp();

            cand_profile_UploadVideo_Btn.Clicked += async (sender, e) => await ChooseOption();
            cand_profile_ExampleVideo_Btn.Clicked += async (sender, e) => await ExampleVideo();
            cand_profile_VideoUploaded_Btn.Clicked += async (sender, e) => await PlayVideo();

            // The stored flag picks the button label. When a video was already uploaded, the
            // button reads as "edit" and the button that plays the uploaded video is shown.
            if (Settings.getSettings("VideoUploadedFlag").Equals("true")) {
                cand_profile_UploadVideo_Btn.Text = Localize.GetString("res_cand_profile_EditVideoIntro");
                cand_profile_VideoUploaded_Btn.IsVisible = true;

            } else {
                cand_profile_UploadVideo_Btn.Text = Localize.GetString("res_cand_profile_createvideo");
                switch(UriFactory.languageId){
                    case (int) Lang.english:
                    {
                        break;
                    }
                    case (int) Lang.german:
                    {
                        break;
                    }
                    case (int) Lang.french:
                    {
                        break;
                    }
                    case (int) Lang.italian:
                    {
                        break;
                    }
                }


            }

            LeftBarButton.Clicked += async (sender, e) => await GoBack();

            // Android plays the preview in a popup and iOS plays it inline. The CommandParameter
            // is computed once here, but ShowPopVideo does not read it and recomputes the path on
            // each tap.
            if (Device.RuntimePlatform == "Android") {
                var tgr = new TapGestureRecognizer();
                tgr.CommandParameter = FindVideoUrl();
                tgr.Tapped += async (sender, e) => await ShowPopVideo(sender, e);
                playVideoImage.GestureRecognizers.Add(tgr);

            } else {
                var tgr1 = new TapGestureRecognizer();
                tgr1.CommandParameter = FindVideoUrl();
                tgr1.Tapped += (sender, e) => PlayVideoiOS(sender, e);
                playVideoImage.GestureRecognizers.Add(tgr1);
            }


        }

        /// <summary>
        /// Resets per-visit state, then loads a preview frame of either the uploaded video or the
        /// example clip.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Within this page the popup guard is reset to "false" only here, so each visit starts
            // able to open one popup.
            Utilities.Configuration.UpdateConfigValue("isShowingVideo", "false");

            // Disables the master-detail swipe gesture while this page is shown. OnDisappearing
            // turns it back on.
            App.mdpage.IsGestureEnabled = false;

            playVideoImage.IsEnabled = true;

            isExampleVideoPlaying = false;

            try {

                // The indicator stays visible until the platform view reports that preparation has
                // finished through ActionsOnVideoPrepareCompletion.
                VideoViewIndicator.IsRunning = true;
                VideoViewIndicator.IsVisible = true;

                // Throws NotConectedToAnyNetworkException when offline. The catch below then hides
                // the indicator and leaves the preview unloaded.
                global::Core.Common.CheckInternetIsAvailable();

                // Each platform uses its own control and hides the other. The completion callback
                // is registered before ShowImageFromVideo is called, so the indicator can be
                // hidden when the preview is ready.
                if (Device.RuntimePlatform == "Android") {
                    customVideoImageView.RegisterActionHideIndicator((obj) => {
                        ActionsOnVideoPrepareCompletion();
                    });
                    customVideoView.IsVisible = false;
                    customVideoImageView.IsVisible = true;
                    customVideoImageView.FileSource = FindVideoUrl();
                    customVideoImageView.ShowImageFromVideo();


                } else {

                    customVideoView.RegisterActionHideIndicatoriOS((obj) => {
                        ActionsOnVideoPrepareCompletion();
                    });
                    customVideoImageView.IsVisible = false;
                    customVideoView.IsVisible = true;
                    customVideoView.FileSource = FindVideoUrl();
                    customVideoView.ShowImageFromVideo();


                }
            } catch (global::Core.Exceptions.NotConectedToAnyNetworkException) {

                VideoViewIndicator.IsRunning = false;
                VideoViewIndicator.IsVisible = false;


                return;

            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            App.mdpage.IsGestureEnabled = true;
        }

        /// <summary>
        /// Leaves the page from the custom back button. Controls stay disabled during navigation so
        /// a second tap cannot start another action.
        /// </summary>
        public async Task GoBack()
        {
            DisableControls();

            closewindow = true;
            // iOS stops any inline playback. Android drops the popup reference, so later popup
            // requests find it null and do nothing.
            if (Device.RuntimePlatform == "iOS") {

                customVideoView.StopExampleVideo();
            } else {
                popupPage = null;
            }

            await NavigateBackToPreviousPage();

            EnableControls();


        }

        /// <summary>
        /// iOS tap handler for the preview image. It plays whatever FileSource customVideoView
        /// currently holds, unless the page is already closing.
        /// </summary>
        public void PlayVideoiOS(object sender, System.EventArgs args)
        {

            try {
                if (!closewindow) {

                    global::Core.Common.CheckInternetIsAvailable();

                    customVideoView.PlayExampleVideo();


                }

            } catch (global::Core.Exceptions.NotConectedToAnyNetworkException ex) {
                HandleExceptionAlert(ex, false, ErrorInducedIn.None, "", "PlayVideoiOS");
                return;
            }


        }

        /// <summary>
        /// Records a new video with the camera and uploads it. Camera permission is checked first
        /// and requested only if it is not already granted.
        /// </summary>
        public async Task CreateVideo()
        {
            try {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Plugin.Permissions.Abstractions.Permission.Camera);
                if (status != PermissionStatus.Granted) {
                    var results =
                   await CrossPermissions.Current.RequestPermissionsAsync(Plugin.Permissions.Abstractions.Permission.Camera);
                    // The request result replaces the status only when it contains a Camera entry.
                    // Otherwise the earlier status is kept.
                    if (results.ContainsKey(Plugin.Permissions.Abstractions.Permission.Camera)) {
                        status = results[Plugin.Permissions.Abstractions.Permission.Camera];
                    }

                }

                // Restricted and Denied show an alert. Any other status that is not Granted simply
                // ends the method with no message.
                if (status == PermissionStatus.Restricted || status == PermissionStatus.Denied) {
                    await DisplayAlert(string.Empty, Localize.GetString("res_cand_nocamPermissionMessage"), Localize.GetString("res_cand_ok"));
                }

                if (status == PermissionStatus.Granted) {
                    if (!Plugin.Media.CrossMedia.Current.IsCameraAvailable ||!Plugin.Media.CrossMedia.Current.IsTakeVideoSupported) {
                        await DisplayAlert(string.Empty, Localize.GetString("res_cand_nocam1"), Localize.GetString("res_cand_ok"));
                        return;
                    }

                    
                    // Low quality is the fallback for platforms other than Android and iOS.
                    // Android also gets Low and iOS gets Medium.
                    VideoQuality quality = VideoQuality.Low;

                    if (Device.RuntimePlatform == "Android")
                        quality = VideoQuality.Low;
                    else if (Device.RuntimePlatform == "iOS")
                        quality = VideoQuality.Medium;

                    // Uses the front camera and names the file after the candidate, for example
                    // "42_video.mp4" for candidate id 42. The desired length of 30 seconds is
                    // passed to the capture UI.
                    IntroducionVideo = await CrossMedia.Current.TakeVideoAsync(new Plugin.Media.Abstractions.StoreVideoOptions {
                        DefaultCamera = CameraDevice.Front,
                        Directory = "sample",
                        Name = candidateId + "_video.mp4",
                        DesiredLength = TimeSpan.FromSeconds(30),
                        Quality = quality

                    });

                    var startTime = DateTime.Now;
                    // A null result means no video came back, for example when the user cancels
                    // the camera. Controls are re-enabled and nothing is uploaded.
                    if (IntroducionVideo == null) {
                        EnableControls();
                        LeftBarButton.IsEnabled = true;
                        return;
                    }

                    ShowActivityIndicator();
                    DisableControls();
                    LeftBarButton.IsEnabled = false;
                    // UploadVideo returns the server URL on success, and null or "" on failure.
                    // The IsNullOrEmpty check below treats both as failure.
                    string videoUrl = await UploadVideo();

                    if (!string.IsNullOrEmpty(videoUrl)) {

                        // Persisting the URL and the flag makes FindVideoUrl return the uploaded
                        // video from now on, here and on later visits.
                        Settings.applySettings("VideoUrl", videoUrl);
                        Settings.applySettings("VideoUploadedFlag", "true");
                        HideActivityIndicator();
                        EnableControls();
                        LeftBarButton.IsEnabled = true;

                        cand_profile_UploadVideo_Btn.Text = Localize.GetString("res_cand_profile_EditVideoIntro");

                        VideoViewIndicator.IsRunning = true;
                        VideoViewIndicator.IsVisible = true;

                        if (Device.RuntimePlatform == "Android") {
                            customVideoImageView.FileSource = FindVideoUrl();
                            customVideoImageView.ShowImageFromVideo();

                        } else {

                            customVideoView.FileSource = FindVideoUrl();
                            customVideoView.ShowImageFromVideo();


                        }




                    } else {
                        HideActivityIndicator();
                        EnableControls();
                        LeftBarButton.IsEnabled = true;
                    }


                    HideActivityIndicator();
                    global::Core.Common.LogTimeTakenEndToEnd("Upload create video", startTime);
                }
            } catch (global::Core.Exceptions.InvalidVideoSizeException ex) {
                await HandleExceptionAlert(ex, false, ErrorInducedIn.ProfileImagePage, Localize.GetString("res_can_video_errormessage_heading", string.Empty), "CreateVideo");

                HideActivityIndicator();
                EnableControls();
                LeftBarButton.IsEnabled = true;
                return;

            } catch (WebException ex) {
                await HandleExceptionAlert(ex, false, ErrorInducedIn.ProfileImagePage, Localize.GetString("res_can_video_errormessage_heading", string.Empty), "CreateVideo");
                return;


            } catch (TaskCanceledException ex) {
                await HandleExceptionAlert(ex, false, ErrorInducedIn.ProfileImagePage, Localize.GetString("res_can_video_errormessage_heading", string.Empty), "CreateVideo");
                return;

            } catch (Exception ex) {
                Logger.Log("Uploadvideo CreateVideo", ex, AppLogLevel.Fatal);
                HideActivityIndicator();
                return;
            }


        }

        /// <summary>
        /// Plays the example clip for the current language. Android opens it in the popup and iOS
        /// plays it inline.
        /// </summary>
        public async Task ExampleVideo()
        {
            try {
                isExampleVideoPlaying = true;

                global::Core.Common.CheckInternetIsAvailable();

                string examplevideoLocalizedUrl = "";

                examplevideoLocalizedUrl = FindExampleVideoUrl();

                if (Device.RuntimePlatform == "Android") {

                    // On Android, isExampleVideoPlaying stays true for 500 ms, which blocks
                    // ChooseOption during the start of the popup.
                    await Task.Delay(500);

                    isExampleVideoPlaying = false;
                    ShowPopVideoFromButtonEvent(examplevideoLocalizedUrl);


                } else {
                    // Setting FileSource on iOS replaces the preview source with the example clip
                    // before playback starts.
                    customVideoView.FileSource = examplevideoLocalizedUrl;
                    customVideoView.PlayExampleVideo();
                    isExampleVideoPlaying = false;

                }


            } catch (global::Core.Exceptions.NotConectedToAnyNetworkException ex) {
                isExampleVideoPlaying = false;
                await HandleExceptionAlert(ex, false, ErrorInducedIn.None, "", "ExampleVideo");
                return;


            }

        }

        /// <summary>
        /// Plays the uploaded video whose URL was saved under "VideoUrl".
        /// </summary>
        public async Task PlayVideo()
        {
            try {

                global::Core.Common.CheckInternetIsAvailable();
                if (Device.RuntimePlatform == "Android") {

                    var videopath = Settings.getSettings("VideoUrl");

                    // The popup is only opened when a saved URL exists. The call is not awaited.
                    if (videopath != null) {

                        ShowPopVideoFromButtonEvent(videopath);
                        playVideoImage.IsEnabled = true;
                    }

                    await Task.Delay(10000);

                } else {
                    customVideoView.FileSource = Settings.getSettings("VideoUrl");
                    customVideoView.PlayExampleVideo();
                    // On iOS the three video buttons stay disabled until the view reports that
                    // playback is complete. The callback then calls EnableButtons to turn them
                    // back on.
                    cand_profile_VideoUploaded_Btn.IsEnabled = false;
                    cand_profile_UploadVideo_Btn.IsEnabled = false;
                    cand_profile_ExampleVideo_Btn.IsEnabled = false;

                    customVideoView.RegisterActionPlaybackComplete((obj) => {
                        EnableButtons();
                    });
                }


            } catch (global::Core.Exceptions.NotConectedToAnyNetworkException ex) {
                await HandleExceptionAlert(ex, false, ErrorInducedIn.None, "", "PlayVideo");
                return;

            }

        }


        void EnableButtons()
        {
            cand_profile_VideoUploaded_Btn.IsEnabled = true;
            cand_profile_UploadVideo_Btn.IsEnabled = true;
            cand_profile_ExampleVideo_Btn.IsEnabled = true;
        }

        /// <summary>
        /// Uploads IntroducionVideo as a profile-video document and returns its URL. It returns
        /// null when there is no file or no returned document has a URL, and "" after a handled
        /// failure.
        /// </summary>
        async Task<string> UploadVideo()
        {
            if (IntroducionVideo == null)
                return null;


            try {

                // Shows the progress bar and status row. Setting uploading here makes the hardware
                // back press do nothing until the upload settles.
                cand_dash_videoprogressBar.IsVisible = stl_updatingStatus.IsVisible = true;
                uploading = true;
                string uploadedVideoUrl = null;


                cand_uploadvideo_status.Text = Localize.GetString("res_cand_uploadingprofvideo");
                // The bar moves to 50% over 250 ms before sending, and to 100% once a URL is
                // found.
                await cand_dash_videoprogressBar.ProgressTo(0.50, 250, Easing.Linear);
                // Builds a fresh document for each call: type ProfileVideo, media type Video, and
                // one page with an ".mp4" extension attribute and the file's bytes as content.
                this.documentRequest.document = new DraveRel.Candidate.Models.Document();
                this.documentRequest.document.documentType = DocumentType.ProfileVideo.ToString();
                this.documentRequest.document.mediaType = MediaType.Video.ToString();
                this.docpage.documentPageAttributesList = new Dictionary<string, string>();
                this.docpage.documentPageAttributesList.Add("extension", ".mp4");
                IntroducionVideo.ToString();
                // The whole video is loaded into memory as a byte array, so the payload grows with
                // the file size.
                this.docpage.content = ConvertVideoToByteArray(IntroducionVideo);
                this.documentRequest.document.documentPages = new List<DocumentPage>();
                this.documentRequest.document.documentPages.Add(this.docpage);

                uploadedVideoUrlResponse = await vm.Upload(this.documentRequest);
                if (uploadedVideoUrlResponse != null) {
                    // Every document with a non-empty URL overwrites uploadedVideoUrl, so the last
                    // one wins. For example, with [empty, "a", "b"] the method returns "b" and
                    // updates the success UI twice.
                    foreach (var document in uploadedVideoUrlResponse) {
                        if (!string.IsNullOrEmpty(document.documentUrl)) {
                            uploadedVideoUrl = document.documentUrl;
                            await cand_dash_videoprogressBar.ProgressTo(1, 250, Easing.Linear);
                            cand_playVideoUploadImage.Source = "check.svg";
                            cand_playVideoUploadImage.Color = Color.FromHex("2cd484");
                            cand_playVideoUploadImage.BackgroundColor = Color.Transparent;
                            cand_profile_VideoUploaded_Btn.IsVisible = true;
                            cand_uploadvideo_status.Text = Localize.GetString("res_cand_uploadprofvideo_success");
                            uploading = false;
                        }
                    }


                }

                return uploadedVideoUrl;
            } catch (ServerTimeOutException) {
                DisableProgressBar();
                await DisplayAlert(string.Empty, Localize.GetString("res_cand_videoSizeLargeMessage"), Localize.GetString("res_cand_ok"));
                return "";

            } catch (WebRequestFailedException) {
                DisableProgressBar();
                await DisplayAlert(string.Empty, Localize.GetString("res_can_noactiveNetwork_exception"), Localize.GetString("res_cand_ok"));
                return "";
            } catch (Exception ex) {
                DisableProgressBar();

                // HandleExceptionAlert returning true retries by calling this method again with
                // the same file, and the retry's result is returned. Otherwise the page navigates
                // back and "" is returned.
                if (await HandleExceptionAlert(ex, true, ErrorInducedIn.None, "", "UploadVideo"))
                    return await UploadVideo();

                else
                    await NavigateBackToPreviousPage();

                return "";

            }

        }

        /// <summary>
        /// Copies the media file's stream into a MemoryStream and returns its contents. The array
        /// length equals the stream's length from its current position.
        /// </summary>
        public byte[] ConvertVideoToByteArray(Plugin.Media.Abstractions.MediaFile file)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream()) {
                file.GetStream().CopyTo(ms);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Picks an existing video from the gallery and uploads it through the same UploadVideo
        /// path as CreateVideo.
        /// </summary>
        async Task ChooseVideo()
        {

            // The media plugin is initialized before picking, and outside the try block, so an
            // exception here is not caught by the handlers below.
            await CrossMedia.Current.Initialize();

            try {
                // A null result means nothing was picked. The method then falls through to
                // re-enable the controls.
                IntroducionVideo = await CrossMedia.Current.PickVideoAsync();
                var startTime = DateTime.Now;
                if (IntroducionVideo != null) {
                    ShowActivityIndicator();
                    DisableControls();
                    LeftBarButton.IsEnabled = false;
                    var videoUrl = await UploadVideo();

                    if (!string.IsNullOrEmpty(videoUrl)) {
                        Settings.applySettings("VideoUrl", videoUrl);
                        Settings.applySettings("VideoUploadedFlag", "true");

                        HideActivityIndicator();
                        EnableControls();
                        LeftBarButton.IsEnabled = true;

                        VideoViewIndicator.IsRunning = true;
                        VideoViewIndicator.IsVisible = true;


                        if (Device.RuntimePlatform == "Android") {
                            customVideoImageView.FileSource = FindVideoUrl();
                            customVideoImageView.ShowImageFromVideo();

                        } else {
                            customVideoView.FileSource = FindVideoUrl();
                            customVideoView.ShowImageFromVideo();


                        }

                        // The upload button switches to the "edit" label only after a successful
                        // upload.
                        cand_profile_UploadVideo_Btn.Text = Localize.GetString("res_cand_profile_EditVideoIntro");


                    } else {
                        HideActivityIndicator();
                        EnableControls();
                        LeftBarButton.IsEnabled = true;
                    }



                    // The timing log is written whether or not the upload succeeded, as long as a
                    // file was picked.
                    global::Core.Common.LogTimeTakenEndToEnd("Upload choose video", startTime);
                    return;
                }
                HideActivityIndicator();
                EnableControls();
                LeftBarButton.IsEnabled = true;
            } catch (global::Core.Exceptions.InvalidVideoSizeException ex) {
                await HandleExceptionAlert(ex, false, ErrorInducedIn.ProfileImagePage, Localize.GetString("res_can_video_errormessage_heading", string.Empty), "ChooseVideo");

                HideActivityIndicator();
                EnableControls();
                LeftBarButton.IsEnabled = true;
                return;

            } catch (WebException ex) {
                await HandleExceptionAlert(ex, false, ErrorInducedIn.ProfileImagePage, Localize.GetString("res_can_video_errormessage_heading", string.Empty), "ChooseVideo");
                return;


            } catch (TaskCanceledException ex) {
                await HandleExceptionAlert(ex, false, ErrorInducedIn.ProfileImagePage, Localize.GetString("res_can_video_errormessage_heading", string.Empty), "ChooseVideo");
                return;

            } catch (Exception ex) {
                Logger.Log("Uploadvideo CreateVideo", ex, AppLogLevel.Fatal);
                HideActivityIndicator();
                return;
            }
        }

        /// <summary>
        /// Handler for the upload button. It shows an action sheet and dispatches to CreateVideo or
        /// ChooseVideo.
        /// </summary>
        async Task ChooseOption()
        {
            if (!isExampleVideoPlaying) {
                string takeVideo = Localize.GetString("res_cand_profilevideo_takeBtn");
                string chooseFromGallery = Localize.GetString("res_cand_profilevideo_chooseBtn");

                // The sheet returns the label of the tapped option. Cancel or dismissal gives a
                // value equal to neither option label, so nothing runs.
                var source = await DisplayActionSheet(null, Localize.GetString("res_cand_profilephoto_cancelBtn"), null, takeVideo, chooseFromGallery);

                if (source != null) {
                    if (source.Equals(takeVideo)) {
                        await CreateVideo();
                    } else if (source.Equals(chooseFromGallery)) {
                        await ChooseVideo();
                    }
                }
            }
        }


        /// <summary>
        /// Opens the Android popup for the given path, but only when no popup is already marked as
        /// showing.
        /// </summary>
        async Task ShowPopVideoFromButtonEvent(string videopath)
        {


            if (Utilities.Configuration.GetConfigValue("isShowingVideo").Equals("false")) {

                // The flag is set before the push, so a second call made while the push is still
                // running sees "true" and returns.
                Utilities.Configuration.UpdateConfigValue("isShowingVideo", "true");

                if (popupPage != null) {
                    popupPage.Url = videopath;

                    // The popup starts hidden; the popup page itself is expected to show it.
                    popupPage.IsVisible = false;


                    await Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Navigation, popupPage, true);

                }
            }


        }

        /// <summary>
        /// Android tap handler for the preview image. It opens the popup on the local file, if one
        /// was captured or picked in this session, and otherwise on FindVideoUrl.
        /// </summary>
        async Task ShowPopVideo(object sender, System.EventArgs args)
        {


            try {
                if (!closewindow) {

                    global::Core.Common.CheckInternetIsAvailable();

                    if (Utilities.Configuration.GetConfigValue("isShowingVideo").Equals("false")) {

                        Utilities.Configuration.UpdateConfigValue("isShowingVideo", "true");

                        // The preview image is disabled while the popup is being pushed and
                        // enabled again afterwards.
                        playVideoImage.IsEnabled = false;

                        string videopath = "";
                        if (IntroducionVideo != null) {
                            videopath = IntroducionVideo.Path;
                        } else {
                            videopath = FindVideoUrl();
                        }

                        if (popupPage != null) {
                            popupPage.IsVisible = false;
                            popupPage.Url = videopath;
                            // IsExcecutingNavigation brackets the push, so the base view can tell
                            // that a navigation is in progress.
                            IsExcecutingNavigation = true;
                            await Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Navigation, popupPage, true);
                            IsExcecutingNavigation = false;
                        }


                        playVideoImage.IsEnabled = true;

                    }

                }

            } catch (global::Core.Exceptions.NotConectedToAnyNetworkException ex) {
                await HandleExceptionAlert(ex, false, ErrorInducedIn.None, "", "ShowPopVideo");
                return;

            }
        }


        /// <summary>
        /// Maps UriFactory.languageId to one of four localized example clips. Any unlisted language
        /// gets the English clip, the same as the english case.
        /// </summary>
        public string FindExampleVideoUrl()
        {
            int langId = UriFactory.languageId;
            string examplevideoLocalizedUrl = "";

            switch (langId) {
                case (int) Lang.english:
                    examplevideoLocalizedUrl = "https://media.example/blobstorage/Intro_EN.mp4";
                    break;
                case (int) Lang.german:
                    examplevideoLocalizedUrl = "https://media.example/blobstorage/Intro_DE.mp4";
                    break;
                case (int) Lang.french:
                    examplevideoLocalizedUrl = "https://media.example/blobstorage/Intro_FR.mp4";
                    break;
                case (int) Lang.italian:
                    examplevideoLocalizedUrl = "https://media.example/blobstorage/Intro_IT.mp4";
                    break;
                default:
                    examplevideoLocalizedUrl = "https://media.example/blobstorage/Intro_EN.mp4";
                    break;
            }

            return examplevideoLocalizedUrl;


        }

        /// <summary>
        /// Returns the saved upload URL once "VideoUploadedFlag" is "true", and otherwise the
        /// localized example clip. This is the source used for every preview load.
        /// </summary>
        public string FindVideoUrl()
        {
            if (Settings.getSettings("VideoUploadedFlag").Equals("true")) {
                return Settings.getSettings("VideoUrl");

            } else {

                int langId = UriFactory.languageId;

                return FindExampleVideoUrl();



            }
        }

        /// <summary>
        /// Callback target for both platform views. It disables and hides the preview loading
        /// indicator once the video is ready.
        /// </summary>
        public void ActionsOnVideoPrepareCompletion()
        {
            VideoViewIndicator.IsEnabled = false;
            VideoViewIndicator.IsRunning = false;
            VideoViewIndicator.IsVisible = false;
        }

        public void ShowActivityIndicator()
        {
            accInd.IsEnabled = true;
            accInd.IsVisible = true;
            accInd.IsRunning = true;
        }

        public void HideActivityIndicator()
        {
            accInd.IsRunning = false;
            accInd.IsEnabled = false;
            accInd.IsVisible = false;
        }

        /// <summary>
        /// Hides the upload status row and clears uploading, so the back button works again after a
        /// failure.
        /// </summary>
        public void DisableProgressBar()
        {
            stl_updatingStatus.IsVisible = false;
            uploading = false;
        }

        /// <summary>
        /// Enables the three video buttons and the back button. DisableControls is its exact
        /// inverse.
        /// </summary>
        public void EnableControls()
        {
            cand_profile_ExampleVideo_Btn.IsEnabled = true;
            cand_profile_UploadVideo_Btn.IsEnabled = true;
            LeftBarButton.IsEnabled = true;
            cand_profile_VideoUploaded_Btn.IsEnabled = true;
            cand_profile_VideoUploaded_Btn.IsEnabled = true;

        }

        public void DisableControls()
        {
            cand_profile_ExampleVideo_Btn.IsEnabled = false;
            cand_profile_UploadVideo_Btn.IsEnabled = false;
            LeftBarButton.IsEnabled = false;
            cand_profile_VideoUploaded_Btn.IsEnabled = false;
            cand_profile_VideoUploaded_Btn.IsEnabled = false;

        }

        /// <summary>
        /// Disables only the back button and the example-video button.
        /// </summary>
        public void DisableExampleVideoButton()
        {
            LeftBarButton.IsEnabled = false;
            cand_profile_ExampleVideo_Btn.IsEnabled = false;
            cand_profile_ExampleVideo_Btn.IsEnabled = false;
        }

        /// <summary>
        /// While an upload runs, returning true consumes the hardware back press and the page
        /// stays. Otherwise it does the same cleanup as GoBack, then lets the base class handle the
        /// press.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (uploading) {
                return true;
            } else {

                DisableControls();

                closewindow = true;

                if (Device.RuntimePlatform == "iOS") {
                    customVideoView.StopExampleVideo();
                } else {
                    popupPage = null;
                }

                EnableControls();

                return base.OnBackButtonPressed();
            }
        }




    }
}
