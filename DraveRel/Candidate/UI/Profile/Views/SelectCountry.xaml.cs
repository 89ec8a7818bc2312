/*
 * Lists countries from WelcomeScreenVM, lets the user pick one, and on Next stores the choice as
 * the registration address country and the "selectedCountryCode" setting before opening
 * CreateProfile. Picking a row points DataService at that country's server domain and starts a
 * country data load, keeping one task per country code so picking the same country again starts no
 * new load. The list is fetched on appearance only while the view model's list is empty. For
 * social accounts the back button is hidden and the hardware back press is consumed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.UI.Profile.ViewModels;
using DraveRel.Core;
using DraveRel.Helpers;
using DraveRel.UI.Theming;
using DraveRel.Utilities;
using Core.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Candidate.UI.Profile.Views;

namespace DraveRel.Candidate.UI.Profile.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectCountry : BaseView
    {
        #region Variable

        private WelcomeScreenVM VMObj;
        private CountryNames selectedItem;
        /// <summary>
        /// Load tasks keyed by country code; they are started here but never awaited on this page,
        /// and an entry is dropped only when starting its load throws.
        /// </summary>
        Dictionary<string, Task> task = new Dictionary<string, Task>();
        /// <summary>
        /// Read from settings on each appearance and compared with the picked code on Next to
        /// decide whether the temp address must be rewritten.
        /// </summary>
        private string currentCountryCode = string.Empty;
        private static readonly IResourceManager Resource = ResourceManager.Instance;
        #endregion
        public SelectCountry()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            VMObj = new WelcomeScreenVM();
            this.BindingContext = VMObj;
            errorGrid.IsVisible = false;
            // Next stays disabled until a row is picked in ListItemSelected.
            cand_profile_SelectCountry_nextbtn.IsEnabled = false;
            SetScreenGestures();
            if (ProfileService.Instance().ProfileDetails.IsSocialAccount)
            {
                cand_profile_SelectCountry_backbtn.IsVisible = false;
                cand_profile_SelectCountry_backbtnimg.IsVisible = false;
            }

        }

        private void SetScreenGestures()
        {
            cand_profile_SelectCountry_backbtn.Clicked += async (sender, e) => { await NavigateBackToPreviousPage(); };
            cand_profile_SelectCountry_nextbtn.Clicked += async (sender, e) => { await NextButtonClicked(); };
            cand_profile_CountryList.ItemSelected += async (sender, e) => { await ListItemSelected(sender,e); };
        }

        protected async override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                currentCountryCode = Settings.getSettings("selectedCountryCode");
                // A list already held by the view model is reused, so returning to the page costs
                // no new fetch; only ItemsSource is rebound, since OnDisappearing clears it.
                if (VMObj.CountryNamesList == null || VMObj.CountryNamesList.Count == 0)
                {
                    await VMObj.GetCountryNames();
                }
                cand_profile_CountryList.ItemsSource = VMObj.CountryNamesList;
            }
            catch(Exception ex)
            {
                Logger.Log("Select counrty", ex);
                await HandleExceptionAlert(ex);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            cand_profile_CountryList.ItemsSource = null;
            cand_profile_SelectCountry_backbtn.Clicked -= async (sender, e) => { await NavigateBackToPreviousPage(); };
            cand_profile_SelectCountry_nextbtn.Clicked -= async (sender, e) => { await NextButtonClicked(); };
        }

        private async Task ListItemSelected(object sender , EventArgs e)
        {
            try
            {
                // Clearing SelectedItem at the end of this method raises ItemSelected again with a
                // null item, which this check skips.
                if (sender != null && (sender as ListView).SelectedItem != null)
                {

                    ListView myListView = sender as ListView;
                    myListView.BackgroundColor = Color.Transparent;
                    if (selectedItem != null)
                    {
                        // The previously picked row goes back to the muted color, so only one row
                        // ever shows black text.
                        selectedItem.TextColor = Resource.GetColor("bali-hai");
                    }
                    selectedItem = myListView.SelectedItem as CountryNames;
                    selectedItem.TextColor = Colors.BlackColor;

                    if (cand_profile_CountryList.ItemsSource != null)
                    {
                        foreach (CountryNames item in cand_profile_CountryList.ItemsSource)
                        {
                            // Marks only the picked row as Selected and clears the flag on every
                            // other row.
                            item.Selected = (item == selectedItem) ? true : false;
                        }
                    }

                    // Load the data for this country ASAP
                    SetMulticountryDataAndFetchPhoneCodes();

                    cand_profile_SelectCountry_nextbtn.IsEnabled = true;
                    ((ListView)sender).SelectedItem = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Select counrty", ex);
                await HandleExceptionAlert(ex);
            }
        }

        private void SetMulticountryDataAndFetchPhoneCodes()
        {
            var code = string.Empty;
            try
            {
                // The domain is switched on every pick, even when the load for that code already
                // exists and is not restarted.
                DataService.Instance().SetServerDomainForCountry(selectedItem.Code);
                // The key is the code of the country just chosen. This page writes the
                // setting only when Next is pressed.
                code = selectedItem.Code;
                // For example, picking A, then B, then A starts two loads; the third pick finds
                // A's key and starts none.
                if (!task.ContainsKey(code))
                {
                    var countryDataTask = DataService.Instance().LoadCountryDataFromServerAsync(); // Async call to fetch Country Data
                    task.Add(code, countryDataTask);
                }
                
            }
            catch (Exception ex)
            {
                Logger.Log("Ignored Exception", ex);
                // Removing the key lets a later pick of the same country retry the load; if the
                // failure came before code was assigned, code is empty and nothing is removed.
                task.Remove(code);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the press, so social-account users cannot leave this page
            // with the hardware back button.
            if (ProfileService.Instance().ProfileDetails.IsSocialAccount)
            {
                return true;
            }
            return base.OnBackButtonPressed();
        }

        private async Task NextButtonClicked()
        {
            try
            {
                if (cand_profile_SelectCountry_nextbtn.IsEnabled)
                {
                    // Disabling first blocks a second tap from saving and navigating twice; it is
                    // re-enabled once navigation returns.
                    cand_profile_SelectCountry_nextbtn.IsEnabled = false;
                    if (selectedItem != null)
                    {
                        // update only if its not saved before
                        if (!currentCountryCode.Equals(selectedItem.Code) || string.IsNullOrEmpty(ProfileService.Instance().GetTempAddressForRegisteration().Country))
                        {
                            // The temp address is rewritten only when the picked code differs from
                            // the saved setting or the stored address has no country; saving
                            // setting A and picking A again with a country stored skips this.
                            var countryAddressDetails = new FormattedAddress
                            {
                                Country = selectedItem.NonLocalizedCountryName,
                                CountryCode = selectedItem.Code
                            };
                            ProfileService.Instance().SaveTempAddressForRegisteration(countryAddressDetails);
                        }

                        // Written only here, so the next appearance reads this code into
                        // currentCountryCode.
                        Settings.applySettings("selectedCountryCode", selectedItem.Code);
                        await NavigateToNextPage(new CreateProfile(null));
                        cand_profile_SelectCountry_nextbtn.IsEnabled = true;
                    }
                    else
                    {
                        // Shown when Next runs with nothing picked.
                        errorGrid.IsVisible = true;
                        cli_profile_selectCountry_errorLabel.Text = Localize.GetString("res_cli_addnewassignment_errormsg");
                        cli_profile_selectCountry_errorMsg.Text = Localize.GetString("res_cli_selectCountry_errormsg");
                    }
                }
                
            }
            catch(Exception ex)
            {
                Logger.Log("Select counrty", ex);
                await HandleExceptionAlert(ex);
            }
        }
    }
}
