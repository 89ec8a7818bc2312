/*
 * Runs the profile photo step: the user picks a photo from the camera or gallery, crops it, and
 * the page compresses it, saves it to disk as profileimage.jpeg and shows it in a circular image.
 * The compressed bytes live in documentPage.content, which the constructor may preload from disk
 * and UpdateImage replaces. The EventFlow given to the constructor decides what submit does. The
 * Candidate flow registers the profile and then uploads the photo. The JobApply, JobOffer and
 * DocumentTag flows upload the photo as a document and then move through pending documents or job
 * compliance. Button handlers are attached in OnAppearing and detached in OnDisappearing, and
 * RunActivityIndicator and StopActivityIndicator bracket the long operations.
 */
using System;
using System.Threading.Tasks;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Core;
using Core.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.IO;
using DraveRel.Core.DependencyServices;
using DraveRel.Core.CustomControls;
using DraveRel.Helpers;
using DraveRel.Utilities;
using DraveRel.UI.JobOffers.Views;
using DraveRel.UI.Profile.Views;
using DraveRel.UI.Theming;
using ImageCircle.Forms.Plugin.Abstractions;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.UI.Profile.ViewModels;
using DraveRel.Candidate.UI.JobOffers.Views;
using DraveRel.Candidate.UI.CandidateSettings.Views;
using System.Collections.Generic;
using DraveRel.Core;
using System.Linq;

