/*
 * Binding classes for place autocomplete results: predictions hold a description, an id and a
 * place_id, alongside the reply's status text.
 */
using System.Collections.Generic;

namespace DraveRel.Candidate.ServiceModels
{
    public class GoogleMapSuggestionList
    {
        public List<SuggestionList> predictions { get; set; }
        public string status { get; set; }
    }
    public class SuggestionList
    {
        public string description { get; set; }
        public string id { get; set; }
        public string place_id { get; set; }
    }
}
