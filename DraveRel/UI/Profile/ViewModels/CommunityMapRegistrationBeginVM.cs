/*
 * Turns community user profiles into map pins around the device's location.
 * GetLocationAndMasterProfiles picks a location and asks ProfileService to load community users
 * for it. If location permission is not granted, it uses a fixed location from LocationService
 * instead. GetUserProfileToPins does not use that call's result. It reads whichever profile list
 * ProfileService holds at the time (UserProfilesMaster or UserProfiles). It matches each profile
 * to cached image bytes by photo URL and builds one CustomPin per profile that has coordinates.
 * EmptyUserLayoutVisible and Loading are bindable flags, and the remaining methods forward
 * clearing and registration tracking to ProfileService.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using DraveRel.Candidate.Business;
using Core.Base;
using Core.CustomControls;
using DraveRel.Core;
using DraveRel.Models;
using DraveRel.ServiceModels;
using DraveRel.Services;
using DraveRel.Services.Interfaces;
using DraveRel.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms.Maps;

namespace DraveRel.UI.Profile.ViewModels
{
    /// <summary>
    /// Register Right Within Your Community
    /// Use Case- Community Map Use Case
    /// </summary>
    public class CommunityMapRegistrationBeginVm : BaseViewModel
    {
        /// <summary>
        /// Backing field for EmptyUserLayoutVisible, which GetUserProfileToPins sets to true when
        /// the non-master profile list is null or empty; nothing in this class sets it back to
        /// false.
        /// </summary>
        bool _emptyUserLayoutVisible;
        /// <summary>
        /// Empty user layout visible
        /// </summary>
        public bool EmptyUserLayoutVisible
        {
            get { return _emptyUserLayoutVisible; }
            set
            {
                // The equality check means PropertyChanged fires only when the value actually
                // changes, so setting true twice raises one notification.
                if (_emptyUserLayoutVisible != value)
                {
                    _emptyUserLayoutVisible = value;
                    OnPropertyChanged(nameof(EmptyUserLayoutVisible));
                }
            }
        }

        /// <summary>
        /// The location service is fetched once, when the view model is created, and reused by
        /// every GetLocationAndMasterProfiles call.
        /// </summary>
        private readonly DraveRel.Services.Interfaces.ILocationService _locationService = DraveRel.Services.LocationService.Instance();
        bool _loading;
        public bool Loading
        {
            get { return _loading; }
            set
            {
                if (_loading != value)
                {
                    _loading = value;
                    OnPropertyChanged(nameof(Loading));
                }
            }
        }

        /// <summary>
        /// Holds the pins from the latest GetUserProfileToPins call; it is replaced on each call
        /// and can be null when there were no profiles, so bindings must handle null.
        /// </summary>
        public List<CustomPin> CustomPinsList { get; set; } = new List<CustomPin>();


        /// <summary>
        /// Initializes a new instance of the <see cref="T:DraveRel.UI.Profile.ViewModels.CommunityMapRegistrationBeginVm"/> class.
        /// </summary>
        public CommunityMapRegistrationBeginVm()
        {
        }

        /// <summary>
        /// Method to get Location And Master Profiles
        /// </summary>
        /// <returns></returns>
        public async Task GetLocationAndMasterProfiles()
        {
            try
            {
                Xamarin.Essentials.Location deviceLocation;
                // Only a Granted status reads the device position; any other status falls through
                // to the fixed location below.
                if (await _locationService.GetCurrentLocationPermissionsAsync(false) == PermissionStatus.Granted)
                {
                    deviceLocation = await _locationService.GetLocationAsync(GeolocationAccuracy.Low);
                }
                else
                {
                    // Falling back to a fixed location lets the community load still run when the
                    // user has not granted location access.
                    deviceLocation = DraveRel.Services.LocationService.AustinTxLocation;
                }
                // The loaded users are not returned here; GetUserProfileToPins later reads them
                // from ProfileService's profile lists.
                await ProfileService.Instance().GetCommunityUsersOfAllLocation(deviceLocation);
            }
            catch (LocationPermissionsDeniedException)
            {
            }
            catch (Exception ex)
            {
                // Any other failure is logged at HIGH level and swallowed, while a
                // permission-denied exception is swallowed without a log, so the caller never sees
                // an error from this method.
                Logger.Log("Geo Location Error", ex, DraveRel.Utilities.AppLogLevel.HIGH);
            }
        }

        /// <summary>
        /// Gets the user profile to pins.
        /// </summary>
        /// <returns>The user profile to pins.</returns>
        public List<CustomPin> GetUserProfileToPins(bool masterdata = false)
        {
            // A fresh list on every call keeps pins from an earlier call from carrying over into
            // this result.
            CustomPinsList = new List<CustomPin>();

            List<UserProfile> userProfileFromShared = new List<UserProfile>();
            List<UserImageData> userImages = new List<UserImageData>();

            try
            {
                // Passing true reads the master list and skips the empty check, so
                // EmptyUserLayoutVisible is touched only on the non-master path.
                if (masterdata)
                {
                    userProfileFromShared = ProfileService.Instance().UserProfilesMaster;
                }
                else
                {
                    userProfileFromShared = ProfileService.Instance().UserProfiles;
                    if (userProfileFromShared == null || userProfileFromShared.Count == 0)
                    {
                        EmptyUserLayoutVisible = true;
                    }
                }

                // Image data is fetched once and then searched for each user, rather than fetched
                // per profile.
                userImages = ProfileService.Instance().GetProfileImageDatas();

                if (userProfileFromShared != null && userProfileFromShared.Count > 0)
                {
                    foreach (UserProfile user in userProfileFromShared)
                    {

                        byte[] photoData = null;
                        if (userImages != null && userImages.Count > 0)
                        {
                            // Find returns the first image whose PhotoURL equals the user's; a
                            // user with no match, or a match with null or zero-length data, gets a
                            // pin with null imageData.
                            var userImage = userImages.Find(t => t.PhotoURL == user.PhotoURL);
                            if (userImage != null && userImage.PhotoData != null && userImage.PhotoData.Length > 0)
                            {
                                photoData = userImage.PhotoData;
                            }
                        }


                        // Profiles missing either coordinate are logged and skipped, so the pin
                        // count can be lower than the profile count.
                        if (!string.IsNullOrEmpty(user.Latitude) && !string.IsNullOrEmpty(user.Longitude))
                        {
                            // InvariantCulture makes "30.26" parse as 30.26 on any device culture;
                            // a value such as "30,26" throws a FormatException, which the outer
                            // catch logs, ending the loop and returning the pins built so far.
                            var pin = new CustomPin
                            {
                                UserName = user.UserName,
                                ImageUrl = user.PhotoURL,
                                Role = user.Role,
                                EarnDescription = user.Wage,
                                CandLatitude = Convert.ToDouble(user.Latitude, CultureInfo.InvariantCulture),
                                CandLongitude = Convert.ToDouble(user.Longitude, CultureInfo.InvariantCulture),
                                Label = user.UserName,
                                IsRegisteredNow = user.IsRegisteredNow,
                                imageData = photoData
                            };

                            // The map Position is built from the same parsed numbers stored in
                            // CandLatitude and CandLongitude, so the pin's placement and its
                            // stored coordinates agree.
                            pin.Position = new Position(pin.CandLatitude, pin.CandLongitude);
                            CustomPinsList.Add(pin);
                        }
                        else
                        {
                            Logger.Log("GetUserProfileToPins", "Lat/Long is null or empty + "+ user.UserName, DraveRel.Utilities.AppLogLevel.HIGH, ErrorInducedIn.APPLICATION);
                        }
                    }
                }
                else
                {
                    // With no profiles the result is null, not an empty list.
                    CustomPinsList = null;
                }
            }
            catch (Exception e)
            {
                // After an exception the method still returns CustomPinsList as built up to the
                // failing profile.
                Logger.Log("GetUserProfileToPins", e, DraveRel.Utilities.AppLogLevel.HIGH, ErrorInducedIn.UI_FORMS);
            }
            return CustomPinsList;
        }

        /// <summary>
        /// Clears the user profile
        /// </summary>
        internal void ClearUserProfile()
        {
            try
            {
                // Exceptions from clearing are logged and swallowed, so callers continue as if the
                // clear succeeded.
                ProfileService.Instance().ClearUserProfiles();
            }
            catch (Exception e)
            {

                Logger.Log("ClearUserProfiles", e, DraveRel.Utilities.AppLogLevel.HIGH, ErrorInducedIn.Analytics_AI);
            }
        }

        /// <summary>
        /// Track Register User
        /// </summary>
        /// <param name="pageEventFlow">Page event flow.</param>
        internal async Task TrackUserForegistration(EventFlow pageEventFlow)
        {
            // The STARTED flow records the REGISTER_USER event; every other flow value records the
            // COMMUNITY_MAP_RIGHT_WITHIN_YOUR_COMMUNITY_STARTED event.
            if (pageEventFlow == EventFlow.COMMUNITY_MAP_RIGHT_WITHIN_YOUR_COMMUNITY_STARTED)
            {
                await ProfileService.Instance().TrackRegistration(RegistrationTrackPageEvents.REGISTER_USER);
            }
            else
            {
                await ProfileService.Instance().TrackRegistration(RegistrationTrackPageEvents.COMMUNITY_MAP_RIGHT_WITHIN_YOUR_COMMUNITY_STARTED);
            }
        }
    }
}
