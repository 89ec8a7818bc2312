/*
 * Lets a candidate enter or edit a home address and date of birth, checks the fields, looks up
 * coordinates when needed, and then saves the address, moves on to a map page, or writes it to an
 * I9 form address. The constructor fixes the mode from its two arguments and builds the view
 * model. SetGestures wires the buttons and the keyboard order between fields. OnAppearing reloads
 * the address held in ProfileService, which carries edits to and from the AddressSuggestionList
 * popups. NavigateToNextPage validates the fields, maps them into a FormattedAddress, geocodes it
 * if it changed or has no coordinates, and then branches by mode.
 */
using Core.Base;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DraveRel.Client.UI.Profile.ViewModels;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Helpers;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.DependencyServiceInterfaces;
using DraveRel.Utilities;
using System.Linq;

namespace DraveRel.Candidate.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeAddress : BaseView
    {
        /// <summary>
        /// View model created in the constructor and used as the binding context; every field read
        /// and write on this page goes through it.
        /// </summary>
        private HomeAddressViewModel vmObj;
        /// <summary>
        /// Built by NavigateToNextPage and then updated in place by
        /// GetGooglePlacesNearbySearchLocation, so it must be assigned before that lookup runs.
        /// </summary>
        private FormattedAddress tempAddressFromEditedPage;
        private bool isEditFlow = false;
        private HomeAddressPageRequests _homeAddressPageRequests;
        /// <summary>
        /// The date-of-birth Unfocused handler is kept in a field rather than added inline, so the
        /// same delegate instance stays reachable after SetGestures.
        /// </summary>
        EventHandler<FocusEventArgs> dobClickUnfocused;
        private bool isI9Flow = false;
        /// <summary>
        /// Raised in I9 mode just before the popup closes, both on the back button and after a
        /// successful I9 address update.
        /// </summary>
        public EventHandler OnDismiss;
        /// <summary>
        /// Opens the date picker and limits it to the range from 100 years ago up to yesterday,
        /// then preselects the view model's SelectedDate.
        /// </summary>
        public void AssignDefaultDate()
        {
            cand_dashboard_personnelDetails_dobPicker.Focus();
            cand_dashboard_personnelDetails_DateOfBirthEntry.IsVisible = true;
            cand_dashboard_personnelDetails_dobPicker.MinimumDate = DateTime.Now.AddYears(-100);
            cand_dashboard_personnelDetails_dobPicker.MaximumDate = DateTime.Now.AddDays(-1);
            cand_dashboard_personnelDetails_dobPicker.Date = vmObj.SelectedDate;
        }
        /// <summary>
        /// InitializeComponent must run before SetGestures and the control changes below, because
        /// those use the named XAML controls it creates.
        /// </summary>
        public HomeAddress(bool isEditAddressFlow = false, HomeAddressPageRequests homeAddressPageRequests = HomeAddressPageRequests.None)
        {
            isEditFlow = isEditAddressFlow;
            _homeAddressPageRequests = homeAddressPageRequests;
            vmObj = new HomeAddressViewModel(_homeAddressPageRequests);
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = vmObj;
            SetGestures();
            vmObj.SetStateFieldProperties();
            if (isEditFlow)
            {
                // In edit mode, the current address is copied into a temporary business object
                // before the user changes anything.
                vmObj.SaveCopyOfAddressToTempBusinessObject();
                if (!vmObj.UserProfileDetailsUIConfig_IsNavigationEnabled)
                {
                    // When navigation is turned off, this button becomes Save; NavigateToNextPage
                    // then takes its matching branch, which updates the address and pops to root.
                    cli_profile_SelectCountry_nextbtn.Text = Localize.GetString("can_profile_experience_saveBtn");
                }
            }
            if(homeAddressPageRequests == HomeAddressPageRequests.I9)
            {
                // I9 mode swaps the left bar icon glyph, hides the country row and relabels the
                // fields; back and next then close this popup instead of moving through the stack.
                LeftBarButtonImageSource = "\ue5cd";
                countryGrid.IsVisible = false;
                isI9Flow = true;
                SetI9Headings();
            }
        }
        private void SetI9Headings()
        {
            cli_profile_billingAddress_streetLabel.Text = Localize.GetString("res_cand_i9verificationForm_state");
            cli_profile_billingAddress_buildingLabel.Text = Localize.GetString("res_cand_i9verificationForm_Apt_text");
            cli_profile_billingAddress_cityLabel.Text = Localize.GetString("res_cand_i9verificationForm_City_text");
            // The appended format hint matches DateOfBirthUpdate, which always formats the picked
            // date with the US country config.
            cli_profile_billingAddress_dobLabel.Text = Localize.GetString("res_cand_profile_createprofile_dobLabel", string.Empty) + " (mm/dd/yyyy)";
        }

        /// <summary>
        /// Wires the buttons and a keyboard chain: building, then city, then state picker, then
        /// postcode, then country. When the next field already has text, the cursor moves to its
        /// end.
        /// </summary>
        private void SetGestures()
        {
            cand_dashboard_personnelDetails_DateOfBirth_picker_button.Clicked += (sender, e) =>
            {
                AssignDefaultDate();
            };

            streetsearch_nonUK.Clicked += async (sender, e) =>
            {
                await NavigateToSuggestionsPageForStreet();
            };

            LeftBarButton.Clicked += async (sender, e) =>
            {
                await SetNavigateBackButton();
            };

            postcodesearch_UK.Clicked += async (sender, e) =>
            {
                await NavigateToSuggestionsPageForPostCode();
            };

            cli_profile_SelectCountry_nextbtn.Clicked += async (sender, e) =>
            {
                await NavigateToNextPage();
            };

            cli_profile_billingAddress_buildingEntry.Completed += (sender, e) =>
            {
                cli_profile_billingAddress_cityEntry.Focus();
                if (!string.IsNullOrEmpty(cli_profile_billingAddress_cityEntry.Text))
                {
                    cli_profile_billingAddress_cityEntry.CursorPosition =
                    cli_profile_billingAddress_cityEntry.Text.Length;
                }
            };

            cli_profile_billingAddress_cityEntry.Completed += (sender, e) =>
            {
                can_profile_addNewHomeAddress_Statepicker.Focus();
            };

            // A picker has no Completed event, so leaving the state picker is what moves focus on
            // to the postcode entry.
            can_profile_addNewHomeAddress_Statepicker.Unfocused += (sender, e) =>
            {
                cd_profile_billingAddress_pcEntry.Focus();
                if (!string.IsNullOrEmpty(cd_profile_billingAddress_pcEntry.Text))
                {
                    cd_profile_billingAddress_pcEntry.CursorPosition =
                    cd_profile_billingAddress_pcEntry.Text.Length;
                }
            };

            cd_profile_billingAddress_pcEntry.Completed += (sender, e) =>
            {
                can_profile_addNewHomeAddress_Country.Focus();
                if (!string.IsNullOrEmpty(can_profile_addNewHomeAddress_Country.Text))
                {
                    can_profile_addNewHomeAddress_Country.CursorPosition =
                    can_profile_addNewHomeAddress_Country.Text.Length;
                }
            };

            dobClickUnfocused = (sender, e) =>
            {
                DateOfBirthUpdate(sender, e);
            };

            cand_dashboard_personnelDetails_dobPicker.Unfocused += dobClickUnfocused;
        }

        /// <summary>
        /// Copies the picked date back into the view model as a string each time the picker loses
        /// focus.
        /// </summary>
        void DateOfBirthUpdate(object sender, FocusEventArgs e)
        {
            vmObj.DateOfBirth = DataService.Instance().GetFormattedDate(CountryConfigEnum.US, cand_dashboard_personnelDetails_dobPicker.Date);
        }

        /// <summary>
        /// In I9 mode, back raises OnDismiss and closes the popup; in any other mode it goes to the
        /// previous page.
        /// </summary>
        private async Task SetNavigateBackButton()
        {
            if (_homeAddressPageRequests == HomeAddressPageRequests.I9)
            {
                OnDismiss?.Invoke(this, EventArgs.Empty);
                await NavigatePopout();
            }
            else
            {
                await NavigateBackToPreviousPage();
            }
        }

        /// <summary>
        /// Re-reads the selected country and the temporary address every time the page appears, so
        /// a choice made in a suggestion popup shows up in the fields. The method is async void, so
        /// the catch logs the error and alerts the user.
        /// </summary>
        protected override async void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                vmObj.inferredCountryCode = Settings.getSettings("selectedCountryCode");

                vmObj.GetTempAddress();
                SetUsaStateProperties();
                ResetFields();

                // Get Roles for Industry

                _ = Task.Run(async () => await DataService.Instance().GetCategoryRole(false));
            }
            catch (Exception ex)
            {
                Logger.Log("HomeAdress", ex);
                await HandleExceptionAlert(ex);
            }
        }

        private void PopulateStateListBasedonSelectedItemCountryCode()
        {
            // Populate the state list
            can_profile_addNewHomeAddress_Statepicker.ItemsSource = StateList.GetStateList().Keys;
        }

        /// <summary>
        /// The state list and index are set only when the country config shows a state field.
        /// </summary>
        private void SetUsaStateProperties()
        {
            if (vmObj.CountryConfig_IsStateVisible)
            {
                PopulateStateListBasedonSelectedItemCountryCode();
                vmObj.StateIndex = GetStateIndex(vmObj.State);
            }
        }

        /// <summary>
        /// Finds the state's title-cased name among the dictionary Values, while the picker shows
        /// its Keys; both come from the same dictionary, so a position in one matches the other.
        /// Returns -1 when not found, e.g. "new york" becomes "New York" and is looked up by that
        /// name.
        /// </summary>
        private int GetStateIndex(string state)
        {
            return Array.IndexOf(StateList.GetStateList().Values.ToArray(),
                global::Core.Common.GetTitleCaseString(state));
        }

        public async Task NavigateToSuggestionsPageForPostCode()
        {
            // Stores the current edits (with coordinates cleared if they changed) before opening
            // the popup, so the popup and the next OnAppearing work from them. The true flag marks
            // a postcode search.
            ProfileService.Instance().SaveTempAddressForRegisteration(CheckForResetLatLong());
            await NavigateToPopup(new AddressSuggestionList(vmObj.PostCode, true, _homeAddressPageRequests));
        }

        public async Task NavigateToSuggestionsPageForStreet()
        {
            ProfileService.Instance().SaveTempAddressForRegisteration(CheckForResetLatLong());
            var page = new AddressSuggestionList(vmObj.Line1, false, _homeAddressPageRequests);
            // On iOS only, OnAppearing is re-run when the street popup disappears, reloading the
            // address the popup left behind.
            if (Device.RuntimePlatform == Device.iOS)
            {
                page.Disappearing += (sender, e) =>
                {
                    this.OnAppearing();
                };
            }
            await NavigateToPopup(page);
        }

        /// <summary>
        /// Builds an address from the on-screen fields, carrying over the stored coordinates. If
        /// Equals reports it differs from the stored one, the coordinates are cleared both in
        /// ProfileService and on the copy, so stale coordinates never travel with an edited
        /// address.
        /// </summary>
        public FormattedAddress CheckForResetLatLong()
        {
            FormattedAddress addressFromBusiness = ProfileService.Instance().GetTempAddressForRegisteration();
            var address = ReturnEditedAddress(ProfileService.Instance().GetTempAddressForRegisteration());
            if (!addressFromBusiness.Equals(address))
            {
                ProfileService.Instance().ResetLatLong();
                address.Latitude = null;
                address.Longitude = null;
            }
            return address;
        }

        /// <summary>
        /// Loading stays on for the whole run and is cleared at the end. The early return on a
        /// lookup error clears it itself, and it is also cleared while the out-of-area alert waits
        /// for the user.
        /// </summary>
        public async Task NavigateToNextPage()
        {
            try
            {
                vmObj.Loading = true;
                // Nothing is saved or navigated unless every validation passes.
                if (ValidateMandatoryFields())
                {
                    if (_homeAddressPageRequests == HomeAddressPageRequests.I9)
                    {
                        vmObj.Updatei9FormAddress();
                        OnDismiss?.Invoke(this, EventArgs.Empty);
                        await NavigatePopout();
                    }
                    else
                    {
                        // Fetch the address from the business object (in order to protect the edits if GMaps call is made)
                        FormattedAddress tempAddressFromBusiness = ProfileService.Instance().GetTempAddressForRegisteration();

                        // Map the edited address to the temp address object
                        tempAddressFromEditedPage = ReturnEditedAddress(tempAddressFromBusiness);

                        // If the address does not contain Latitude and Longitude or the edited address does not match with temp address of Business Object, make Google Maps Call
                        if (CheckIfLocationCallNeeded(tempAddressFromEditedPage, tempAddressFromBusiness))
                        {
                            // Lookup status: 1 means found, 0 means not found or the search text
                            // was 4 characters or fewer, and 2 means an exception that has already
                            // been shown as an alert.
                            int getResponseStatus = await GetGooglePlacesNearbySearchLocation(
                                                                vmObj.GetUnformattedAddress(tempAddressFromEditedPage));

                            if (getResponseStatus == 2) // Error from Google
                            {
                                vmObj.Loading = false;
                                return;
                            }
                            // With status 0 the coordinates are cleared, so the check below fails
                            // and the not-found alert is shown instead of going on.
                            if (getResponseStatus == 0)
                            {
                                tempAddressFromEditedPage.Latitude = null;
                                tempAddressFromEditedPage.Longitude = null;
                            }
                        }


                        if (tempAddressFromEditedPage.Latitude != null &&
                              tempAddressFromEditedPage.Longitude != null)
                        {
                            bool isProceed = true;
                            // Only in edit mode the view model checks whether the address is out
                            // of area. Cancel on the alert stops here; OK goes on.
                            if (isEditFlow && await vmObj.IsOutofBoxAddress())
                            {
                                vmObj.Loading = false;
                                isProceed = await DependencyService.Get<IDisplayAlertDependencyService>().DisplayAlert(Localize.GetString("res_cand_jobOffer_noJob_near_you"), Localize.GetString("res_cand_jobOffer_noJob_near_you_Content"), Localize.GetString("res_cand_ok"), Localize.GetString("res_cand_jobmatches_activatemsg_cancel_on_reserve"));
                            }
                            if (isProceed)
                            {
                                vmObj.Loading = true;
                                tempAddressFromEditedPage.UnFormattedAddress = vmObj.GetUnformattedAddress(tempAddressFromEditedPage);

                                // With navigation off in edit mode, the address is sent to the
                                // server and saved locally, and the page pops to root. Otherwise
                                // it is stored as the temporary address and the map page opens.
                                // Analytics are logged only when adding a new address.
                                if (!vmObj.UserProfileDetailsUIConfig_IsNavigationEnabled && isEditFlow)
                                {
                                    await ProfileService.Instance().UpdateCandidateAddress(tempAddressFromEditedPage, "0");
                                    ProfileService.Instance().SaveAddressAndLocation(tempAddressFromEditedPage);
                                    await Navigation.PopToRootAsync();
                                }
                                else
                                {
                                    ProfileService.Instance().SaveTempAddressForRegisteration(tempAddressFromEditedPage);
                                    if (!isEditFlow)
                                    {
                                        LogAnalyticsEvents("add_home_address", new Dictionary<string, string>
                                        {
                                            {"phone_number", ProfileService.Instance().GetPhoneNo()},
                                            {"email_id", ProfileService.Instance().GetEmail()},
                                        });
                                    }
                                    await Navigation.PushAsync(new MapWithRadius(isEditFlow));
                                }
                            }

                        }
                        else
                        {
                            // Shown when no coordinates could be found for the address, e.g. after
                            // a status 0 lookup.
                            await DisplayAlert(string.Empty, Localize.GetString("res_cand_pincanloc_notpin_message"), Localize.GetString("res_can_profile_availability_save_message_ok"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
            }

            vmObj.Loading = false;
        }

        /// <summary>
        /// Returns true when the edited address has no coordinates or differs from the stored one.
        /// In either of those cases it also blanks State when the country shows no state field, so
        /// the lookup text and saved address carry no hidden state.
        /// </summary>
        public bool CheckIfLocationCallNeeded(FormattedAddress tempAddressFromEditedPage,
                                               FormattedAddress tempAddressFromBusiness)
        {
            // If Latitude and Longitude are empty (address returned from G-Maps search and suggestion list)
            if (string.IsNullOrEmpty(tempAddressFromEditedPage.Latitude) || string.IsNullOrEmpty(tempAddressFromEditedPage.Longitude))
            {
                if (!vmObj.CountryConfig_IsStateVisible)
                {
                    tempAddressFromEditedPage.State = string.Empty;
                }
                return true;
            }


            // If address edits were made from Edit Address screen
            if (!tempAddressFromBusiness.Equals(tempAddressFromEditedPage))
            {
                if (!vmObj.CountryConfig_IsStateVisible)
                {
                    tempAddressFromEditedPage.State = string.Empty;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Takes the user-editable fields from the view model and the location identifiers
        /// (coordinates, place id, county, country code) from the stored address. An empty County
        /// becomes null.
        /// </summary>
        private FormattedAddress ReturnEditedAddress(FormattedAddress tempAddressFromBusiness)
        {
            return new FormattedAddress
            {
                City = vmObj.City,
                Country = vmObj.Country,
                CountryCode = tempAddressFromBusiness.CountryCode,
                Latitude = tempAddressFromBusiness.Latitude,
                Line1 = vmObj.Line1,
                Line2 = vmObj.Line2,
                Longitude = tempAddressFromBusiness.Longitude,
                placeId = tempAddressFromBusiness.placeId,
                County = !string.IsNullOrEmpty(tempAddressFromBusiness.County) ? tempAddressFromBusiness.County : null,
                PostCode = vmObj.PostCode,
                UnFormattedAddress = tempAddressFromBusiness.UnFormattedAddress,
                StateCode = vmObj.CountryConfig_IsStateVisible && vmObj.StateIndex >= 0 && StateList.GetStateList().Count > vmObj.StateIndex ? StateList.GetStateList().ElementAt(vmObj.StateIndex).Key : tempAddressFromBusiness.StateCode,
                State = vmObj.CountryConfig_IsStateVisible && vmObj.StateIndex >= 0 && StateList.GetStateList().Count > vmObj.StateIndex ? StateList.GetStateList().ElementAt(vmObj.StateIndex).Value : (!string.IsNullOrEmpty(tempAddressFromBusiness.State) && tempAddressFromBusiness.State != "NA") ? tempAddressFromBusiness.State : null
            };
        }

        /// <summary>
        /// Writes the found coordinates and state code straight into tempAddressFromEditedPage
        /// rather than returning them. A null search string throws inside the try and so gives
        /// status 2.
        /// </summary>
        public async Task<int> GetGooglePlacesNearbySearchLocation(string searchLocation)
        {
            var status = 0;
            try
            {
                if (searchLocation.Length > 4)
                {
                    FormattedAddress formattedAddress = await vmObj.GetGoogelPlacesNearbySearchLocation(searchLocation);
                    // ToUpper makes the status match case-insensitive, so "ok" counts the same as
                    // "OK".
                    if (formattedAddress.status.ToUpper().Contains("OK"))
                    {
                        status = 1;
                        tempAddressFromEditedPage.Latitude = formattedAddress.Latitude;
                        tempAddressFromEditedPage.Longitude = formattedAddress.Longitude;
                        tempAddressFromEditedPage.StateCode = formattedAddress.StateCode;
                    }
                    else
                    {
                        status = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                status = 2;
                await HandleExceptionAlert(ex);
            }
            return status;
        }

        /// <summary>
        /// Sets the field separators back to the "zircon" colour and hides the required-fields grid
        /// each time the page appears.
        /// </summary>
        private void ResetFields()
        {
            can_profile_homeAddress_streetSeperator.Color = DraveRel.UI.Theming.ResourceManager.Instance.GetColor("zircon");
            can_profile_homeAddress_citySeperator.Color = DraveRel.UI.Theming.ResourceManager.Instance.GetColor("zircon");
            can_profile_homeAddress_stateSeperator.Color = DraveRel.UI.Theming.ResourceManager.Instance.GetColor("zircon");
            can_profile_homeAddress_postalcodeSeperator.Color = DraveRel.UI.Theming.ResourceManager.Instance.GetColor("zircon");
            can_profile_homeAddress_countrySeperator.Color = DraveRel.UI.Theming.ResourceManager.Instance.GetColor("zircon");
            can_profile_homeAddress_countrySeperator.Color = DraveRel.UI.Theming.ResourceManager.Instance.GetColor("zircon");
            can_profile_homeAddress_ApartmentSeparator.Color = DraveRel.UI.Theming.ResourceManager.Instance.GetColor("zircon");
            requiredFieldsGrid.IsVisible = false;
        }
        #region Validations

        /// <summary>
        /// True only when all nine checks pass. A phone, email or date-of-birth failure blocks the
        /// next step just like an address field would.
        /// </summary>
        private bool ValidateMandatoryFields()
        {
            // Short-circuit (&&) operator not used so that all validations run regardless of earlier failures
            return ValidateLine1() & ValidateLine2() & ValidateCity() & ValidateState() &
                    ValidatePostCode() & ValidateCountry() & ValidatePhoneNumber()
                    & ValidateEmailAddress() & ValidateDateOfBirth();
        }
        #endregion
    }
}
