/*
 * Describes one compliance tag: its id, its overall status, a list of steps, string key/value
 * details, and a compliance event type that is held in a public field rather than a property.
 */
using System.Collections.Generic;
using DraveRel.Utilities;

namespace DraveRel.Models
{
    public class CandidateTags
    {
        public string TagId { get; set; }

        public CandidateComplianceStatus status { get; set; }

        public List<ComplianceStep> Steps { get; set; }

        public Dictionary<string,string> Details { get; set; }

        public CandidateTagEventType complianceEventType;
    }

}
