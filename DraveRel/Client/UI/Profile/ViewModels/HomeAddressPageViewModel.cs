/*
 * Backs the home address page in two modes chosen at construction. For an I9 request it reads and
 * writes the address, birth date, phone and email held in ProfileService's I9FormCandidateDetails.
 * Any other request works on the temporary registration address kept by ProfileService.
 * GetTempAddress fills the bindable properties through GetFormattedAddress, and
 * Updatei9FormAddress writes the edited properties back, mapping StateIndex to a state code
 * through StateList. Helper methods build a one-line address string, retry a places search on
 * shorter and shorter tails of a typed location, and size the state field from the screen height.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Utilities;
using Xamarin.Forms;

namespace DraveRel.Client.UI.Profile.ViewModels
{
    public class HomeAddressViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Set once in the constructor. GetFormattedAddress compares it with
        /// HomeAddressPageRequests.I9 to decide whether the address comes from the I9 details or
        /// from the temporary registration address.
        /// </summary>
        private HomeAddressPageRequests _homeAddressPageRequests;
        /// <summary>
        /// Filled by LoadCountries and searched by GetCountryIndex. It starts empty and
        /// LoadCountries only appends, so loading twice leaves each country in the list twice.
        /// </summary>
        public List<CountryAndCountryCode> Countries = new List<CountryAndCountryCode>();
        string line1 = string.Empty;
        string line2 = string.Empty;
        string city = string.Empty;
        /// <summary>
        /// -1 means no state is chosen; GetI9FormCandidateDetails saves an empty state code for
        /// this or any index outside StateList's range.
        /// </summary>
        int stateIndex = -1;
        public string inferredCountryCode;
        private string _postCodeRegExp;
        string country = string.Empty;
     
        bool userProfileDetailsUIConfig_IsNavigationEnabled = true;
        /// <summary>
        /// These are only defaults; the constructor replaces both through the properties according
        /// to the request type.
        /// </summary>
        string headingLabelText = Localize.GetString("res_cli_profile_billingaddress_heading");
        string nextClickButtonText = Localize.GetString("res_cand_profile_createprofile_nextBtn");
        /// <summary>
        /// GetTempAddress assigns the state name here, and unlike the properties below, assigning
        /// it raises no change notification.
        /// </summary>
        public string State;
        string dateOfBirth;
        string phoneNumber;
        string emailAddress;
        string postCode;
        bool isStateVisible;
        bool isPostCodeSearch;
        bool isAddressSearch;
        int stateFieldHieght;
        bool isI9 = false;
        private DateTime _selectedDate;
        #endregion
        #region Properties

        public string Line1
        {
            get => line1;
            set
            {
                if (line1 != value)
                {
                    line1 = value;
                    OnPropertyChanged("Line1");
                }
            }
        }

        public string Line2
        {
            get => line2;
            set
            {
                if (line2 != value)
                {
                    line2 = value;
                    OnPropertyChanged("Line2");
                }
            }
        }

        public string City
        {
            get => city;
            set
            {
                if (city != value)
                {
                    city = value;
                    OnPropertyChanged("City");
                }
            }
        }

        /// <summary>
        /// Raises a change even when the same index is assigned again, unlike the setters that
        /// return early on an equal value.
        /// </summary>
        public int StateIndex
        {
            get => stateIndex;
            set
            {
                stateIndex = value;
                OnPropertyChanged("StateIndex");
            }
        }
      
        public string PostCode
        {
            get => postCode;
            set
            {
                if (postCode != value)
                {
                    postCode = value;
                    OnPropertyChanged("PostCode");
                }
            }
        }

        public string CountryConfig_PostCodeRegexp
        {
            get => _postCodeRegExp;
            set
            {
                if (_postCodeRegExp != value)
                {
                    _postCodeRegExp = value;
                    OnPropertyChanged("CountryConfig_PostCodeRegexp");
                }
            }
        }

        public string Country
        {
            get => country;
            set
            {
                if (country != value)
                {
                    country = value;
                    OnPropertyChanged("Country");
                }
            }
        }

        public bool UserProfileDetailsUIConfig_IsNavigationEnabled
        {
            get => userProfileDetailsUIConfig_IsNavigationEnabled;
            set
            {
                if (userProfileDetailsUIConfig_IsNavigationEnabled != value)
                {
                    userProfileDetailsUIConfig_IsNavigationEnabled = value;
                    OnPropertyChanged(nameof(UserProfileDetailsUIConfig_IsNavigationEnabled));
                }
            }
        }

        public bool CountryConfig_IsStateVisible
        {
            get => isStateVisible;
            set
            {
                isStateVisible = value;
                OnPropertyChanged("CountryConfig_IsStateVisible");
            }
        }

        /// <summary>
        /// Setting this flag always sets IsAddressSearch to its opposite, so that notification is
        /// raised before this one.
        /// </summary>
        public bool CountryConfig_IsPostCodeSearch
        {
            get => isPostCodeSearch;
            set
            {
                isPostCodeSearch = value;
                IsAddressSearch = !value;
                OnPropertyChanged("CountryConfig_IsPostCodeSearch");
            }
        }

        public bool IsAddressSearch
        {
            get => isAddressSearch;
            set
            {
                isAddressSearch = value;
                OnPropertyChanged("IsAddressSearch");
            }
        }

        public int StateFieldHieght
        {
            get => stateFieldHieght;
            set
            {
                if (stateFieldHieght != value)
                {
                    stateFieldHieght = value;
                    OnPropertyChanged("StateFieldHieght");
                }
            }
        }

        public string HeadingLabelText
        {
            get => headingLabelText;
            set
            {
                if (headingLabelText != value)
                {
                    headingLabelText = value;
                    OnPropertyChanged("HeadingLabelText");
                }
            }
        }

        public string NextClickButtonText
        {
            get => nextClickButtonText;
            set
            {
                if (nextClickButtonText != value)
                {
                    nextClickButtonText = value;
                    OnPropertyChanged("NextClickButtonText");
                }
            }
        }

        public bool IsI9
        {
            get => isI9;
            set
            {
                isI9 = value;
                OnPropertyChanged("IsI9");
            }
        }

        public string DateOfBirth
        {
            get
            {
                return dateOfBirth;
            }
            set
            {
                dateOfBirth = value;
                OnPropertyChanged("DateOfBirth");
            }
        }

        public string PhoneNumber
        {
            get
            {
                return phoneNumber;
            }
            set
            {
                // Stores what Core.Common.RemoveWhiteSpace returns for the value, so the getter
                // can differ from what was assigned; phone numbers loaded from the I9 details pass
                // through here too.
                phoneNumber = global::Core.Common.RemoveWhiteSpace(value);
                OnPropertyChanged("PhoneNumber");
            }
        }

        public string EmailAddress
        {
            get
            {
                return emailAddress;
            }
            set
            {
                emailAddress = value;
                OnPropertyChanged("EmailAddress");
            }
        }

        public DateTime SelectedDate
        {
            get
            {
                return _selectedDate;
            }
            set
            {
                if (_selectedDate != value)
                {
                    _selectedDate = value;
                    OnPropertyChanged(nameof(SelectedDate));
                }
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// The I9 request gets the I9 edit heading and a save label, and any other request value
        /// gets the billing address heading and the next label. SetUIBasedOnConfig runs after both
        /// texts are set.
        /// </summary>
        public HomeAddressViewModel(HomeAddressPageRequests homeAddressPageRequests)
        {
            _homeAddressPageRequests = homeAddressPageRequests;
            HeadingLabelText = homeAddressPageRequests == HomeAddressPageRequests.I9 ? Localize.GetString("res_cand_i9form_edit_address") : Localize.GetString("res_cli_profile_billingaddress_heading");
            NextClickButtonText = homeAddressPageRequests == HomeAddressPageRequests.I9 ? Localize.GetString("can_profile_editLanguage_saveBtn") : Localize.GetString("res_cand_profile_createprofile_nextBtn");
            SetUIBasedOnConfig();
        }

        /// <summary>
        /// Copies the result of GetFormattedAddress into the bound properties and leaves them all
        /// untouched when it returns null. Country prefers the name GetLocalTextCountry finds for
        /// the saved country code. It falls back to the address's own Country only when that lookup
        /// gives an empty string.
        /// </summary>
        public void GetTempAddress()
        {
            var formattedAddress = GetFormattedAddress();
            if (formattedAddress != null)
            {
                string localCountry = GetLocalTextCountry();

                Line1 = formattedAddress.Line1;
                Line2 = formattedAddress.Line2;
                City = formattedAddress.City;
                PostCode = formattedAddress.PostCode;
                Country = localCountry == string.Empty ? formattedAddress.Country : localCountry;
                State = formattedAddress.State;
            }
        }

        /// <summary>
        /// In I9 mode it sets IsI9, and when ProfileService holds I9 details it builds the address
        /// from them and loads DateOfBirth, PhoneNumber and EmailAddress. An apartment of "N/A"
        /// becomes an empty Line2, and State is the StateList name for the stored code, or empty
        /// when the code is not a key. SetSelectedDate runs even without details, which then resets
        /// to the default date. Outside I9 mode the temporary registration address is returned as
        /// ProfileService gives it.
        /// </summary>
        FormattedAddress GetFormattedAddress()
        {
            FormattedAddress formatTempAddress = new FormattedAddress();
            if (_homeAddressPageRequests == HomeAddressPageRequests.I9)
            {
                IsI9 = true;
                if (ProfileService.Instance().I9FormCandidateDetails != null)
                {
                    I9FormCandidateDetails i9FormCandidateDetails = ProfileService.Instance().I9FormCandidateDetails;
                    formatTempAddress = new FormattedAddress {
                        Line1 = i9FormCandidateDetails.street,
                        Line2 = i9FormCandidateDetails.apartment == "N/A" ? string.Empty : i9FormCandidateDetails.apartment,
                        City = i9FormCandidateDetails.city,
                        PostCode = i9FormCandidateDetails.zipCode,
                        StateCode = i9FormCandidateDetails.state,
                        State = StateList.GetStateList().Keys.Contains(i9FormCandidateDetails.state) ? StateList.GetStateList()[i9FormCandidateDetails.state] : string.Empty
                    };
                    DateOfBirth = Convert.ToString(ProfileService.Instance().I9FormCandidateDetails.dateOfBirth);
                    PhoneNumber = ProfileService.Instance().I9FormCandidateDetails.telephonenumber;
                    EmailAddress = ProfileService.Instance().I9FormCandidateDetails.email;
                }
                // Must follow the DateOfBirth assignment above, because it parses that string and
                // then rewrites it.
                SetSelectedDate();
            }
            else
            {
                formatTempAddress = ProfileService.Instance().GetTempAddressForRegisteration();
            }
            return formatTempAddress;
        }

        /// <summary>
        /// An empty DateOfBirth, or one that converts to DateTime.MinValue as
        /// GetI9FormCandidateDetails saves for no date, yields Common.GetDefaultDateTime and clears
        /// the text. Any other value is parsed into SelectedDate, and DateOfBirth is rewritten from
        /// SelectedDate.Date in DataService's US date format.
        /// </summary>
        private void SetSelectedDate()
        {
            if (string.IsNullOrEmpty(DateOfBirth) || Convert.ToDateTime(DateOfBirth) == DateTime.MinValue)
            {
                SelectedDate = Common.GetDefaultDateTime();
                DateOfBirth = string.Empty;
            }
            else
            {
                SelectedDate = Convert.ToDateTime(DateOfBirth);
                DateOfBirth = DataService.Instance().GetFormattedDate(CountryConfigEnum.US, SelectedDate.Date);
            }
        }

        /// <summary>
        /// Compares the upper-cased code saved under the "selectedCountryCode" setting with each
        /// entry in DataService.CountryNamesAndDomains and returns the first matching name. It
        /// returns an empty string when the list is null, empty or has no match.
        /// </summary>
        public string GetLocalTextCountry()
        {
            string value = string.Empty;
            string savedCountryCode = DraveRel.Helpers.Settings.getSettings("selectedCountryCode");
            if (DataService.CountryNamesAndDomains != null && DataService.CountryNamesAndDomains.Count > 0)
            {
                foreach (CountryItem item in DataService.CountryNamesAndDomains)
                {
                    if (item.countryDetails.countryCode.ToUpper() == savedCountryCode.ToUpper())
                    {
                        value = item.countryName;
                        break;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Appends one entry per cached country code with the name and ISO code trimmed. When the
        /// cache returns null or nothing, Countries is left as it was.
        /// </summary>
        public void LoadCountries()
        {

            var countryCodes = DataService.Instance().LoadCountryCodesFromCache(false);
            if (countryCodes != null && countryCodes.Count() > 0)
            {

                foreach (var countryCode in countryCodes)
                {
                    Countries.Add(new CountryAndCountryCode
                    {
                        Country = countryCode.CountryName.Trim(),
                        CountryCode = countryCode.isoCountryCode.Trim()
                    });
                }
            }
        }

        /// <summary>
        /// Searches Countries by code, ignoring case. It returns 0 when the list is null or empty
        /// and FindIndex's -1 when nothing matches, so a result of 0 alone cannot tell an empty
        /// list from a match at the first entry.
        /// </summary>
        int GetCountryIndex(string cntryCode)
        {
            int cntryIndex = 0;
            if (Countries != null && Countries.Count > 0)
            {
                cntryIndex = Countries.FindIndex(t => t.CountryCode.ToUpper().Equals(cntryCode.ToUpper()));
            }
            return cntryIndex;
        }
        
        /// <summary>
        /// Copies each listed field of ProfileService's saved address into a new FormattedAddress
        /// and stores that as the temporary registration address, so the temporary copy is a
        /// separate instance from the saved one.
        /// </summary>
        public void SaveCopyOfAddressToTempBusinessObject() {
            var address = ProfileService.Instance().GetSavedFormattedAddress();
            ProfileService.Instance().SaveTempAddressForRegisteration(new FormattedAddress()
            {
                City = address.City,
                Country = address.Country,
                CountryCode = address.CountryCode,
                Latitude = address.Latitude,
                Line1 = address.Line1,
                Line2 = address.Line2,
                Longitude = address.Longitude,
                placeId = address.placeId,
                PostCode = address.PostCode,
                State = address.State,
                StateCode = address.StateCode,
                status = address.status,
                UnFormattedAddress = address.UnFormattedAddress,
                County = address.County
            });
        }

        /// <summary>
        /// A visible state field is 0.65 × 0.166 of the screen height, rounded to a whole number;
        /// for a screen height of 800 that is 520 × 0.166 = 86.32, giving 86.
        /// </summary>
        public void SetStateFieldProperties()
        {
            if (CountryConfig_IsStateVisible)
            {
                StateFieldHieght = Convert.ToInt32(Math.Round(0.65 * App.ScreenHeight * 0.166));
            }
            else
            {
                StateFieldHieght = 0;
            }
        }

        /// <summary>
        /// Joins Line1, Line2, City, PostCode, State and Country in that order, treats null as
        /// empty, and adds ", " only after a non-empty part, so empty parts leave no doubled
        /// commas. For example, "1 Main St", no Line2, "Springfield", "12345", no State and "US"
        /// give "1 Main St, Springfield, 12345, US". When Country is empty, the separator after the
        /// last earlier part stays at the end.
        /// </summary>
        public string GetUnformattedAddress(FormattedAddress formttedAddress)
        {
            string formattedLine1 = formttedAddress.Line1 != null ? formttedAddress.Line1 : "";
            string formattedLine2 = formttedAddress.Line2 != null ? formttedAddress.Line2  : "" ;
            string formattedCity = formttedAddress.City != null ? formttedAddress.City  : "" ;
            string formattedState = formttedAddress.State != null ? formttedAddress.State : "";
            string formattedCountry = formttedAddress.Country != null ? formttedAddress.Country :"";
            string formattedPostCode = formttedAddress.PostCode != null ? formttedAddress.PostCode :"";

            string unFormattedAddress = formattedLine1;

            if (!string.IsNullOrEmpty(formattedLine1))
                unFormattedAddress = unFormattedAddress + ", ";

            unFormattedAddress = unFormattedAddress + formattedLine2;

            if (!string.IsNullOrEmpty(formattedLine2))
                unFormattedAddress = unFormattedAddress + ", ";

            unFormattedAddress = unFormattedAddress + formattedCity;
            if (!string.IsNullOrEmpty(formattedCity))
                unFormattedAddress = unFormattedAddress + ", ";

            unFormattedAddress = unFormattedAddress + formattedPostCode;
           
            if (!string.IsNullOrEmpty(formattedPostCode))
                unFormattedAddress = unFormattedAddress + ", ";

            unFormattedAddress = unFormattedAddress + formattedState;
            if (!string.IsNullOrEmpty(formattedState))
                unFormattedAddress = unFormattedAddress + ", ";

            unFormattedAddress = unFormattedAddress + formattedCountry;
            return unFormattedAddress;
        }

        /// <summary>
        /// Splits the text on commas and queries ProfileService with all parts, then without the
        /// first part, and so on, passing the page's Country each time. Each part is prefixed with
        /// a space, so "12 High St, Leeds, UK" is tried as " 12 High St  Leeds  UK", then "  Leeds
        /// UK", then "  UK". The loop stops at the first status containing "ok" or "false" in any
        /// letter case; otherwise the last query's result is returned.
        /// </summary>
        public async Task<FormattedAddress> GetGoogelPlacesNearbySearchLocation(string searchLoaction)
        {
            FormattedAddress formatTempAddress = new FormattedAddress();
            var splits = searchLoaction.Split(',');
            if (splits.Length > 0)
            {
                for (int i = 0; i < splits.Length; i++)
                {
                    var searchLocation = string.Empty;
                    for (int j = i; j < splits.Length; j++)
                    {
                        searchLocation = searchLocation + " " + splits[j];
                    }
                    formatTempAddress = await ProfileService.Instance().GetGoogelPlacesNearbySearchLocation(searchLocation, Country);
                    if (formatTempAddress.status.ToLower().Contains("ok") || formatTempAddress.status.ToLower().Contains("false"))
                        break;
                }
            }
            return formatTempAddress;
        }

        /// <summary>
        /// Starts from a new I9FormCandidateDetails when ProfileService holds none, and otherwise
        /// updates the existing object in place. In that case, fields that
        /// GetI9FormCandidateDetails does not set keep their earlier values.
        /// </summary>
        public void Updatei9FormAddress()
        {
            if(ProfileService.Instance().I9FormCandidateDetails == null)
            {
                var initialI9List = new I9FormCandidateDetails();
                ProfileService.Instance().I9FormCandidateDetails = GetI9FormCandidateDetails(initialI9List);
            }
            else
            {
                ProfileService.Instance().I9FormCandidateDetails = GetI9FormCandidateDetails(ProfileService.Instance().I9FormCandidateDetails);
            }
        }

        /// <summary>
        /// Overwrites street, apartment, city, state, zip, birth date, email and phone on the given
        /// object and returns that same object. The state code is the key at position StateIndex in
        /// the order StateList.GetStateList enumerates its entries, so the picker index must follow
        /// that order; -1 or an index past the end stores an empty code.
        /// </summary>
        I9FormCandidateDetails GetI9FormCandidateDetails(I9FormCandidateDetails i9FormCandidateDetails)
        {
            i9FormCandidateDetails.apartment = Line2;
            i9FormCandidateDetails.street = Line1;
            i9FormCandidateDetails.city = City;
            i9FormCandidateDetails.state = StateIndex >= 0 && StateList.GetStateList().Count > StateIndex ? (StateList.GetStateList().ElementAt(StateIndex).Key) : string.Empty;
            i9FormCandidateDetails.zipCode = PostCode;
            // Convert.ToDateTime returns DateTime.MinValue for a null string, which
            // SetSelectedDate later reads as no birth date. An empty string is saved as
            // DateTime.MinValue in the same way.
            i9FormCandidateDetails.dateOfBirth = string.IsNullOrEmpty(DateOfBirth) ? DateTime.MinValue : Convert.ToDateTime(DateOfBirth);
            i9FormCandidateDetails.email = EmailAddress;
            i9FormCandidateDetails.telephonenumber = PhoneNumber;
            return i9FormCandidateDetails;
        }

        /// <summary>
        /// Passes only the current PostCode to ProfileService.IsOutofBoxAddress and returns its
        /// answer unchanged.
        /// </summary>
        public async Task<bool> IsOutofBoxAddress()
        {
            return await ProfileService.Instance().IsOutofBoxAddress(PostCode);
        }
        #endregion
    }
    /// <summary>
    /// LoadCountries builds each pair from trimmed cache values, and GetCountryIndex matches
    /// CountryCode without regard to letter case.
    /// </summary>
    public class CountryAndCountryCode
    {
        public string Country { get; set; }
        public string CountryCode { get; set; }
    }
}
