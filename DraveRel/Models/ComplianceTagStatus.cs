/*
 * Groups a list of CandidateTags with a list of user consent attributes, where each
 * UserConsentAttribute is a plain string key/value pair.
 */
using DraveRel.Models;
using System.Collections.Generic;
namespace DraveRel.Models
{
    public class ComplianceTagStatus
    {
        public List<CandidateTags> tags { get; set; }

        public List<UserConsentAttribute> userConsentAttributes { get; set; }
    }

    public class UserConsentAttribute
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}
