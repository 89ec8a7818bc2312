/*
 * Response shape for the language list: AllAvailableLanguagesResponse wraps one LanguageList,
 * which pairs the languages in LanguagesList entries with the proficiency levels in
 * ProficiencyModel entries.
 */
using System.Collections.Generic;
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class AllAvailableLanguagesResponse : BaseResponse
    {
        public LanguageList languageList { get; set; }
    }
    public class LanguagesList
    {
        public int languageId { get; set; }
        public string languageCode { get; set; }
        public string languageName { get; set; }
        /// <summary>
        /// Held as a string, not a bool, so its value is compared as text.
        /// </summary>
        public string isPreferred { get; set; }
    }

    public class LanguageList
    {
        public List<LanguagesList> languagesList { get; set; }
        public List<ProficiencyModel> proficiencies { get; set; }
    }

    public class ProficiencyModel {
        /// <summary>
        /// No parameterless constructor is declared, so code that creates one must pass both
        /// values.
        /// </summary>
        public ProficiencyModel(string proficiency, string languageSpecificProficiency) {
            this.proficiency = proficiency;
            this.languageSpecificProficiency = languageSpecificProficiency;
        }

        public string proficiency { get; set; }
        public string languageSpecificProficiency { get; set; }
    }
}
