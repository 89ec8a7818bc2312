/*
 * Supplies the candidate's profile picture, clears stored account keys, forwards notification
 * status changes and checks whether a zip code falls outside the service region. Each method is
 * independent; only the region check leaves state behind, in IsCandidateOutsideRegion.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Linq;
using DraveRel.Core;
using System.IO;
using DraveRel.Models;
using Core;
using DraveRel.Candidate.Data;
using DraveRel.Candidate.Models;
using Newtonsoft.Json;
using DraveRel.Helpers;
using DraveRel.Data;
using DraveRel.Core.DependencyServices;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Utilities;

namespace DraveRel.Candidate.Business
{
    public partial class ProfileService : IProfileService
    {
        public ImageSource GetProfileImage()
        {
            try
            {
                // The stored URL only gates the lookup; the picture itself is read from a fixed
                // local file name.
                if (!string.IsNullOrEmpty(DraveRel.Helpers.Settings.getSettings("profileimageurl")))
                {
                    byte[] imgbytes = DependencyService.Get<IsaveToDisk>().ReadImageTFromDisk("profileimage.jpeg");
                    // The factory builds a fresh MemoryStream over the same bytes on each call, so
                    // the image source can be reopened. Null bytes fall through to the default
                    // image.
                    if (imgbytes != null) return ImageSource.FromStream(() => { return new System.IO.MemoryStream(imgbytes); });
                    return ImageSource.FromFile("defaultImage.jpg");

                }
                else
                {
                    return ImageSource.FromFile("defaultImage.jpg");
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading the setting or the disk results in the default image,
                // never an exception.
                Logger.Log("Ignored Exception", ex, AppLogLevel.Error, ErrorInducedIn.App, false, "");
                return ImageSource.FromFile("defaultImage.jpg");
            }
        }

        public async void ClearCachedDataFromKeyChain()
        {
            try
            {
                // Each key deletion has its own try block, so a failure raised here does not skip
                // the later deletions.
                DependencyService.Get<ISaveAccount>().DeleteKeyAsync("UniqueId");
            }
            catch (Exception ex)
            {
                Logger.Log("ProfileService", $"Deleting Constants.UniqueId UniqueId from keychain failed {ex}", AppLogLevel.Error, ErrorInducedIn.App, false, "", false);
            }
            try
            {
                DependencyService.Get<ISaveAccount>().DeleteKeyAsync("SocialAccountUsername");
            }
            catch (Exception ex)
            {
                Logger.Log("ProfileService", $"Deleting Constants.SocialAccountUsername SocialAccountUsername from keychain failed {ex}", AppLogLevel.Error, ErrorInducedIn.App, false, "", false);
            }
            try
            {
                DependencyService.Get<ISaveAccount>().DeleteKeyAsync("ServerToken");
                // The server token is also removed from Xamarin.Essentials secure storage, not
                // just through the account service.
                Xamarin.Essentials.SecureStorage.Remove("ServerToken");
            }
            catch (Exception ex)
            {
                Logger.Log("ProfileService", $"Deleting Constants.ServerToken ServerToken from keychain failed {ex}", AppLogLevel.Error, ErrorInducedIn.App, false, "", false);
            }
        }

        public async Task UpdateNotificationStatus(string status)
        {
            string candidateId = global::Core.Helpers.Settings.getSettings("candidateId");
            // Both conditions must hold, or the call does nothing: the login flag must be exactly
            // "1" and the candidate id non-blank. The id comes from a different Settings class
            // than the flag.
            if ("1".Equals(DraveRel.Helpers.Settings.getSettings("isAlreadyLoggedIn")) == true && !string.IsNullOrWhiteSpace(candidateId))
                await profileServiceAgent.UpdateNotificationStatus(status);
        }

        public async Task<bool> IsOutofBoxAddress(string zipCode)
        {
            bool outofBoundaryAddress = (await profileServiceAgent.IsOutofBoxAddress(zipCode));
            // The last checked zip code's result is kept on the property for later readers.
            IsCandidateOutsideRegion = outofBoundaryAddress;
            return outofBoundaryAddress;
        }
    }
}
