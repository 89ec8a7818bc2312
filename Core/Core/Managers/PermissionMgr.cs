/*
 * Checks, and where allowed requests, runtime permissions through the Plugin.Permissions
 * cross-platform API, reducing the outcome to a boolean that is true only for Granted. The
 * location check reads the Location permission but, when prompting, requests LocationWhenInUse and
 * takes that entry's result. The calendar check asks Common.GetDeviceSpecificPermission for the
 * platform's permission and always prompts when it is not already granted.
 */
using Core;
using System;
using System.Threading.Tasks;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

namespace Core.Managers
{
    public class PermissionMgr
    {
        public async Task<bool> GetLocationPermissionStatusAsync(bool isToAskPermission)
        {
            bool status = false;

            var permissionStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Location);
            if (permissionStatus != PermissionStatus.Granted)
            {
                // When isToAskPermission is false, any non-Granted status is returned as false
                // without showing a prompt.
                if (isToAskPermission)
                {
                    var permissionStatusRequest = await CrossPermissions.Current.RequestPermissionsAsync(Permission.LocationWhenInUse);
                    // If the request result lacks the entry, the earlier check result is kept,
                    // which is not Granted, so the method returns false.
                    if (permissionStatusRequest.ContainsKey(Permission.LocationWhenInUse))
                    {
                        permissionStatus = permissionStatusRequest[Permission.LocationWhenInUse];
                    }
                }
            }

            if (permissionStatus == PermissionStatus.Granted)
            {
                status = true;
            }

            return status;
        }

        public static async Task<bool> GetCalendarPermissionStatusAsync()
        {
            bool isPermitted = false;
            var permissionType = Common.GetDeviceSpecificPermission(AppPermission.CALENDAR);
            var status = await CrossPermissions.Current.CheckPermissionStatusAsync(permissionType);
            if (status != Plugin.Permissions.Abstractions.PermissionStatus.Granted)
            {
                var x = await CrossPermissions.Current.RequestPermissionsAsync(permissionType);
                // As with location, a missing dictionary entry keeps the earlier non-Granted
                // status and yields false.
                if (x.ContainsKey(permissionType))
                {
                    status = x[permissionType];
                }
            }
            if (status == Plugin.Permissions.Abstractions.PermissionStatus.Granted)
            {
                isPermitted = true;
                }
            return isPermitted;
        }
    }
}
