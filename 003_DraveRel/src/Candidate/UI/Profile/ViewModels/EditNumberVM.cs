using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using Core.Base;
using Core;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    /// <summary>
    /// View model of the pop-up that changes the number a one-time code goes to: the country code
    /// picker and the number, both taken from and saved to the profile.
    /// </summary>
    public class EditNumberVM : BaseViewModel
    {
        string mobileNumber, phoneCode;
        int selectedCodeIndex = -1;
        List<CountryMaster> countryCodeList = new List<CountryMaster>();
        CandidateProfileDetails profileDetails;

        public ObservableCollection<string> countryCodes = new ObservableCollection<string>();

        public string MobileNumber
        {
            get => mobileNumber;
            set
            {
                mobileNumber = phoneCode == "+1" ? Common.USPhoneNumberFormat(value, mobileNumber) : Common.RemoveWhiteSpace(value);
                OnPropertyChanged(nameof(MobileNumber));
            }
        }

        public string PhoneCode { get => phoneCode; set { phoneCode = value; OnPropertyChanged(nameof(PhoneCode)); } }

        public int SelectedCodeIndex
        {
            get => selectedCodeIndex;
            set
            {
                selectedCodeIndex = value;
                if (value >= 0 && value < countryCodeList.Count)
                    PhoneCode = "+" + countryCodeList[value].CountryCode;
                OnPropertyChanged(nameof(SelectedCodeIndex));
            }
        }

        /// <summary>
        /// Loads the country codes and the profile's current number.
        /// </summary>
        public void GetDataFromBusiness()
        {
            profileDetails = ProfileService.Instance().ProfileDetails;
            countryCodeList = DataService.Instance().LoadCountryCodesFromCache(true) ?? new List<CountryMaster>();
            countryCodes.Clear();
            foreach (var code in countryCodeList)
                countryCodes.Add(code.CountryName + " (+" + code.CountryCode + ")");
        }

        public void SetSelectedPhoneCodeIndex()
        {
            SelectedCodeIndex = Math.Max(countryCodeList.FindIndex(c => c.CountryCode == profileDetails.phoneCode.ToString()), 0);
            MobileNumber = profileDetails.phoneNumberWithoutExtension;
        }

        string Digits => (MobileNumber ?? string.Empty).Replace("-", string.Empty);

        /// <summary>
        /// -3 for an empty number, -99 for anything but digits, 3 for a valid number.
        /// </summary>
        public int ValidateMobileNumber()
        {
            if (string.IsNullOrEmpty(Digits))
                return -3;
            if (!Regex.IsMatch(Digits, "^[0-9]+$"))
                return -99;
            return 3;
        }

        public bool CheckIfNumberUpdated()
        {
            return Digits != (profileDetails.phoneNumberWithoutExtension ?? string.Empty)
                || (SelectedCodeIndex >= 0 && SelectedCodeIndex < countryCodeList.Count && countryCodeList[SelectedCodeIndex].CountryCode != profileDetails.phoneCode.ToString());
        }

        public void SaveNewNumber()
        {
            var code = countryCodeList[SelectedCodeIndex];
            profileDetails.phoneNumberWithoutExtension = Digits;
            profileDetails.phoneCode = Convert.ToInt16(code.CountryCode);
            profileDetails.CountryId = (short)code.CountryID;
        }
    }
}
