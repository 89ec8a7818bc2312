/*
 * Backs the welcome and sign-up screen: it fills localized labels, tracks the mobile number and
 * SMS opt-in choice that together enable the continue button, assembles four OTP digit fields and
 * builds the country picker list. Much of its state is kept on the ProfileService singleton,
 * including the profile details, the registration flag and the OTP request flag, so other screens
 * and later instances see the same values. The constructor sets the labels and profile details
 * first, then clears the number and opt-in so the continue button starts disabled. Country data
 * loading, location upload and profile downloads are started in the background through DataService
 * and ProfileService.
 */
using Core;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.ServiceModels;
using DraveRel.Services;
using DraveRel.Services.Interfaces;
using DraveRel.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    public class WelcomeScreenVM : BaseViewModel
    {
        private double _appScreenHeight;
        private bool _countDownTimerVisible;
        private ObservableCollection<CountryNames> _countryNamesList;
        private string _existingUserText;
        private bool _isMobilePhoneEntered;
        private string _loginText;
        private bool _mobileContinueEnabled;
        private string _mobileNumber;
        private string _mobileNumberEntered;
        private bool _mobileNumberLoading;
        private double _notificationOpacity;
        private int _notificationOptInSelectedIndex;
        private string _otp1;
        private string _otp2;
        private string _otp3;
        private string _otp4;
        private string _phoneText;
        private string _resendText;
        private bool _resendVisible;
        private string _selectCountryMsg;
        private string _signUpMsg;
        private string _signUpOptionsLabel;
        private string _welcomeScreenTitle;
        private readonly DraveRel.Services.Interfaces.ILocationService _locationService;

        /// <summary>
        /// Maps a selected country code to the country-data load task started for it, so each code
        /// triggers at most one load per instance; the tasks are stored here, not awaited.
        /// </summary>
        private readonly Dictionary<string, Task> _task = new Dictionary<string, Task>();

        public CandidateProfileDetails ProfileDetails { get; set; }

        public double AppScreenHeight
        {
            get { return _appScreenHeight; }
            set
            {
                _appScreenHeight = value;
                OnPropertyChanged("AppScreenHeight");
            }
        }

        public bool MobileNumberLoading
        {
            get => _mobileNumberLoading;
            set
            {
                _mobileNumberLoading = value;
                OnPropertyChanged("MobileNumberLoading");
            }
        }

        public string Otp1
        {
            get { return _otp1; }
            set
            {
                if (_otp1 != value)
                {
                    _otp1 = value;
                    OnPropertyChanged("Otp1");
                }
            }
        }

        public string Otp2
        {
            get { return _otp2; }
            set
            {
                if (_otp2 != value)
                {
                    _otp2 = value;
                    OnPropertyChanged("Otp2");
                }
            }
        }

        public string Otp3
        {
            get { return _otp3; }
            set
            {
                if (_otp3 != value)
                {
                    _otp3 = value;
                    OnPropertyChanged("Otp3");
                }
            }
        }

        public string Otp4
        {
            get { return _otp4; }
            set
            {
                if (_otp4 != value)
                {
                    _otp4 = value;
                    OnPropertyChanged("Otp4");
                }
            }
        }

        /// <summary>
        /// Concatenates the four digit fields and parses the result, e.g. "0","4","2","7" gives
        /// "0427" and so 427, dropping the leading zero; an empty or non-numeric combination makes
        /// Convert.ToInt32 throw FormatException.
        /// </summary>
        public int OtpCode => Convert.ToInt32(Otp1 + Otp2 + Otp3 + Otp4);

        public double NotificationOpacity
        {
            get => _notificationOpacity;
            set
            {
                // The field update and notification are posted to the main thread, so reading
                // NotificationOpacity right after setting it can still return the old value.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    _notificationOpacity = value;
                    OnPropertyChanged("NotificationOpacity");
                });
            }
        }

        /// <summary>
        /// SMS short codes are allowed only when the first opt-in option (index 0) is chosen.
        /// </summary>
        public bool AllowSmsShortCodes => _notificationOptInSelectedIndex == 0;

        public bool IsMobilePhoneEntered
        {
            get => _isMobilePhoneEntered;
            set
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    _isMobilePhoneEntered = value;
                    OnPropertyChanged("IsMobilePhoneEntered");
                    // MobileContinueEnabled is derived from this flag, so it is re-notified
                    // together with it.
                    OnPropertyChanged("MobileContinueEnabled");
                });
            }
        }

        /// <summary>
        /// Continue stays disabled until an opt-in option is chosen (index not -1, the
        /// constructor's starting value) and a mobile number has been entered.
        /// </summary>
        public bool MobileContinueEnabled => _notificationOptInSelectedIndex != -1 && IsMobilePhoneEntered;

        public string MobileNumberEntered
        {
            get => _mobileNumberEntered;
            set
            {
                // A null or empty number clears IsMobilePhoneEntered and dims the notification
                // area to 0.25; any other text sets the flag and restores full opacity. All three
                // updates are posted to the main thread in that order.
                if(String.IsNullOrEmpty(value))
                {
                    IsMobilePhoneEntered = false;
                    NotificationOpacity = 0.25;
                }
                else
                {
                    IsMobilePhoneEntered = true;
                    NotificationOpacity = 1d;
                }
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    _mobileNumberEntered = value;
                    OnPropertyChanged("MobileNumberEntered");
                });
            }
        }

        public string WelcomeScreenTitle
        {
            get { return _welcomeScreenTitle; }
            set
            {
                _welcomeScreenTitle = value;
                OnPropertyChanged("WelcomeScreenTitle");
            }
        }

        public string ExistingUserText
        {
            get { return _existingUserText; }
            set
            {
                _existingUserText = value;
                OnPropertyChanged("ExistingUserText");
            }
        }

        public string LoginText
        {
            get { return _loginText; }
            set
            {
                _loginText = value;
                OnPropertyChanged("LoginText");
            }
        }

        public string SignUpOptionsLabel
        {
            get { return _signUpOptionsLabel; }
            set
            {
                _signUpOptionsLabel = value;
                OnPropertyChanged("SignUpOptionsLabel");
            }
        }

        public bool ResendVisible
        {
            get { return _resendVisible; }
            set
            {
                _resendVisible = value;
                OnPropertyChanged("ResendVisible");
            }
        }

        public string PhoneText
        {
            get { return _phoneText; }
            set
            {
                _phoneText = value;
                OnPropertyChanged("PhoneText");
            }
        }

        public string SignUpMsg
        {
            get { return _signUpMsg; }
            set
            {
                _signUpMsg = value;
                OnPropertyChanged("SignUpMsg");
            }
        }

        public string ResendText
        {
            get { return _resendText; }
            set
            {
                _resendText = value;
                OnPropertyChanged("ResendText");
            }
        }

        public ObservableCollection<CountryNames> CountryNamesList
        {
            get { return _countryNamesList; }
            set
            {
                _countryNamesList = value;
                OnPropertyChanged("CountryNamesList");
            }
        }

        public string SelectCountryMsg
        {
            get { return _selectCountryMsg; }
            set
            {
                _selectCountryMsg = value;
                OnPropertyChanged("SelectCountryMsg");
            }
        }

        public bool CountDownTimerVisible
        {
            get { return _countDownTimerVisible; }
            set
            {
                _countDownTimerVisible = value;
                OnPropertyChanged("CountDownTimerVisible");
            }
        }

        /// <summary>
        /// The flag is stored on the ProfileService singleton, so it outlives this view model, and
        /// setting it raises no property change.
        /// </summary>
        public bool ShouldRequestOtp
        {
            get
            {
                return ProfileService.Instance().shouldRequestOTP;
            }
            set
            {
                ProfileService.Instance().shouldRequestOTP = value;
            }
        }

        public WelcomeScreenVM()
        {
            // SetPage has no awaits, so its labels are already set when it returns here, even
            // though it is async void.
            SetPage();
            SetProfileDetails();

            // Going through the setter both stores the empty number and dims the notification
            // area, so the screen opens with continue disabled.
            MobileNumberEntered   = string.Empty;
            _notificationOptInSelectedIndex = -1;

            _locationService = DependencyService.Resolve<DraveRel.Services.Interfaces.ILocationService>();

            // If dependency resolution gives null, construction fails with ArgumentNullException,
            // and the parameter name reported is the LocationService type name.
            _locationService = _locationService ?? throw new ArgumentNullException(nameof(DraveRel.Services.LocationService));
        }
        public void SetProfileDetails()
        {
            // Shares the service's profile object rather than copying it; _mobileNumber is filled
            // only when a profile exists, otherwise an empty profile is used.
            var profile = ProfileService.Instance().ProfileDetails;
            if (profile != null)
            {
                this.ProfileDetails = profile;
                _mobileNumber = profile.phoneNumberWithoutExtension;
            }
            else
            {
                this.ProfileDetails = new CandidateProfileDetails();
            }
        }

        public void SetNotificationOptInSelectedIndex(int index)
        {
            _notificationOptInSelectedIndex = index;
            OnPropertyChanged(nameof(MobileContinueEnabled));
        }

        public void WelcomeInit()
        {
            // The welcome flow always starts with the "US" country setup before the user picks
            // another country.
            SetMultiCountryDataAndFetchPhoneCodes("US");
        }

        public void SetRegistrationFlowInBusiness(bool isRegistrationflow)
        {
            // Both phone fields on the shared profile are cleared before the flow flag is set, so
            // a number from an earlier flow is not carried over.
            if (ProfileService.Instance().ProfileDetails != null)
            {
                ProfileService.Instance().ProfileDetails.phoneNumberWithExtension = string.Empty;
                ProfileService.Instance().ProfileDetails.phoneNumberWithoutExtension = string.Empty;
            }
            ProfileService.Instance().IsRegistrationFlow = isRegistrationflow;
        }

        public async void SetPage()
        {
            try
            {
                // string.Format with no arguments returns the localized text as is, but braces in
                // it would throw; since the catch wraps all six assignments, a failure leaves the
                // later labels unset and is only logged.
                WelcomeScreenTitle = string.Format(Localize.GetString("res_can_profile_welcomescreen_title"));
                ExistingUserText = string.Format(Localize.GetString("res_can_profile_welcomescreen_existingUser"));
                LoginText = string.Format(Localize.GetString("res_can_profile_welcomescreen_loginBtnText"));
                SignUpOptionsLabel = string.Format(Localize.GetString("res_can_5_profile_SignUpOptions_labelOr"));
                SignUpMsg = string.Format(Localize.GetString("res_can_profile_welcomescreen_signUpMsg"));
                SelectCountryMsg = string.Format(Localize.GetString("res_can_profile_welcomescreen_selectCountryMsg"));
            }
            catch (Exception e)
            {
                Logger.Log("SetPage", e, AppLogLevel.Error, ErrorInducedIn.Usage);
            }
        }

        public async Task GetCountryNames()
        {
            // A fresh collection is assigned first, so the bound list empties at once and is then
            // filled item by item.
            CountryNamesList = new ObservableCollection<CountryNames>();

            List<CountryItem> countries;
            // The static cached country list on DataService is reused when it is non-empty;
            // otherwise the list is fetched from the service.
            if (DataService.CountryNamesAndDomains != null &&
                 DataService.CountryNamesAndDomains.Count > 0)
            {
                countries = DataService.CountryNamesAndDomains;
            }
            else
            {
                countries = await DataService.Instance().GetCountriesAndDomains();
            }


            if (countries != null && countries.Count > 0)
            {
                foreach (CountryItem countryItem in countries)
                {
                    if (countryItem.countryDetails != null &&
                                        !string.IsNullOrEmpty(countryItem.countryDetails.countryCode))
                    {
                        // Countries available to all user types are kept; any other country is
                        // kept only when its availability name matches the Candidate user type
                        // name.
                        if (countryItem.userTypeAvailable != CountryAvailableForUserType.All)
                        {
                            if (!countryItem.userTypeAvailable.ToString().Equals(UserType.Candidate.ToString()))
                            {
                                continue;
                            }
                        }
                        // The display name comes from the localization key for the code, e.g. code
                        // "US" looks up "res_country_name_US", while the service's own country
                        // name is kept as the unlocalized name.
                        var localKey = "res_country_name_" + countryItem.countryDetails.countryCode;
                        var countryName = new CountryNames(countryItem.countryDetails.countryCode, Localize.GetString(localKey), countryItem.countryName);
                        countryName.IsSeparatorVisible = true;
                        CountryNamesList.Add(countryName);
                    }
                }
            }

            if (CountryNamesList != null && CountryNamesList.Count > 0)
            {
                // Every row gets a separator except the last one in the list.
                CountryNamesList.Last().IsSeparatorVisible = false;
            }
        }

        public void SetMultiCountryDataAndFetchPhoneCodes(string CountryCode)
        {
            string countryCode = string.Empty;

            try
            {
                // The server domain is switched for the given code first; the cache key is then
                // read back from the "selectedCountryCode" setting, not taken from the parameter.
                DataService.Instance().SetServerDomainForCountry(CountryCode);

                countryCode = Helpers.Settings.getSettings("selectedCountryCode");
                if (!_task.ContainsKey(countryCode))
                {
                    // The load task is started and cached without being awaited, so errors inside
                    // it are not caught here; only synchronous failures reach the catch, which
                    // drops the entry so a later call can start a new load.
                    var task= DataService.Instance().LoadCountryDataFromServerAsync();
                    _task.Add(countryCode,task);
                }
            }
            catch (Exception)
            {
                //If call fails dont cache the response
                _task.Remove(countryCode);
            }
        }

        public async Task RequestOtp()
        {
            // Builds a single channel whose id is the phone code followed by the number without
            // extension, e.g. phone code 1 and number "2345" give "12345"; ProfileDetails on the
            // service must not be null.
            Channels channel = new Channels { ChannelType = 2, ChannelId = ProfileService.Instance().ProfileDetails.phoneCode.ToString() + ProfileService.Instance().ProfileDetails.phoneNumberWithoutExtension };
            var channels = new List<Channels>();
            channels.Add(channel);
            NumberVerificationDetails details = new NumberVerificationDetails()
            {
                EventType = 1,
                Channels = channels
            };

            await ProfileService.Instance().GenerateOTP(details);
        }

        public void SetFormattedPhoneText()
        {
            String formattedPhone = ProfileService.Instance().ProfileDetails.phoneCode.ToString() + ProfileService.Instance().ProfileDetails.phoneNumberWithoutExtension;

            if (ProfileService.Instance().EventType == OTPEventType.ForgotPassword ||
                    (ProfileService.Instance().EventType == OTPEventType.RecruiterOnboarding &&
                        (Configuration.GetConfigValue("dynamicLinkSource").Equals("pwdreset") ||
                        Configuration.GetConfigValue("dynamicLinkSource").Equals("candidateonboarding") ||
                        Configuration.GetConfigValue("dynamicLinkSource").Equals("workerwebregistration")
                        )))
            {
                String phoneNumber = ProfileService.Instance().ValidateDeepLinkModel.PhoneNumber.ToString();
            }
        }

        internal void GetUserProfilesForCommunityView()
        {
            // Returns at once; the location upload and profile download continue on a background
            // task.
            DownloadUserProfiles();
        }

        internal async Task TrackUserForRegistration()
        {
            // Unlike the tracking call in the photo upload view model, exceptions here propagate
            // to the caller.
            await ProfileService.Instance().TrackRegistration(RegistrationTrackPageEvents.SignUpStart);
        }

        public int UserProfilesFromBusiness()
        {
            // Counts the profiles currently held by the service; it does not wait for a pending
            // download.
            return ProfileService.Instance().userProfiles.Count();
        }

        public async Task GetAndSubmitGeolocationToServer()
        {
            Location location;
            // If permission is anything other than Granted, a fixed fallback location is used, so
            // a location is still submitted without a device fix.
            var status = await _locationService.GetCurrentLocationPermissionsAsync(false);
            if (status == PermissionStatus.Granted)
            {
                location = await _locationService.GetLocationAsync(GeolocationAccuracy.High);
            }
            else
            {
                location = DraveRel.Services.LocationService.AustinTxLocation;
            }


            // The chosen location is sent with the SendIncompleteAppInfo event flow.
            await ProfileService.Instance().UpdateLocDetails(location, EventFlow.SendIncompleteAppInfo);
        }

        public void DownloadUserProfiles()
        {
            Task.Run(async () =>
            {
                try
                {
                    // Both steps share one try block, so a failure while submitting the location
                    // skips the profile download, and the error is logged rather than rethrown.
                    await GetAndSubmitGeolocationToServer();

                    await ProfileService.Instance().DownloadUserProfileDetails();
                }
                catch (System.Exception ex)
                {
                    Logger.Log("DownloadUserProfiles",
                        ex,
                        AppLogLevel.Error,
                        ErrorInducedIn.Developed);
                }
            });
        }
    }
}
