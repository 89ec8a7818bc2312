/*
 * Holds one tag: its id and code, its workflow step type, and a flag for whether it has been
 * tapped.
 */
using DraveRel.ServiceModels;
using DraveRel.Utilities;

namespace DraveRel.Candidate.Models
{
    public class ApplicableTagModel
    {
        public string TagID { get; set; }
        public string Code { get; set; }
        public WorkFlowStepType TagType { get; set; }
        public bool Tapped { get; set; }
    }
}
