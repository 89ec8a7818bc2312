/*
 * Turns typed address input into selectable suggestion rows and, for UK postcodes, into a saved
 * structured address. GetSuggestionList appends rows from a general prediction lookup.
 * GetSuggestionListWithPostCodeForUK replaces rows with the addresses for a postcode and keeps the
 * whole response in getAddressAPIModel. SetLocationDataForUKItemSelection matches the picked row's
 * text against that stored response and passes a FormattedAddress to ProfileService. It must
 * therefore run after a postcode lookup whose response is still held, while SearchString still
 * holds that same postcode.
 */
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.UI.Controls;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Essentials;
using System.Text.RegularExpressions;
using Core.Base;

namespace DraveRel.UI.Profile.ViewModels
{
    public partial class AddressSuggestionVM : BaseViewModel
    {
        /// <summary>
        /// A public field rather than a property, so assigning it raises no change notification.
        /// </summary>
        public string inferredCountryCode = "";
        /// <summary>
        /// Holds the latest UK postcode response and is overwritten on each lookup that passes the
        /// character check, including with null when that lookup returns nothing.
        /// </summary>
        public UKAddressAPIAddressModel getAddressAPIModel = null;
        public AddressSuggestionVM()
        {
            // Created once here and afterwards only cleared or appended to in place, so views stay
            // bound to the same instance.
            PredictionList = new ObservableCollection<SuggestionAddress>();
            SetUIBasedOnConfig();
        }

        private string searchString;

        public string SearchString
        {
            get { return searchString; }
            set
            {
                if (searchString != value)
                {
                    searchString = value;
                    OnPropertyChanged("SearchString");
                }
            }
        }

        private ObservableCollection<SuggestionAddress> predictionList;
        /// <summary>
        /// list of location we are binding the dynamic location
        /// </summary>
        public ObservableCollection<SuggestionAddress> PredictionList
        {
            get { return predictionList; }
            set
            {
                predictionList = value;
                OnPropertyChanged(nameof(PredictionList));
            }
        }




        /// <summary>
        /// Passes the call straight to ProfileService and returns its result unchanged.
        /// </summary>
        public async Task<FormattedAddress> GetLocation(string Address, string key)
        {
            var result = await ProfileService.Instance().GetLocation(Address, key);
            return result;
        }

