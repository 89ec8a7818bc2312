/*
 * Shows the candidate's profile dashboard: a collapsing header with a profile photo inside a
 * completion ring, list rows that open the profile section pages, and a flow that takes or picks a
 * photo, crops it, compresses it and uploads it. The page reads its data from
 * CandidateProfilePageVM, rebuilds the photo control whenever that data may have changed, and
 * resizes and fades the header as the scroll view moves. A new photo goes into _profileImage
 * first; SubmitImage then reads it, reports progress on the page, hands the request to the view
 * model and the server, and finally disposes it. The _uploading flag carries upload state across
 * page visits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Core.Base;
using FFImageLoading;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.UI.DashBoard.ViewModels;
using DraveRel.Candidate.UI.Profile.Views;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Helpers;
using DraveRel.UI.CandidateSettings.Views;
using DraveRel.UI.Profile.Views;
using DraveRel.Utilities;
using Microsoft.AppCenter.Crashes;
using Plugin.Media.Abstractions;
using Syncfusion.SfRating.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DependencyService = Xamarin.Forms.DependencyService;
using ICompressImage = DraveRel.Core.DependencyServices.ICompressImage;

namespace DraveRel.Candidate.UI.DashBoard.Views
{
    public partial class CandidateProfilePage : BaseView
    {
        /// <summary>
        /// Single view model, created in the constructor and used as the binding context; every
        /// other member reads profile data, progress and list contents from it.
        /// </summary>
        private readonly CandidateProfilePageVM _vm;
        /// <summary>
        /// Rebuilt on each upload in SubmitImage, so it holds only the latest profile photo
        /// request.
        /// </summary>
        private DocumentRequest _documentRequest;
        /// <summary>
        /// Set only while the video page is being pushed, so a second tap during navigation is
        /// ignored.
        /// </summary>
        private bool _executingTask;
        /// <summary>
        /// Full header height and full photo size, set in UiAdjustments; the scroll handler
        /// measures every shrink against them, and both stay 0 until UiAdjustments has run.
        /// </summary>
        private double _headerHeightMax, _imgHeightMax;
        /// <summary>
        /// The current ring and photo control, replaced each time SetProfileImageAndProgressRing
        /// runs.
        /// </summary>
        private ProgressProfileImage _profileCircleImage;
        /// <summary>
        /// Photo returned by the camera or gallery; SubmitImage needs it set, reads it when no
        /// cropped stream is given, and disposes it when the upload attempt ends.
        /// </summary>
        private Plugin.Media.Abstractions.MediaFile _profileImage;
        /// <summary>
        /// True from the start of an upload until it succeeds or fails; OnAppearing uses it to keep
        /// the upload banner visible when the user comes back mid-upload.
        /// </summary>
        private bool _uploading;

        public CandidateProfilePage()
        {
            // The XAML elements must exist before the layout code below touches them.
            InitializeComponent();
            BindingContext = _vm = new CandidateProfilePageVM();
            NavigationPage.SetHasNavigationBar(this, false);
            // Builds the ring from whatever the view model holds now, before any server data
            // arrives.
            SetProfileImageAndProgressRing();
            UiAdjustments();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // Refreshes cached data on every visit, because the pages opened from this one can
                // change it.
                _vm.GetLeavePlanDetails();
                // Hides a leftover upload banner only when no upload is still running.
                if (!_uploading)
                    UploadProgress.IsVisible = false;
                _vm.UpdateAdditionalInfoList();
                DataService.Instance().LoadCountryCodesFromCache(false);
                _vm.ConfigureUItextBasedOnData();
                // Rebuilds the photo and ring so a photo or completion value changed on another
                // page shows up.
                SetProfileImageAndProgressRing();
                // The server is called only when the view model has no profile data yet; later
                // visits rely on cached data.
                if (_vm.data == null)
                    try
                    {
                        await RefreshAndUpdateProfileData();
                        // Header sizes and the empty space filler are recalculated after the
                        // fetch, because the list length may have changed.
                        UiAdjustments();
                    }
                    catch (Exception ex)
                    {
                        // Clears the busy state so the page does not stay stuck loading after a
                        // failed fetch.
                        _vm.Loading = false;
                        await HandleExceptionAlert(ex);
                        Logger.Log("GetProfileDetailsFromCache", ex);
                    }
            }
            catch (Exception e)
            {
                Logger.Log("CandidateProfilePage OnAppearing", e, AppLogLevel.Error, ErrorInducedIn.PageLoad);
            }
        }

        /// <summary>
        /// Fetches fresh profile details and then redraws the photo and ring with the new
        /// completion value.
        /// </summary>
        private async Task RefreshAndUpdateProfileData()
        {
            await _vm.GetProfileDetailsFromServer();
            SetProfileImageAndProgressRing();
        }

        /// <summary>
        ///     Method to Set Ui Dimensions and Scroll View Logic
        /// </summary>
        private void UiAdjustments()
        {
            try
            {
                // Hooks the collapsing header behaviour to the scroll view.
                CanProfileScrollView.Scrolled += ParallaxScrollViewOnScrolled;
                // Header takes 30% of the screen and the photo 60% of the header; for example, a
                // screen height of 800 gives a 240 header and a 144 by 144 photo.
                _headerHeightMax = App.ScreenHeight * 0.3;
                _imgHeightMax = _headerHeightMax * 0.6;
                CanDashboardProfileDashbordAbslyt.HeightRequest = _headerHeightMax;
                // Top padding equal to the header keeps the first list row from sitting under it.
                CanDashboardProfileMainlayoutgrid.Padding = new Thickness(0, _headerHeightMax, 0, 0);
                AbsoluteLayout.SetLayoutBounds(ProfileImageHolder, new Rectangle(0.5, 0, _imgHeightMax, _imgHeightMax));
                // Small toolbar photo, 5% of the screen height square, which fades in as the
                // header collapses.
                CandidateProfileImage.HeightRequest = App.ScreenHeight * .05;
                CandidateProfileImage.WidthRequest = App.ScreenHeight * .05;
                HandleEmptyRegion();
            }
            catch (Exception exception)
            {
                Logger.Log("UIAdjustments", exception, AppLogLevel.Error, ErrorInducedIn.UiRendering);
            }
        }

        /// <summary>
        ///     Event handler for Scrolling
        /// </summary>
        /// <param name="e">Scrolled event args</param>
        private void ParallaxScrollViewOnScrolled(object sender, ScrolledEventArgs e)
        {
            try
            {
                // The header shrinks by the scroll distance; with a 240 header, ScrollY 100 gives
                // 140, and the photo target is 84.
                var headerHt = _headerHeightMax - e.ScrollY;
                CanDashboardProfileDashbordAbslyt.HeightRequest = headerHt;
                var imgWidthHeight = headerHt * 0.6;
                // The photo is resized only between 50 and the full size; at ScrollY 200 the
                // target would be 24, so it keeps its last size instead of disappearing.
                if (imgWidthHeight < _imgHeightMax && imgWidthHeight > 50)
                    AbsoluteLayout.SetLayoutBounds(ProfileImageHolder,
                        new Rectangle(0.5, 0, imgWidthHeight, imgWidthHeight));
                // Opacity follows the same header height, so fading and shrinking stay in step.
                HandleHeaderOpacity(headerHt);
            }
            catch (Exception exception)
            {
                Logger.Log("ParallaxScrollViewOnScrolled", exception, AppLogLevel.Error, ErrorInducedIn.UiRendering);
            }
        }

        private void HandleHeaderOpacity(double headerHt)
        {
            // The view model turns the header height into a progress value used to scale and fade
            // the large header content; for example, 0.5 halves the name font and makes the header
            // items half transparent.
            var nameProgress = _vm.GetProgress(headerHt); //Progress for hiding/unhiding data
            var labelMaxSize = FontSizes.LargeHeadingFontSize;
            CandDashboardProfileName.FontSize = labelMaxSize * nameProgress;
            ProfileImageHolder.Opacity = nameProgress;
            CandDashboardProfileNameStklyt.Opacity = nameProgress;
            CandDashboardProfileVideoBtn.Opacity = nameProgress;
            CandDashboardProfileCameraBtn.Opacity = nameProgress;
            CandDashboardStarRating.Opacity = nameProgress;
            // A second progress value from the same height, with the flag set to false, drives the
            // small toolbar label and photo so they show as the large header fades.
            var headerProgress = _vm.GetProgress(headerHt, false); // Progress for toolbar icon and label
            CandidateProfileTopbarLabel.Opacity = headerProgress;
            CandidateProfileImage.Opacity = headerProgress;
        }

        /// <summary>
        ///     Method to Determine extra space on dashboard when profile list data's are null or very less
        ///     and set's view into visible or not
        /// </summary>
        private void HandleEmptyRegion()
        {
            // With no additional info rows, a filler of 60% of the screen is shown; for example, a
            // screen height of 800 gives 800 − 320 = 480, so the page can still scroll far enough
            // to collapse the header.
            if (_vm.MyAdditionalInfo.Count < 1)
            {
                CanCandidateProfilrEmptySpace.IsVisible = true;
                CanCandidateProfilrEmptySpace.HeightRequest =
                    App.ScreenHeight - App.ScreenHeight * 0.4;
            }
            else
            {
                // With rows present, the view model computes the height but the filler is hidden.
                CanCandidateProfilrEmptySpace.HeightRequest =
                    _vm.GetEmptySpaceHeight(App.ScreenHeight);
                CanCandidateProfilrEmptySpace.IsVisible = false;
            }
        }

        /// <summary>
        ///     Method to Set Profile Image and Progress Ring(Boths as Custom control )
        ///     for dashboard card layout.If the profile img cache null then only set img load source
        /// </summary>
        private void SetProfileImageAndProgressRing()
        {
            if (ProfileImageHolder.Children != null)
            {
                // Clears the old control so repeated calls leave only one ring in the holder.
                ProfileImageHolder.Children.Clear();
                _profileCircleImage = null;
            }

            _profileCircleImage = new ProgressProfileImage();
            // Ring fill comes from the profile completion value held by the view model.
            _profileCircleImage.progressring.IndicatorPercentage =
                (float)_vm.ProfilePercentageCompletion;
            _profileCircleImage.progressring.InnnerCircleColor = Color.Silver;
            _profileCircleImage.progressring.OuterCircleColor = Color.FromHex("#ffd05f");
            // Spans two columns and two rows of the holder, starting at 0, 0.
            ProfileImageHolder.Children.Add(_profileCircleImage, 0, 2, 0, 2);
            var tapImageGestureRecognizer = new TapGestureRecognizer();
            // The tap recognizer's command parameter is bound to the cached photo property through
            // the inherited binding context.
            tapImageGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty,
                "ProfileImageFromCache");
            _profileCircleImage.circleimage.GestureRecognizers.Add(tapImageGestureRecognizer);
            // Falls back to the bundled default image when no cached photo exists.
            if (_vm.ProfileImageFromCache != null)
                _profileCircleImage.circleimage.Source = _vm.ProfileImageFromCache;
            else
                _profileCircleImage.circleimage.Source = "defaultImage.jpg";
        }

        /// <summary>
        ///     Method to Ask user input by Display action sheet for selecting camer or gallery
        /// </summary>
        /// <param name="e">Event Arguments</param>
        private async void OnAddProfilePicBtnTapped(object sender, EventArgs e)
        {
            var takePhoto = Localize.GetString("res_cand_profilephoto_takeBtn");
            var chooseFromGallery = Localize.GetString("res_cand_profilephoto_chooseBtn");
            // Compares the chosen label with the localized button texts; cancelling or dismissing
            // returns the cancel label or null, and neither matches, so nothing happens.
            var action = await DisplayActionSheet(null,
                Localize.GetString("res_cand_profilephoto_cancelBtn"), null,
                takePhoto, chooseFromGallery);
            if (action != null)
            {
                if (action.Equals(takePhoto))
                    await TakePhoto();
                else if (action.Equals(chooseFromGallery))
                    await ChoosePhoto();
            }
        }

        private async void OnVideoIconTapped(object sender, EventArgs args)
        {
            if (!_executingTask)
            {
                // The flag is cleared only after navigation completes.
                _executingTask = true;
                await NavigateToNextPage(new UploadIntroductionVideo());
                _executingTask = false;
            }
        }

        /// <summary>
        ///     Event handler to load next pages from firstlistview
        /// </summary>
        /// <param name="args">Event Arguments</param>
        private async void OnListItemTapped(object sender, EventArgs args)
        {
            // The list row passes its page type as the tap parameter; rows without one are
            // ignored.
            var parameters = (TappedEventArgs)args;
            if (parameters.Parameter == null)
                return;
            var pageType = (ItempageType)parameters.Parameter;
            await NavigationToPages(pageType);
        }

        /// <summary>
        ///     Event handler to load next pages from secondlistview
        /// </summary>
        /// <param name="args">Event Arguments</param>
        private async void OnSecondIconTapped(object sender, EventArgs args)
        {
            // Same routing as OnListItemTapped, for the second list.
            var parameters = (TappedEventArgs)args;
            if (parameters.Parameter != null)
            {
                var pageType = (ItempageType)parameters.Parameter;
                await NavigationToPages(pageType);
            }
        }

        private async Task NavigationToPages(ItempageType pageType)
        {
            // Maps each list entry to its page; a value with no case here does nothing.
            switch (pageType)
            {
                case ItempageType.CandidateRoles:
                    await NavigateToNextPage(new AddRole(false));
                    break;
                case ItempageType.Availibilty:
                    await NavigateToNextPage(new CandidateAvailability());
                    break;
                case ItempageType.MyLeaves:
                    await NavigateToNextPage(new LeavePlan(false, global::NavigationFlow.Leaveflow));
                    break;
                case ItempageType.Languages:
                    await NavigateToNextPage(new AddedLanguages(true));
                    break;
                case ItempageType.BankDetails:
                    // The bank details page is chosen by the user's country code: GB and US open
                    // BankAccountDetailsUK, and every other code opens BankAccountDetails.
                    if (DataService.Instance().GetUserCountryCode().Equals("GB"))
                        await NavigateToNextPage(new BankAccountDetailsUK());
                    else if (DataService.Instance().GetUserCountryCode().Equals("US"))
                        await NavigateToNextPage(new BankAccountDetailsUK());
                    else
                        await NavigateToNextPage(new BankAccountDetails());
                    break;
                case ItempageType.CertificateAndRefernces:
                    await NavigateToNextPage(new UploadDiplomas(global::EventFlow.ProfileFlow));
                    break;
                case ItempageType.PersonelDetails:
                    await NavigateToNextPage(new PersonelDetails());
                    break;
                case ItempageType.Cv:
                    await NavigateToNextPage(new UploadCV(global::EventFlow.ProfileFlow));
                    break;
                case ItempageType.HomeAddress:
                    // Resets the shared profile details flag before the address page opens in
                    // profile mode.
                    ProfileService.Instance().ProfileDetails.isPopped = false;
                    await NavigateToNextPage(new HomeAddress(true, global::HomeAddressPageRequests.Profile));
                    break;
                case ItempageType.FederalForm:
                    // Logs an analytics event with the candidate's phone, email and id before the
                    // payroll status page opens.
                    LogAnalyticsEvents("payment_details",
                        new Dictionary<string, string>
                        {
                            {"phone_number", ProfileService.Instance().GetPhoneNo()},
                            {"email_id", ProfileService.Instance().GetEmail()},
                            {"candidate_id", Settings.getSettings("candidateId")}
                        });
                    await NavigateToNextPage(
                        new PayrollStatusPage(global::PayrollStatusPageNavigation.Profile));
                    break;
            }
        }

        /// <summary>
        ///     Event handler to open the Side menu
        /// </summary>
        /// <param name="args">Event Arguments</param>
        public void DashBoard(object sender, EventArgs args)
        {
            // Opens the app's master detail side menu.
            App.mdpage.IsPresented = true;
        }

        /// <summary>
        ///     Event handler to navigate to support queries page
        /// </summary>
        /// <param name="e">Event Arguments</param>
        public async void Handle_Clicked(object sender, EventArgs e)
        {
            await NavigateToNextPage(new SupportPage(false, "Candidate Profile"));
        }

        /// <summary>
        ///     Method to Navigate camera to take photo
        /// </summary>
        private async Task TakePhoto()
        {
            try
            {
                // Opens the front camera; the result becomes _profileImage for the crop and upload
                // steps.
                _profileImage = await CameraHelper.TakePhoto("DP.jpeg", "Sample", true, CameraDevice.Front);
                if (_profileImage == null)
                {
                    // A null photo is treated as a permission problem only when permissions are
                    // actually missing; otherwise the method simply ends.
                    if (!await PermissionsHelper.HasTakeChoosePhotoPermissionsAsync())
                        throw new MediaPermissionException(Array.Empty<string>());
                }
                else
                {
                    // Hands the photo to the cropper; SuccessCropped receives a successful crop,
                    // and the other callback uploads the photo as taken by calling
                    // SubmitImage(null).
                    CameraHelper.ImageCrop(_profileImage,
                        Localize.GetString("res_cd_profile_imagecrop_heading"),
                        SuccessCropped,
                        async () => await SubmitImage(null));
                }
            }
            catch (MediaPermissionException)
            {
                // Raised on purpose above, so missing camera access gets its own message instead
                // of the generic upload error.
                await DisplayAlert(string.Empty,
                    Localize.GetString("res_cand_nocamPermissionMessage"),
                    Localize.GetString("res_cand_ok"));
            }
            catch (Exception ex)
            {
                // Any other failure shows a generic image error and is reported to App Center.
                await DisplayAlert(Localize.GetString("GenericErrorTitle", null),
                    Localize.GetString("GenericImageUploadError", null), Localize.GetString("res_cand_ok", null));
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        ///     Method to call Plugin media method to choose profile Image
        /// </summary>
        private async Task ChoosePhoto()
        {
            try
            {
                // Same flow as TakePhoto but from the gallery, with a gallery permission message.
                _profileImage = await CameraHelper.ChoosePhoto();
                if (_profileImage == null)
                {
                    if (!await PermissionsHelper.HasTakeChoosePhotoPermissionsAsync())
                        throw new MediaPermissionException(Array.Empty<string>());
                }
                else
                {
                    CameraHelper.ImageCrop(_profileImage,
                        Localize.GetString("res_cd_profile_imagecrop_heading"),
                        SuccessCropped,
                        async () => await SubmitImage(null));
                }
            }
            catch (MediaPermissionException)
            {
                await DisplayAlert(string.Empty,
                    Localize.GetString("res_cand_nogalPermissionMessage"),
                    Localize.GetString("res_cand_ok"));
            }
            catch (Exception ex)
            {
                await DisplayAlert(Localize.GetString("GenericErrorTitle", null),
                    Localize.GetString("GenericImageUploadError", null), Localize.GetString("res_cand_ok", null));
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        ///     Method to handle model and  uploading of profile image
        /// </summary>
        private async Task SubmitImage(Stream stream)
        {
            // Checks the network before any upload state changes, so an offline attempt leaves the
            // page untouched.
            if (!Common.CheckDeviceIsConnectedToNetwork())
            {
                await DisplayAlert(string.Empty,
                    Localize.GetString("res_can_noactiveNetwork_exception"),
                    Localize.GetString("res_cand_ok"));
                return;
            }

            // Indicator changes are sent to the main thread because this method can be called from
            // crop callbacks.
            Device.BeginInvokeOnMainThread(() =>
            {
                ImageLoading.IsRunning = true;
                ImageLoading.IsVisible = true;
                UploadProgress.IsVisible = true;
                CandDashboardProgressBar.IsVisible = true;
            });
            // Marks the upload as running before any UI work, so OnAppearing keeps the banner
            // visible.
            _uploading = true;
            CandUploadphotoStatus.Text = Localize.GetString("res_cand_uploadingprofimg");
            CanDashboardUpdateimg.IsVisible = true;
            CanDashboardUpdatetick.IsVisible = false;
            CanDashboardUpdateimg.Source = _profileImage.Path;
            if (_profileImage != null)
            {
                // Sent as the rotation value, so the compressor is always told 0 degrees.
                int index = 0;
                _documentRequest = new DocumentRequest();
                _documentRequest.document = new Document();
                _documentRequest.document.documentType = DocumentType.ProfilePhoto.ToString();
                _documentRequest.document.mediaType = MediaType.Image.ToString();
                _documentRequest.document.documentPages = new List<DocumentPage>();
                DocumentPage page = new DocumentPage();
                page.documentPageAttributesList = new Dictionary<string, string>();
                page.documentPageAttributesList.Add("extension", ".jpeg");
                // A cropped stream wins; with null, the photo as taken or chosen is read from the
                // media file.
                Stream fileStream = stream != null ? stream : _profileImage.GetStream();

                try
                {
                    // The compressed bytes become both the page content and the preview, so the
                    // server and the screen show the same image.
                    page.content =
                        DependencyService.Get<ICompressImage>(DependencyFetchTarget.GlobalInstance)
                            .CompressUploadedImageWithExif(fileStream, userId: "DP",
                                rotationDegree: index.ToString());


                    // If compression returns null, nothing is saved or uploaded, and the banner
                    // stays in its uploading state.
                    if (page.content != null)
                    {
                        CanDashboardUpdateimg.Source =
                            ImageSource.FromStream(() => new MemoryStream(page.content));
                        // Progress moves to half once compression is done and to full once the
                        // server call returns.
                        await CandDashboardProgressBar.ProgressTo(0.50, 250, Easing.Linear);
                        _documentRequest.document.documentPages.Add(page);
                        // The request is saved locally before the server upload.
                        _vm.SaveImagetoDisk(_documentRequest);
                        await UploadPhotoToServer(_documentRequest);
                        await CandDashboardProgressBar.ProgressTo(1, 250, Easing.Linear);
                        CanDashboardUpdateimg.IsVisible = false;
                        CanDashboardUpdatetick.IsVisible = true;
                        CanDashboardUpdateimg.Source = null;
                        CandUploadphotoStatus.Text =
                            Localize.GetString("res_cand_uploadprofimg_success");
                        _uploading = false;
                    }
                }
                catch (Exception ex)
                {
                    // On failure, the upload state and banner are reset so the next visit or
                    // attempt starts clean, and the error is shown to the user.
                    _uploading = false;
                    UploadProgress.IsVisible = false;
                    CandDashboardProgressBar.IsVisible = false;
                    Logger.Log("Profile", ex, AppLogLevel.Warning);
                    await HandleExceptionAlert(ex);
                }
                finally
                {
                    // The media file is released whatever the outcome, so _profileImage must be
                    // set again before the next upload.
                    _profileImage?.Dispose();
                }
            }

            // The spinner is stopped after success, failure or empty compression alike.
            Device.BeginInvokeOnMainThread(() =>
            {
                ImageLoading.IsRunning = false;
                ImageLoading.IsVisible = false;
            });
        }
    }
}
