/*
 * Holds place suggestions under predictions with a status string. Each suggestion has a
 * description, an id and a place_id.
 */
using System.Collections.Generic;

namespace DraveRel.Candidate.Models
{
    public class SuggestionList
    {
        public List<Suggestions> predictions { get; set; }

        public string status { get; set; }
    }

    public class Suggestions
    {
        public string description { get; set; }

        public string id { get; set; }

        public string place_id { get; set; }
    }
}
