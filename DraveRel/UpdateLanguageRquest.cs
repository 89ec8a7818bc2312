/*
 * Request holding language proficiency entries in a public field. Newtonsoft serializes public
 * fields the same way as properties.
 */
using System.Collections.Generic;
using DraveRel.Candidate.Models;

namespace DraveRel
{
    public class UpdateLanguageRquest
    {
        public List<LanguageProficiencyModel> LanguageLists;
    }
}
