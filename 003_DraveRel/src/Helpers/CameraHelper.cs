using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Essentials;

namespace DraveRel.Helpers
{
    /// <summary>
    /// Takes or picks a photo through Plugin.Media. A null result means the user cancelled or a
    /// permission is missing; callers tell the two apart with the permission checks.
    /// </summary>
    public static class CameraHelper
    {
        public static async Task<MediaFile> TakePhoto(string name, string directory = null, bool allowEdit = false, CameraDevice camera = CameraDevice.Rear)
        {
            await CrossMedia.Current.Initialize();
            if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported || !await HasTakePhotoPermissionsAsync())
                return null;
            return await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
            {
                Name = name,
                Directory = directory,
                AllowCropping = allowEdit,
                DefaultCamera = camera
            });
        }

        public static async Task<MediaFile> ChoosePhoto()
        {
            await CrossMedia.Current.Initialize();
            if (!CrossMedia.Current.IsPickPhotoSupported || !await HasChoosePhotoPermissionsAsync())
                return null;
            return await CrossMedia.Current.PickPhotoAsync();
        }

        /// <summary>In silent mode the status is only read; otherwise the user is asked.</summary>
        public static async Task<bool> HasTakePhotoPermissionsAsync(bool silentMode = false)
        {
            if (silentMode)
                return await PermissionsHelper.HasTakePhotoPermissionsAsync();
            return await Permissions.RequestAsync<Permissions.Camera>() == PermissionStatus.Granted
                   && await Permissions.RequestAsync<Permissions.StorageRead>() == PermissionStatus.Granted;
        }

        public static async Task<bool> HasChoosePhotoPermissionsAsync(bool silentMode = false)
        {
            if (silentMode)
                return await PermissionsHelper.HasTakeChoosePhotoPermissionsAsync();
            return await Permissions.RequestAsync<Permissions.StorageRead>() == PermissionStatus.Granted;
        }

        /// <summary>
        /// Hands the picture to the crop step. No crop screen exists on this platform, so the
        /// picture goes on whole: success gets its stream, or cancelled runs when it has none.
        /// </summary>
        public static void ImageCrop(MediaFile file, string title, Action<Stream> success, Action cancelled)
        {
            var stream = file?.GetStream();
            if (stream != null)
                success(stream);
            else
                cancelled();
        }
    }
}
