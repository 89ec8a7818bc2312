/*
 * Response listing a candidate's compliance tags: each Tag names its definition by definitionId,
 * has an overall status and a details dictionary, and holds the Step entries of its workflow with
 * their planned and expiry dates.
 */
using System;
using System.Collections.Generic;
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class CandidateComplianceResponse : BaseResponse
    {
        public List<Tag> tags { get; set; }
    }

    public class Step
    {
        public string id { get; set; }

        public DraveRel.Utilities.CandidateWorkflowStatus status { get; set; }

        public DateTimeOffset plannedDate { get; set; }

        public DateTime expiryDate { get; set; }

        public bool isExpired { get; set; }
    }

    public class Tag
    {
        public string definitionId { get; set; }

        public CandidateComplianceStatus status { get; set; }

        public List<Step> steps { get; set; }

        public Dictionary<string,string> details { get; set; }

    }
}
