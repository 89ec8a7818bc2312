using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;

namespace DraveRel.UI.Profile.ViewModels
{
    /// <summary>
    /// The languages the candidate speaks, as edited on the added-languages page: the edits live in
    /// ProfileService.CandidateAddedLanguages until they are saved as CandidateLanguages.
    /// </summary>
    public class AddedLanguagesViewModel : BaseViewModel
    {
        private ObservableCollection<LanguageModel> addedLanguagesList = new ObservableCollection<LanguageModel>();
        private bool isLanguagesChanged;

        public ObservableCollection<LanguageModel> AddedLanguagesList
        {
            get => addedLanguagesList;
            set => SetObservableProperty(ref addedLanguagesList, value);
        }

        public bool IsLanguagesChanged
        {
            get => isLanguagesChanged;
            set => SetObservableProperty(ref isLanguagesChanged, value);
        }

        /// <summary>From the profile, the saved languages are loaded when no edited list is held yet.</summary>
        public async Task PopulateData(bool isFromProfileScreen)
        {
            if (isFromProfileScreen && (ProfileService.Instance().CandidateAddedLanguages == null || ProfileService.Instance().CandidateAddedLanguages.Count == 0))
                await ProfileService.Instance().UpdateCandidateAddedLanguages();
            AddedLanguagesList = new ObservableCollection<LanguageModel>(
                ProfileService.Instance().CandidateAddedLanguages ?? new List<LanguageModel>());
        }

        /// <summary>True when the edited languages or their levels differ from the saved ones.</summary>
        public bool CheckChangesinLanguages()
        {
            var edited = ProfileService.Instance().CandidateAddedLanguages ?? new List<LanguageModel>();
            var saved = ProfileService.Instance().CandidateLanguages ?? new List<LanguageProficiencyModel>();
            return edited.Count != saved.Count
                   || edited.Any(l => !saved.Any(s => s.LanguageId == l.LanguageId && s.ProficiencyLevel == l.ProficiencyLevel));
        }

        public bool RemoveLanguage(int languageId)
        {
            var language = ProfileService.Instance().CandidateAddedLanguages?.Find(l => l.LanguageId == languageId);
            if (language == null)
                return false;
            ProfileService.Instance().CandidateAddedLanguages.Remove(language);
            AddedLanguagesList.Remove(language);
            return true;
        }

        public async Task SaveUpdatedLanguagesAsync()
        {
            await ProfileService.Instance().UpdateLanguageDetails(EditedLanguages());
            IsLanguagesChanged = CheckChangesinLanguages();
        }

        /// <summary>During registration the languages are kept and sent with the profile later.</summary>
        public void SaveUpdatedLanguagesForRegistration()
        {
            ProfileService.Instance().CandidateLanguages = EditedLanguages();
        }

        private List<LanguageProficiencyModel> EditedLanguages()
        {
            return (ProfileService.Instance().CandidateAddedLanguages ?? new List<LanguageModel>())
                .Select(l => new LanguageProficiencyModel(l.LanguageId, l.ProficiencyLevel)).ToList();
        }
    }
}
