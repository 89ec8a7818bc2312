/*
 * Language picker page that shows a grouped list until search text is entered, then a filtered
 * full list. On appearing it hooks the back button and asks the view model to load data. It
 * unhooks the button on disappearing, so the handler is attached once per appearance. Choosing a
 * language opens a proficiency page with that language and the constructor's flag.
 */
using System;
using System.Linq;

using Core.Base;

using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.UI.Profile.ViewModels;

using Xamarin.Forms;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class AddLanguages : BaseView
    {
        AddLanguagesViewModel _vm;
        bool _isFromProfileScreen;
        public AddLanguages(bool fromProfileScreen = false)
        {
            _vm = new AddLanguagesViewModel();
            _isFromProfileScreen = fromProfileScreen;
            // The binding context is set before InitializeComponent, so XAML bindings resolve
            // against the view model from the start.
            BindingContext = _vm;
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            can_profile_addLanguages_groupedlistview.IsVisible = true;
            can_profile_addLanguages_fulllistview.IsVisible = false;

        }

        protected async override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                // OnDisappearing removes this handler; without that, each return to the page would
                // add another and GoBack would run several times per click.
                LeftBarButton.Clicked += GoBack;
                _vm.Loading = true;
                await _vm.PopulateData();
                _vm.Loading = false;
            }
            catch (Exception ex)
            {
                // Loading is cleared on failure too, so the busy state does not stay on after an
                // error.
                _vm.Loading = false;
                await HandleExceptionAlert(ex);
                Logger.Log("AddLanguages", ex);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            LeftBarButton.Clicked -= GoBack;
        }

        public async void GoBack(Object sender, EventArgs e)
        {
            await NavigateBackToPreviousPage();
        }
        void Handle_TextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            try
            {
                // Empty or cleared search text brings back the grouped view.
                if (string.IsNullOrEmpty(e.NewTextValue))
                {
                    can_profile_addLanguages_groupedlistview.IsVisible = true;
                    can_profile_addLanguages_fulllistview.IsVisible = false;
                }
                else
                {
                    can_profile_addLanguages_fulllistview.IsVisible = true;
                    can_profile_addLanguages_groupedlistview.IsVisible = false;
                    // The match ignores case, e.g. "ENG" matches a language named "English".
                    can_profile_addLanguages_fulllistview.ItemsSource =
                    _vm.FullLanguagesList.Where(o => o.LanguageName.ToLower().Contains(e.NewTextValue.ToLower()));
                }
            }
            catch (Exception ex) { Logger.Log("AddLanguages", ex); }
        }

        async void Language_SelectionChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                _vm.Loading = true;
                // One handler serves both taps and selection changes, taking the tap parameter or
                // else the first selected item.
                var selectedItem = (eventArgs as TappedEventArgs)?.Parameter
                    ?? (eventArgs as SelectionChangedEventArgs)?.CurrentSelection?.FirstOrDefault();
                if (sender != null && selectedItem is LanguageModel selectedLanguage)
                {
                    await NavigateToNextPage(new LanguageProficiency(selectedLanguage, false, _isFromProfileScreen));
                    // Clearing the selection lets the same language be chosen again after
                    // returning.
                    can_profile_addLanguages_fulllistview.SelectedItem = null;
                }
                _vm.Loading = false;
            }
            catch (Exception ex)
            {
                Logger.Log("AddLanguages", ex);
                _vm.Loading = false;
            }
        }
    }
}
