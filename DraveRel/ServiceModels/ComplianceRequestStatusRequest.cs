/*
 * Request body updating compliance tags. Each TagReq names a definitionId and lists StepReq
 * entries that give a CandidateWorkflowStatus, a planned date and a copy flag. Alongside the tags,
 * userConsentAttributes carry free-form key and value string pairs.
 */
using DraveRel.Utilities;
using System;
using System.Collections.Generic;
namespace DraveRel.ServiceModels
{
    public class ComplianceTagStatusRequest
    {
        public List<TagReq> tags { get; set; }
        public List<UserConsentAttribute> userConsentAttributes { get; set; }
    }
    public class UserConsentAttribute
    {
        public string key { get; set; }
        public string value { get; set; }
    }
    public class StepReq
    {
        public string stepId { get; set; }
        public CandidateWorkflowStatus status { get; set; }
        public DateTime plannedDate { get; set; }
        public bool copyRequested { get; set; }
    }
    public class TagReq
    {
        public string definitionId { get; set; }

        public List<StepReq> steps { get; set; }
    }

}
