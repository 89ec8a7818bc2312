/*
 * Describes one compliance requirement as a tree. A ComplianceModel carries identity, status,
 * background check status, category, tag and event types, and enablement flags, plus a list of
 * workflow steps. Each workflow step carries its own executors, and each executor records its URL,
 * validation state, protection flag and an untyped attribute object. A second list, Steps, of
 * ComplianceStep sits on the model and is not linked to WorkFlowSteps. Priority and SequenceNumber
 * exist at both model and step level as plain values; no ordering is applied here.
 */
using DraveRel.Models;
using DraveRel.ServiceModels;
using DraveRel.Utilities;
using System.Collections.Generic;

namespace DraveRel.Candidate.Models
{
    public class ComplianceModel
    {
        public string TagId
        {
            get;
            set;
        }

        public BackgroundCheckStatus BackgroundCheckStatus
        {
            get;
            set;
        }

        public string ComplianceId
        {
            get;
            set;
        }

        public CandidateComplianceStatus status
        {
            get;
            set;
        }

        public string Code
        {
            get;
            set;
        }

        /// <summary>
        /// A public field rather than a property, as is Priority below. Code that reflects over
        /// properties only will not see either of them.
        /// </summary>
        public TagTypes TagType;

        public CategoryType Category
        {
            get;
            set;
        }

        public string ComplianceName
        {
            get;
            set;
        }

        public string ComplianceDescription
        {
            get;
            set;
        }

        public bool IsComplianceEnabled
        {
            get;
            set;
        }

        public bool IsComplianceDefault
        {
            get;
            set;
        }

        public int Priority;

        public string Strategy { get; set; }

        public string Provider { get; set; }

        /// <summary>
        /// Has no initializer, like Steps and ComplianceWorkFlowStep.Executors, so it is null until
        /// assigned.
        /// </summary>
        public List<ComplianceWorkFlowStep> WorkFlowSteps
        {
            get;
            set;
        }

        public int SequenceNumber
        {
            get;
            set;
        }

        public CandidateTagEventType EventType
        {
            get;
            set;
        }

        public List<ComplianceStep> Steps
        {
            get;
            set;
        }

        public bool IsVirtual
        {
            get;
            set;
        }

        public string PrimaryId
        {
            get;
            set;
        }
    }

    public class ComplianceWorkFlowStep
    {
        public string Id
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public WorkFlowStepType Type
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public int Priority
        {
            get;
            set;
        }

        public int SequenceNumber
        {
            get;
            set;
        }
        public List<ComplianceExecutor> Executors { get; set; }
    }

    public class ComplianceExecutor
    {
        public string ExecutorId
        {
            get;
            set;
        }

        public string ExecutorName
        {
            get;
            set;
        }

        public string ValidationState
        {
            get;
            set;
        }

        public string ExecutorUrl
        {
            get;
            set;
        }

        /// <summary>
        /// Typed as object, so callers must cast it or inspect its runtime type before reading
        /// attributes.
        /// </summary>
        public object ExecutorAttributes
        {
            get;
            set;
        }

        public bool IsProtected
        {
            get;
            set;
        }
    }
}
