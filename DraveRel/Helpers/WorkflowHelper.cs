/*
 * Finds which step of the I9 compliance workflow the candidate should be on. On first use it loads
 * the compliance definitions from the server, sorts them by sequence number, and caches both the
 * raw list and a template copy. After that it uses the cached I9 tag id to pair the step
 * definitions with the candidate's own step progress, which is fetched fresh on every call. Every
 * path that cannot decide returns StepOne.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.UI.JobOffers.ViewModels;

namespace DraveRel.Helpers
{
    public class WorkflowHelper : IWorkflowHelper
    {
        private IList<ComplianceModel> _complianceList = new List<ComplianceModel>();
        private readonly IList<ComplianceListTemplate> _complianceListSource = new List<ComplianceListTemplate>();
        private bool _listsPopulated;

        public async Task<WorkFlowStepType> GetCurrentI9WorkflowStepAsync()
        {
            // Definitions load only once per instance. Later calls reuse the cache and will not
            // see server changes.
            if (!_listsPopulated) await populateComplianceListAsync();

            // If there is no I9 entry the tag id is null, and the lookups below then match only
            // entries whose TagId is null.
            var currentI9TagId = _complianceListSource.FirstOrDefault(x => x.TagType == TagTypes.I9)?.TagId;
            return await getCurrentWorkFlowStep(currentI9TagId);
        }

        async Task populateComplianceListAsync()
        {
            var complianceList =
                await ProfileService.Instance().LoadOnBoardingComplianceFromServer();

            _complianceList = complianceList
                .OrderBy(order => { return order.SequenceNumber; })
                .ToList();

            // Must run after _complianceList is assigned, because it copies from that field.
            loadCompliance();
            _listsPopulated = true;
        }

        private void loadCompliance()
        {
            // Clearing first stops a repeated load from adding duplicate templates.
            _complianceListSource.Clear();

            if (_complianceList == null) return;

            foreach (var complianceListItem in _complianceList)
            {
                var compliance = new ComplianceListTemplate
                {
                    ComplianceHeading = complianceListItem.ComplianceName,
                    Category = complianceListItem.Category,
                    Code = complianceListItem.Code,
                    WorkFlowSteps = complianceListItem.WorkFlowSteps,
                    BackgroundCheckStatus = complianceListItem.BackgroundCheckStatus,
                    TagType = complianceListItem.TagType,
                    TagId = complianceListItem.TagId,
                    Provider = complianceListItem.Provider
                };
                _complianceListSource.Add(compliance);
            }
        }

        private async Task<WorkFlowStepType> getCurrentWorkFlowStep(string tagId)
        {
            var workFlowType = WorkFlowStepType.StepOne;
            // With no definitions loaded, the default StepOne is returned before any candidate
            // data is fetched.
            if (_complianceList == null || _complianceList.Count <= 0) return workFlowType;

            // Takes the step definitions of the first matching compliance. An empty list stands in
            // when none match, so Find below returns null instead of throwing.
            var allComplianceWorkFlowsSteps = _complianceList.Where(s => s.TagId == tagId)
                .Select(s => s.WorkFlowSteps)
                .FirstOrDefault() ?? new List<ComplianceWorkFlowStep>();

            var compliances = await ProfileService.Instance().GetCandidateCompliancesV2();
            var complianceLocalSteps = compliances.Where(s => s.TagId == tagId).Select(s => s.Steps)
                .FirstOrDefault();

            if (complianceLocalSteps == null)
                return workFlowType;

            // Scans steps in order and skips approved ones. The first unapproved step decides the
            // result: its defined type if there is one, otherwise StepOne. For example, steps
            // [approved s1, pending s2], where s2 is defined with type X, gives X. If every step
            // is approved, the result is StepOne.
            foreach (var item in complianceLocalSteps)
            {
                if (item.Status == Utilities.CandidateWorkflowStatus.Approved) continue;

                var workFlowStep = allComplianceWorkFlowsSteps.Find(Id => Id.Id == item.StepId);
                if (workFlowStep == null) break;
                workFlowType = workFlowStep.Type;
                break;
            }

            return workFlowType;
        }
    }
}
