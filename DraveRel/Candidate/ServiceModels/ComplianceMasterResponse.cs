/*
 * Master data for compliance tags. Each TagDefinition describes a tag with its category, type,
 * priority, event type and sequence number, and lists WorkFlowStep entries, each of which lists
 * Executer entries. Provider and ProviderMapping describe a provider linked to one package
 * mapping.
 */
using System.Collections.Generic;
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class ComplianceMasterResponse : BaseResponse
    {
        public List<TagDefinition> tagDefinitions { get; set; }

    }

    public class TagDefinition
    {
        /// <summary>
        /// Tag and TagV2 in the compliance responses carry a definitionId of the same name and
        /// type.
        /// </summary>
        public string definitionId { get; set; }
        public string name { get; set; }
        public string code { get; set; }
        public CategoryType category { get; set; }
        public string description { get; set; }
        public TagTypes type { get; set; }
        public int priority { get; set; }
        public bool isDefault { get; set; }
        public CandidateTagEventType eventType { get; set; }
        public int sequenceNumber { get; set; }
        public List<WorkFlowStep> workFlowSteps { get; set; }
        public string primaryId { get; set; }
        public bool isVirtual { get; set; }
    }

    public class WorkFlowStep
    {
        public string id { get; set; }
        public string name { get; set; }
        public WorkFlowStepType type { get; set; }
        public string description { get; set; }
        public int priority { get; set; }
        public int sequenceNumber { get; set; }
        public List<Executer> Executer { get; set; }
    }


    public class Executer
    {
        public string executorId { get; set; }
        public string executorName { get; set; }
        public string validationState { get; set; }
        public string executorUrl { get; set; }
        /// <summary>
        /// Typed object, so any JSON shape can land here and readers must check its runtime type
        /// before using it.
        /// </summary>
        public object executorAttributes { get; set; }
        public bool isProtected { get; set; }
    }

    public class ProviderMapping
    {
        public string providerPackageId { get; set; }
        public string providerPackageName { get; set; }
    }

    public class Provider
    {
        public string providerId { get; set; }
        public string providerName { get; set; }
        public string validaionState { get; set; }
        public string providerUrl { get; set; }
        public ProviderMapping providerMapping { get; set; }
    }
}
