using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Utilities;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    /// <summary>
    /// Results of the create-profile field checks: a negative value names the failing field, a
    /// positive one the field that passed. Length is shared by every field whose text is too long
    /// (or a number too short).
    /// </summary>
    public enum ValidationStates
    {
        FirstNameEmpty = -1,
        LastNameEmpty = -2,
        MobileNumberEmpty = -3,
        GenderEmpty = -4,
        Length = -5,
        InvalidDOB = -6,
        DobEmpty = -7,
        FirstNameValid = 1,
        LastNameValid = 2,
        MobileNumberValid = 3,
        GenderValid = 4,
        DobValid = 5
    }

    /// <summary>
    /// View model of the create-profile page of a new account: names, date of birth, mobile number
    /// with its country code, and where the candidate heard of the company.
    /// </summary>
    public class CreateProfileVM : PhoneNumberVM
    {
        const int MaxNameLength = 50;
        const int MinMobileNumberLength = 7;
        const int MinimumAge = 18;

        string firstName, lastName, gender;
        DateTime dateOfBirth = DateTime.Today.AddYears(-MinimumAge);
        int selectedLeadSourceIndex = -1;
        List<EnrollmentLeadSource> leadSources = new List<EnrollmentLeadSource>();

        public CreateProfileVM()
        {
            profileDetails = ProfileService.Instance().ProfileDetails ?? new CandidateProfileDetails();
            firstName = profileDetails.FirstName;
            lastName = profileDetails.LastName;
            if (DateTime.TryParse(profileDetails.DateOfBirth, out var savedDate))
                dateOfBirth = savedDate;
        }

        public string FirstName { get => firstName; set { firstName = value; OnPropertyChanged(nameof(FirstName)); } }
        public string LastName { get => lastName; set { lastName = value; OnPropertyChanged(nameof(LastName)); } }
        public DateTime DateOfBirth { get => dateOfBirth; set { dateOfBirth = value; OnPropertyChanged(nameof(DateOfBirth)); } }
        public string Gender { get => gender; set { gender = value; OnPropertyChanged(nameof(Gender)); } }

        public ObservableCollection<string> CountryCodes => countryCodes;

        public List<string> LeadSources => leadSources.Select(l => l.LocalizedSourceName).ToList();

        public int SelectedLeadSourceIndex { get => selectedLeadSourceIndex; set { selectedLeadSourceIndex = value; OnPropertyChanged(nameof(SelectedLeadSourceIndex)); } }

        public bool IsDOBVisible { get; set; } = true;
        public bool isDOBVisible => IsDOBVisible;
        public bool IsGenderVisible { get; set; }
        public bool IsMobilenumberVisible { get; set; }
        public bool isMobilenumberVisible => IsMobilenumberVisible;

        /// <summary>
        /// The number is asked for only in a registration that has not verified one yet.
        /// </summary>
        public void SetMobilenumberVisible()
        {
            IsMobilenumberVisible = ProfileService.Instance().IsMobilenumberVisible;
        }

        public int ValidateFirstName() => ValidateName(FirstName, ValidationStates.FirstNameEmpty, ValidationStates.FirstNameValid);

        public int ValidateLastName() => ValidateName(LastName, ValidationStates.LastNameEmpty, ValidationStates.LastNameValid);

        int ValidateName(string name, ValidationStates empty, ValidationStates valid)
        {
            if (string.IsNullOrWhiteSpace(name))
                return (int)empty;
            if (name.Trim().Length > MaxNameLength)
                return (int)ValidationStates.Length;
            return (int)valid;
        }

        public int ValidateMobileNumber()
        {
            if (!IsMobilenumberVisible)
                return (int)ValidationStates.MobileNumberValid;
            var digits = Digits.Replace(" ", string.Empty);
            if (digits.Length == 0)
                return (int)ValidationStates.MobileNumberEmpty;
            if (digits.Length < MinMobileNumberLength || !Regex.IsMatch(digits, "^[0-9]+$"))
                return (int)ValidationStates.Length;
            return (int)ValidationStates.MobileNumberValid;
        }

        public int ValidateGender()
        {
            if (IsGenderVisible && string.IsNullOrWhiteSpace(Gender))
                return (int)ValidationStates.GenderEmpty;
            return (int)ValidationStates.GenderValid;
        }

        /// <summary>
        /// A candidate must be at least 18 on the chosen date of birth.
        /// </summary>
        public int ValidateDob()
        {
            if (!IsDOBVisible)
                return (int)ValidationStates.DobValid;
            if (DateOfBirth > DateTime.Today.AddYears(-MinimumAge))
                return (int)ValidationStates.InvalidDOB;
            return (int)ValidationStates.DobValid;
        }

        /// <summary>
        /// Puts the entered details on the profile that registration sends.
        /// </summary>
        public void SaveCandidateDetails()
        {
            profileDetails.FirstName = FirstName;
            profileDetails.LastName = LastName;
            if (IsDOBVisible)
                profileDetails.DateOfBirth = DateOfBirth.ToString("yyyy-MM-dd");
            if (IsGenderVisible)
                profileDetails.gender = Gender;
            if (IsMobilenumberVisible && SelectedCodeIndex >= 0)
            {
                SaveNumber(countryCodeList.FirstOrDefault(c => ("+" + c.CountryCode) == PhoneCode) ?? countryCodeList[SelectedCodeIndex]);
            }
            profileDetails.countryCode = DataService.Instance().GetUserCountryCode();
            ProfileService.Instance().ProfileDetails = profileDetails;
        }

        /// <summary>
        /// Fills the code picker and selects the profile's code, else the selected country's.
        /// </summary>
        public void SetPhoneCodeList()
        {
            ListCountryCodes();
            if (countryCodes.Count == 0)
                return;
            var index = ProfileCodeIndex();
            if (index < 0)
                index = countryCodeList.FindIndex(c => string.Equals(c.isoCountryCode, Settings.getSettings("selectedCountryCode"), StringComparison.OrdinalIgnoreCase));
            SelectedCodeIndex = Math.Max(index, 0);
        }

        /// <summary>
        /// Back from editing the number: the number and its code come from the profile again.
        /// </summary>
        public void SetPhoneDetailsIfComingBackFromEdit()
        {
            if (!string.IsNullOrEmpty(profileDetails.phoneNumberWithoutExtension))
            {
                var index = ProfileCodeIndex();
                if (index >= 0)
                    SelectedCodeIndex = index;
                MobileNumber = profileDetails.phoneNumberWithoutExtension;
            }
        }

        /// <summary>
        /// Loads the lead sources of the selected country and language and shows the one chosen
        /// before, if any.
        /// </summary>
        public async Task CheckLeadSourceAsync()
        {
            await DataService.Instance().LoadEnrollmentLeadSourcesMasterDataFromCache();
            leadSources = DataService.Instance().GetEnrollmentSourceLocalizedList();
            OnPropertyChanged(nameof(LeadSources));
            var selected = ProfileService.Instance().GetSelectedEnrollmentLeadSource();
            SelectedLeadSourceIndex = leadSources.FindIndex(l => string.Equals(l.LocalizedSourceName, selected, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Keeps the chosen lead source under its name in every language.
        /// </summary>
        public void SaveSelectedLeadSource(bool isHearAboutEVVATRA)
        {
            if (SelectedLeadSourceIndex < 0 || SelectedLeadSourceIndex >= leadSources.Count)
                return;
            var leadSource = leadSources[SelectedLeadSourceIndex];
            var globalName = DataService.Instance().GetGlobalValueofLeadSource(Settings.getSettings("selectedCountryCode"), leadSource.LocalizedSourceName);
            ProfileService.Instance().SetSelectedEnrollmentLeadSource(string.IsNullOrEmpty(globalName) ? leadSource.SourceName : globalName, isHearAboutEVVATRA);
        }

        public void ClearEnrollmentLeadSelection()
        {
            ProfileService.Instance().ClearEnrollmentSourceSelection();
            SelectedLeadSourceIndex = -1;
        }

        /// <summary>
        /// Fetches the terms and privacy documents that the registration ends with.
        /// </summary>
        public void UpdateDocuments()
        {
            Task.Run(async () =>
            {
                try
                {
                    await DataService.Instance().UpdateConsentDocumentCache(CandidateUserType.New.ToString());
                }
                catch (Exception ex)
                {
                    DraveRel.Core.Logger.Log("CreateProfileVM UpdateDocuments", ex);
                }
            });
        }

        public async Task TrackUserForegistration()
        {
            await ProfileService.Instance().TrackRegistration(RegistrationTrackPageEvents.PersonalInfo);
        }

        /// <summary>
        /// Leaving the page drops the number typed here, so it is not taken as verified.
        /// </summary>
        public void TriggerDeleteMobileNo()
        {
            profileDetails.phoneNumberWithoutExtension = null;
            MobileNumber = string.Empty;
        }
    }
}
