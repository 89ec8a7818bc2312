/*
 * Shows address suggestions as the user types a street or a postcode, then writes the picked or
 * typed value into ProfileService's temporary registration address or I9 form details and
 * navigates back. The constructor fixes the mode, binds a fresh AddressSuggestionVM, reads the
 * stored country code and sets the mode-specific labels. OnAppearing binds the list and attaches
 * the entry and bar-button handlers, and OnDisappearing detaches the same delegates. Each text
 * change clears PredictionList, refills it from the view model and appends an entry for the typed
 * text. A tap or Done resolves the choice and pops the page.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Core;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.Models;
using DraveRel.UI.Profile.ViewModels;

using DraveRel.Candidate.Models;
using DraveRel.Utilities;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class AddressSuggestionList : BaseView
    {
        AddressSuggestionVM _vm;
        /// <summary>
        /// Fixed at construction; every handler branches on it to choose the postcode flow or the
        /// street flow.
        /// </summary>
        bool _isPostcodeSearch;
        EventHandler backAction;
        EventHandler doneAction;
        /// <summary>
        /// Chooses whether street text and geocoded addresses go to the I9 form details or to the
        /// registration address; it defaults to Registeration.
        /// </summary>
        HomeAddressPageRequests homeAddressPageRequests;

        public AddressSuggestionList(string searchString, bool isPostcodeSearch, HomeAddressPageRequests homeAddressPage = HomeAddressPageRequests.Registeration)
        {
            // Set before SetPlaceHolderTextBasedOnCountry runs, which reads it to pick the labels.
            _isPostcodeSearch = isPostcodeSearch;
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            _vm = new AddressSuggestionVM();
            BindingContext = _vm;
            _vm.inferredCountryCode = Helpers.Settings.getSettings("selectedCountryCode");
            _vm.SearchString = searchString;

            SetPlaceHolderTextBasedOnCountry();
            homeAddressPageRequests = homeAddressPage;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            cli_profile_addressSeln_streetEntry.Focus();
            cli_profile_googlesuggestionlist.ItemsSource = _vm.PredictionList;
            // Attaching handlers here and detaching them in OnDisappearing keeps one subscription
            // per appearance, so a page that reappears does not fire its handlers twice.
            Setgestures();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            LeftBarButton.Clicked -= backAction;
            RightBarButton.Clicked -= doneAction;
            cli_profile_addressSeln_streetEntry.TextChanged -= LocationEntryTextChanged;
            cli_profile_addressSeln_streetEntry.Completed -= LocationEntryComplete;
        }

        private void Setgestures()
        {
            cli_profile_addressSeln_streetEntry.TextChanged += LocationEntryTextChanged;
            cli_profile_addressSeln_streetEntry.Completed += LocationEntryComplete;
            // The back and done handlers are kept in fields so OnDisappearing can detach the same
            // delegates; the entry's handlers are method groups and are detached there as well.
            backAction = async (sender, e) => await NavigatePopout();
            LeftBarButton.Clicked += backAction;
            doneAction = (sender, e) => LocationEntryComplete(sender, e);
            RightBarButton.Clicked += doneAction;
        }

        private void SetPlaceHolderTextBasedOnCountry()
        {
            if (_isPostcodeSearch)
            {
                cli_profile_addressSeln_streetEntry.Placeholder = Localize.GetString("res_cand_location_ukPlaceholder");
                HeadingValue = Localize.GetString("res_can_profile_suggestionlist_headerpostcode");
                cli_profile_addressSeln_streetLabel.Text = Localize.GetString("res_can_profile_suggestionlist_postcodeLabel");
            }
            else
            {
                cli_profile_addressSeln_streetEntry.Placeholder = Localize.GetString("res_cand_profile_pinCanLocation_placeholderText");
                HeadingValue = Localize.GetString("res_can_profile_suggestionlist_headerstreet");
                cli_profile_addressSeln_streetLabel.Text = Localize.GetString("res_can_profile_suggestionlist_streetNameLabel");
            }
            // Small screens get a smaller heading, e.g. a 25-character heading at a screen height
            // of 568 drops to font size 16.
            if (App.ScreenHeight < 600 && headerLabel.Text.Length > 20)
            {
                headerLabel.FontSize = 16;
            }
            AutomationId = headerLabel.Text + "_View_Heading";
        }

        /// <summary>
        /// As an async void event handler, any exception is caught and logged here because none can
        /// reach the caller; the list is cleared before each lookup so stale suggestions never mix
        /// with new ones.
        /// </summary>
        public async void LocationEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                DateTime start = DateTime.Now;
                _vm.PredictionList.Clear();
                

                if (!_isPostcodeSearch)
                {
                    // Street mode queries on every non-empty change and then resizes the list to
                    // fit the results.
                    if (e.NewTextValue != null && e.OldTextValue != e.NewTextValue && e.NewTextValue.Length > 0)
                    {
                        await _vm.GetSuggestionList(e.NewTextValue);
                        SetPredictionListHeight();
                    }
                }
                else
                {
                    // Postcode mode queries only when the text without spaces is longer than 4
                    // characters, e.g. "SW1A 1" becomes "SW1A1" (5) and searches, while "AB1 2"
                    // becomes "AB12" (4) and does not.
                    if (!string.IsNullOrWhiteSpace(e.NewTextValue) && e.NewTextValue.Replace(" ", "").Length > 4)
                    {
                        await _vm.GetSuggestionListWithPostCodeForUK(e.NewTextValue);
                    }
                }
                // Appended after the lookup, so the typed-text entry comes after any suggestions.
                AddDefaultTemplate();

                Common.LogTimeTakenEndToEnd("Address search", start);

            }
            catch (Exception ex)
            {
                Logger.Log("AddressSuggestionList", ex);
            }
        }

        private void AddDefaultTemplate()
        {
            // Adds at most one typed-text entry, and only when SearchString is non-empty, e.g.
            // "High St" becomes an item whose Address is "\"High St\"", flagged IsTypedString with
            // an empty PlaceId.
            if (!string.IsNullOrEmpty(_vm.SearchString))
            {
                if (_vm.PredictionList.Count() == 0 || _vm.PredictionList.Count(t => t.IsTypedString) == 0)
                {
                    _vm.PredictionList.Add(new SuggestionAddress() { Address = "\"" + _vm.SearchString + "\"", EmptyVisibility = false, IsTypedString = true, ListVisibility = true, PlaceId = "" });
                }
            }
        }

        /// <summary>
        /// Reached from the entry's Completed event and from the Done button; it saves the raw
        /// text, not a geocoded address.
        /// </summary>
        public async void LocationEntryComplete(object sender, EventArgs e)
        {
            try
            {
                ShowLoading();

                if (_isPostcodeSearch)
                {
                    // The postcode is overwritten only when ProfileService reports it differs from
                    // the stored one.
                    if (!ProfileService.Instance().CheckifSamePostcode(_vm.SearchString))
                    {
                        ProfileService.Instance().GetTempAddressForRegisteration().PostCode = _vm.SearchString;
                    }
                }
                else
                {
                   SetAddressSuggestionSearchString();
                }
                await NavigatePopout();
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
                Logger.Log("LocationEntryComplete", ex);
            }
            // Placed after the try/catch, so the indicator is hidden once the save and navigation
            // finish or their error has been shown.
            HideLoading();
        }

        private void SetAddressSuggestionSearchString()
        {
            // For I9Form the street is always written; for other requests Line1 changes only when
            // CheckifSameStreet reports a different street.
            if (!ProfileService.Instance().CheckifSameStreet(_vm.SearchString) || homeAddressPageRequests == HomeAddressPageRequests.I9Form)
            {
                if(homeAddressPageRequests == HomeAddressPageRequests.I9Form)
                {
                    I9FormCandidateDetails i9FormCreateDetails = ProfileService.Instance().I9FormCandidateDetails;
                    // No I9 details exist yet, so a new object is created and then assigned back
                    // to ProfileService.
                    if (i9FormCreateDetails == null)
                                   {
                        i9FormCreateDetails = new I9FormCandidateDetails();
                    }
                    i9FormCreateDetails.street = _vm.SearchString;
                  
                    ProfileService.Instance().I9FormCandidateDetails = i9FormCreateDetails;
                }
                else
                {
                    ProfileService.Instance().GetTempAddressForRegisteration().Line1 = _vm.SearchString;
                }
            }
        }

        /// <summary>
        /// Three outcomes: a typed-text item saves the raw text and pops; a postcode suggestion is
        /// passed to the view model; a street suggestion is geocoded by place id and then, if that
        /// fails, by its address text.
        /// </summary>
        private async void ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (((ListView)sender).SelectedItem == null)
                {
                    return;
                }

                ShowLoading();

                bool ObtainedAddress = false;
                var data = ((ListView)sender).SelectedItem as SuggestionAddress;

                if (data != null && data.IsTypedString)
                {
                    if (_isPostcodeSearch)
                    {
                        ProfileService.Instance().GetTempAddressForRegisteration().PostCode = _vm.SearchString;
                    }
                    else
                    {
                        SetAddressSuggestionSearchString();
                    }
                    // ObtainedAddress stays false on this path, so the page is not popped a second
                    // time below.
                    await NavigatePopout();
                }
                else if (_isPostcodeSearch)
                {
                    _vm.SetLocationDataForUKItemSelection(data.Address);
                    ObtainedAddress = true;
                }
                else
                {
                    // A failed place-id lookup falls through to a second attempt using the
                    // suggestion's address text.
                    if (data.PlaceId != null)
                    { ObtainedAddress = await getCoordinatesAndAddress(data.PlaceId, "placeid"); }
                    if (!ObtainedAddress)
                    { ObtainedAddress = await getCoordinatesAndAddress(data.Address, "address"); }
                }

                ((ListView)sender).SelectedItem = null;

                // When geocoding fails in both attempts, the page stays open and the user can pick
                // again.
                if (ObtainedAddress)
                {
                   await NavigatePopout();
                }
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
                Logger.Log("AddressSuggestionList", ex);
            }
            HideLoading();
        }

        /// <summary>
        /// Returns true only when the argument is longer than 4 characters and GetLocation's status
        /// contains "OK" in any letter case; e.g. "Main" returns false without a lookup. Exceptions
        /// are logged and yield false, which lets ItemTapped try its fallback.
        /// </summary>
        private async Task<bool> getCoordinatesAndAddress(String searchString, String key)
        {
            bool status = false;
            try
            {
                if (searchString.Length > 4)
                {
                    FormattedAddress adrPin = await this._vm.GetLocation(searchString, key);

                    if (adrPin.status.ToUpper().Contains("OK"))
                    {
                        // The geocoded address goes to the I9 form or to registration, matching
                        // the request type chosen at construction.
                        if (homeAddressPageRequests == HomeAddressPageRequests.I9Form)
                        {
                            ProfileService.Instance().SaveTempI9FormHomeAddress(adrPin);
                        }
                        else
                        {
                            ProfileService.Instance().SaveTempAddressForRegisteration(adrPin);
                        }

                        status = true;
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Log("AddressSuggestionList", ex);
            }
            return status;
        }

        #region "Acttivity Indicator Functions"
        public void ShowLoading()
        {
            // The changes are queued on the UI thread, so callers can use this after an await
            // without touching controls off that thread.
            Device.BeginInvokeOnMainThread(() => {
                cli_profile_pincanlocation_loadingIndicator.IsVisible = true;
                cli_profile_pincanlocation_loadingIndicator.IsRunning = true;
                cli_profile_pincanlocation_loadingIndicator.IsEnabled = true;
            });
        }

        public void HideLoading()
        {
            Device.BeginInvokeOnMainThread(() => {
                cli_profile_pincanlocation_loadingIndicator.IsVisible = false;
                cli_profile_pincanlocation_loadingIndicator.IsRunning = false;
                cli_profile_pincanlocation_loadingIndicator.IsEnabled = false;
            });
        }
        #endregion

        private void SetPredictionListHeight()
        {
            // Each row is given 45 units, e.g. 6 predictions request a height of 270; a null list
            // gives 0.
            cli_profile_googlesuggestionlist.HeightRequest = _vm.PredictionList != null ? _vm.PredictionList.Count * 45 : 0;
        }

    }
}
