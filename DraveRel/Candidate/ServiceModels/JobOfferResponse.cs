/*
 * Job offer response holding a JobOffers list. ComplianceTag is nested inside it, so outside code
 * names it JobOfferResponse.ComplianceTag, and its steps use the Steps class, which mirrors Step
 * but calls its ID StepId.
 */
using System;
using System.Collections.Generic;
using DraveRel.Utilities;
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class JobOfferResponse : BaseResponse
    {
        public class ComplianceTag
        {
            public string definitionId { get; set; }

            public CandidateComplianceStatus status { get; set; }

            public List<Steps> steps { get; set; }
        }

        public List<JobOffer> JobOffers { get; set; }
    }

    public class Steps
    {
        public string StepId { get; set; }

        public DraveRel.Utilities.CandidateWorkflowStatus status { get; set; }

        public DateTimeOffset plannedDate { get; set; }

        public DateTime expiryDate { get; set; }

        public bool isExpired { get; set; }
    }

}
