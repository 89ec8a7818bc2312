/*
 * A per-state driver license rule: a criteria description and a list of accepted regex patterns.
 */
using System.Collections.Generic;

namespace DraveRel.Models.Response
{
    public class ValidDriverLicenseCriteria
    {
        public string State { get; set; }

        public string ValidationCriteria { get; set; }

        public List<string> ValidRegexExpressions { get; set; }
    }
}
