/*
 * Holds language entries for a candidate. The four-argument LanguageModel constructor sets id,
 * code, name and preferred flag. It leaves the three proficiency strings null until they are set.
 * The empty constructor lets every property be set afterwards. LanguageProficiencyModel has only a
 * two-argument constructor, so it always starts with a language id and a proficiency level.
 */
namespace DraveRel.Candidate.Models
{
    public class LanguageModel
    {
        public int LanguageId { get; set; }
        public string LanguageCode { get; set; }
        public string LanguageName { get; set; }
        /// <summary>
        /// IsPreferred is a string, not a bool.
        /// </summary>
        public string IsPreferred { get; set; }
        public string ProficiencyLevel { get; set; }
        public string ProficiencyLevelInUI { get; set; }
        public string LanguageProficiency { get; set; }

        public LanguageModel(int languageId, string languageCode, string languageName, string isPreferred)
        {
            LanguageId = languageId;
            LanguageCode = languageCode;
            LanguageName = languageName;
            IsPreferred = isPreferred;
        }

        public LanguageModel()
        {
        }
    }

    public class LanguageProficiencyModel
    {
        public int LanguageId { get; set; }
        public string ProficiencyLevel { get; set; }

        public LanguageProficiencyModel(int languageId, string proficiencyLevel)
        {
            LanguageId = languageId;
            ProficiencyLevel = proficiencyLevel;
        }
    }
}
