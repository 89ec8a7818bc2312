/*
 * Registers this device with the notification service so a logged-in candidate can receive push
 * notifications. A shared agent picks the platform, then reads the candidate id, the device token
 * and a stored server token, and collects the device model and OS version. It posts only when the
 * candidate is logged in and a server token exists. The post runs on a background task that first
 * compares its inputs with a cached marker of the last successful registration, and skips the call
 * when nothing has changed. Exceptions are logged and swallowed at each stage, so callers of
 * RegisterForPushNotifications get no exception.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DraveRel.Core;
using DraveRel.Core.DependencyServices;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.Candidate.Data
{
    /// <summary>
    /// Notification service agent.
    /// </summary>
    public class NotificationServiceAgent : ServiceAgent, INotificationServiceAgent
    {
        /// <summary>
        /// The notification service agent.
        /// </summary>
        private static NotificationServiceAgent notificationServiceAgent;

        /// <summary>
        /// Instance.
        /// </summary>
        /// <returns>The instance.</returns>
        public static NotificationServiceAgent Instance()
        {
            // Created on the first call and reused after that; the private constructor makes this
            // the only way to get an instance.
            if (notificationServiceAgent == null)
            {
                notificationServiceAgent = new NotificationServiceAgent();
            }

            return notificationServiceAgent;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="T:Candidate.Data.NotificationServiceAgent"/> class from being created.
        /// </summary>
        private NotificationServiceAgent()
        {
        }

        #region API call events

        /// <summary>
        /// Registers for push notifications.
        /// </summary>
        /// <param name="source">Source.</param>
        public void RegisterForPushNotifications(string source)
        {
            // This catch also covers the blocking token read and the language lookup inside
            // RegisterDevice; anything thrown there is logged and not rethrown.
            try
            {
                // Every platform other than iOS registers as Android.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    this.RegisterDevice(source, DeviceType.IOS);
                }
                else
                {
                    this.RegisterDevice(source, DeviceType.Android);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Ignored Exception", ex, AppLogLevel.Exception);
            }
        }

        /// <summary>
        /// Gets the token async.
        /// </summary>
        /// <returns>The token async.</returns>
        public async Task<string> GetTokenAsync(string username)
        {
            // Stays empty if the lookup throws, and RegisterDevice then treats the token as
            // missing and skips registration.
            string token = string.Empty;
            try
            {
                // Reads the value stored under the key "token" for the given account name;
                // RegisterDevice passes "ServerToken".
                token = await DependencyService.Get<ISaveAccount>().GetValueFromAccountAndKeyAsync(username, "token");
            }
            catch (Exception ex)
            {
                // The background flag is logged with the error to give context for failed reads.
                Logger.Log("NotificationServiceAgent GetToken", "App in background: " + App.IsAppInBackground + "   " + ex, AppLogLevel.Exception);
            }

            return token;
        }

        #endregion

        /// <summary>
        /// Registers the device.
        /// </summary>
        /// <param name="source">Source.</param>
        private void RegisterDevice(string source, DeviceType deviceType)
        {
            string candidateId = Settings.getSettings("candidateId");
            string newToken = Settings.getSettings("deviceToken");
            // Blocks on the async read. The token is only checked for presence here and is not put
            // into the request.
            string Token = this.GetTokenAsync("ServerToken").Result;

            string model = "";
            string osversion = "";

            try
            {
                // If either lookup throws, model and osversion stay empty. Registration still goes
                // ahead with empty values, and a warning is logged further down.
                model = DependencyService.Get<global::Core.DependencyServices.IDeviceModelInfo>().GetDeviceModel();
                osversion = DeviceInfo.VersionString;
            }
            catch (Exception ex)
            {
                Logger.Log("RegisterDevice model/osVersion:", ex, AppLogLevel.Exception);
            }

            // Registration needs all three: a non-blank candidate id, the login flag equal to "1",
            // and a non-empty server token.
            if (!string.IsNullOrWhiteSpace(candidateId)
                           && Settings.getSettings("isAlreadyLoggedIn").Equals("1")
                           && !string.IsNullOrEmpty(Token))
            {
                NotificationServiceAgent.DevicePushNotificationRegister(source, deviceType, candidateId, newToken, model, osversion);
            }
            else
            {
                // Only the presence of the token is logged, never its value.
                Logger.Log("NotificationServiceAgent RegisterDevice",
                           $"Skipping DevicePushNotificationRegister since is candidate not logged in or required headers are missing. Candidate ID :{candidateId} LoginStatus:{Settings.getSettings("isAlreadyLoggedIn").Equals("1")} Token:{(string.IsNullOrEmpty(Token) ? "missing" : "present")} ", AppLogLevel.Warning);
            }

            // This warning does not depend on whether registration was attempted.
            if (string.IsNullOrEmpty(model) || string.IsNullOrEmpty(osversion))
            {
                Logger.Log("RegisterDevice OSVersion/Model Empty:",
                           $"Candidate ID :{candidateId} LoginStatus:{Settings.getSettings("isAlreadyLoggedIn").Equals("1")} Token:{(string.IsNullOrEmpty(Token) ? "missing" : "present")} ", AppLogLevel.Warning);
            }
        }

        /// <summary>
        /// Devices the token register.
        /// </summary>
        /// <param name="source">Source.</param>
        private static void DevicePushNotificationRegister(string source, DeviceType deviceType, string candidateId,
            string newToken, string model, string osversion)
        {
            // An empty device token ends the method without a post or a log entry.
            if (!string.IsNullOrEmpty(newToken))
            {
                string deviceToken = newToken;
                // Spaces and angle brackets are stripped, so "<ab12 cd34>" becomes "ab12cd34".
                deviceToken = deviceToken.Replace(" ", "");
                deviceToken = deviceToken.Replace("<", "");
                deviceToken = deviceToken.Replace(">", "");

                // The old token is normalised the same way, so both handles reach the server in
                // the same form.
                string oldToken = Settings.getSettings("olddeviceToken");
                if (!string.IsNullOrEmpty(oldToken))
                {
                    string oltokenmodified = oldToken;
                    oltokenmodified = oltokenmodified.Replace(" ", "");
                    oltokenmodified = oltokenmodified.Replace("<", "");
                    oltokenmodified = oltokenmodified.Replace(">", "");
                    oldToken = oltokenmodified;
                }
                // The language code and URI are computed on the calling thread, before the
                // background task starts.
                string languageCode = NotificationServiceAgent.GetLanguageCode();

                var pushURI = new Uri(string.Format(Notification.Register, string.Empty));

                // Runs fire-and-forget, so the method returns before the post finishes. The only
                // lasting effects are the saved old token and the cached marker.
                Task.Run(async () =>
                {
                    try
                    {
                        bool shouldInvokeNotifRequest = true;
                        NotificationServiceModel request = new NotificationServiceModel();
                        request.Handle = deviceToken;
                        request.Platform = (int)deviceType;
                        request.UserTags = candidateId;
                        request.IsPreferredDevice = true;
                        request.LanguageCode = languageCode;
                        // A non-numeric candidate id makes this conversion throw. The catch below
                        // logs it and nothing is posted.
                        request.ReceiverId = Convert.ToInt32(candidateId);
                        request.UserType = Convert.ToString(Utilities.UserType.Candidate);
                        request.oldHandle = oldToken;
                        request.appVersion = Api.BundleShortVersion;

                        CacheServiceAgent cache = new CacheServiceAgent();
                        // The marker holds the inputs of the last successful registration; if every
                        // field matches, the call is skipped.
                        DeviceNotificationMarker cachedData = await cache.ReadDataFromCache<DeviceNotificationMarker>("devicenotifymarker", true);
                        if (cachedData != null)
                        {
                            // A difference in any of the seven stored fields, such as a new OS
                            // version after an update, leaves the flag true and causes a new post.
                            if (cachedData.DeviceToken.Equals(deviceToken) && cachedData.OldToken.Equals(oldToken))
                            {
                                if (cachedData.DeviceType.Equals((int)deviceType) && cachedData.CandidateId.Equals(candidateId) &&
                                    cachedData.NewToken.Equals(newToken) && cachedData.Model.Equals(model) && cachedData.OSVersion.Equals(osversion))
                                {
                                    shouldInvokeNotifRequest = false;
                                }
                            }
                        }

                        if (shouldInvokeNotifRequest)
                        {
                            // The marker is rewritten only after a 200, so a failed or non-200 post
                            // is tried again on the next registration.
                            DeviceNotificationMarker cacheData = new DeviceNotificationMarker()
                            {
                                DeviceToken = deviceToken,
                                OldToken = oldToken,
                                DeviceType = (int)deviceType,
                                CandidateId = candidateId,
                                NewToken = newToken,
                                Model = model,
                                OSVersion = osversion
                            };

                            // Model and OS version are sent as name/value attributes, and these
                            // are built only when a post will happen.
                            DeviceAttribute deviceAttributes1 = new DeviceAttribute();
                            deviceAttributes1.Name = "DeviceModel";
                            deviceAttributes1.Value = model;
                            DeviceAttribute deviceAttributes2 = new DeviceAttribute();
                            deviceAttributes2.Name = "OSVersion";
                            deviceAttributes2.Value = osversion;
                            request.DeviceAttributes = new List<DeviceAttribute>();
                            request.DeviceAttributes.Add(deviceAttributes1);
                            request.DeviceAttributes.Add(deviceAttributes2);

                            PushResponse response = await RestClientFactory.Client(AppService.Notification).PostAsync<NotificationServiceModel, PushResponse>(pushURI, request);
                            // Only the first response entry's status code is checked.
                            if (string.Equals(response.Responses[0].StatusCode, "200"))
                            {
                                // The raw new token is stored, so the next registration normalises
                                // it and sends it as oldHandle.
                                Settings.applySettings("olddeviceToken", newToken);
                                // Deleting before saving makes the new marker replace the old one.
                                cache.DeleteCacheFromDisk("devicenotifymarker");
                                await cache.SaveDataToCache<DeviceNotificationMarker>("devicenotifymarker", cacheData, true);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure is logged as a warning only. Because the marker is left
                        // unchanged, the next registration tries again.
                        Logger.Log("NotificationServiceAgent", "Suppressing the exception at DevicePushNotificationRegister " + ex, AppLogLevel.Warning);
                    }
                });
            }
        }

        /// <summary>
        /// A configured language code wins. Otherwise the first two letters of the current culture
        /// name are used, so "fr-FR" gives "fr".
        /// </summary>
        private static string GetLanguageCode()
        {
            string languageCode = Configuration.GetConfigValue("languageCode");
            if (string.IsNullOrEmpty(languageCode))
            {
                languageCode = DependencyService.Get<ILocalize>().GetCurrentCultureInfo("").Name;
                languageCode = languageCode.Substring(0, 2);
            }
            return languageCode;
        }
    }
}
