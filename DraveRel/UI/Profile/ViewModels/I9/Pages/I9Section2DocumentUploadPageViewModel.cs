/*
 * Lets the user attach front and back photos of the chosen List A identity document to the shared
 * Section2 model, then moves on to the document entry page. The constructor picks the titles and
 * placeholder images from Section2.ListADocType. Both upload commands go through
 * GetImageAsync(ImageType), which offers a take-or-choose action sheet, turns the outcome into an
 * UploadStateEnum, and stores a successful MediaFile in Section2.ListADoc1. After a stored or
 * cleared image, IsPageValid is recomputed from both images' Validate(). The next page receives
 * the same Section2 instance, so the images picked here travel with it.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.Controller.Interfaces;
using DraveRel.Core.Base;
using DraveRel.Enums;
using DraveRel.Extensions;
using DraveRel.Helpers;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.UI.Profile.Views.I9;
using Microsoft.AppCenter.Crashes;
using Plugin.Media.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    public class I9Section2DocumentUploadPageViewModel : I9BasePageViewModel, II9Section2DocumentUploadPageViewModel
    {
        private string _documentBackImageSource;
        private UploadStateEnum _documentBackImageStatus;
        private string _documentBackTitle;
        private string _documentFrontImageSource;
        private UploadStateEnum _documentFrontImageStatus;
        private string _documentFrontTitle;
        /// <summary>
        /// Starts false because the constructor never sets it. It changes only after a stored or
        /// cleared image, and is true only when both images pass Validate.
        /// </summary>
        private bool _isPageValid;
        private II9Section2ViewModel _section2;
        private string _uploadDescriptionText;
        private string _uploadTitleText;

        public II9Section2ViewModel Section2
        {
            get => _section2;
            set => SetProperty(ref _section2, value);
        }

        public string UploadTitleText
        {
            get => _uploadTitleText;
            set => SetProperty(ref _uploadTitleText, value);
        }

        public string UploadDescriptionText
        {
            get => _uploadDescriptionText;
            set => SetProperty(ref _uploadDescriptionText, value);
        }

        public string DocumentFrontImageSource
        {
            get => _documentFrontImageSource;
            set => SetProperty(ref _documentFrontImageSource, value);
        }

        public string DocumentBackImageSource
        {
            get => _documentBackImageSource;
            set => SetProperty(ref _documentBackImageSource, value);
        }

        public string DocumentFrontTitle
        {
            get => _documentFrontTitle;
            set => SetProperty(ref _documentFrontTitle, value);
        }

        public string DocumentBackTitle
        {
            get => _documentBackTitle;
            set => SetProperty(ref _documentBackTitle, value);
        }

        /// <summary>
        /// Both upload commands share GetImageAsync(ImageType). The enum only decides which status
        /// property and which ListADoc1 image get written.
        /// </summary>
        public ICommand UploadFrontImageCommand => new Command(async () => await GetImageAsync(ImageType.Front));

        public ICommand UploadBackImageCommand => new Command(async () => await GetImageAsync(ImageType.Back));

        public UploadStateEnum DocumentFrontImageStatus
        {
            get => _documentFrontImageStatus;
            set => SetProperty(ref _documentFrontImageStatus, value);
        }

        public UploadStateEnum DocumentBackImageStatus
        {
            get => _documentBackImageStatus;
            set => SetProperty(ref _documentBackImageStatus, value);
        }

        public ICommand DocumentFrontClearCommand => new Command(ResetFrontImage);

        public ICommand DocumentBackClearCommand => new Command(ResetBackImage);

        public ICommand NextPageCommand => new Command(async () => await NavigateToNextPageAsync());

        public bool IsPageValid
        {
            get => _isPageValid;
            set => SetProperty(ref _isPageValid, value);
        }

        public I9Section2DocumentUploadPageViewModel(
            INavigation navigation,
            ILoadingPageService loadingPageService,
            IFlyoutPageService flyoutPageService,
            ISupportController supportController,
            II9Controller i9Controller,
            II9Section2ViewModel section2)
            : base(navigation, loadingPageService, flyoutPageService, supportController, i9Controller)
        {
            // Checked first because every later step, including the citizenship check and the
            // label setup, reads Section2.
            Section2 = section2 ?? throw new ArgumentNullException(nameof(section2));

            // Unknown citizenship is rejected at construction, so any live instance of this page
            // has an attested status.
            if (Section2.AttestedCitizenship == CitizenshipEnum.Unknown)
            {
                throw new InvalidOperationException($"Citizenship attestation cannot be {Section2.AttestedCitizenship}");
            }

            // Labels and placeholder images are set only here, so a later change to ListADocType
            // is not reflected on this page.
            UpdateLabelsAndImages();
        }

        private enum ImageType
        {
            Front,
            Back
        }

        private async Task NavigateToNextPageAsync()
        {
            await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingText"));

            var pageResult = await Navigation.PushAsync(new I9Section2DocumentEntryPage(Section2));

            // On failure the error handling runs before the loading page is hidden. On success it
            // is hidden once the push returns.
            if (!pageResult.Success)
            {
                await HandleFailedNavigationAsync(pageResult.Exception);
            }

            await LoadingPageService.HideLoadingPageAsync();
        }

        private void ResetFrontImage()
        {
            // Nulls the stored image and resets the tile to Ready. Validity is then recomputed
            // against the image that is now missing.
            Section2.ListADoc1.FrontImage.Value = null;
            DocumentFrontImageStatus = UploadStateEnum.Ready;
            IsPageValid = GetIsPageValid();
        }

        private void ResetBackImage()
        {
            Section2.ListADoc1.BackImage.Value = null;
            DocumentBackImageStatus = UploadStateEnum.Ready;
            IsPageValid = GetIsPageValid();
        }

        private async Task GetImageAsync(ImageType type)
        {
            // Uploading is set before the action sheet opens, so the tile shows as busy while the
            // user decides. Each exit below replaces it with Error, Ready or Success.
            UpdateImageStatus(type, UploadStateEnum.Uploading);

            MediaFile image;

            try
            {
                image = await GetImageAsync();
            }
            catch (MediaPermissionException)
            {
                // The inner method has already shown a camera- or gallery-specific alert before
                // rethrowing, so only the status changes here.
                UpdateImageStatus(type, UploadStateEnum.Error);
                return;
            }
            catch (Exception ex)
            {
                // Any other failure is reported to App Center Crashes and shown as the generic
                // camera-permission alert.
                Crashes.TrackError(ex);
                UpdateImageStatus(type, UploadStateEnum.Error);
                await DisplayImagePermissionErrorAsync();
                return;
            }

            // Null from the inner method means a missing permission after an empty capture, or an
            // action-sheet result that matched no option.
            if (image == null)
            {
                UpdateImageStatus(type, UploadStateEnum.Error);
                await DisplayImagePermissionErrorAsync();
                return;
            }

            // The "Cancel" path marks a deliberate back-out. The tile returns to Ready, and the
            // stored image and IsPageValid are left as they were.
            if (image.Path.Equals("Cancel", StringComparison.OrdinalIgnoreCase))
            {
                UpdateImageStatus(type, UploadStateEnum.Ready);
                return;
            }

            if (type == ImageType.Front)
            {
                Section2.ListADoc1.FrontImage.Value = image;
            }
            else
            {
                Section2.ListADoc1.BackImage.Value = image;
            }

            // For example, if the back image was already stored and now the front succeeds, both
            // Validate calls pass and IsPageValid becomes true.
            UpdateImageStatus(type, UploadStateEnum.Success);
            IsPageValid = GetIsPageValid();
        }

        private bool GetIsPageValid()
        {
            // Both images are required. Because && short-circuits, BackImage.Validate is not
            // called when the front image fails.
            return Section2.ListADoc1.FrontImage.Validate() && Section2.ListADoc1.BackImage.Validate();
        }

        /// <summary>
        /// Any type other than Front updates the back status.
        /// </summary>
        private void UpdateImageStatus(ImageType type, UploadStateEnum state)
        {
            if (type == ImageType.Front)
            {
                DocumentFrontImageStatus = state;
            }
            else
            {
                DocumentBackImageStatus = state;
            }
        }

        private async Task DisplayImagePermissionErrorAsync()
        {
            await AlertHelper.DisplayAlert(
                ResourceManager.GetString("GenericErrorTitle"),
                ResourceManager.GetString("NeedCameraPermissionsError"),
                ResourceManager.GetString("Ok"));
        }

        private async Task<MediaFile> GetImageAsync()
        {
            // The sheet has no title and no destructive button. Its returned label is matched
            // against the same resource strings below, so those keys must stay in step.
            var action = await Application.Current.MainPage.DisplayActionSheet(
                null,
                ResourceManager.GetString("res_cand_profilephoto_cancelBtn"),
                null,
                ResourceManager.GetString("res_cand_profilephoto_takeBtn"),
                ResourceManager.GetString("res_cand_profilephoto_chooseBtn"));

            // The ?.Equals(...) == true form treats a null action as no match, so a dismissed
            // sheet falls through to the cancel branch.
            if (action?.Equals(ResourceManager.GetString("res_cand_profilephoto_takeBtn")) == true)
            {
                try
                {
                    var takePhotoResult = await CameraHelper.TakePhoto("DP.jpeg", "Sample", true, CameraDevice.Rear);

                    // A null photo is ambiguous. If all four permissions are granted it is treated
                    // as a user cancel and gets the "Cancel" sentinel; otherwise null is returned
                    // so the caller shows the permission alert.
                    if (takePhotoResult == null)
                    {
                        return await HasTakePhotoPermissionsAsync()
                            ? new MediaFile("Cancel", null)
                            : null;
                    }

                    return takePhotoResult;
                }
                catch (MediaPermissionException)
                {
                    await AlertHelper.DisplayAlert(
                        string.Empty,
                        ResourceManager.GetString("res_cand_nocamPermissionMessage"),
                        ResourceManager.GetString("Ok"));
                    // Rethrown after the specific alert so the caller sets the status to Error
                    // without showing a second alert.
                    throw;
                }
            }
            else if (action?.Equals(ResourceManager.GetString("res_cand_profilephoto_chooseBtn")) == true)
            {
                try
                {
                    var choosePhotoResult = await CameraHelper.ChoosePhoto();

                    if (choosePhotoResult == null)
                    {
                        // Same disambiguation as the camera branch, but it checks only the three
                        // gallery-related permissions.
                        return await HasChoosePhotoPermissionsAsync()
                            ? new MediaFile("Cancel", null)
                            : null;
                    }

                    return choosePhotoResult;
                }
                catch (MediaPermissionException)
                {
                    await AlertHelper.DisplayAlert(
                        string.Empty,
                        ResourceManager.GetString("res_cand_nogalPermissionMessage"),
                        ResourceManager.GetString("Ok"));
                    throw;
                }
            }
            else if (action == null
                     || action.Equals(ResourceManager.GetString("res_cand_profilephoto_cancelBtn"))
                     || action.Equals("Cancel", StringComparison.OrdinalIgnoreCase))
            {
                // A null action, the localized cancel label, or a literal "Cancel" (any case) all
                // become the sentinel MediaFile whose Path the caller checks.
                return new MediaFile("Cancel", null);
            }

            // Any other label reaches here and yields null, which the caller reports as an error
            // with the permission alert.
            return null;
        }

        private async Task<bool> HasChoosePhotoPermissionsAsync()
        {
            // CheckStatusAsync only reads the current status and does not prompt. All three must
            // be Granted for the result to be true.
            var mediaPermissionStatus = await Permissions.CheckStatusAsync<Permissions.Media>();
            var storageReadPermissionStatus = await Permissions.CheckStatusAsync<Permissions.StorageRead>();
            var photoPermissionStatus = await Permissions.CheckStatusAsync<Permissions.Photos>();

            return mediaPermissionStatus == PermissionStatus.Granted &&
                   storageReadPermissionStatus == PermissionStatus.Granted &&
                   photoPermissionStatus == PermissionStatus.Granted;
        }

        private async Task<bool> HasTakePhotoPermissionsAsync()
        {
            // Same as the gallery check, plus Camera. A single non-Granted status makes the whole
            // result false.
            var cameraPermissionStatus = await Permissions.CheckStatusAsync<Permissions.Camera>();
            var mediaPermissionStatus = await Permissions.CheckStatusAsync<Permissions.Media>();
            var storageReadPermissionStatus = await Permissions.CheckStatusAsync<Permissions.StorageRead>();
            var photoPermissionStatus = await Permissions.CheckStatusAsync<Permissions.Photos>();

            return cameraPermissionStatus == PermissionStatus.Granted &&
                   mediaPermissionStatus == PermissionStatus.Granted &&
                   storageReadPermissionStatus == PermissionStatus.Granted &&
                   photoPermissionStatus == PermissionStatus.Granted;
        }

        private void UpdateLabelsAndImages()
        {
            var manager = CustomResourceManager.Instance;

            // Each supported type sets all six display properties. PermResCardI551 and EadI766
            // reuse the passport card description and the passport images, paired with front and
            // back card titles.
            switch (Section2.ListADocType)
            {
                case ListADocTypeEnum.UsPassport:
                    UploadTitleText = manager.GetString("UploadPassport");
                    UploadDescriptionText = manager.GetString("UploadPassportDescription");
                    DocumentFrontTitle = manager.GetString("PicturePage");
                    DocumentBackTitle = manager.GetString("BarcodePage");
                    DocumentFrontImageSource = "passport_picture.svg";
                    DocumentBackImageSource = "passport_barcode.svg";
                    break;
                case ListADocTypeEnum.UsPassportCard:
                    UploadTitleText = manager.GetString("UploadPassportCard");
                    UploadDescriptionText = manager.GetString("UploadPassportCardDescription");
                    DocumentFrontTitle = manager.GetString("FrontOfCard");
                    DocumentBackTitle = manager.GetString("BackOfCard");
                    DocumentFrontImageSource = "passport_card_front.svg";
                    DocumentBackImageSource = "passport_card_back.svg";
                    break;
                case ListADocTypeEnum.PermResCardI551:
                    UploadTitleText = manager.GetString("UploadPermResCardI551");
                    UploadDescriptionText = manager.GetString("UploadPassportCardDescription");
                    DocumentFrontTitle = manager.GetString("FrontOfCard");
                    DocumentBackTitle = manager.GetString("BackOfCard");
                    DocumentFrontImageSource = "passport_picture.svg";
                    DocumentBackImageSource = "passport_barcode.svg";
                    break;
                case ListADocTypeEnum.EadI766:
                    UploadTitleText = manager.GetString("UploadEadI766Card");
                    UploadDescriptionText = manager.GetString("UploadPassportCardDescription");
                    DocumentFrontTitle = manager.GetString("FrontOfCard");
                    DocumentBackTitle = manager.GetString("BackOfCard");
                    DocumentFrontImageSource = "passport_picture.svg";
                    DocumentBackImageSource = "passport_barcode.svg";
                    break;
                default:
                    // Because this runs from the constructor, an unsupported document type aborts
                    // creation of the view model.
                    throw new InvalidOperationException("Incorrect Document Type");
            }
        }
    }
}
