/*
 * Shows an action sheet with localized camera, gallery and cancel labels, runs the matching
 * CameraHelper call, then checks the related permission silently and maps the outcome to an upload
 * state paired with the chosen file. Ready with no file means nothing was chosen, Error means the
 * permission check failed after an alert was shown, and Success carries the file.
 */
using DraveRel.Enums;
using DraveRel.Helpers;
using DraveRel.Resources;
using Plugin.Media.Abstractions;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DraveRel.Controllers
{
    public class MediaController : IMediaController
    {
        /// <summary>
        /// The button texts read from here are also what the selected option is compared against,
        /// so the three labels must differ.
        /// </summary>
        private readonly ICustomResourceManager _resourceManager = CustomResourceManager.Instance;

        public async Task<(UploadStateEnum UploadState, MediaFile UploadedIamgeDetails)> RetrieveImageAsync()
        {
            var takePhoto = _resourceManager.GetString("res_cand_profilephoto_takeBtn");
            var chooseFromGallery = _resourceManager.GetString("res_cand_profilephoto_chooseBtn");
            var cancel = _resourceManager.GetString("res_cand_profilephoto_cancelBtn");

            var option = await Application.Current.MainPage.DisplayActionSheet(
                                                                        null,
                                                                        cancel,
                                                                        null,
                                                                        takePhoto,
                                                                        chooseFromGallery);

            // A null choice and Cancel are both treated as nothing chosen.
            if (option == null || option.Equals(cancel))
            {
                return (UploadStateEnum.Ready, null);
            }

            MediaFile cameraPhoto;

            if (option.Equals(takePhoto))
            {
                // The permission check runs after the capture call; when it reports false the
                // result is Error with no file, whatever the capture returned.
                cameraPhoto = await CameraHelper.TakePhoto("JobTrackerPhotoProof.jpeg", "Sample", allowEdit: true, CameraDevice.Rear);
                var hasPermission = await CameraHelper.HasTakePhotoPermissionsAsync(silentMode: true);

                if (!hasPermission)
                {
                    await AlertHelper.DisplayAlert(string.Empty,
                        _resourceManager.GetString("res_cand_nocamPermissionMessage"),
                        _resourceManager.GetString("Ok"));
                    return (UploadStateEnum.Error, null);
                }

                // A null file with permission granted is treated as nothing chosen.
                if (cameraPhoto is null)
                {
                    return (UploadStateEnum.Ready, null);
                }

                return (UploadStateEnum.Success, cameraPhoto);
            }

            if (option.Equals(chooseFromGallery))
            {
                // Same order as the camera branch: pick first, then a silent permission check,
                // then the null check.
                cameraPhoto = await CameraHelper.ChoosePhoto();
                var hasPermission = await CameraHelper.HasChoosePhotoPermissionsAsync(silentMode: true);

                if (!hasPermission)
                {
                    await AlertHelper.DisplayAlert(string.Empty,
                        _resourceManager.GetString("res_cand_nogalPermissionMessage"),
                        _resourceManager.GetString("Ok"));
                    return (UploadStateEnum.Error, null);
                }

                if (cameraPhoto is null)
                {
                    return (UploadStateEnum.Ready, null);
                }

                return (UploadStateEnum.Success, cameraPhoto);
            }

            // Reached only when the returned text matches none of the labels.
            return (UploadStateEnum.Ready, null);
        }
    }
}
