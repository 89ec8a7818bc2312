using System;
using System.Text.RegularExpressions;
using DraveRel.Candidate.Business;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    /// <summary>
    /// View model of the pop-up that changes the number a one-time code goes to: the country code
    /// picker and the number, both taken from and saved to the profile.
    /// </summary>
    public class EditNumberVM : PhoneNumberVM
    {
        /// <summary>
        /// Loads the country codes and the profile's current number.
        /// </summary>
        public void GetDataFromBusiness()
        {
            profileDetails = ProfileService.Instance().ProfileDetails;
            GetCountryCodes();
            ListCountryCodes();
        }

        public void SetSelectedPhoneCodeIndex()
        {
            SelectedCodeIndex = Math.Max(ProfileCodeIndex(), 0);
            MobileNumber = profileDetails.phoneNumberWithoutExtension;
        }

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
            SaveNumber(countryCodeList[SelectedCodeIndex]);
        }
    }
}
