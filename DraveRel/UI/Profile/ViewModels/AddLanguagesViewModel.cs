/*
 * Prepares the language choices for a bindable grouped list. PopulateData loads the master
 * language list and drops languages whose ids already appear among the candidate's added
 * languages. It splits the rest into a preferred group and an other group, each with a localized
 * header. Results are published through setters that raise change notifications, so a bound view
 * refreshes when GroupedLanguagesList or FullLanguagesList is replaced. GroupedLanguagesList stays
 * null until an awaited PopulateData has run.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.UI.Controls;
using System.Linq;
using Xamarin.Forms;
using Core.Base;

namespace DraveRel.UI.Profile.ViewModels
{
    public class AddLanguagesViewModel : BaseViewModel
    {
        private ObservableCollection<GroupedList> _groupedLanguagesList;
        /// <summary>
        /// The setter raises a change only when the reference differs, so assigning the same
        /// instance again refreshes nothing.
        /// </summary>
        public ObservableCollection<GroupedList> GroupedLanguagesList
        {
            get
            {
                return _groupedLanguagesList;
            }
            set
            {
                if (_groupedLanguagesList != value)
                {
                    _groupedLanguagesList = value;
                    OnPropertyChanged(nameof(GroupedLanguagesList));
                }
            }
        }

        private ObservableCollection<LanguageModel> fullLanguagesList;
        /// <summary>
        /// Filled in PopulateData with a new collection built from
        /// DataService.candidatAvailableLanguagesList, so later changes to that source list do not
        /// appear here.
        /// </summary>
        public ObservableCollection<LanguageModel> FullLanguagesList
        {
            get
            {
                return fullLanguagesList;
            }
            set
            {
                if (fullLanguagesList != value)
                {
                    fullLanguagesList = value;
                    OnPropertyChanged(nameof(FullLanguagesList));
                }
            }
        }

        private bool loading = false;
        /// <summary>
        /// Unlike the other properties, this setter raises a change on every assignment, even when
        /// the value is unchanged.
        /// </summary>
        public bool Loading
        {
            get { return loading; }
            set
            {
                loading = value;
                OnPropertyChanged(nameof(Loading));
            }
        }



        readonly INavigation _navigation;

        public AddLanguagesViewModel()
        {

        }
        public async Task PopulateData()
        {
            ObservableCollection<GroupedList> groupedLanguagesList = new ObservableCollection<GroupedList>();
            var Alllanguages = await DataService.Instance().GetMasterLanguageDetails(false);

            FullLanguagesList = new ObservableCollection<LanguageModel>(DataService.candidatAvailableLanguagesList);

            // IsPreferred is compared as a string, so only exactly "True" or "False" lands in a
            // group; any other value, such as "true", appears in neither.
            var popularItems = Alllanguages.Where(o => o.IsPreferred == "True");
            var groupedLanguages = Alllanguages.Where(o => o.IsPreferred == "False");

            var alreadyAddedLanguages = ProfileService.Instance().CandidateAddedLanguages;

            if (alreadyAddedLanguages != null)
            {

                // Keeps a language only when no added entry shares its LanguageId; with added ids
                // {2} and popular ids {1,2,3}, popular becomes {1,3}. The queries stay deferred,
                // so the filter runs each time Items is enumerated.
                popularItems = popularItems.Where(x => alreadyAddedLanguages.All(y => y.LanguageId != x.LanguageId));
                groupedLanguages = groupedLanguages.Where(x => alreadyAddedLanguages.All(y => y.LanguageId != x.LanguageId));
            }


            GroupedList popularLanguages = new GroupedList
            {
                GroupHeader = Localize.GetString("res_can_profile_language_popularwithemployers"),
                Items = popularItems
            };
            GroupedList otherLanguages = new GroupedList
            {
                GroupHeader = Localize.GetString("res_can_profile_language_otherlanguages"),
                Items = groupedLanguages
            };


            // Empty groups are left out so no header shows without rows; if every popular language
            // is already added, only the other-languages group is listed.
            if (popularLanguages.Items.Any())
                groupedLanguagesList.Add(popularLanguages);
            if (otherLanguages.Items.Any())
                groupedLanguagesList.Add(otherLanguages);

            // Assigning one fresh collection after both groups are built gives bound views a
            // single change notification.
            GroupedLanguagesList = groupedLanguagesList;


        }

        /// <summary>
        /// Returns a fixed in-memory list shaped like the master language data, with IsPreferred
        /// given as "True" or "False" strings and some ids repeated.
        /// </summary>
        public List<LanguageModel> StubData()
        {
            List<LanguageModel> allLanguages = new List<LanguageModel>
            {
                new LanguageModel(1, "en", "English","True"),
                new LanguageModel(2, "de", "German","True"),
                new LanguageModel(3, "it", "Italian","True"),
                new LanguageModel(6, "jp", "Japanese","False"),
                new LanguageModel(4, "fr", "French","True"),
                new LanguageModel(5, "ar", "Arabic","False"),
                new LanguageModel(7, "ch", "Chinese","False"),
                new LanguageModel(5, "ar", "Arabic","False"),
                new LanguageModel(7, "ch", "Chinese","False"),
                new LanguageModel(5, "ar", "Arabic","False"),
                new LanguageModel(7, "ch", "Chinese","False"),
                new LanguageModel(5, "ar", "Arabic","False"),
                new LanguageModel(7, "ch", "Chinese","False"),
                new LanguageModel(5, "ar", "Arabic","False"),
                new LanguageModel(7, "ch", "Chinese","False"),
                new LanguageModel(5, "ar", "Arabic","False"),
                new LanguageModel(7, "ch", "Chinese","False"),
            };

            return allLanguages;
        }


    }
}
