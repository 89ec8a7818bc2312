using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

namespace DraveRel.Helpers
{
    /// <summary>
    /// Takes or picks a photo through the media plugin and checks the permissions that needs.
    /// A cancelled capture or pick, or a device without the feature, gives null.
    /// </summary>
    public static class CameraHelper
    {
        public static async Task<MediaFile> TakePhoto(string name, string directory = "Sample", bool allowEdit = false, CameraDevice camera = CameraDevice.Rear)
        {
            await CrossMedia.Current.Initialize();
            if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
            {
                return null;
            }

            return await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions { Name = name, Directory = directory, AllowCropping = allowEdit, DefaultCamera = camera });
        }

        public static async Task<MediaFile> ChoosePhoto()
        {
            await CrossMedia.Current.Initialize();
            return CrossMedia.Current.IsPickPhotoSupported ? await CrossMedia.Current.PickPhotoAsync() : null;
        }

        public static Task<bool> HasTakePhotoPermissionsAsync(bool silentMode = false) => HasPermissionsAsync(silentMode, Permission.Camera, Permission.Storage);

        public static Task<bool> HasChoosePhotoPermissionsAsync(bool silentMode = false) => HasPermissionsAsync(silentMode, Permission.Storage);

        /// <summary>
        /// In silent mode only the current status is read; otherwise the missing permissions are
        /// asked for.
        /// </summary>
        static async Task<bool> HasPermissionsAsync(bool silentMode, params Permission[] permissions)
        {
            var missing = new List<Permission>();
            foreach (var permission in permissions)
            {
                if (await CrossPermissions.Current.CheckPermissionStatusAsync(permission) != PermissionStatus.Granted)
                {
                    missing.Add(permission);
                }
            }

            if (missing.Count == 0)
            {
                return true;
            }

            if (silentMode)
            {
                return false;
            }

            var statuses = await CrossPermissions.Current.RequestPermissionsAsync(missing.ToArray());
            return statuses.Values.All(status => status == PermissionStatus.Granted);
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
