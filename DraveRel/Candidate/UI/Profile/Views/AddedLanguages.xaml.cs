/*
 * Page code behind that lists the languages a candidate has added. It runs in two modes:
 * registration, and editing from the profile screen. The constructor picks the mode. OnAppearing
 * loads data through the view model, enables the next or save button only when ProfileService
 * holds an added-languages list, and in profile mode records whether the languages changed.
 * Tapping a row opens proficiency editing, and deleting asks for confirmation but refuses to
 * remove the last language. Both the bar button and the hardware back button pass through GoBack,
 * which asks before leaving with unsaved profile changes.
 */
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.UI.Profile.ViewModels;
using DraveRel.Utilities;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace DraveRel.Candidate.UI.Profile.Views
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class AddedLanguages : global::Core.Base.BaseView
    {
        AddedLanguagesViewModel _vm;
        /// <summary>
        /// Chooses between profile editing (save and go back) and registration (continue to photo
        /// upload) throughout the page.
        /// </summary>
        bool _isFromProfileScreen = false;
        public AddedLanguages(bool fromProfileScreen = false)
        {
            InitializeComponent();
            _isFromProfileScreen = fromProfileScreen;

            _vm = new AddedLanguagesViewModel();
            BindingContext = _vm;
			// In profile mode the left bar button gets a different icon glyph, and the next button
			// is relabelled with the save text.
			if (_isFromProfileScreen)
			{
				this.LeftBarButtonImageSource = "\uE5CD";
				cand_profile_addedLanguages_nextButton.Text = Localize.GetString("res_cand_profile_pinCanLocation_saveLabel");
			}
			NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                _vm.Loading = true;
				// Attached on each appearance and detached in OnDisappearing, so repeated
				// appearances do not stack duplicate GoBack handlers.
				LeftBarButton.Clicked += this.GoBack;
				await _vm.PopulateData(_isFromProfileScreen);

				if (ProfileService.Instance().CandidateAddedLanguages == null)
				{
					cand_profile_addedLanguages_nextButton.IsEnabled = false;
				}
				else 
				{
					cand_profile_addedLanguages_nextButton.IsEnabled = true;
				}

				if (_isFromProfileScreen)
				{
					// Computed after PopulateData so the comparison sees the freshly loaded list;
					// GoBack relies on this flag to decide whether to warn.
					_vm.IsLanguagesChanged = _vm.CheckChangesinLanguages();
				}
            }
            catch(Exception ex)
            {
				await HandleExceptionAlert(ex);
				DraveRel.Core.Logger.Log("AddedLanguagesViewModel", ex);
            }

            // Reached after both success and the catch block, so the loading indicator is cleared
            // either way.
            _vm.Loading = false;
        }

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			LeftBarButton.Clicked -= this.GoBack;
		}

		public async void AddButtonClicked(object sender, EventArgs e)
        {
            try
            {
                _vm.Loading = true;

                // Shows the all-added alert when the added count equals the available count,
                // unless both counts are 1. Example: 3 added of 3 available shows the alert, while
                // 1 of 1 falls through to navigation.
                if (ProfileService.Instance().CandidateAddedLanguages != null && DataService.candidatAvailableLanguagesList != null && ProfileService.Instance().CandidateAddedLanguages.Count == DataService.candidatAvailableLanguagesList.Count && ProfileService.Instance().CandidateAddedLanguages.Count != 1 && DataService.candidatAvailableLanguagesList.Count != 1)
                {
                    _vm.Loading = false;
                    await DisplayAlert("", Localize.GetString("res_can_profile_language_all_added"), "Ok");
                }
                else if (_isFromProfileScreen)
                {
                    await NavigateToNextPage(new AddLanguages(_isFromProfileScreen));
                }
                else // If Registration, need to add another page and remove temp page
                {
                    // Registration mode: if the page at index count-3 is an AddLanguages, the page
                    // just below the top is removed and the view pops back to it instead of
                    // pushing another copy. With 5 pages, index 2 is checked and index 3 is
                    // removed. With 3 or fewer pages nothing happens.
                    int navStackCount = Navigation.NavigationStack.Count;

                    if (navStackCount - 3 > 0)
                    {
                        var prevPage = Navigation.NavigationStack[navStackCount - 3];

                        if (prevPage is AddLanguages)
                        {
                            Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
                            await NavigateBackToPreviousPage();
                        }
                        else
                        {
                            await NavigateToNextPage(new AddLanguages(false));
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                DraveRel.Core.Logger.Log("LanguageProficiency", ex);
            }

            _vm.Loading = false;
        }

        public async void GoBack(object sender, EventArgs e)
        {
            _vm.Loading = true;

			if (_isFromProfileScreen && _vm.IsLanguagesChanged)
			{
				// Only profile mode with changes prompts. Confirming leaves the page; cancelling
				// stays and clears the loading state before returning.
				var value = await DisplayAlert("", Localize.GetString("res_select_role_profile_msg_text_header"), Localize.GetString("res_can_chat_erroralertOk"), Localize.GetString("res_cand_profilephoto_cancelBtn"));
				if (value == true)
				{
					await NavigateBackToPreviousPage();
				}
				else
				{
					_vm.Loading = false;
					return;
				}
			}
			else
			{
				await NavigateBackToPreviousPage();
			}

			_vm.Loading = false;
        }

        async void Handle_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            try
            {
                _vm.Loading = true;

                if (sender != null)
                {
                    var listView = sender as ListView;

                    if (listView != null)
                    {
                        // The row comes from the list's SelectedItem. Clearing the selection after
                        // navigation lets the same row be tapped again.
                        var languageModel = listView.SelectedItem as LanguageModel;

                        await NavigateToNextPage(new LanguageProficiency(languageModel, true));

                        can_profile_addedLanguages_fulllistview.SelectedItem = null;
                    }

                }

            }
            catch (Exception ex)
            {
                DraveRel.Core.Logger.Log("AddLanguages", ex);
            }

            _vm.Loading = false;
        }

        async void Handle_DeleteClicked(object sender, EventArgs e)
        {
            try
            {
                var list = ProfileService.Instance().CandidateAddedLanguages;

                // Blocks deletion when one or no languages remain. A null list skips this check
                // and goes on to the confirmation.
                if (list != null && list.Count <= 1)
                {
                    await DisplayAlert("", Localize.GetString("res_can_profile_language_Delete_single"), Localize.GetString("res_cand_ok"));

                    return;
                }

                if (await DisplayAlert(Localize.GetString("res_can_profile_language_Delete_header"), Localize.GetString("res_can_profile_language_Delete_header_sub"), Localize.GetString("res_can_profile_roles_remove_btn"), Localize.GetString("res_cand_profilephoto_cancelBtn")) == true)
                {
                    _vm.Loading = true;

                    // The menu item's CommandParameter carries the language id. A value that
                    // cannot be converted throws and is logged below.
                    var langId = Convert.ToInt32(((MenuItem)sender).CommandParameter);

                    var res = _vm.RemoveLanguage(langId);

                    // The change flag is refreshed only in profile mode, and only when
                    // RemoveLanguage reports success.
                    if(res && _isFromProfileScreen)
					{
						_vm.IsLanguagesChanged = _vm.CheckChangesinLanguages();
					}

                    can_profile_addedLanguages_fulllistview.SelectedItem = null;

                    _vm.Loading = false;
                }
            }
            catch (Exception ex)
            {
                _vm.Loading = false;
                DraveRel.Core.Logger.Log("AddLanguages", ex);
            }
        }

        async void Handle_ClickedSave(object sender, EventArgs e)
        {
            try
            {
                _vm.Loading = true;

                // Profile mode awaits the save and then pops back. Registration stores the
                // languages synchronously and pushes the onboarding photo upload page.
                if (_isFromProfileScreen)
                {
                    await _vm.SaveUpdatedLanguagesAsync();
                    await NavigateBackToPreviousPage();
                }
                else
                {
                    _vm.SaveUpdatedLanguagesForRegistration();
                    await NavigateToNextPage(new UploadPhoto(EventFlow.CandidateOnboard));
                }

            }
            catch (Exception ex)
            {
				// Failures show an alert and are logged; loading is cleared afterwards either way.
				await HandleExceptionAlert(ex);
                DraveRel.Core.Logger.Log("AddedLanguages", ex);
            }

            _vm.Loading = false;
        }

        protected override bool OnBackButtonPressed()
        {
			// GoBack manages the loading state and the unsaved-changes confirmation.
			GoBack(this, EventArgs.Empty);

			// Returning true stops the default back handling, so only GoBack removes the page.
			return true;
        }
    }
}
