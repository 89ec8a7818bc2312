/*
 * Second form of the compliance tag model that uses ComplianceStepV2 steps and adds a background
 * check status, which only the constructor can set.
 */
using System.Collections.Generic;
using DraveRel.Utilities;
namespace DraveRel.Models
{
    public class CandidateTagsV2 
    {
        public string TagId { get; set; }

        public BackgroundCheckStatus BackgroundCheckStatus { get; private set; }

        public CandidateComplianceStatus status { get; set; }

        public List<ComplianceStepV2> Steps { get; set; }

        public Dictionary<string, string> Details { get; set; }

        public CandidateTagEventType complianceEventType;

        /// <summary>
        /// Casts the raw integer straight to the enum with no range check, so a number outside the
        /// enum is stored as an undefined enum value instead of failing.
        /// </summary>
        public CandidateTagsV2(int backgroundCheckStatus) 
        {
            BackgroundCheckStatus = (BackgroundCheckStatus)backgroundCheckStatus;
        }
    }
}
