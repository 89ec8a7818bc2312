/*
 * Holds a titled group of LanguageModel items; the constructor sets the title and the list starts
 * empty.
 */
using DraveRel.Candidate.Models;
using System.Collections.Generic;

namespace DraveRel.UI.Profile.ViewModels
{
    public class LanguagesListModel : List<LanguageModel>
    {
        public string groupTitle { get; set; }

        public LanguagesListModel(string name)
        {
            groupTitle = name;
        }
    }
}
