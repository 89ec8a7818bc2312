/*
 * Builds a single-select list of proficiency levels for one language and records the user's choice
 * in a shared profile list. The constructor keeps the given language model and calls PopulateData.
 * PopulateData copies DataService's shared proficiency list into template items, marks the item
 * matching the language's current level, and wraps the items in one titled group.
 * SaveLanguagesToProfileData copies a picked item's values onto that same language model and
 * upserts the model into ProfileService's CandidateAddedLanguages. StubData overwrites the
 * DataService list that PopulateData reads, so it only affects the display if it runs before
 * PopulateData.
 */
namespace DraveRel.UI.Profile.ViewModels
{
    using Candidate.Business;
    using Candidate.Models;
    using Candidate.ServiceModels;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text;
    using global::Core.Base;
    using global::Core;

    public class LanguageProficiencyViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the caller's instance rather than a copy, so the writes in
        /// SaveLanguagesToProfileData are visible to the caller. That same instance is then stored
        /// in the shared profile list.
        /// </summary>
        public LanguageModel currentLanguageModel;

        private ObservableCollection<LanguageProficiencyListModel> languageProficiencies;
        public ObservableCollection<LanguageProficiencyListModel> LanguageProficiencies
        {
            get
            {
                return languageProficiencies;
            }
            set
            {
                // Notifies only when a different collection is assigned; adding groups to the
                // existing collection relies on the collection's own change events.
                if (languageProficiencies != value)
                {
                    languageProficiencies = value;
                    OnPropertyChanged("LanguageProficiencies");
                }
            }
        }

        private bool loading;
        public bool Loading
        {
            get
            {
                return loading;
            }
            set
            {
                // Raises a change notification on every assignment, even when the value is
                // unchanged.
                loading = value;
                OnPropertyChanged("Loading");
            }
        }

        public LanguageProficiencyViewModel(LanguageModel languageModel)
        {
            currentLanguageModel = languageModel;
            // The collection must exist before PopulateData runs, because PopulateData adds its
            // group to it.
            LanguageProficiencies = new ObservableCollection<LanguageProficiencyListModel>();
            PopulateData();
        }

        /// <summary>
        /// Appends one group per call; calling it again adds a second group instead of replacing
        /// the first.
        /// </summary>
        public void PopulateData()
        {
            ObservableCollection<LanguageProficiencyTemplateModel> languageProficiencyItems = new ObservableCollection<LanguageProficiencyTemplateModel>();

            // An empty shared list still yields a titled group with no items. A null list makes
            // the foreach throw.
            foreach (ProficiencyModel languageProficiency in DataService.candidateLanguagesProficiencyList)
            {
                languageProficiencyItems.Add(new LanguageProficiencyTemplateModel(languageProficiency.proficiency, languageProficiency.languageSpecificProficiency));
            }

            // A null or empty level skips the lookup, so every item stays unselected.
            if (!string.IsNullOrEmpty(currentLanguageModel.ProficiencyLevel))
            {
                // SingleOrDefault throws if two items share the level, and a level not in the list
                // gives null, in which case nothing is selected.
                LanguageProficiencyTemplateModel selectedItem = languageProficiencyItems.SingleOrDefault(model => model.ProficiencyLevel == currentLanguageModel.ProficiencyLevel);
                if (selectedItem != null)
                {
                    selectedItem.Selected = true;
                }
            }

            // The localized text becomes the group's section header.
            LanguageProficiencyListModel groupListModel = new LanguageProficiencyListModel(Localize.GetString("res_can_profile_language_selectlevel"));

            groupListModel.AddRange(languageProficiencyItems);

            LanguageProficiencies.Add(groupListModel);
        }

        /// <summary>
        /// Replaces the shared proficiency list with four fixed entries as well as returning them.
        /// </summary>
        public List<ProficiencyModel> StubData()
        {
            List<ProficiencyModel> list = new List<ProficiencyModel>() {
                new ProficiencyModel("BasicInFrench", "Basic"),
                new ProficiencyModel("Intermediate", "Intermediate"),
                new ProficiencyModel("Advanced", "Advanced"),
                new ProficiencyModel("Fluent", "Fluent") };
            // Assigns a new list reference, so whatever list DataService held before is discarded.
            DataService.candidateLanguagesProficiencyList = list;
            return list;
        }

        /// <summary>
        /// Writes the choice into the current model, then stores that model in the shared list,
        /// replacing by LanguageId in the same position so order is kept, or appending when new.
        /// </summary>
        public void SaveLanguagesToProfileData(LanguageProficiencyTemplateModel proficiency)
        {
            currentLanguageModel.ProficiencyLevel = proficiency.ProficiencyLevel;
            currentLanguageModel.ProficiencyLevelInUI = proficiency.ProficiencyLevelInUI;

            if (ProfileService.Instance().CandidateAddedLanguages == null)
            {
                ProfileService.Instance().CandidateAddedLanguages = new List<LanguageModel>();
            }

            List<LanguageModel> candidateAddedLanguages = ProfileService.Instance().CandidateAddedLanguages;
            // Matches on LanguageId only. For example, with [A(id 1), B(id 2)], saving a model
            // with id 1 removes A at index 0 and inserts the model there, giving [model, B].
            LanguageModel existedModel = candidateAddedLanguages.Find(model => model.LanguageId == currentLanguageModel.LanguageId);
            if (existedModel != null)
            {
                int index = candidateAddedLanguages.IndexOf(existedModel);
                candidateAddedLanguages.RemoveAt(index);
                candidateAddedLanguages.Insert(index, currentLanguageModel);
            }
            else
            {
                candidateAddedLanguages.Add(currentLanguageModel);
            }
        }
    }

    /// <summary>
    /// One selectable row: ProficiencyLevel is the value compared and saved, ProficiencyLevelInUI
    /// is the display text, and Selected notifies the UI when it changes.
    /// </summary>
    public class LanguageProficiencyTemplateModel : BaseViewModel
    {
        public string ProficiencyLevel { get; set; }

        public string ProficiencyLevelInUI { get; set; }

        private bool selected;
        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                selected = value;
                OnPropertyChanged("Selected");
            }
        }

        public LanguageProficiencyTemplateModel(string name, string nameInUI)
        {
            ProficiencyLevel = name;
            ProficiencyLevelInUI = nameInUI;
            // Assigning through the property raises a Selected notification while the object is
            // being constructed.
            Selected = false;
        }
    }

    /// <summary>
    /// A grouped list whose groupTitle serves as the section header.
    /// </summary>
    public class LanguageProficiencyListModel : List<LanguageProficiencyTemplateModel>
    {
        public string groupTitle { get; set; }

        /// <summary>
        /// The group starts empty; PopulateData fills it with AddRange after construction.
        /// </summary>
        public LanguageProficiencyListModel(string name)
        {
            groupTitle = name;
        }
    }
}
