/*
 * TagV2 extends the compliance tag shape with an integer stepId, which it exposes as a
 * BackgroundCheckStatus; its steps reuse the Step type from the first compliance response.
 */
using System;
using System.Collections.Generic;
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class CandidateComplianceResponseV2 : BaseResponse
    {
        public List<TagV2> tags { get; set; }
    }

    public class StepV2
    {
        public string id { get; set; }

        public DraveRel.Utilities.CandidateWorkflowStatus status { get; set; }

        public DateTimeOffset plannedDate { get; set; }

        public DateTime expiryDate { get; set; }

        public bool isExpired { get; set; }
    }

    public class TagV2
    {
        public string definitionId { get; set; }

        // StepID is the Onboarding Status ID for BackgroundCheck
        public int stepId { get; set; }

        /// <summary>
        /// Cast from stepId without a range check, so a number with no matching member yields an
        /// unnamed enum value; having no setter, it is never set by deserialization and always
        /// follows stepId.
        /// </summary>
        public DraveRel.Utilities.BackgroundCheckStatus BackgroundCheckStatus
        {
            get
            {
                return (DraveRel.Utilities.BackgroundCheckStatus)stepId;
            }
        }

        public CandidateComplianceStatus status { get; set; }

        public List<Step> steps { get; set; }

        public Dictionary<string, string> details { get; set; }

    }
}
