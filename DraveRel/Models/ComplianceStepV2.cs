using System;
using DraveRel.Utilities;

namespace DraveRel.Models
{
    /// <summary>
    /// Same fields as ComplianceStep in a separate type. An absent date reads as DateTime.MinValue.
    /// </summary>
    public class ComplianceStepV2
    {
        /// <summary>
        /// Step Description
        /// </summary>
        public string StepId { get; set; }
        /// <summary>
        /// Status of the Compliance Step
        /// </summary>
        public CandidateWorkflowStatus Status { get; set; }
        /// <summary>
        /// Planned Date when the status was updated
        /// </summary>
        public DateTime PlannedDate { get; set; }

        /// <summary>
        /// Expiry Date
        /// </summary>
        public DateTime expiryDate { get; set; }

        /// <summary>
        /// Is Expired
        /// </summary>
        public bool isExpired { get; set; }

        /// <summary>
        /// Whether Candidate requested copy
        /// </summary>
        public bool CopyRequested { get; set; }
    }
}