        /// <summary>
        /// this method is used to get the address suggestions for the search string
        /// </summary>
        /// <param name="SearchString"></param>
        /// <returns></returns>
        public async Task GetSuggestionList(string SearchString)
        {

            var result = await ProfileService.Instance().GetSuggestionList(SearchString);
            var predictions = result?.predictions;

            // Rows are added only when the response has at least one prediction; nothing clears
            // PredictionList here, so new rows go after any already present.
            if (result != null && result.predictions != null && result.predictions.Count > 0)
            {
                // status is matched case-insensitively as a substring, so "OK" passes, as does any
                // status containing "false".
                if (result.status.ToLower().Contains("ok") || result.status.ToLower().Contains("false"))
                {
                    // Pairs each prediction with its zero-based position, which becomes
                    // AutomationIdKey; the third prediction gets 2.
                    foreach (var (item, index) in predictions.Select((item, index) => (item, index)))
                    {

                        SuggestionAddress suggestion = new SuggestionAddress();

                        // A null description or place_id leaves that row property at its default
                        // of null.
                        if (item.description != null)
                        {
                            suggestion.Address = item.description;
                        }
                        if (item.place_id != null)
                        {
                            suggestion.PlaceId = item.place_id;
                        }
                        suggestion.EmptyVisibility = false;
                        suggestion.ListVisibility = true;
                        suggestion.AutomationIdKey = index;
                        PredictionList.Add(suggestion);
                    }
                }
            }


        }
        public async Task GetSuggestionListWithPostCodeForUK(string postcode)
        {

            // Only letters, digits and spaces are accepted, with at least one character: "AB1 2CD"
            // passes, while "AB1-2CD" or an empty string goes to the else branch.
            if (System.Text.RegularExpressions.Regex.IsMatch(postcode, "^[A-Za-z0-9 ]+$"))  // only alphanumeric characters are allowed. 
            {
                var result = await ProfileService.Instance().GetSuggestionListForUK(postcode);
                // Stored before the null check, so a failed lookup discards the previous response
                // and later selections match nothing.
                getAddressAPIModel = result;
                if (result != null && result.addresses != null && result.addresses.Count > 0)
                {
                    // Rows replace whatever PredictionList already holds.
                    PredictionList.Clear();
                    foreach (var item in result.addresses)
                    {
                        SuggestionAddress suggestion = new SuggestionAddress();
                        if (item.Description != null)
                        {
                            suggestion.Address = item.Description;
                        }
                        suggestion.EmptyVisibility = false;
                        suggestion.ListVisibility = true;
                        PredictionList.Add(suggestion);
                    }
                }
                else
                {
                    // A missing or empty result clears the list without adding a placeholder row,
                    // unlike the invalid-input branch.
                    PredictionList.Clear();
                }
            }
            else
            {
                // Invalid input leaves exactly one placeholder row, with EmptyVisibility true and
                // ListVisibility false.
                PredictionList.Clear();
                SuggestionAddress suggestion = new SuggestionAddress();
                suggestion.EmptyVisibility = true;
                suggestion.ListVisibility = false;
                PredictionList.Add(suggestion);
            }

        }
        public void SetLocationDataForUKItemSelection(string unformattedAddress)
        {
            if (getAddressAPIModel != null)
            {
                if (getAddressAPIModel.addresses != null)
                {
                    // Find matches Description exactly and returns the first hit, so addresses
                    // that share a Description resolve to the first; with no match, nothing is
                    // saved.
                    var selectedAddress = getAddressAPIModel.addresses.Find(X => X.Description == unformattedAddress);
                    if (selectedAddress != null)
                    {
                        FormattedAddress formattedAddress = new FormattedAddress();
                        formattedAddress.City = selectedAddress.TownCity;
                        formattedAddress.Line1 = selectedAddress.Line1;
                        formattedAddress.Line2 = selectedAddress.Line2;
                        formattedAddress.State = selectedAddress.County;
                        // The postcode comes from SearchString rather than from the response.
                        formattedAddress.PostCode = this.SearchString;
                        formattedAddress.Country = "United Kingdom";
                        formattedAddress.CountryCode = "GB";
                        // The "R" round-trip format with invariant culture keeps full precision
                        // and a '.' decimal separator whatever the device culture; the coordinates
                        // belong to the response as a whole, not to the chosen address.
                        formattedAddress.Latitude = getAddressAPIModel.latitude.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
                        formattedAddress.Longitude = getAddressAPIModel.longitude.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
                        ProfileService.Instance().SaveTempAddressForRegisteration(formattedAddress);
                    }
                }
            }
        }

        private bool countryConfig_IsPostcodeSearch;
        public bool CountryConfig_IsPostcodeSearch
        {
            get { return countryConfig_IsPostcodeSearch; }
            set
            {
                countryConfig_IsPostcodeSearch = value;
                OnPropertyChanged(nameof(CountryConfig_IsPostcodeSearch));
            }
        }


    }
    /// <summary>
    /// Row item for the suggestion list: a result row has ListVisibility true and EmptyVisibility
    /// false, and the placeholder row has the reverse.
    /// </summary>
    public class SuggestionAddress
    {
        /// <summary>
        /// Set only by GetSuggestionList; postcode rows keep the default of 0.
        /// </summary>
        public int AutomationIdKey { get; set; }
        public string Address { get; set; }
        public bool EmptyVisibility { get; set; }
        public bool ListVisibility { get; set; }
        /// <summary>
        /// Filled only from general predictions; postcode rows leave it null and are resolved by
        /// their Address text instead.
        /// </summary>
        public string PlaceId { get; set; }
        public bool IsTypedString { get; set; }

    }

}
