/*
 * A Xamarin.Forms page where a candidate picks a proficiency level for one language. Tapping a row
 * in the grouped list marks that proficiency as selected and clears every other one. It then calls
 * Save, which hands the choice to the view model and navigates according to the flags given to the
 * constructor. The back-button handler is attached when the page appears and detached when it
 * disappears, so it is registered at most once per visit.
 */
using System;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.UI.Profile.ViewModels;
using DraveRel.Utilities;
using Xamarin.Forms;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class LanguageProficiency : BaseView
    {
        LanguageProficiencyViewModel _vm;
        LanguageProficiencyTemplateModel selectedProficiency;
        bool IsFromLanguageCart;
        bool IsFromProfileScreen;

        public LanguageProficiency()
        {
            this.BindingContext = _vm;
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        public LanguageProficiency(LanguageModel languageModel, bool fromLanguageCart = false, bool fromProfileScreen = false)
        {
            // The view model is created and bound before InitializeComponent so that the XAML
            // bindings resolve against it, and headerLabel exists only after InitializeComponent
            // has run.
            _vm = new LanguageProficiencyViewModel(languageModel);
            IsFromLanguageCart = fromLanguageCart;
            IsFromProfileScreen = fromProfileScreen;
            BindingContext = _vm;
            InitializeComponent();
            _vm.currentLanguageModel = languageModel;
            NavigationPage.SetHasNavigationBar(this, false);
            headerLabel.Text = languageModel.LanguageName;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This handler is paired with the removal in OnDisappearing; without that removal,
            // each return to the page would add another GoBack call per click.
            LeftBarButton.Clicked += GoBack;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            LeftBarButton.Clicked -= GoBack;
        }

        public async void GoBack(System.Object sender, EventArgs e)
        {
            await NavigateBackToPreviousPage();
        }

        public async Task Save()
        {
            try
            {
                _vm.Loading = true;
                // With no proficiency chosen, nothing is saved and the page does not navigate;
                // Loading is still reset below.
                if (selectedProficiency != null)
                {
                    _vm.SaveLanguagesToProfileData(selectedProficiency);
                    if(IsFromLanguageCart == true)
                    {
                        await NavigateBackToPreviousPage();
                    }
                    else
                    {
                        // For example, with a stack of four pages, index 1 is checked; if it is
                        // AddedLanguages, the page at index 2, just below this one, is removed and
                        // popping lands on AddedLanguages. With three or fewer pages, no
                        // navigation happens.
                        int pageCount = Navigation.NavigationStack.Count;
                        if (pageCount - 3 > 0)
                        {
                            if (Navigation.NavigationStack[pageCount - 3] is AddedLanguages)
                            {
                                Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
                                await NavigateBackToPreviousPage();
                            }
                            else
                            {
                                // If the page two below is not AddedLanguages, a new
                                // AddedLanguages page is pushed instead.
                                await NavigateToNextPage(new AddedLanguages(false));
                            }                            
                        }                        
                    }
                    
                }
                _vm.Loading = false;
            }
            catch (Exception ex)
            {
                _vm.Loading = false;
                Logger.Log("LanguageProficiency", ex, AppLogLevel.Critical);
            }
        }

        private async void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                _vm.Loading = true;
                if (sender != null)
                {
                    ListView item = sender as ListView;
                    if (item != null)
                    {
                        selectedProficiency = item.SelectedItem as LanguageProficiencyTemplateModel;
                        if (selectedProficiency != null)
                        {
                            // ItemsSource holds groups, and each group is cast to
                            // LanguageProficiencyListModel. Items are compared with ==, so exactly
                            // the tapped instance ends up selected.
                            foreach (var obj in can_profile_selectproficiency_fulllistview.ItemsSource)
                            {
                                foreach (LanguageProficiencyTemplateModel prof in (LanguageProficiencyListModel)obj)
                                {
                                    if (prof == selectedProficiency)
                                    {
                                        prof.Selected = true;
                                    }
                                    else
                                    {
                                        prof.Selected = false;
                                    }
                                }
                            }
                            // Clearing the ListView's own selection leaves the Selected flags as
                            // the only marker of the choice.
                            can_profile_selectproficiency_fulllistview.SelectedItem = null;
                        }
                    }
                }
                // Save runs after every tap and acts on whatever selectedProficiency currently
                // holds.
                await Save();
                _vm.Loading = false;
            }
            catch (Exception ex)
            {
                // Failures reset the loading indicator so the page does not stay busy, and the
                // exception is logged instead of propagating from this async void handler.
                _vm.Loading = false;
                Logger.Log("AddLanguages", ex, AppLogLevel.Critical);
            }
        }
    }
}
