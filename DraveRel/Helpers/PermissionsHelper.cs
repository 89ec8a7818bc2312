/*
 * Reports whether photo-related permissions are already granted. It only checks their status and
 * never prompts the user. Each method returns true only when every permission it checks is
 * Granted. Platforms other than iOS and Android throw NotImplementedException, so callers on those
 * platforms must handle that exception.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.Helpers
{
    public static class PermissionsHelper
    {
        public static async Task<bool> HasTakePhotoPermissionsAsync()
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    var cameraPermissionStatus = await Permissions.CheckStatusAsync<Permissions.Camera>();
                    return cameraPermissionStatus == PermissionStatus.Granted;
                // Android also needs read storage along with the camera, so a denial of either
                // gives false.
                case Device.Android:
                    var cameraPermissionStatusAndroid = await Permissions.CheckStatusAsync<Permissions.Camera>();
                    var photoPermissionAndroidStatus = await Permissions.CheckStatusAsync<Permissions.StorageRead>();
                    return cameraPermissionStatusAndroid == PermissionStatus.Granted &&
                           photoPermissionAndroidStatus == PermissionStatus.Granted;
                default:
                    throw new NotImplementedException("Unsupported device runtime platform");
            }
        }

        public static async Task<bool> HasTakeChoosePhotoPermissionsAsync()
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    // On iOS, choosing a photo depends on the Photos permission. On Android it
                    // depends on read storage.
                    var photoPermissionIosStatus = await Permissions.CheckStatusAsync<Permissions.Photos>();
                    return photoPermissionIosStatus == PermissionStatus.Granted;
                case Device.Android:
                    var photoPermissionAndroidStatus = await Permissions.CheckStatusAsync<Permissions.StorageRead>();
                    return photoPermissionAndroidStatus == PermissionStatus.Granted;
                default:
                    throw new NotImplementedException("Unsupported device runtime platform");
            }
        }
    }
}
