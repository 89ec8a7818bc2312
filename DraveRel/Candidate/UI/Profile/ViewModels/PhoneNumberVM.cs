using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Core.Base;
using Core;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    /// <summary>
    /// A mobile number with its country code picker, as the create-profile page and the number
    /// pop-up show them; both are taken from and saved to the profile.
    /// </summary>
    public abstract class PhoneNumberVM : BaseViewModel
    {
        string mobileNumber, phoneCode;
        int selectedCodeIndex = -1;
        protected List<CountryMaster> countryCodeList = new List<CountryMaster>();
        protected CandidateProfileDetails profileDetails;

        public ObservableCollection<string> countryCodes = new ObservableCollection<string>();

        public string MobileNumber
        {
            get => mobileNumber;
            set
            {
                // US numbers are shown as they are typed in the 3-3-4 form.
                mobileNumber = phoneCode == "+1" ? Common.USPhoneNumberFormat(value, mobileNumber) : Common.RemoveWhiteSpace(value);
                OnPropertyChanged(nameof(MobileNumber));
            }
        }

        public string PhoneCode { get => phoneCode; set { phoneCode = value; OnPropertyChanged(nameof(PhoneCode)); } }

        /// <summary>
        /// Entries read "Name (+code)"; the chosen entry's code becomes PhoneCode.
        /// </summary>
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

        protected string Digits => (MobileNumber ?? string.Empty).Replace("-", string.Empty);

        public void GetCountryCodes()
        {
            countryCodeList = DataService.Instance().LoadCountryCodesFromCache(true) ?? new List<CountryMaster>();
        }

        protected void ListCountryCodes()
        {
            countryCodes.Clear();
            foreach (var code in countryCodeList)
                countryCodes.Add(code.CountryName + " (+" + code.CountryCode + ")");
        }

        /// <summary>
        /// The place of the profile's code in the list; -1 when it is not there.
        /// </summary>
        protected int ProfileCodeIndex()
        {
            return countryCodeList.FindIndex(c => c.CountryCode == profileDetails.phoneCode.ToString());
        }

        /// <summary>
        /// Puts the number, without dashes, and the code's country on the profile.
        /// </summary>
        protected void SaveNumber(CountryMaster code)
        {
            profileDetails.phoneNumberWithoutExtension = Digits;
            profileDetails.phoneCode = Convert.ToInt16(code.CountryCode);
            profileDetails.CountryId = (short)code.CountryID;
        }
    }
}
