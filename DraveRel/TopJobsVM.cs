/*
 * Holds the state and helpers behind a job-offers preview and a phone sign-up screen. It builds a
 * stack of job cards in one of two ways: from sample jobs in a cached JSON file that match the
 * saved country setting, or from the key/value pairs of a deep link, which can also switch the
 * app's country. The phone side does several things: it fills a country-code picker from cached
 * country data, formats and validates the mobile number, collects four OTP digits and writes the
 * chosen phone details into the shared ProfileService profile. GetCountryCodes must run before
 * SetPhoneCodeList, and both must run before SaveCandidateDetails, because all three rely on
 * countryCodeList lining up with CountryCodes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using DraveRel.Candidate.Data;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using JobOffer = DraveRel.Candidate.Models.JobOffer;
using DraveRel.Core;
using DraveRel.Helpers;
using DraveRel.UI.Profile.Views;
using DraveRel.Utilities;
using Plugin.Share;
using Xamarin.Essentials;
using Xamarin.Forms;
using Core.Base;
using Core;
using Core.SharedModel;
using Xamarin.Forms.Internals;


namespace DraveRel
{
    /// <summary>
    /// A view model that adds no members of its own; all its behaviour comes from BaseViewModel.
    /// </summary>
    public class SignUpOptionsVM : BaseViewModel
    {
        public SignUpOptionsVM():base()
        {

        }
    }
    public class TopJobsVM : BaseViewModel
    {
        CacheServiceAgent cacheAgent = new CacheServiceAgent();
        /// <summary>
        /// Set by CreateStackForDeepLink when the link carries a "countrycode" key. GetJobCardsData
        /// then applies it as the selected country. It stays empty until a link supplies one.
        /// </summary>
        string DeepLinkCountryCode = string.Empty;
        string phoneCode;
        string mobileNumber;
        /// <summary>
        /// Backing field for IsNextButtonEnabled; it is public, and writing it directly raises no
        /// change notification.
        /// </summary>
        public bool isNextButtonEnabled;
        string formattedMobileNumber;
        string phoneText;
        /// <summary>
        /// Position in CountryCodes; SaveCandidateDetails also uses it to index countryCodeList.
        /// </summary>
        int selectedCodeIndex;
        /// <summary>
        /// Filled by GetCountryCodes and de-duplicated by SetPhoneCodeList so that its order
        /// matches CountryCodes.
        /// </summary>
        List<CountryMaster> countryCodeList;
        /// <summary>
        /// The job offers that CreateStack turns into cards. GetJobCardsData appends cached jobs to
        /// it on each call without deep-link details, and nothing in this class clears it.
        /// </summary>
        List<JobOffer> cardsList;

        /// <summary>
        /// Either the object held by ProfileService or a fresh one; SaveCandidateDetails fills it
        /// and hands it back to ProfileService.
        /// </summary>
        public CandidateProfileDetails profileDetails;

    
        string resendText;
        bool loading;
        /// <summary>
        /// One OTP digit per field; OTPCode joins them in order.
        /// </summary>
        string otp1, otp2, otp3, otp4;
        string otpTransactionReferenceId;
        double appScreenHeight;
        bool resendVisible;
        string signUpMsg;
        string candidateName;
        string headingValue;
        string jobOfferMsgText;
        string signUpSeeMoreText;
        string signUpButtonText;

        public bool shouldRefreshStack = false;

        /// <summary>
        /// Display strings of the form "Name (+code)"; the public field and the CountryCodes
        /// property share this one collection.
        /// </summary>
        public ObservableCollection<string> countryCodes = new ObservableCollection<string>();
        Dictionary<string, Task> task = new Dictionary<string, Task>();

        int countryNamesListHeight;
        double popupScreenHeight;

        /// <summary>
        /// Loads the shared profile first so that a stored number is prefilled, then fills the
        /// localized page texts.
        /// </summary>
        public TopJobsVM()
        {
            cardsList = new List<JobOffer>();
            SetProfileDetails();
            SetPage();
        }

        // Created this function to prefill for Decline joboffer flow and SignUp for JobOffers with view
        public void SetProfileDetails()
        {
            var profileDetails = ProfileService.Instance().ProfileDetails;
            if (profileDetails!=null)
            {
                this.profileDetails = profileDetails;
                // Writes the backing field rather than MobileNumber. This skips the formatting,
                // the Next-button update and the change notification.
                this.mobileNumber = profileDetails.phoneNumberWithoutExtension;
            }else
            {
                // A blank profile keeps SaveCandidateDetails from writing into null when
                // ProfileService has no profile yet.
                this.profileDetails = new CandidateProfileDetails();
            }
        }
        public string MobileNumber
        {
            get
            {
                return mobileNumber;
            }
            set
            {
                if (mobileNumber != value)
                {
                    //chek if selected country is US to format the Number
                    if (phoneCode == "+1")
                    {
                        // The previous value is passed as well as the new one.
                        mobileNumber = Common.USPhoneNumberFormat(value,mobileNumber);
                    }
                    else
                    {
                        mobileNumber = Common.RemoveWhiteSpace(value);
                    }
                    // Tests the raw input, not the formatted value, so any non-blank typing
                    // enables Next.
                    if (string.IsNullOrWhiteSpace(value))
                        IsNextButtonEnabled = false;
                    else
                        IsNextButtonEnabled = true;

                    OnPropertyChanged(nameof(MobileNumber));
                }
            }
        }

        public bool IsNextButtonEnabled
        {
            get
            {
                return isNextButtonEnabled;
            }
            set
            {
                isNextButtonEnabled = value;
                OnPropertyChanged(nameof(IsNextButtonEnabled));
            }
        }




        /// <summary>
        /// Its setter raises no change notification. SetFormattedPhoneText reads the backing field,
        /// so this must be set before that call.
        /// </summary>
        public string FormattedMobileNumber
        {
            get
            {
                return formattedMobileNumber;
            }
            set
            {
                if (formattedMobileNumber != value)
                {
                    formattedMobileNumber = value;
                }
            }
        }

        public string PhoneCode
        {
            get
            {
                return phoneCode;
            }
            set
            {
                if (phoneCode != value)
                {
                    phoneCode = value;
                    OnPropertyChanged(nameof(PhoneCode));
                }
            }
        }


        public int CountryNamesListHeight
        {
            get
            {
                return countryNamesListHeight;
            }
            set
            {
                countryNamesListHeight = value;
                OnPropertyChanged(nameof(CountryNamesListHeight));
            }
        }
        public double AppScreenHeight
        {
            get
            {
                return appScreenHeight;
            }
            set
            {
                appScreenHeight = value;
                OnPropertyChanged(nameof(AppScreenHeight));
            }
        }
        public double PopupScreenHeight
        {
            get
            {
                return popupScreenHeight;
            }
            set
            {
                popupScreenHeight = value;
                OnPropertyChanged(nameof(PopupScreenHeight));
            }
        }
        public bool Loading
        {
            get
            {
                return loading;
            }
            set
            {
                loading = value;
                OnPropertyChanged(nameof(Loading));
            }
        }

        public string Otp1
        {
            get
            {
                return otp1;
            }
            set
            {
                if (otp1 != value)
                {
                    otp1 = value;
                    OnPropertyChanged(nameof(Otp1));
                }
            }
        }

        public string Otp2
        {
            get
            {
                return otp2;
            }
            set
            {
                if (otp2 != value)
                {
                    otp2 = value;
                    OnPropertyChanged(nameof(Otp2));
                }
            }
        }
        public string Otp3
        {
            get
            {
                return otp3;
            }
            set
            {
                if (otp3 != value)
                {
                    otp3 = value;
                    OnPropertyChanged(nameof(Otp3));
                }
            }
        }
        public string Otp4
        {
            get { return otp4; }
            set
            {
                if (otp4 != value)
                {
                    otp4 = value;
                    OnPropertyChanged(nameof(Otp4));
                }
            }
        }
        public string OtpTransactionReferenceId
        {
            get
            {
                return otpTransactionReferenceId;
            }
            set
            {
                otpTransactionReferenceId = value;
            }
        }

        /// <summary>
        /// Concatenates the four digits and parses them. For example, "0","4","2","7" gives "0427"
        /// and then 427, so leading zeros are lost. If every digit is null or empty, the text is ""
        /// and Convert.ToInt32 throws FormatException; any non-digit also throws.
        /// </summary>
        public int OTPCode
        {
            get
            {
                return Convert.ToInt32(Otp1 + Otp2 + Otp3 + Otp4);
            }
        }
        /// <summary>
        /// Sets PhoneCode from the picker entry and then trims it to the bracketed part. For
        /// example, "India (+91)" splits on '(' into "India " and "+91)", which leaves "+91". A
        /// value outside CountryCodes, including -1, makes the indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public int SelectedCodeIndex
        {
            get
            {
                return selectedCodeIndex;
            }
            set
            {
                selectedCodeIndex = value;
                PhoneCode = countryCodes[value];
                var pC = PhoneCode.Split('(');
                if (pC.Length > 1)
                {
                    PhoneCode = pC[1].Replace(")", "");
                    // Notification for the index is raised only when the entry contained '(';
                    // otherwise PhoneCode keeps the whole display string.
                    OnPropertyChanged(nameof(SelectedCodeIndex));
                }
            }
        }

        public bool ResendVisible
        {
            get
            {
                return resendVisible;
            }
            set
            {
                resendVisible = value;
                OnPropertyChanged(nameof(ResendVisible));
            }
        }

        public string PhoneText
        {
            get
            {
                return phoneText;
            }
            set
            {
                phoneText = value;
                OnPropertyChanged(nameof(PhoneText));
            }
        }

        public ObservableCollection<string> CountryCodes
        {
            get
            {
                return countryCodes;
            }
            set
            {
                countryCodes = value;
                OnPropertyChanged(nameof(CountryCodes));
            }
        }
        public string SignUpMsg
        {
            get
            {
                return signUpMsg;
            }
            set
            {
                signUpMsg = value;
                OnPropertyChanged(nameof(SignUpMsg));
            }
        }
        public string ResendText
        {
            get
            {
                return resendText;
            }
            set
            {
                resendText = value;
                OnPropertyChanged(nameof(ResendText));
            }
        }
        public string CandidateName
        {
            get
            {
                return candidateName;
            }
            set
            {
                candidateName = value;
            }
        }

        public string HeadingValue
        {
            get
            {
                return headingValue;
            }
            set
            {
                if (headingValue != value)
                {
                    headingValue = value;
                    OnPropertyChanged(nameof(HeadingValue));
                }
            }
        }

        public string JobOfferMsgText
        {
            get
            {
                return jobOfferMsgText;
            }
            set
            {
                if (jobOfferMsgText != value)
                {
                    jobOfferMsgText = value;
                    OnPropertyChanged(nameof(JobOfferMsgText));
                }
            }
        }

        public string SignUpSeeMoreText
        {
            get
            {
                return signUpSeeMoreText;
            }
            set
            {
                if (signUpSeeMoreText != value)
                {
                    signUpSeeMoreText = value;
                    OnPropertyChanged(nameof(SignUpSeeMoreText));
                }
            }
        }

        public string SignUpButtonText
        {
            get
            {
                return signUpButtonText;
            }
            set
            {
                if (signUpButtonText != value)
                {
                    signUpButtonText = value;
                    OnPropertyChanged(nameof(SignUpButtonText));
                }
            }
        }

        /// <summary>
        /// Must run before SetPhoneCodeList. Until it does, countryCodeList is null and
        /// SetPhoneCodeList does nothing.
        /// </summary>
        public void GetCountryCodes()
        {
            countryCodeList = DataService.Instance().LoadCountryCodesFromCache(true);
        }

        /// <summary>
        /// Returns -3 for an empty number, -99 for any character other than a digit, and 3 for a
        /// valid number. Hyphens are first removed from the backing field without notification, so
        /// "555-123-4567" becomes "5551234567" and returns 3, while "555 1234" returns -99.
        /// </summary>
        public int ValidateMobileNumber()
        {
            mobileNumber = mobileNumber != null ? mobileNumber.Replace("-", string.Empty) : string.Empty;
            if (string.IsNullOrEmpty(MobileNumber))
            {
                return -3;
            }
            //Regular expression to identify proper phone number
            var regexIdentifyNumber = new Regex("^[0-9]+$", RegexOptions.Multiline);
            if (!regexIdentifyNumber.IsMatch(MobileNumber))
            {
                return -99;
            }
            return 3;
        }

        /// <summary>
        /// Builds the picker strings from countryCodeList and then picks the starting entry. With
        /// no number typed, it uses the saved home country. With a number, it uses the profile's
        /// phone code.
        /// </summary>
        public void SetPhoneCodeList()
        {
            if (countryCodeList != null && countryCodeList.Count > 0)
            {
                // Entries are appended to whatever CountryCodes already holds, so calling this
                // again adds to the previous list before duplicates are dropped.
                // Keeps one country per display string so countryCodeList lines up with CountryCodes.
                countryCodeList = countryCodeList.GroupBy(c => c.CountryName + " (+" + c.CountryCode + ")").Select(g => g.First()).ToList();
                foreach (var code in countryCodeList)
                {
                    CountryCodes.Add(code.CountryName + " (+" + code.CountryCode + ")");
                }
                // Distinct keeps the first occurrence of each string in order. Assigning through
                // the property replaces the collection and raises the CountryCodes notification.
                CountryCodes = new ObservableCollection<string>(CountryCodes.Distinct());

                //Use phone number from registration-flow or update or update failed
                SelectedCodeIndex = string.IsNullOrWhiteSpace(this.MobileNumber) ? GetSelectedPhoneCodeIndexBasedOnHomeAddress() : GetSelectedPhoneCodeIndex();
            }
        }

        bool countDownTimerVisible;


        public bool CountDownTimerVisible
        {
            get
            {
                return countDownTimerVisible;
            }
            set
            {
                countDownTimerVisible = value;
                OnPropertyChanged(nameof(CountDownTimerVisible));
            }
        }

        /// <summary>
        /// Strips each picker entry down to its digits, so "India (+91)" becomes "91". It compares
        /// that with the profile's numeric phone code as text and returns the first matching
        /// position, or -1 if there is none. Countries that share a code, such as several "+1"
        /// entries, resolve to the earliest one in the list.
        /// </summary>
        private int GetSelectedPhoneCodeIndex()
        {
            foreach (var code in CountryCodes)
            {
                string extractedPhoneCode = null;
                var parts = code.Split('(');
                if (parts.Length > 1)
                {
                    extractedPhoneCode = parts[1].Replace(")", "");
                    extractedPhoneCode = extractedPhoneCode.Replace("+", "");
                }
                if (extractedPhoneCode.Equals(ProfileService.Instance().ProfileDetails.phoneCode.ToString()))
                {
                    return CountryCodes.IndexOf(code);
                }
            }
            return -1;
        }

        public void SetRegistrationFlowinBusiness(bool isRegistrationflow)
        {
            //In business Service set whether the flow is Registration or UpdateProfile
            ProfileService.Instance().IsRegistrationFlow = isRegistrationflow;
        }

        /// <summary>
        /// Builds one verification channel whose id is the profile phone code followed by the
        /// number. For example, 44 and "7700900123" give "447700900123". The values are read from
        /// ProfileService, so SaveCandidateDetails must run first for newly entered input to be
        /// used.
        /// </summary>
        public async Task RequestOTP()
        {
            Channels channel = new Channels()
            {
                ChannelType = 2,
                ChannelId = ProfileService.Instance().ProfileDetails.phoneCode.ToString() + ProfileService.Instance().ProfileDetails.phoneNumberWithoutExtension
            };

            NumberVerificationDetails numberVerificationDetails = new NumberVerificationDetails()
            {
                EventType = 1,
                Channels = new List<Channels>()
            };
            numberVerificationDetails.Channels.Add(channel);
            await ProfileService.Instance().GenerateOTP(numberVerificationDetails);
        }

        /// <summary>
        /// Requires GetCountryCodes and SetPhoneCodeList to have run and SelectedCodeIndex to be
        /// valid. It then copies the number, country id, phone code and user country code into the
        /// profile and stores the profile in ProfileService.
        /// </summary>
        public void SaveCandidateDetails()
        {
            profileDetails.phoneNumberWithoutExtension = this.mobileNumber;
            // Parsing to int and back drops leading zeros, so "044" becomes "44" for the id lookup
            // below. SelectedCodeIndex indexes countryCodeList here, which lines up with CountryCodes.
            var phoneCode = Convert.ToInt32(countryCodeList[SelectedCodeIndex].CountryCode).ToString();
            // The id comes from GetCountryId; the cast to short assumes ids fit in that range.
            profileDetails.CountryId = (short)GetCountryId(phoneCode);
            profileDetails.phoneCode = Convert.ToInt16(phoneCode);
            profileDetails.countryCode = DataService.Instance().GetUserCountryCode();
            ProfileService.Instance().ProfileDetails = this.profileDetails;
        }

        /// <summary>
        /// Returns the CountryID of the first entry whose CountryCode text equals the argument
        /// exactly, or 1 when none does. The argument must therefore use the same text form as
        /// CountryMaster.CountryCode.
        /// </summary>
        public int GetCountryId(string countryCode)
        {
            foreach (var code in countryCodeList)
            {
                if (code.CountryCode.Equals(countryCode))
                {
                    return code.CountryID;
                }
            }
            return 1;
        }

        /// <summary>
        /// PhoneText is built from the phoneCode and formattedMobileNumber fields. For example,
        /// "+91" and "9876543210" give "+91 9876543210". A null formatted number concatenates as
        /// empty, which gives "+91 ".
        /// </summary>
        public void SetFormattedPhoneText()
        {
            var phoneNumber = string.Concat(ProfileService.Instance().ProfileDetails.phoneCode.ToString(), ProfileService.Instance().ProfileDetails.phoneNumberWithoutExtension);
            if ((ProfileService.Instance().EventType == OTPEventType.PasswordReset)
                 || (ProfileService.Instance().EventType == OTPEventType.CandidateRegistration && (Utilities.Configuration.GetConfigValue("dynamicLinkSource").Equals("pwdreset")
                 || Utilities.Configuration.GetConfigValue("dynamicLinkSource").Equals("candidateonboarding"))))
            {
                phoneNumber = ProfileService.Instance().ValidateDeepLinkModel.PhoneNumber.ToString();
            }

            PhoneText = phoneCode + " " + formattedMobileNumber;
        }

        /// <summary>
        /// Sets the index before the number so that PhoneCode is already current when the
        /// MobileNumber setter chooses between US formatting and whitespace removal.
        /// </summary>
        public void SetPhoneDetailsIfComingBackFromEdit()
        {
            if(!string.IsNullOrEmpty(ProfileService.Instance().ProfileDetails.phoneNumberWithoutExtension))
            {
                SelectedCodeIndex = GetSelectedPhoneCodeIndex();
                MobileNumber = ProfileService.Instance().ProfileDetails.phoneNumberWithoutExtension;
            }
        }

        /// <summary>
        /// Reads and writes a flag on the ProfileService instance, so every view model that uses
        /// that instance sees the same value.
        /// </summary>
        public bool ShouldRequestOTP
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


    #region TopJobsProducts-New Changes
    //New Changes Candidate IOS-5919
    int GetSelectedPhoneCodeIndexBasedOnHomeAddress()
    {
    if (countryCodeList != null && countryCodeList.Count > 0)
    {
        try
        {
            // This local shadows the selectedCodeIndex field; the field is not changed here.
            int selectedCodeIndex = countryCodeList.FindIndex(x => !string.IsNullOrEmpty(x.isoCountryCode) && x.isoCountryCode.Equals(Settings.getSettings("selectedCountryCode"), StringComparison.CurrentCultureIgnoreCase));
            return selectedCodeIndex > 0 ? selectedCodeIndex : 0;
            }
            catch (Exception) { }
            }
    return 0;
    }

    /// <summary>
    /// creates card data for virtual jobs
    /// </summary>
    /// <returns>list of cards for virtual jobs</returns>
    public JobOffersStack GetJobCardsData(string[] jobDetails = null)
    {
        var jobCardData = new JobOffersStack();
        try
        {
            if(jobDetails == null || jobDetails.Length == 0)
            {
            var dummyTopJobs = GetDummyTopJobsFromCache();
            if (dummyTopJobs != null && dummyTopJobs.Count > 0)
            {
                foreach (var dummyTopJob in dummyTopJobs)
                {
                    cardsList.Add(dummyTopJob);
                }

            }
            jobCardData = CreateStack();
            }else
            {
                jobCardData = CreateStackForDeepLink(jobDetails);
                // Runs even when the link had no "countrycode" key. In that case
                // DeepLinkCountryCode keeps its earlier value, which is empty at first, and that
                // value is saved.
                SetCountryFromDeepLink(DeepLinkCountryCode);
            }
                
        }
        catch (Exception ex)
        {
            Logger.Log("VirtualJobsVM - GetJobCardsData", ex, AppLogLevel.Fatal, ErrorInducedIn.Client);
            throw ex;
        }
        return jobCardData;

    }

    /// <summary>
    /// Saves the country setting before reconfiguring DataService, so later reads of
    /// "selectedCountryCode" see the new country.
    /// </summary>
    private void SetCountryFromDeepLink(string countryCode)
    {
        Settings.applySettings("selectedCountryCode", countryCode);
        SetMulticountryDataAndFetchPhoneCodes(countryCode);
    }

    //New Changes Candidate IOS-5919
    public JobOffersStack CreateStackForDeepLink(string[] jobDetails)
    {
        JobOffersStack jobCardData = new JobOffersStack();
        var jobData = Common.GetFormattedData(jobDetails);

        if (jobData.ContainsKey("countrycode"))
        {
            DeepLinkCountryCode = jobData["countrycode"];
        }
        var converterdata = new JobCardsData();
        if (jobData.ContainsKey("hourlyrate"))
        {
            // A key that is present but null gets the placeholder; any other value is trimmed.
            converterdata.RatePerHour = jobData["hourlyrate"] != null ? jobData["hourlyrate"].Trim() : "- -";
        }
        else
        {
            converterdata.RatePerHour = "- -";
        }

        if (jobData.ContainsKey("totalsalary"))
        {
            converterdata.ToEarn = jobData["totalsalary"] != null ? jobData["totalsalary"].Trim() : "- -";
        }
        else
        {
            converterdata.ToEarn = "- -";
        }

        converterdata.DistanceFromHome = "- -";
        converterdata.FromLocation = Localize.GetString("res_cd_joboffers_location_fromhomeLabel");
        var imageUrl = string.Empty;
        if (jobData.ContainsKey("roleimageurl"))
        {
            imageUrl = jobData["roleimageurl"];
        }
        converterdata.RollImageName = Common.FormDefaultUrlIfNeeded(imageUrl, RoleIconType.Assignment);
        converterdata.JobName = jobData.ContainsKey("rolename") ? jobData["rolename"] : string.Empty;
        // A missing clientname falls back to a fixed label. A given clientname is used as is,
        // without the "@" prefix that CreateStack adds.
        converterdata.Location = jobData.ContainsKey("clientname") ? jobData["clientname"] : "@Evvatra";
        converterdata.ShiftDates = new List<string>();
        converterdata.ShiftTimings = new List<string>();
        // For example, shiftcount "3" with starttime "09:00" and endtime "17:00" adds "09:00 -
        // 17:00" three times to ShiftTimings and the startdate value three times to ShiftDates. A
        // count that does not parse, or a count of zero or less, adds nothing.
        if (jobData.ContainsKey("shiftcount"))
        {
            int shiftCount = 0;
            if (int.TryParse(jobData["shiftcount"], out shiftCount))
            {
                var shiftStratTiming = jobData.ContainsKey("starttime") ? jobData["starttime"] : string.Empty;
                var shiftEndTiming = jobData.ContainsKey("endtime") ? jobData["endtime"] : string.Empty;
                var shiftDate = jobData.ContainsKey("startdate") ? jobData["startdate"] : string.Empty;
                var shiftData = string.Format("{0} - {1}", shiftStratTiming, shiftEndTiming);
                for (int i = 0; i < shiftCount; i++)
                {
                    converterdata.ShiftTimings.Add(shiftData);
                    converterdata.ShiftDates.Add(shiftDate);
                }
            }
        }
        converterdata.ShiftDateEndTime = jobData.ContainsKey("enddate") ? jobData["enddate"] : string.Empty;

        if (jobData.ContainsKey("groupid"))
        {
            int groupId = 0;
            if (int.TryParse(jobData["groupid"], out groupId))
            {
                converterdata.groupId = groupId;
            }
        }

        if (jobData.ContainsKey("roleid"))
        {
            int roleId = 0;
            if (int.TryParse(jobData["roleid"], out roleId))
            {
                converterdata.RoleId = roleId;
            }
        }

        if (jobData.ContainsKey("joborderid"))
        {
            int jobOrderId = 0;
            if (int.TryParse(jobData["joborderid"], out jobOrderId))
            {
                converterdata.jobOrderId = jobOrderId;
            }
        }
        converterdata.assignmentName = string.Empty;
        converterdata.assignmentLocation = string.Empty;
        jobCardData.ListOfCards.Add(converterdata);
        return jobCardData;
    }

    /// <summary>
    /// Points DataService at the server domain for the country, loads the bundled country data and
    /// then starts the server load. Any exception is caught and ignored, so a failure here does not
    /// stop card creation.
    /// </summary>
    private void SetMulticountryDataAndFetchPhoneCodes(string code)
    {
        string savedCode = string.Empty;
        try
        {
            var dataService = DataService.Instance();
            dataService.SetServerDomainForCountry(code);
            var savedCountryCode = Settings.getSettings("selectedCountryCode");
            dataService.LoadCountryDataFromJson();
            dataService.LoadCountryDataFromServerAsync();
        }
        catch (Exception ex)
        {

        }
    }

    /// <summary>
    /// retrieves the job for virtual jobs
    /// </summary>
    /// <returns>list of jobs for virtual jobs</returns>
    private List<JobOffer> GetDummyTopJobsFromCache()
    {

        var cardData = new List<JobOffer>();
        var dummyJobOffers = Core.JsonHandler.GetSavedJsonData<DummyCardDataModel>("TopJobs.json");
        foreach (var dummyTopJob in dummyJobOffers.topJobs)
        {
            if (dummyTopJob.CountryCode.Equals(Settings.getSettings("selectedCountryCode")))
            {
                cardData = ConvertToJobOfferModel(dummyTopJob.topJob);
            }
        }
        return cardData;
    }

    /// <summary>
    /// Copies each sample job into a JobOffer dated on the coming Friday. For example, a Wednesday
    /// gives (5-3+7)%7 = 2 days ahead, a Friday gives 0 (today) and a Saturday gives 6. The end
    /// date is the day after. Missing client, venue or staff-request parts leave their fields at
    /// defaults.
    /// </summary>
    private List<JobOffer> ConvertToJobOfferModel(List<TopJobs> topjob) {
    var jobOffers = new List<JobOffer>();
    if (topjob != null && topjob.Count > 0) {
        foreach (var job in topjob) {
                // sample model
                var jobOffer = new JobOffer();
                jobOffer.JobOrderId = job.JobOrderId;
                jobOffer.EventName = job.EventName;
                int start = (DayOfWeek.Friday - DateTime.Today.DayOfWeek + 7) % 7;
                jobOffer.StartDate = DateTime.Today.AddDays(start);
                jobOffer.EndDate = DateTime.Today.AddDays(start+1);
                jobOffer.TotalSalary = job.TotalSalary;
                    if (job.ClientDetails != null) {
                        jobOffer.ClientId = job.ClientDetails.ClientId;
                        jobOffer.ClientName = job.ClientDetails.ClientName;
                        jobOffer.UserId = job.ClientDetails.UserId;
                        jobOffer.CompanyDescription = job.ClientDetails.CompanyDescription;
                    }
                    if (job.VenueDetails != null) {
                        jobOffer.UnformattedAddress = job.VenueDetails.VenueAddress;
                        jobOffer.Latitude = job.VenueDetails.Latitude;
                        jobOffer.Longitude = job.VenueDetails.Longitude;
                    }
                    if (job.StaffRequests !=null) {
                        jobOffer.StaffRequestIds = new Dictionary<int, string>();
                        // The single request id is stored with an empty value.
                        jobOffer.StaffRequestIds.Add(job.StaffRequests.RequestId, "");
                        jobOffer.requestId = job.StaffRequests.RequestId;
                        jobOffer.GroupId = job.StaffRequests.GroupId;
                        jobOffer.RoleId = job.StaffRequests.RoleId;
                        // RoleName in the JSON is treated as a resource key and localized.
                        jobOffer.RoleName = Localize.GetString(job.StaffRequests.RoleName);
                        jobOffer.RoleImageURL = job.StaffRequests.RoleImageUrl;
                        jobOffer.ExperienceLevel = job.StaffRequests.ExperienceLevel;
                        jobOffer.Gender = job.StaffRequests.Gender;
                        jobOffer.HourlyRate = job.StaffRequests.HourlyRate;
                        jobOffer.Shifts = new List<ShiftDetail>();
                        if (job.StaffRequests.ShiftDetails != null && job.StaffRequests.ShiftDetails.Count >0) {
                        foreach (GroupedShiftModel shift in job.StaffRequests.ShiftDetails) {
                            ShiftDetail shiftDetail = new ShiftDetail();
                            // BreakDuration is taken as minutes.
                            shiftDetail.BreakDuration = new TimeSpan(0,shift.BreakDuration,0);
                            // Only the local time of day of each shift is kept; it is placed on
                            // the computed Friday, and the start and end times share that date.
                            shiftDetail.EndTime = DateTime.Today.AddDays(start).Add(shift.ToTime.LocalDateTime.TimeOfDay);
                            shiftDetail.ShiftDate = DateTime.Today.AddDays(start);
                            shiftDetail.StartTime = DateTime.Today.AddDays(start).Add(shift.FromTime.LocalDateTime.TimeOfDay);
                            jobOffer.Shifts.Add(shiftDetail);
                        }
                        }
                    }
                    jobOffers.Add(jobOffer);
                }
            }
        return jobOffers;
    }

    /// <summary>
    /// creates card for virtual jobs
    /// </summary>
    /// <returns>StackOfJobs for virtual jobs</returns>
    public JobOffersStack CreateStack()
    {
        var jobCardData = new JobOffersStack();
        if (cardsList != null && cardsList.Count > 0)
        { 

            foreach (var jobCardItem in cardsList)
            {
                var card = new JobCardsData();
                card.RatePerHour = jobCardItem.HourlyRate != null ? Settings.getSettings("userCurrencyCode") + " " + Convert.ToDecimal(jobCardItem.HourlyRate).ToString("0.00", CultureInfo.InvariantCulture) : "";
                card.ToEarn = jobCardItem.TotalSalary != null ? Settings.getSettings("userCurrencyCode") + " " + Convert.ToDecimal(jobCardItem.TotalSalary).ToString("0.00", CultureInfo.InvariantCulture) : "";
                card.DistanceFromHome = "- -";
                card.FromLocation = Localize.GetString("res_cd_joboffers_location_fromhomeLabel");
                card.RollImageName = Common.FormDefaultUrlIfNeeded(jobCardItem.RoleImageURL, RoleIconType.Assignment);
                card.JobName = jobCardItem.RoleName;
                card.RoleId = jobCardItem.RoleId;
                card.Location = "@" + jobCardItem.ClientName;
                card.ShiftDates = new List<string>();
                card.ShiftTimings = new List<string>();
                if (jobCardItem.Shifts != null && jobCardItem.Shifts.Count > 0)
                {
                    foreach (var shift in jobCardItem.Shifts) {
                    card.ShiftDates.Add(Common.GetFormattedDateLanguage(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.CD_Date_Format), new DateTime?(shift.StartTime.Date), new DateTimeOffset?()));
                    card.ShiftTimings.Add(Common.GetFormattedTime(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.CD_Time_Format), shift.StartTime) + " - " + Common.GetFormattedTime(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.CD_Time_Format), shift.EndTime));
                        }
                }
                // The end date goes through the DateTimeOffset argument, with no DateTime value.
                card.ShiftDateEndTime = Common.GetFormattedDateLanguage(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.CD_Date_Format), null, jobCardItem.EndDate);                    
                card.groupId = jobCardItem.GroupId;
                card.jobOrderId = jobCardItem.JobOrderId;
                card.assignmentName = jobCardItem.EventName;
                card.IsOpenOrder = jobCardItem.IsOpenOrder;
                card.assignmentLocation = jobCardItem.UnformattedAddress;
                jobCardData.ListOfCards.Add(card);
                }
            }
        return jobCardData;
        }
        #endregion


        /// <summary>
        /// Returns the languages configured for the saved country, so it reflects any country
        /// change made from a deep link.
        /// </summary>
        public List<string> GetSupportedLanguages()
        {
            return DataService.Instance().GetSupportedLanguages(Settings.getSettings("selectedCountryCode"));
        }

        public void SetLanguage(int SelectedIndex)
        {
            DataService.Instance().SetLanguage(SelectedIndex);
        }

        /// <summary>
        /// Fills the four page texts from localized resources; each setter raises a notification
        /// only when its text changes.
        /// </summary>
        public void SetPage()
        {
            HeadingValue = Localize.GetString("res_cand_ActiveDashboard_joboffers");
            SignUpSeeMoreText = Localize.GetString("res_can_profile_virtualJobs_signUpSeeMore");
            JobOfferMsgText = Localize.GetString("res_can_profile_virtualJobs_jobOfferMsg");
            SignUpButtonText = Localize.GetString("res_can_signup_btn");
        }

        internal async Task LogOut(){
            await ProfileService.Instance().LogOut(false);
        }
    }
}