namespace DraveRel.Candidate.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadPhoto : BaseView
    {
        /// <summary>
        /// Camera or gallery result, held until the crop callback runs; UpdateImage disposes it in
        /// its finally block.
        /// </summary>
        MediaFile _profileImage;
        UploadPhotoVM vm;
        /// <summary>
        /// Reused request object; UploadProfilePic and UploadPhotoToServer each give it a new
        /// Document before uploading.
        /// </summary>
        DocumentRequest documentReq;
        /// <summary>
        /// Single page whose content holds the compressed JPEG bytes. The constructor, UpdateImage,
        /// SubmitProfile and both upload paths all read or write it.
        /// </summary>
        DocumentPage documentPage;
        /// <summary>
        /// Created in code rather than XAML; profileBtn is placed in the same grid cell on top of
        /// it.
        /// </summary>
        CircleImage image;
        /// <summary>
        /// Starts as a new empty object, then SetBottomTextUI at the end of the constructor
        /// replaces it with vm.GetConsentDocuments(), which may be null.
        /// </summary>
        ConsentDocuments consentDocs;
        /// <summary>
        /// Chosen by the caller; drives UpdateUI, SubmitButtonClicked, Navigate and the branches
        /// after an upload.
        /// </summary>
        EventFlow flow;
        /// <summary>
        /// Pending document tags from the caller, possibly null. This list is changed in place: the
        /// photo tag is removed and the next CV or Diploma tag is marked Tapped. The same list is
        /// then handed to the next page.
        /// </summary>
        List<ApplicableTagModel> applicableDocuments;
        ApplicableTagModel currentApplicableDoc;
        /// <summary>
        /// The three handlers are kept in fields so OnDisappearing can remove the same delegate
        /// instances; removing a newly built lambda would not match.
        /// </summary>
        EventHandler uploadPhotoButtonClicked;
        EventHandler backButtonClicked;
        EventHandler submitButtonClicked;
        /// <summary>
        /// Set by CandidateSubmitClicked and read by ProfileRegistration to stop before uploading
        /// or navigating after a failed submit.
        /// </summary>
        bool submitFailed;

        /// <summary>
        /// requiredDocument may be null; it is only read in the JobApply and JobOffer paths.
        /// </summary>
        public UploadPhoto(EventFlow eventFlow, List<ApplicableTagModel> requiredDocument = null)
        {
            this.consentDocs = new ConsentDocuments();
            this.InitializeComponent();
            _profileImage = null;
            NavigationPage.SetHasNavigationBar(this, false);
            this.documentReq = new DocumentRequest();
            this.documentPage = new DocumentPage();
            this.documentPage.documentPageAttributesList = new Dictionary<string, string>();
            // vm must exist before UpdateUI, because the JobApply and JobOffer cases ask it for
            // the submit button text.
            BindingContext = this.vm = new UploadPhotoVM();
            this.flow = eventFlow;
            // Assigned before UpdateUI, because that method passes this list to
            // SetSaveButtonTextAccordingtoPendingDocs.
            this.applicableDocuments = requiredDocument;
            vm.SetUIAfterCountryChange();
            UpdateUI(this.flow);
            if (Device.RuntimePlatform == "Android")
            {
                cand_profile_uploadPhoto_uploadBtn.HeightRequest = 180;
                cand_profile_uploadPhoto_uploadBtn.WidthRequest = 180;
            }
            this.image = new CircleImage();
            // Only the Candidate flow reuses a saved photo. Its bytes go into documentPage.content
            // so a submit without a new pick still has content. If the read returns null, neither
            // Source nor content is set and the image stays blank. Other flows, or a missing file,
            // show the placeholder picture.
            if (DependencyService.Get<IsaveToDisk>().IfFileExists("profileimage.jpeg") && this.flow == EventFlow.Candidate)
            {
                byte[] bytes = DependencyService.Get<IsaveToDisk>().ReadImageTFromDisk("profileimage.jpeg");
                if (bytes != null)
                {
                    this.image.Source = ImageSource.FromStream(() => new MemoryStream(bytes));
                    this.documentPage.content = bytes;
                }
            }
            else
                this.image.Source = "profile_pic_upload.png";
            // Column 1, row 2 of the child grid; profileBtn uses the same cell so a tap on the
            // picture reaches the button.
            Grid.SetColumn(this.image, 1);
            Grid.SetRow(this.image, 2);
            this.image.WidthRequest = 150;
            this.image.HeightRequest = 150;
            this.image.HorizontalOptions = LayoutOptions.Center;
            this.image.VerticalOptions = LayoutOptions.Start;

            // Screens shorter than 600 get a 120-unit image pushed 13 units down instead of 150.
            if (App.ScreenHeight < 600)
            {
                image.WidthRequest = 120;
                image.HeightRequest = 120;
                image.Margin = new Thickness(0, 13, 0, 0);
            }

            this.cand_profile_uploadPhoto_childGrid.Children.Add(this.image);
            // Transparent button laid over the image. Because the XAML upload button is hidden
            // below, tapping the photo area is how the picker is opened on this page.
            AndroidButton profileBtn = new AndroidButton();
            profileBtn.WidthRequest = 150;
            profileBtn.HeightRequest = 150;

            if (App.ScreenHeight < 600)
            {
                image.WidthRequest = 120;
                image.HeightRequest = 120;
                image.Margin = new Thickness(0, 13, 0, 0);
            }

            profileBtn.VerticalOptions = LayoutOptions.Start;
            profileBtn.HorizontalOptions = LayoutOptions.Center;
            profileBtn.BackgroundColor = Colors.Transparent;
            Grid.SetColumn(profileBtn, 1);
            Grid.SetRow(profileBtn, 2);
            this.cand_profile_uploadPhoto_childGrid.Children.Add(profileBtn);

            // This subscription is made once in the constructor, unlike the XAML buttons, whose
            // handlers are attached again on every appearance.
            profileBtn.Clicked += async (sender, e) => await ChooseOption();
            cand_profile_uploadPhoto_uploadBtn.IsVisible = false;
            SetBottomTextUI();
        }

        /// <summary>
        /// The Candidate flow shows the terms grid. The other three flows hide it and start with
        /// submit disabled. StopActivityIndicator sets submit enabled again, and it runs at the end
        /// of every pick or upload attempt.
        /// </summary>
        private void UpdateUI(EventFlow eventflow)
        {
            switch (eventflow)
            {
                case EventFlow.Candidate:
                    cand_profile_uploadPhoto_TC_grid.IsVisible = true;
                    break;
                case EventFlow.DocumentTag:
                    cand_profile_uploadPhoto_TC_grid.IsVisible = false;
                    cand_profile_uploadPhoto_submitBtn.IsEnabled = false;
                    // DocumentTag uses a fixed save label; JobApply and JobOffer take their label
                    // from the view model based on the pending documents.
                    cand_profile_uploadPhoto_submitBtn.Text = Localize.GetString("res_can_10_jobOffers_uploadID_saveBtn").ToUpper();
                    break;
                case EventFlow.JobApply:
                    cand_profile_uploadPhoto_TC_grid.IsVisible = false;
                    cand_profile_uploadPhoto_submitBtn.IsEnabled = false;
                    cand_profile_uploadPhoto_submitBtn.Text = this.vm.SetSaveButtonTextAccordingtoPendingDocs(this.applicableDocuments).ToUpper();
                    break;
                case EventFlow.JobOffer:
                    cand_profile_uploadPhoto_TC_grid.IsVisible = false;
                    cand_profile_uploadPhoto_submitBtn.IsEnabled = false;
                    cand_profile_uploadPhoto_submitBtn.Text = this.vm.SetSaveButtonTextAccordingtoPendingDocs(this.applicableDocuments).ToUpper();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handlers are attached on each appearance and detached in OnDisappearing, so returning
        /// from a pushed page does not subscribe them twice.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            SetClickAndTapEvents();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            cand_profile_uploadPhoto_uploadBtn.Clicked -= uploadPhotoButtonClicked;
            cand_profile_uploadPhoto_backBtn.Clicked -= backButtonClicked;
            cand_profile_uploadPhoto_submitBtn.Clicked -= submitButtonClicked;
        }

        /// <summary>
        /// Each call builds new delegates and adds them. Calling it without the matching removal in
        /// OnDisappearing would make every click fire twice.
        /// </summary>
        public void SetClickAndTapEvents()
        {
            uploadPhotoButtonClicked = new EventHandler(async (sender, e) => await ChooseOption());
            submitButtonClicked = new EventHandler(async (sender, e) => await SubmitButtonClicked());
            backButtonClicked = new EventHandler(async (sender, e) => await Navigate());

            cand_profile_uploadPhoto_uploadBtn.Clicked += uploadPhotoButtonClicked;
            cand_profile_uploadPhoto_backBtn.Clicked += backButtonClicked;
            cand_profile_uploadPhoto_submitBtn.Clicked += submitButtonClicked;
        }

        /// <summary>
        /// Job and document flows upload the photo as a document, and the Candidate flow registers
        /// the profile; any other flow value does nothing here.
        /// </summary>
        async Task SubmitButtonClicked()
        {
            switch (this.flow)
            {
                case EventFlow.JobOffer:
                case EventFlow.JobApply:
                case EventFlow.DocumentTag:
                    await UploadPhotoToServer();
                    break;
                case EventFlow.Candidate:
                    await SubmitProfile();
                    break;
            }
        }

        /// <summary>
        /// A disabled back button means an operation is running, so the tap is ignored. In JobApply
        /// and JobOffer, when documents are not mandatory, "back" moves forward to the compliance
        /// page instead.
        /// </summary>
        public async Task Navigate()
        {
            if (cand_profile_uploadPhoto_backBtn.IsEnabled)
            {
                if (this.flow == EventFlow.JobApply || this.flow == EventFlow.JobOffer)
                {
                    if (!this.vm.IsDocumentMandatoryForJobApply())
                        await NavigateToNextPage(new CandidateJobCompliance(this.flow));
                    else
                        await NavigateBackToPreviousPage();
                }
                else
                    await NavigateBackToPreviousPage();
            }
        }

        /// <summary>
        /// Called after a successful registration. It logs the sign-up with phone and email, then
        /// picks the next screen: onboarding; otherwise the notification opt-in page if
        /// notifications are off (Android device check false, or iOS status Default); otherwise it
        /// enables push notifications with a caller tag and opens job matches or the dashboard.
        /// </summary>
        public async Task NavigationToNextPage()
        {
            LogAnalyticsEvents("create_my_profile", new Dictionary<string, string>() { { "phone_number", ProfileService.Instance().GetPhoneNo() }, { "email_id", ProfileService.Instance().GetEmail() } });
            if (this.vm.IsAppOnboardingVisible)
                await NavigateToNextPage(new CommunityMapRegistrationBegin(EventFlow.SendInvite));
            else if (Device.RuntimePlatform == "Android")
            {
                if (!DependencyService.Get<INotificationDependancy>().CheckNotificationStatusInDevice())
                    await Navigation.PushAsync(new NotificationOptIn());
                else
                {
                    DependencyService.Get<INotificationDependancy>().EnablePushNotifications("UploadPhoto.NavigationToNextPage");
                    // Both ids must be non-zero. For example, group 5 with job order 0 goes to the
                    // dashboard, not to JobMatches.
                    if (this.vm.AppliedGroupId() != 0 && this.vm.AppliedJobOrderId() != 0)
                    {
                        await this.vm.LoadDashBoardData();
                        App.SetMasterDetailPage(typeof(JobMatches), null);
                    }

                    else
                        App.ActiveDashBoard();
                }
            }
            else if (await DependencyService.Get<INotificationDependancy>().CheckNotificationStatusIniOS() == NotificationStatusType.Default)
                await Navigation.PushAsync(new NotificationOptIn());
            else
            {
                DependencyService.Get<INotificationDependancy>().EnablePushNotifications("UploadPhoto.CheckNotificationStatusIniOS");
                if (this.vm.AppliedGroupId() != 0 && this.vm.AppliedJobOrderId() != 0)
                {
                    await this.vm.LoadDashBoardData();
                    App.SetMasterDetailPage(typeof(JobMatches), null);
                }
                else
                    App.ActiveDashBoard();
            }
            // Runs after whichever branch above finished, including the onboarding path.
            this.vm.ClearConsentDocsfromCache();
        }

        /// <summary>
        /// Candidate-flow submit. When consent is mandatory, registration is not done here; the
        /// user is sent to the consent privacy policy page, and the photo is rewritten to disk from
        /// documentPage.content first if one exists. With no photo, the user must confirm going on
        /// without one. With non-mandatory or null consent, ProfileRegistration does the work.
        /// </summary>
        async Task SubmitProfile()
        {
            vm.TrackUserForegistration();
            if (this.consentDocs != null)
            {
                if (this.consentDocs.isMandatory)
                {
                    if (DependencyService.Get<IsaveToDisk>().IfFileExists("profileimage.jpeg"))
                    {
                        try
                        {
                            // A failed rewrite is only logged; navigation to the consent page goes
                            // ahead anyway.
                            DependencyService.Get<IsaveToDisk>().SaveImageToDisk("profileimage.jpeg", documentPage.content);
                        }
                        catch (Exception ex)
                        {
                            Core.Logger.Log("Uploadphoto with consent documents:", ex, AppLogLevel.Error);
                        }

                        await NavigateToNextPage(new TermsOfUseAndPrivacyPolicy(TermsOfUseAndPrivacyPolicyScreenName.ConsentPrivacyPolicyData, null));
                    }
                    else
                    {
                        // Choosing cancel leaves the user on this page with nothing changed.
                        if (await DisplayAlert(string.Empty, Localize.GetString("res_cand_profile_uploadPhoto_withoutPhoto"), Localize.GetString("res_can_yes"), Localize.GetString("res_can_cancel")))
                        {
                            RunActivityIndicator();
                            try
                            {
                                await NavigateToNextPage(new TermsOfUseAndPrivacyPolicy(TermsOfUseAndPrivacyPolicyScreenName.ConsentPrivacyPolicyData, null));
                                // StopActivityIndicator also runs in finally, so controls come
                                // back after both success and failure.
                                StopActivityIndicator();
                            }
                            catch (Exception ex)
                            {
                                Core.Logger.Log("UploadPhoto", "App In background: " + App.IsAppInBackground + ex, AppLogLevel.Error);
                                await HandleExceptionAlert(ex);
                            }
                            finally
                            {
                                StopActivityIndicator();
                            }
                        }
                    }
                }
                else
                    await ProfileRegistration();
            }
            else
            {
                await ProfileRegistration();
            }
        }

        /// <summary>
        /// The chosen button text is compared with the localized labels. A cancel or a dismissal
        /// gives the cancel text or null, which matches neither label, so nothing happens.
        /// </summary>
        public async Task ChooseOption()
        {
            string takePhoto = Localize.GetString("res_cand_profilephoto_takeBtn");
            string chooseFromGallery = Localize.GetString("res_cand_profilephoto_chooseBtn");
            string result = await DisplayActionSheet(null, Localize.GetString("res_cand_profilephoto_cancelBtn"), null, takePhoto, chooseFromGallery);

            if (result != null)
            {
                if (result.Equals(takePhoto))
                    await TakePhoto();
                else if (result.Equals(chooseFromGallery))
                    await ChoosePhoto();
            }
        }

        /// <summary>
        /// Opens the front camera. A null result shows the camera permission message. After a
        /// capture, the crop success callback goes to SuccessCropped with the cropped stream. The
        /// other callback calls UpdateImage(null), which uses the uncropped original.
        /// </summary>
        async Task TakePhoto()
        {
            try
            {
                RunActivityIndicator();
                _profileImage = await CameraHelper.TakePhoto("DP.jpeg", "Sample", true, CameraDevice.Front);
                if (_profileImage == null)
                {
                    await DisplayAlert(string.Empty, Localize.GetString("res_cand_nocamPermissionMessage"), Localize.GetString("res_cand_ok"));
                    // Returning here still runs finally, so the indicator is stopped.
                    return;
                }
                CameraHelper.ImageCrop(_profileImage, Localize.GetString("res_cd_profile_imagecrop_heading"), SuccessCropped, () => UpdateImage(null));
            }
            catch (Exception ex)
            {
                Core.Logger.Log("Uploadphoto take photo", ex, AppLogLevel.Error);
            }
            finally
            {
                StopActivityIndicator();
            }
        }

        /// <summary>
        /// Same flow as TakePhoto, but the image comes from the gallery and the gallery permission
        /// message is shown.
        /// </summary>
        async Task ChoosePhoto()
        {
            try
            {
                RunActivityIndicator();
                _profileImage = await CameraHelper.ChoosePhoto();
                if (_profileImage == null)
                {
                    await DisplayAlert(string.Empty, Localize.GetString("res_cand_nogalPermissionMessage"), Localize.GetString("res_cand_ok"));
                    return;
                }
                CameraHelper.ImageCrop(_profileImage, Localize.GetString("res_cd_profile_imagecrop_heading"), SuccessCropped, () => UpdateImage(null));
            }
            catch (Exception ex)
            {
                Core.Logger.Log("UploadPhoto Pick Photo", ex, AppLogLevel.Error);
            }
            finally
            {
                StopActivityIndicator();
            }
        }

        /// <summary>
        /// With a null stream it reads the uncropped _profileImage; otherwise it uses the cropped
        /// stream. It compresses the image, stores the bytes in documentPage.content, saves them to
        /// disk, records the returned path under profileimageurl, and redraws the image from those
        /// bytes. If both the stream and _profileImage are null, GetStream throws and the error is
        /// only logged.
        /// </summary>
        public void UpdateImage(Stream stream)
        {
            Stream streamIn = null;
            try
            {
                if (stream == null)
                    streamIn = _profileImage.GetStream();
                else
                    streamIn = stream;
                // The cast drops fractional degrees; for example, 90.0 is passed to the compressor
                // as "90".
                int Rotation = (int)this.image.Rotation;
                // These bytes replace any earlier content, including bytes preloaded from disk in
                // the constructor.
                this.documentPage.content = DependencyService.Get<ICompressImage>().CompressUploadedImageWithExif(streamIn, "DP", Rotation.ToString());
                string url = DependencyService.Get<IsaveToDisk>().SaveImageToDisk("profileimage.jpeg", this.documentPage.content);
                Settings.applySettings("profileimageurl", url);
                // Size is reset to 150 and then shrunk to 120 on short screens, matching the
                // constructor's layout.
                image.WidthRequest = 150;
                image.HeightRequest = 150;
                if (App.ScreenHeight < 600)
                {
                    image.WidthRequest = 120;
                    image.HeightRequest = 120;
                    image.Margin = new Thickness(0, 13, 0, 0);
                }
                image.Aspect = Aspect.AspectFill;
                // The factory makes a new MemoryStream over the array each time the image source
                // is loaded.
                image.Source = ImageSource.FromStream(() => new MemoryStream(documentPage.content));
                this.image.HorizontalOptions = LayoutOptions.Center;
                this.image.VerticalOptions = LayoutOptions.Start;
            }
            catch (Exception ex)
            {
                Core.Logger.Log("Save image to disk", ex, AppLogLevel.Error);
            }
            finally
            {
                // Both streams are disposed even when compression or saving failed.
                streamIn?.Dispose();
                _profileImage?.Dispose();
            }
        }

        /// <summary>
        /// Locks the page for a long operation. The indicator's IsEnabled works as a busy flag read
        /// by the terms and privacy tap handlers, and backBtn.IsEnabled is read by Navigate.
        /// </summary>
        public void RunActivityIndicator()
        {
            cand_profile_uploadPhoto_childGrid.IsEnabled = false;
            cand_profile_uploadPhoto_uploadBtn.IsEnabled = false;
            cand_profile_uploadPhoto_submitBtn.IsEnabled = false;
            cand_profile_uploadPhoto_backBtn.IsEnabled = false;
            cand_profile_uploadPhoto_accInd.IsEnabled = true;
            cand_profile_uploadPhoto_accInd.IsRunning = true;
        }

        /// <summary>
        /// Enables every control again, including submit, whatever state it had before; in the
        /// document flows this is what first enables submit.
        /// </summary>
        public void StopActivityIndicator()
        {
            cand_profile_uploadPhoto_childGrid.IsEnabled = true;
            cand_profile_uploadPhoto_accInd.IsEnabled = false;
            cand_profile_uploadPhoto_accInd.IsRunning = false;
            cand_profile_uploadPhoto_childGrid.IsEnabled = true;
            cand_profile_uploadPhoto_submitBtn.IsEnabled = true;
            cand_profile_uploadPhoto_uploadBtn.IsEnabled = true;
            cand_profile_uploadPhoto_backBtn.IsEnabled = true;
        }

        /// <summary>
        /// vm.Submit returns an error message, with null or empty meaning success. Compliance is
        /// refreshed either way. On failure it shows the message, clears the referral id and stops
        /// the indicator. On success it logs a referral event only for an id above zero, marks the
        /// user logged in and clears the referral id.
        /// </summary>
        async Task CandidateSubmitClicked()
        {
            var result = await vm.Submit();
            this.submitFailed = !string.IsNullOrEmpty(result);
            vm.CandidateMasterCompliance();
            if (!string.IsNullOrEmpty(result))
            {
                await DisplayAlert(string.Empty, result, Localize.GetString("res_cand_ok"));
                Settings.applySettings("candidateReferralId", string.Empty);
                StopActivityIndicator();
                return;
            }
            var referralId = vm.GetReferralId();
            if (referralId > 0)
                LogAnalyticsEvents("candidate_referral",
                    new Dictionary<string, string>() { { "referral_candidate_id", referralId.ToString() } });
            Settings.applySettings("isAlreadyLoggedIn", "1");
            Settings.applySettings("candidateReferralId", string.Empty);
        }

        /// <summary>
        /// Removes the saved photo and blanks its stored path; errors are only logged. It is called
        /// after a failed profile upload.
        /// </summary>
        public void DeleteImageFromDisk()
        {
            try
            {
                DependencyService.Get<IsaveToDisk>().DeleteFileFromDisk("profileimage.jpeg");
                Settings.applySettings("profileimageurl", "");
            }
            catch (Exception ex)
            {
                Core.Logger.Log("Delete pic", ex, AppLogLevel.Error);
            }
        }

        /// <summary>
        /// Sends documentPage as a one-page ProfilePhoto image document. The view model's
        /// upload-in-progress flag is held for the whole call. On success it marks compliance
        /// updated and reloads profile details. On failure it deletes the local photo and sends
        /// "Fail", then "FailPhoto" 250 ms later, to MessagingCenter subscribers.
        /// </summary>
        public async Task UploadProfilePic()
        {
            try
            {
                documentReq.document = new Document();
                documentReq.document.documentType = DocumentType.ProfilePhoto.ToString();
                documentReq.document.mediaType = MediaType.Image.ToString();
                // The attribute dictionary is new on each call, because adding "extension" twice
                // to the same dictionary would throw a duplicate-key exception.
                documentPage.documentPageAttributesList = new Dictionary<string, string>();
                // A new list keeps the document at exactly one page across repeated calls.
                documentReq.document.documentPages = new List<DocumentPage>();
                documentPage.documentPageAttributesList.Add("extension", ".jpeg");
                documentReq.document.documentPages.Add(this.documentPage);
                this.vm.SetPhotoUploadInProgress(true);
                await vm.Upload(documentReq);
                ProfileService.Instance().IsComplianceUpdated = true;
                await this.vm.GetProfileDetails();
            }
            catch (Exception ex)
            {
                Core.Logger.Log("UploadPhoto", ex, AppLogLevel.Warning);
                DeleteImageFromDisk();
                MessagingCenter.Send(this, "Fail");
                await Task.Delay(250); //Wait for 250 ms to show the message
                MessagingCenter.Send(this, "FailPhoto");
            }
            finally
            {
                this.vm.SetPhotoUploadInProgress(false);
            }
        }

        /// <summary>
        /// Upload path for the job and document flows. It builds the same one-page document and
        /// uploads it through EditPhoto. When EditPhoto returns true, job flows continue to pending
        /// documents, while DocumentTag marks the ProfilePhoto step done and goes back.
        /// </summary>
        public async Task UploadPhotoToServer()
        {
            RunActivityIndicator();
            this.documentReq.document = new Document();
            this.documentReq.document.documentType = DocumentType.ProfilePhoto.ToString();
            this.documentReq.document.mediaType = MediaType.Image.ToString();
            // Recreated for the same duplicate-key reason as in UploadProfilePic.
            this.documentPage.documentPageAttributesList = new Dictionary<string, string>();
            this.documentReq.document.documentPages = new List<DocumentPage>();
            this.documentPage.documentPageAttributesList.Add("extension", ".jpeg");
            this.documentReq.document.documentPages.Add(this.documentPage);
            try
            {
                var isUploadSuccess = await EditPhoto(this.documentReq);
                if (isUploadSuccess)
                {
                    if (this.flow == EventFlow.JobApply || this.flow == EventFlow.JobOffer)
                        await ApplyJobAccordingtoPendingDocs();
                    else
                    {
                        this.vm.UpdateDocumentCandidateTagStatusinBusiness(WorkFlowStepType.ProfilePhoto);
                        this.vm.UpdateDocumentCandidateTagStatus();
                        await NavigateBackToPreviousPage();
                    }
                }
            }
            catch (Exception ex)
            {
                Core.Logger.Log("UploadPhoto", ex, AppLogLevel.Error);
                await HandleExceptionAlert(ex);
            }
            finally
            {
                StopActivityIndicator();
            }
        }

        /// <summary>
        /// Uploads only when the first page has non-empty content. For example, a zero-length array
        /// returns false with no call to the server. Any exception shows an alert and also returns
        /// false, so the caller stays on this page.
        /// </summary>
        async Task<bool> EditPhoto(DocumentRequest documentRequest)
        {
            try
            {
                if (documentRequest != null && documentRequest.document != null && documentRequest.document.documentPages != null && documentRequest.document.documentPages.FirstOrDefault().content != null && documentRequest.document.documentPages.FirstOrDefault().content.Length != 0)
                {
                    await vm.Upload(documentRequest);
                    return true;
                }
                // With no photo bytes nothing is uploaded, so false keeps the user on this page.
                return false;
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
                // When bytes exist, the log line includes their count, for example "FileSize
                // :20480bytes".
                if (documentRequest != null && documentRequest.document.documentPages.FirstOrDefault().content != null && documentRequest.document.documentPages.FirstOrDefault().content.Length != 0)
                    Core.Logger.Log("Profile photoupload failed" + "FileSize :" + documentRequest.document.documentPages[0].content.Length.ToString() + "bytes", ex, AppLogLevel.Error);
                return false;
            }
        }

        /// <summary>
        /// The tapped ProfilePhoto tag is found before NavigatetoDocumentPage removes it from the
        /// list; the kept reference is still used below. If no further document page was opened,
        /// JobApply with mandatory documents applies for the job. Otherwise the tag status is
        /// updated and the compliance page for the flow opens.
        /// </summary>
        async Task ApplyJobAccordingtoPendingDocs()
        {
            this.currentApplicableDoc = this.applicableDocuments != null && this.applicableDocuments.Count > 0 ? this.applicableDocuments.Find(X => X.TagType == WorkFlowStepType.ProfilePhoto && X.Tapped) : null;
            bool isNavigated = await NavigatetoDocumentPage();
            if (!isNavigated)
            {
                if (this.flow == EventFlow.JobApply)
                {
                    if (this.vm.IsDocumentMandatoryForJobApply())
                        await ApplyForJob();
                    else
                    {
                        if (this.currentApplicableDoc != null)
                            this.vm.UpdateDocumentTagStatus(this.currentApplicableDoc);
                        this.vm.UpdateDocumentCandidateTagStatus();
                        await NavigateToNextPage(new CandidateJobCompliance(EventFlow.JobApply));
                    }
                }
                else
                {
                    if (this.currentApplicableDoc != null)
                        this.vm.UpdateDocumentTagStatus(this.currentApplicableDoc);
                    await NavigateToNextPage(new CandidateJobCompliance(EventFlow.JobOffer));
                }
            }
        }

        /// <summary>
        /// Removes the tapped photo tag, then opens the next pending document page. CV comes before
        /// Diploma. The chosen tag is marked Tapped so the next page can find it the same way, and
        /// the shared list is passed on. It returns true only when a page was pushed.
        /// </summary>
        async Task<bool> NavigatetoDocumentPage()
        {
            bool Isnavigated = false;
            if (this.applicableDocuments != null && this.applicableDocuments.Count > 0)
            {
                this.currentApplicableDoc = this.applicableDocuments.Find(X => X.TagType == WorkFlowStepType.ProfilePhoto && X.Tapped);
                if (this.currentApplicableDoc != null)
                    UpdateDocumentStatus(this.currentApplicableDoc);
                if (this.applicableDocuments.Find(X => X.TagType == WorkFlowStepType.CV) != null)
                {
                    this.applicableDocuments.Find(X => X.TagType == WorkFlowStepType.CV).Tapped = true;
                    await Navigation.PushAsync(new UploadCV(this.flow, this.applicableDocuments));
                    return true;
                }
                else if (this.applicableDocuments.Find(X => X.TagType == WorkFlowStepType.Diploma) != null)
                {
                    this.applicableDocuments.Find(X => X.TagType == WorkFlowStepType.Diploma).Tapped = true;
                    await Navigation.PushAsync(new UploadDiplomaName(this.flow, this.applicableDocuments));
                    return true;
                }
            }
            return Isnavigated;
        }

        /// <summary>
        /// Drops the tag from the pending list. When documents are not mandatory for job apply, it
        /// also marks compliance updated and records the tag as UploadSuccess on the job offer.
        /// </summary>
        private void UpdateDocumentStatus(ApplicableTagModel currentApplicableDoc)
        {
            this.applicableDocuments.Remove(currentApplicableDoc);
            if (!this.vm.IsDocumentMandatoryForJobApply())
            {
                ProfileService.Instance().IsComplianceUpdated = true;
                JobOfferService.Instance().UpdateJobOfferTagsofDocuments(currentApplicableDoc.TagID, CandidateComplianceStatus.UploadSuccess);
            }
        }

        /// <summary>
        /// After applying: if compliance is required, the compliance page opens when
        /// ShouldNavigateToComplaince is false and the completion page opens when it is true.
        /// Without compliance, a response needing verification opens the wait page; otherwise the
        /// completion page opens.
        /// </summary>
        async Task ApplyForJob()
        {
            var response = await this.vm.ApplyJobOffer();
            if (this.vm.IsComplianceRequired())
            {
                if (!this.vm.ShouldNavigateToComplaince())
                    await NavigateToNextPage(new CandidateJobCompliance(EventFlow.JobApply));
                else
                    await Navigation.PushAsync(new ApplyOfferComplete());
            }
            else if (response.verificationRequired)
                await Navigation.PushAsync(new WaitTillVerification(JobOfferCompleteFlow.ApplyJob));
            else
                await Navigation.PushAsync(new ApplyOfferComplete());
        }

        /// <summary>
        /// Ignored while the activity indicator is on. The label's own IsEnabled guards against a
        /// second tap pushing a second page while the first navigation is awaited. Mandatory
        /// consent opens the consent data page; otherwise the terms of use page opens.
        /// </summary>
        async void DecideNavigationToTermsOrPrivacy(object sender, EventArgs e)
        {
            if (cand_profile_uploadPhoto_accInd.IsEnabled)
                return;
            if (can_profile_SignUpOptions_labelBottomPart1.IsEnabled)
            {
                can_profile_SignUpOptions_labelBottomPart1.IsEnabled = false;
                if (this.consentDocs != null && this.consentDocs.isMandatory)
                    await NavigateToNextPage(new TermsOfUseAndPrivacyPolicy(TermsOfUseAndPrivacyPolicyScreenName.ConsentData, null));
                else
                    await NavigateToNextPage(new TermsOfUseAndPrivacyPolicy(TermsOfUseAndPrivacyPolicyScreenName.TermsOfUse, null));
                can_profile_SignUpOptions_labelBottomPart1.IsEnabled = true;
            }
        }

        /// <summary>
        /// Same busy and double-tap guards as the first label, but this one always opens the
        /// consent data page.
        /// </summary>
        async void GoToPrivacyPolicy(object sender, EventArgs e)
        {
            if (cand_profile_uploadPhoto_accInd.IsEnabled)
                return;
            if (can_profile_SignUpOptions_labelBottomPart2.IsEnabled)
            {
                can_profile_SignUpOptions_labelBottomPart2.IsEnabled = false;
                await NavigateToNextPage(new TermsOfUseAndPrivacyPolicy(TermsOfUseAndPrivacyPolicyScreenName.ConsentData, null));
                can_profile_SignUpOptions_labelBottomPart2.IsEnabled = true;
            }
        }

        /// <summary>
        /// With a saved photo, it stores the current consent document as a user consent entry,
        /// submits the profile, starts the photo upload and navigates on. Without a photo, the user
        /// must confirm first, and only submit and navigation run. An UnauthorizedAccessException
        /// shows the session expiry message and returns to the welcome page.
        /// </summary>
        async Task ProfileRegistration()
        {
            if (DependencyService.Get<IsaveToDisk>().IfFileExists("profileimage.jpeg"))
            {
                RunActivityIndicator();
                try
                {
                    // Start time for the end-to-end registration timing logged at the end.
                    DateTime dateTime = DateTime.Now;
                    List<UserConsents> _userConsentsList = new List<UserConsents>();
                    this.consentDocs = this.vm.GetConsentDocuments();
                    if (this.consentDocs != null)
                    {
                        UserConsents userConsents = new UserConsents();
                        userConsents.documentId = this.consentDocs.documentId;
                        // The entry is saved with isAccepted false for the consent document id.
                        userConsents.isAccepted = false;
                        _userConsentsList.Add(userConsents);
                        this.vm.SaveUserConsent(_userConsentsList);
                    }
                    await CandidateSubmitClicked();
                    // Returning here still runs finally; CandidateSubmitClicked has already shown
                    // the error.
                    if (this.submitFailed)
                        return;
                    // Not awaited, so navigation starts while the upload runs; upload failures are
                    // handled inside UploadProfilePic through its messages.
                    UploadProfilePic();
                    await NavigationToNextPage();
                    Common.LogTimeTakenEndToEnd("Profile registration with photo", dateTime);
                }
                catch (UnauthorizedAccessException)
                {
                    await DisplayAlert(Localize.GetString("res_cand_alert", string.Empty), Localize.GetString("res_can_sessionexpiry_message", string.Empty), Localize.GetString("res_cand_ok", string.Empty));
                    App.SetWelcomePage();
                }
                catch (Exception ex)
                {
                    Core.Logger.Log("UploadPhoto", "App In background: " + App.IsAppInBackground + ex, AppLogLevel.Error);
                    await HandleExceptionAlert(ex);
                }
                finally
                {
                    StopActivityIndicator();
                }
            }
            else
            {
                var result = await DisplayAlert(string.Empty, Localize.GetString("res_cand_profile_uploadPhoto_withoutPhoto"), Localize.GetString("res_can_yes"), Localize.GetString("res_can_cancel"));
                // Timing starts after the dialog, so the time the user takes to answer is not
                // counted.
                DateTime dateTime_withoutPhoto = DateTime.Now;
                if (result)
                {
                    RunActivityIndicator();
                    try
                    {
                        await CandidateSubmitClicked();
                        if (this.submitFailed)
                            return;
                        await NavigationToNextPage();
                        StopActivityIndicator();

                        Common.LogTimeTakenEndToEnd("Profile registration without photo", dateTime_withoutPhoto);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        await DisplayAlert(Localize.GetString("res_cand_alert", string.Empty), Localize.GetString("res_can_sessionexpiry_message", string.Empty), Localize.GetString("res_cand_ok", string.Empty));
                        App.SetWelcomePage();
                    }
                    catch (Exception ex)
                    {
                        Core.Logger.Log("UploadPhoto", "App In background: " + App.IsAppInBackground + ex, AppLogLevel.Error);
                        await HandleExceptionAlert(ex);
                    }
                    finally
                    {
                        StopActivityIndicator();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the bottom consent text from the current consent document. Mandatory
        /// CandidateTerms puts parts 1, 2 and 5 on the first label, hides the second label and
        /// renames submit to continue. Any other document puts parts 1, 2 and 3 on the first label
        /// and parts 6 and 5 on the second. A null document leaves both labels as they are. The
        /// last span of each label uses the highlight color.
        /// </summary>
        public void SetBottomTextUI()
        {
            this.consentDocs = this.vm.GetConsentDocuments();
            if (this.consentDocs != null)
            {
                if (this.consentDocs.isMandatory && this.consentDocs.documentType == "CandidateTerms")
                {
                    FormattedString formattedString = new FormattedString();
                    formattedString.Spans.Add(new Span { Text = Localize.GetString("res_can_50_profile_SignUpOptions_labelBottomPart1"), ForegroundColor = ResourceManager.Instance.GetColor("off-black") });
                    formattedString.Spans.Add(new Span { Text = " " });
                    formattedString.Spans.Add(new Span { Text = Localize.GetString("res_can_50_profile_SignUpOptions_labelBottomPart2"), ForegroundColor = ResourceManager.Instance.GetColor("off-black") });
                    formattedString.Spans.Add(new Span { Text = " " });
                    formattedString.Spans.Add(new Span { Text = Localize.GetString("res_can_50_profile_SignUpOptions_labelBottomPart5"), ForegroundColor = Colors.SignUpOptionsBottomLabelHighLightColor });
                    can_profile_SignUpOptions_labelBottomPart1.FormattedText = formattedString;
                    can_profile_SignUpOptions_labelBottomPart2.IsVisible = false;
                    cand_profile_uploadPhoto_submitBtn.Text = Localize.GetString("res_cand_OTPscreen2_continue").ToUpper();
                }
                else
                {
                    FormattedString formattedString = new FormattedString();
                    formattedString.Spans.Add(new Span { Text = Localize.GetString("res_can_50_profile_SignUpOptions_labelBottomPart1"), ForegroundColor = ResourceManager.Instance.GetColor("off-black") });
                    formattedString.Spans.Add(new Span { Text = " " });
                    formattedString.Spans.Add(new Span { Text = Localize.GetString("res_can_50_profile_SignUpOptions_labelBottomPart2"), ForegroundColor = ResourceManager.Instance.GetColor("off-black") });
                    formattedString.Spans.Add(new Span { Text = " " });
                    formattedString.Spans.Add(new Span { Text = Localize.GetString("res_can_50_profile_SignUpOptions_labelBottomPart3"), ForegroundColor = Colors.SignUpOptionsBottomLabelHighLightColor });
                    can_profile_SignUpOptions_labelBottomPart1.FormattedText = formattedString;
                    FormattedString formattedString1 = new FormattedString();
                    formattedString1.Spans.Add(new Span { Text = Localize.GetString("res_can_50_profile_SignUpOptions_labelBottomPart6"), ForegroundColor = ResourceManager.Instance.GetColor("off-black") });
                    formattedString1.Spans.Add(new Span { Text = " " });
                    formattedString1.Spans.Add(new Span { Text = Localize.GetString("res_can_50_profile_SignUpOptions_labelBottomPart5"), ForegroundColor = Colors.SignUpOptionsBottomLabelHighLightColor });
                    can_profile_SignUpOptions_labelBottomPart2.FormattedText = formattedString1;
                }
            }
        }

        /// <summary>
        /// The crop success callback hands over the cropped stream. UpdateImage changes the
        /// on-screen image, so it is moved onto the main thread, and any error there is logged at
        /// Info level.
        /// </summary>
        void SuccessCropped(Stream imageFile)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    UpdateImage(imageFile);
                }
                catch (Exception ex)
                {
                    Core.Logger.Log("Profile Choose PhotoCrop", ex, AppLogLevel.Info);
                }
            });
        }
    }
}
