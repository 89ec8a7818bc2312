/*
 * View model for a candidate settings screen. It builds the ordered rows of the settings menu from
 * profile and configuration flags, and reads the job-offer notification frequency from
 * ProfileService. That frequency is shown through three one-of-three boolean flags and three radio
 * image names. Each select method sets the images, then the flags. Each flag setter that turns
 * true starts a background save of its code ("1", "2" or "3"), so applying a loaded value also
 * sends that value back whenever a flag actually changes.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Utilities;

namespace DraveRel.Candidate.UI.CandidateSettings.Views
{
    public class SettingAlertVM : BaseViewModel
    {
        #region DataMembers
        /// <summary>
        /// These three flags mirror the saved frequency; the select methods keep exactly one of
        /// them true.
        /// </summary>
        private bool everytimeNotify;
        private bool threeTimesADay;
        private bool onceADay;
        public NotificationType Type;
        public NotificationTimeInterval TimeInterval;
        /// <summary>
        /// Image file names bound to the three radio buttons, set together with the flags by the
        /// select methods.
        /// </summary>
        private string everyRadio;
        private string intervalRadio;
        private string onceRadio;
        public string nextimage = string.Empty;
        public string bellimage = string.Empty;
        public string detailsimage = string.Empty;
        public string signoutimage = string.Empty;
        public string headerimage = string.Empty;
        private bool isChangePasswordVisible;
        private bool handbookStatus;
        /// <summary>
        /// Starts as an empty instance, so GetCandidateSettingAlert returns this object when the
        /// service gives back no settings before any successful lookup.
        /// </summary>
        private NotificationSettings jobOfferNotifyAlertSettings = new NotificationSettings();
        private bool loading;
        private ObservableCollection<SettingsList> settingsList;
        private bool userProfileDetailsUIConfig_IsRemoveAccountVisible;
        private bool userProfileDetailsUIConfig_IsEmploymentPaperworkVisible;
        #endregion DataMembers

        #region Constructor
        public SettingAlertVM()
        {
            // When profile details are absent, IsChangePasswordVisible keeps its default of false,
            // so LoadSetting leaves out the password row.
            SetUIBasedOnConfig();
            if (ProfileService.Instance().ProfileDetails != null)
                IsChangePasswordVisible = (ProfileService.Instance().ProfileDetails != null && !ProfileService.Instance().ProfileDetails.IsSocialAccount);
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// Gets or sets the settings list.
        /// </summary> 
        public ObservableCollection<SettingsList> SettingsList
        {
            get
            {
                return settingsList;
            }
            set
            {
                settingsList = value;
                OnPropertyChanged("SettingsList");
            }
        }
        /// <summary>
        /// Rebuilds the menu from scratch and assigns a new collection through the property, so
        /// bindings are notified of the new instance. Read the visibility flags only after
        /// IsChangePasswordVisible, UserProfileDetailsUIConfig_IsRemoveAccountVisible,
        /// UserProfileDetailsUIConfig_IsEmploymentPaperworkVisible and CountryConfig_HandbookStatus
        /// have been set, because each row is decided once here. Sequence numbers are fixed per
        /// row, so skipped rows leave gaps: a social account with account removal and paperwork
        /// hidden yields 1, 4, 5, 7.
        /// </summary>
        public void LoadSetting()
        {
            this.SettingsList = new ObservableCollection<SettingsList>();
            this.SettingsList.Add(new SettingsList { sequenceNo = 1, description = Localize.GetString("res_candi_settings_Label_Hiringnotification"), isEnabled = true });
            if (IsChangePasswordVisible)
            {
                this.SettingsList.Add(new SettingsList { sequenceNo = 2, description = Localize.GetString("res_candi_settings__Label_passwordchange"), isEnabled = true });
            }
            if (UserProfileDetailsUIConfig_IsRemoveAccountVisible)
            {
                // Only this row sets hasNextIcon to false.
                this.SettingsList.Add(new SettingsList { sequenceNo = 3, description = Localize.GetString("res_candi_settings_label_remove_account"), hasNextIcon = false, isEnabled = true });
            }
            this.SettingsList.Add(new SettingsList { sequenceNo = 4, description = Localize.GetString("res_candi_settings_Label_TC"), isEnabled = true });
            this.SettingsList.Add(new SettingsList { sequenceNo = 5, description = Localize.GetString("res_candi_settings_Label_privacy"), isEnabled = true });
            // The paperwork row needs both the profile UI flag and the country handbook status to
            // be true.
            if (UserProfileDetailsUIConfig_IsEmploymentPaperworkVisible && CountryConfig_HandbookStatus)
            {
                this.SettingsList.Add(new SettingsList { sequenceNo = 6, description = Localize.GetString("res_candi_settings__Label_employmentPaperwork"), isEnabled = true });
            }
            this.SettingsList.Add(new SettingsList { sequenceNo = 7, description = Localize.GetString("res_candi_settings_Label_help"), isEnabled = true });
        }
        /// <summary>
        /// Gets or sets the loading.
        /// </summary> 
        /// <value>The loading.</value>
        public bool Loading
        {
            get
            {
                return loading;
            }
            set
            {
                loading = value;
                OnPropertyChanged("Loading");
            }
        }
        #endregion Properties

        #region Services

        /// <summary>
        /// To save the notification of job valanci setting value
        /// </summary>
        /// <param name="settingValue">The value need to be updated.</param> 
        public void SaveSettingAlertValues(string settingValue)
        {
            // Fire-and-forget: the task is not awaited, so the caller continues at once and never
            // sees failures. Two quick selections start two independent saves, and nothing here
            // orders them.
            System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    await ProfileService.Instance().SaveNotificationAlertSettings(settingValue);
                }
                catch (Exception ex)
                {
                    // The failure is only logged; the radio state in this view model stays as
                    // selected even if the save did not succeed.
                    Logger.Log("Ignored Exception", ex, AppLogLevel.Error, ErrorInducedIn.App, false, "");
                }
            });
        }

        /// <summary>
        /// To get the notification of current state of settings
        /// </summary>
        public async Task<NotificationSettings> GetCandidateSettingAlert()
        {
            // Takes the service result as a list of settings entries; a null or empty result skips
            // all updates and returns the previous field value.
            var notificationSettings = await ProfileService.Instance().GetNotificationAlertSettings();

            if (notificationSettings != null && notificationSettings.Count > 0)
            {
                // Find returns the first entry whose SettingsType is exactly "JobOffer"
                // (case-sensitive), or null when none matches. In that case the field itself
                // becomes null, and null is returned.
                jobOfferNotifyAlertSettings = notificationSettings.Find((obj) => obj.SettingsType != null && obj.SettingsType.Equals("JobOffer"));

                if (jobOfferNotifyAlertSettings != null && jobOfferNotifyAlertSettings.SettingsValue != null)
                {
                    // Values other than "1", "2" or "3" leave the radio state untouched. For "2",
                    // AtIntervalSelect runs; ThreeTimesADay changes to true and saves "2" again.
                    switch (jobOfferNotifyAlertSettings.SettingsValue)
                    {
                        case "1":
                            EveryTimeSelect();
                            break;
                        case "2":
                            AtIntervalSelect();
                            break;
                        case "3":
                            OnceDayselect();
                            break;
                    }
                }

            }
            return jobOfferNotifyAlertSettings;
        }

        /// <summary>
        /// EverytimeNotify is set before the others are cleared. Only a flag that changes to true
        /// triggers a save, so a single selection causes at most one save, and none if it was
        /// already selected.
        /// </summary>
        public void EveryTimeSelect()
        {
            EveryRadio = "radio_selected.png";
            IntervalRadio = "radio_unselected.png";
            OnceRadio = "radio_unselected.png";
            EverytimeNotify = true;
            ThreeTimesADay = false;
            OnceADay = false;
        }
        /// <summary>
        /// Same pattern as EveryTimeSelect with the interval option; clearing the other two flags
        /// never triggers a save.
        /// </summary>
        public void AtIntervalSelect()
        {
            EveryRadio = "radio_unselected.png";
            IntervalRadio = "radio_selected.png";
            OnceRadio = "radio_unselected.png";
            EverytimeNotify = false;
            ThreeTimesADay = true;
            OnceADay = false;
        }
        /// <summary>
        /// Same pattern for the once-a-day option.
        /// </summary>
        public void OnceDayselect()
        {
            EveryRadio = "radio_unselected.png";
            IntervalRadio = "radio_unselected.png";
            OnceRadio = "radio_selected.png";
            EverytimeNotify = false;
            ThreeTimesADay = false;
            OnceADay = true;
        }

        /// <summary>
        /// For User LogOut
        /// </summary> 
        public async Task LogOut()
        {
            await ProfileService.Instance().LogOut(false);
        }

        /// <summary>
        /// Gets or sets HandbookStatus.
        /// </summary>
        /// <value>The HandbookStatus.</value>
        public bool CountryConfig_HandbookStatus
        {
            get
            {
                return handbookStatus;
            }
            set
            {
                handbookStatus = value;
                OnPropertyChanged("CountryConfig_HandbookStatus");
            }
        }
        #endregion Services

        #region GetSetter        

        public bool EverytimeNotify
        {
            get
            {
                return everytimeNotify;
            }
            set
            {
                // A save happens only on a false-to-true change; setting false or repeating true
                // does nothing beyond storing the value. No property-changed notification is
                // raised here.
                if (everytimeNotify != value)
                {
                    everytimeNotify = value;
                    if (everytimeNotify == true)
                    {
                        SaveSettingAlertValues("1");
                    }

                }
            }
        }

        /// <summary>
        /// Gets or sets User profile details UI Config is remove account visible.
        /// </summary>
        /// <value>The User profile details UI Config is remove account visible.</value>
        public bool UserProfileDetailsUIConfig_IsRemoveAccountVisible
        {
            get
            {
                return userProfileDetailsUIConfig_IsRemoveAccountVisible;
            }
            set
            {
                userProfileDetailsUIConfig_IsRemoveAccountVisible = value;
                OnPropertyChanged("UserProfileDetailsUIConfig_IsRemoveAccountVisible");
            }
        }

        /// <summary>
        /// Gets the User's profile details UI Config is Employment Paperwork visible.
        /// </summary>
        /// <value>The User Profile details UI Config is Employment Paperwork visible.</value>
        public bool UserProfileDetailsUIConfig_IsEmploymentPaperworkVisible
        {
            get
            {
                return userProfileDetailsUIConfig_IsEmploymentPaperworkVisible;
            }
            set
            {
                userProfileDetailsUIConfig_IsEmploymentPaperworkVisible = value;
                OnPropertyChanged("UserProfileDetailsUIConfig_IsEmploymentPaperworkVisible");
            }
        }

        public bool ThreeTimesADay
        {
            get
            {
                return threeTimesADay;
            }
            set
            {
                // Mirrors EverytimeNotify with code "2".
                if (threeTimesADay != value)
                {
                    threeTimesADay = value;
                    if (threeTimesADay == true)
                    {
                        SaveSettingAlertValues("2");
                    }

                }
            }
        }

        public bool OnceADay
        {
            get
            {
                return onceADay;
            }
            set
            {
                // Mirrors EverytimeNotify with code "3".
                if (onceADay != value)
                {
                    onceADay = value;
                    if (onceADay == true)
                    {
                        SaveSettingAlertValues("3");
                    }
                }
            }
        }

        public string EveryRadio
        {
            get
            {
                return everyRadio;
            }
            set
            {
                everyRadio = value;
                OnPropertyChanged("EveryRadio");
            }
        }

        public string IntervalRadio
        {
            get
            {
                return intervalRadio;
            }
            set
            {
                intervalRadio = value;
                OnPropertyChanged("IntervalRadio");
            }
        }
        public string OnceRadio
        {
            get
            {
                return onceRadio;
            }
            set
            {
                onceRadio = value;
                OnPropertyChanged("OnceRadio");
            }
        }

        /// <summary>
        /// Gets or sets the next image.
        /// </summary>
        /// <value>The next image.</value>        
        public string NextImage
        {
            get { return nextimage; }
            set
            {
                nextimage = value;
                OnPropertyChanged("NextImage");
            }
        }

        /// <summary>
        /// Gets or sets the bell image.
        /// </summary>
        /// <value>The bell image.</value>
        public string BellImage
        {
            get { return bellimage; }
            set
            {
                bellimage = value;
                OnPropertyChanged("BellImage");
            }
        }

        /// <summary>
        /// Gets or sets the details image.
        /// </summary>
        /// <value>The details image.</value>

        public string DetailsImage
        {
            get { return detailsimage; }
            set
            {
                detailsimage = value;
                OnPropertyChanged("DetailsImage");
            }
        }

        /// <summary>
        /// Gets or sets the SignOut image.
        /// </summary>
        /// <value>The SignOut image.</value>
        public string SignoutImage
        {
            get { return signoutimage; }
            set
            {
                signoutimage = value;
                OnPropertyChanged("SignoutImage");
            }
        }

        /// <summary>
        /// Set visibility of local change password
        /// </summary>
        /// <value>The change password visibility.</value>
        public bool IsChangePasswordVisible
        {
            get
            {
                return isChangePasswordVisible;
            }
            set
            {
                isChangePasswordVisible = value;
                OnPropertyChanged("IsChangePasswordVisible");
            }
        }
        #endregion GetSetter

        #region Save Consent documents to Cache File
        /// <summary>
        /// Refreshes cached consent documents for the current user's CandidateUserType. It does
        /// nothing when no profile details are loaded.
        /// </summary>
        public void SaveConsentDocsToCache()
        {
            try
            {
                var ProfileDetails = ProfileService.Instance().ProfileDetails;
                if (ProfileDetails != null)
                {
                    DataService.Instance().UpdateConsentDocumentCache(ProfileDetails.CandidateUserType);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so callers cannot tell whether the cache
                // refresh happened.
                Logger.Log("Active dashboard", ex, AppLogLevel.Error, ErrorInducedIn.App, false, "");
            }
        }
        #endregion

        #region Get Employment Paperwork Settings
        /// <summary>
        /// Awaits the service call so callers can sequence work after the paperwork settings are
        /// fetched. Nothing here stores the result.
        /// </summary>
        public async Task GetEmpPaperWorkSettings()
        {
            await ProfileService.Instance().GetEmpPaperworkSettings();
        }
        #endregion
    }
}
