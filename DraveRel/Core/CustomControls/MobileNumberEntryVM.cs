/*
 * Backs a phone-number entry control. It loads country dialing codes from the data service's cache
 * and builds a list of display labels whose positions match the country list. Picking an index
 * sets the "+code" prefix and an input mask. A separate async method builds localized country
 * names, filtered by the user type each country is offered to. The constructor's call order
 * matters: codes are loaded, then the label list is built, then index 0 is selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Utilities;

namespace DraveRel.Core.CustomControls
{
    public class MobileNumberEntryVM:BaseViewModel
    {
        int selectedCodeIndex;
        List<CountryMaster> countryCodeList;
        public ObservableCollection<CountryNames> CountryNamesList = new ObservableCollection<CountryNames>();

        ObservableCollection<string> countryCodes = new ObservableCollection<string>();

        string phoneCode;
        string mobilePhoneEntered;
        string phoneCodeMask;



        public MobileNumberEntryVM()
        {


            // Must run before SetPhoneCodeList, which reads countryCodeList without a null check.
            GetCountryCodes();
            SetPhoneCodeList();
            // If the list is empty, the range check rejects 0, so SelectedCountry and PhoneCode
            // stay null.
            SelectedCodeIndex = 0;
        }

        public int SelectedCodeIndex
        {
            get { return selectedCodeIndex; }
            set
            {

                // Out-of-range values are dropped silently. The same index is then read from
                // countryCodeList, which holds only because both lists have the same positions.
                if (value >= 0 && value < CountryCodes.Count)
                {
                    selectedCodeIndex = value;

                    SelectedCountry = countryCodeList[value];
                    PhoneCode = "+" + SelectedCountry.CountryCode;
                    // For example, CountryCode "1" gives "+1" and the mask "(XXX) XXX-XXXX". A
                    // code such as "44" gives "+44" and an empty mask.
                    PhoneCodeMask = PhoneCode == "+1" ? "(XXX) XXX-XXXX" : string.Empty;

                    // PhoneCode and PhoneCodeMask have already raised their notifications by this
                    // point. SelectedCountry raises none of its own.
                    OnPropertyChanged("SelectedCodeIndex");


                }
            }
        }


        /// <summary>
        /// Set only through SelectedCodeIndex. Assigning it directly leaves PhoneCode and the mask
        /// out of step.
        /// </summary>
        public CountryMaster SelectedCountry { get; set; } 
        public string PhoneCode
        {
            get { return phoneCode; }
            set
            {
                phoneCode = value;
                OnPropertyChanged("PhoneCode");
            }
        }
        public string MobilePhoneEntered
        {
            get { return mobilePhoneEntered; }
            set
            {
                mobilePhoneEntered = value;
                OnPropertyChanged("MobilePhoneEntered");
            }
        }
        public string PhoneCodeMask
        {
            get { return phoneCodeMask; }
            set
            {
                phoneCodeMask = value;
                OnPropertyChanged("PhoneCodeMask");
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
                OnPropertyChanged("CountryCodes");
            }
        }


        public void SetPhoneCodeList()
        {
            // Keeps one country per display string so countryCodeList lines up with CountryCodes.
            this.countryCodeList = this.countryCodeList.GroupBy(c => c.CountryName + " (+" + c.CountryCode + ")").Select(g => g.First()).ToList();
            // Appends to whatever CountryCodes already holds rather than clearing it first.
            foreach (var countryCode in this.countryCodeList)
            {
                CountryCodes.Add(countryCode.CountryName + " (+" + countryCode.CountryCode + ")");
            }
            // Assigning a new collection raises the CountryCodes notification so bound views pick
            // up the list. Distinct keeps the first occurrence of each label, in order.
            CountryCodes = new ObservableCollection<string>(this.CountryCodes.Distinct());
        }
        public void GetCountryCodes()
        {
            countryCodeList = DataService.Instance().LoadCountryCodesFromCache(true);
        }

        public async Task GetCountryNames()
        {
            CountryNamesList = new ObservableCollection<CountryNames>();
            List<CountryItem> countryItemList = null;
            // A non-empty static list on DataService is used as is. Otherwise the list is fetched
            // asynchronously.
            if (DataService.CountryNamesAndDomains != null && DataService.CountryNamesAndDomains.Count > 0)
            {
                countryItemList = DataService.CountryNamesAndDomains;
            }
            else
            {
                countryItemList = await DataService.Instance().GetCountriesAndDomains();
            }

            if (countryItemList != null && countryItemList.Count > 0)
            {
                foreach (var countryDetails in countryItemList)
                {
                    if (countryDetails.countryDetails != null && !string.IsNullOrEmpty(countryDetails.countryDetails.countryCode))
                    {
                        // Entries marked None are kept, and so are entries whose enum name matches
                        // UserType.Candidates. Any other user type is skipped. The two enum types
                        // are compared by name.
                        if (countryDetails.userTypeAvailable != CountryAvailableForUserType.None)
                        {
                            if (!countryDetails.userTypeAvailable.ToString().Equals(UserType.Candidates.ToString()))
                            {
                                continue;
                            }
                        }
                        // For example, code "FR" looks up the resource key "res_country_name_FR".
                        string resString = "res_country_name_" + countryDetails.countryDetails.countryCode;
                        var loc = DraveRel.Localize.GetString(resString);
                        var countryname = new CountryNames(countryDetails.countryDetails.countryCode, loc, countryDetails.countryName);
                        CountryNamesList.Add(countryname);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Holds a localized name, the country code and the unlocalized name, plus a Selected flag the
    /// constructor leaves false. The constructor takes the code first, then the localized name.
    /// </summary>
    public class CountryNames:BaseViewModel
    {

        public CountryNames(string countrycode, string countryname, string _nonLocalisedCountryName)
        {
            CountryName = countryname;
            Code = countrycode;
            nonLocalisedCountryName = _nonLocalisedCountryName;
        }
        public string CountryName { get; set; }
        public string nonLocalisedCountryName { get; set; }
        public bool Selected { get; set; }
        public string Code { get; set; }
    }
}
