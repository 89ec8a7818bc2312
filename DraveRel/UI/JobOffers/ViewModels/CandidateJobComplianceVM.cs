/*
 * Builds the candidate's compliance checklist and answers the step lookups that the checklist's
 * pages make. GetComplianceFromServer loads the compliance definitions and the candidate's tags,
 * and keeps the tags in _candidateTags. It fills ComplianceListSource with the unfinished
 * compliances and JobCompliances with those that have a document step, then sets which of the list
 * and the footer is visible. TagDescriptionList, CheckFormI9FilledStatus, GetI9Status,
 * GetI9WorkflowStep and GetInterviewWorkflowStatus read only these cached results, so they give
 * empty or default answers until GetComplianceFromServer has run. GetCurrentWorkFlowStep fetches
 * the tags afresh, and UpdateStatus sends one step's status to the server.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Utilities;

namespace DraveRel.UI.JobOffers.ViewModels
{
    /// <summary>
    /// The compliance checklist: the onboarding compliances (in workflow order) that the candidate
    /// still has to pass, each with the status of its candidate tag; a tapped entry opens its step.
    /// </summary>
    public class CandidateJobComplianceVM : BaseViewModel
    {
        readonly EventFlow _eventFlow;
        bool _isBusy;
        bool _complianceListVisibility;
        bool _isFooterVisible;
        string _pageHeading;
        string _pageSubHeading;
        string _skipButtonText;
        ObservableCollection<ComplianceListTemplate> _complianceListSource = new ObservableCollection<ComplianceListTemplate>();
        /// <summary>
        /// The candidate's tags from the last GetComplianceFromServer. Every per-tag lookup below
        /// reads this list, and it is empty before the first load.
        /// </summary>
        List<CandidateTags> _candidateTags = new List<CandidateTags>();

        public bool IsBusy
        {
            get { return _isBusy; }
            set { SetProperty(ref _isBusy, value); }
        }

        public bool ComplianceListVisibility
        {
            get { return _complianceListVisibility; }
            set { SetProperty(ref _complianceListVisibility, value); }
        }

        public bool IsFooterVisible
        {
            get { return _isFooterVisible; }
            set { SetProperty(ref _isFooterVisible, value); }
        }

        public string PageHeading
        {
            get { return _pageHeading; }
            set { SetProperty(ref _pageHeading, value); }
        }

        public string PageSubHeading
        {
            get { return _pageSubHeading; }
            set { SetProperty(ref _pageSubHeading, value); }
        }

        public string SkipButtonText
        {
            get { return _skipButtonText; }
            set { SetProperty(ref _skipButtonText, value); }
        }

        public ObservableCollection<ComplianceListTemplate> ComplianceListSource
        {
            get { return _complianceListSource; }
            set { SetProperty(ref _complianceListSource, value); }
        }

        /// <summary>
        /// The onboarding compliances, in workflow order.
        /// </summary>
        public List<ComplianceModel> Compliances { get; private set; } = new List<ComplianceModel>();

        /// <summary>
        /// The document tags (photo, CV, diplomas) the upload pages walk through.
        /// </summary>
        public List<ApplicableTagModel> JobCompliances { get; private set; } = new List<ApplicableTagModel>();

        /// <summary>
        /// The planned date of the entry interview's step, read by GetInterviewWorkflowStatus.
        /// </summary>
        public DateTime PlannedDate { get; private set; }

        public CandidateJobComplianceVM(EventFlow eventFlow)
        {
            _eventFlow = eventFlow;
        }

        /// <summary>
        /// The third button reads as a skip when the checklist was opened from the job offers flow,
        /// and as a way to the dashboard for any other flow.
        /// </summary>
        public void SetBindingsForUI(EventFlow flow)
        {
            PageHeading = Localize.GetString("res_cand_compliance_main_heading");
            PageSubHeading = Localize.GetString("res_cand_candjobcompliance_profilereachedlbl");
            SkipButtonText = Localize.GetString(flow == EventFlow.JobOffersOpened ? "res_cand_candjobcompliance_profilereachedlbl_skip" : "res_cand_candjobcompliance_profilereachedlbl_gotodashboard");
        }

        /// <summary>
        /// Loads the compliances and the candidate's tags, and lists every compliance whose tag is
        /// not yet complete.
        /// </summary>
        public async Task GetComplianceFromServer(EventFlow flow)
        {
            // A null answer becomes an empty list, so the loop below runs zero times. Ordering by
            // SequenceNumber puts the rows in workflow order.
            Compliances = (await ProfileService.Instance().LoadOnBoardingComplianceFromServer() ?? new List<ComplianceModel>())
                .OrderBy(c => c.SequenceNumber).ToList();
            // The flow's name goes with the request. A null answer also becomes an empty list,
            // which leaves every compliance off the checklist.
            _candidateTags = await ProfileService.Instance().GetCandidateCompliances(true, flow.ToString()) ?? new List<CandidateTags>();

            var list = new ObservableCollection<ComplianceListTemplate>();
            // Rebuilt on each load, so document tags of compliances finished since the last load
            // drop out.
            JobCompliances = new List<ApplicableTagModel>();
            foreach (var compliance in Compliances)
            {
                var tag = _candidateTags.FirstOrDefault(t => t.TagId == compliance.TagId);
                // A compliance is listed only when the candidate has a tag for it and that tag is
                // not in a complete status. With no tags at all, the list stays empty and the
                // footer shows.
                if (tag == null || IsComplete(tag.status))
                    continue;
                list.Add(new ComplianceListTemplate
                {
                    TagId = compliance.TagId,
                    ComplianceHeading = compliance.ComplianceName,
                    ComplianceStatus = Localize.GetString(tag.status == CandidateComplianceStatus.IN_PROGRESS ? "res_cand_compliance_status_in_progress" : "res_cand_compliance_status_notComplted"),
                    Category = compliance.Category,
                    Code = compliance.Code,
                    WorkFlowSteps = compliance.WorkFlowSteps,
                    BackgroundCheckStatus = compliance.BackgroundCheckStatus,
                    TagType = compliance.TagType,
                    Provider = compliance.Provider,
                    Priority = compliance.Priority,
                    Status = tag.status,
                    IsNextVisible = true,
                    IsEnabled = true
                });
                // Only the first photo, CV or EOC step counts, so a compliance adds at most one
                // entry to JobCompliances, and that entry carries the step's type.
                var documentStep = compliance.WorkFlowSteps?.FirstOrDefault(s => s.Type == WorkFlowStepType.CandidateEmployeePhoto || s.Type == WorkFlowStepType.CandidateEmployeeCV || s.Type == WorkFlowStepType.CandidateEmployeeEOC);
                if (documentStep != null)
                    JobCompliances.Add(new ApplicableTagModel { TagID = compliance.TagId, Code = compliance.Code, TagType = documentStep.Type });
            }
            ComplianceListSource = list;
            // The list and the footer are never shown together: an empty list shows the footer
            // instead.
            ComplianceListVisibility = list.Count > 0;
            IsFooterVisible = list.Count == 0;
        }

        /// <summary>
        /// Both spellings of approved and both of completed count as done. IN_PROGRESS and any
        /// other status keep the compliance on the list.
        /// </summary>
        static bool IsComplete(CandidateComplianceStatus status)
        {
            return status == CandidateComplianceStatus.approved || status == CandidateComplianceStatus.Approved
                || status == CandidateComplianceStatus.COMPLETED || status == CandidateComplianceStatus.Complete;
        }

        /// <summary>
        /// The compliances whose descriptions the requirements page shows: the listed ones.
        /// </summary>
        public List<ComplianceModel> TagDescriptionList()
        {
            // Filters Compliances by the tag ids now in ComplianceListSource, so the result keeps
            // workflow order and is empty before the first load.
            return Compliances.Where(c => ComplianceListSource.Any(l => l.TagId == c.TagId)).ToList();
        }

        /// <summary>
        /// The type of the tag's first step that is not approved; StepOne when there is none.
        /// </summary>
        public async Task<WorkFlowStepType> GetCurrentWorkFlowStep(string tagId)
        {
            // The definitions map step ids to step types. The candidate's step statuses come from
            // a fresh server call, not from the cached tags.
            var definitions = Compliances.Where(c => c.TagId == tagId).Select(c => c.WorkFlowSteps).FirstOrDefault() ?? new List<ComplianceWorkFlowStep>();
            var steps = (await ProfileService.Instance().GetCandidateCompliancesV2())?.Where(t => t.TagId == tagId).Select(t => t.Steps).FirstOrDefault();
            var current = steps?.FirstOrDefault(s => s.Status != CandidateWorkflowStatus.Approved);
            // Example: steps A approved, B submitted and C new give B, and the type of B's
            // definition is returned. When the chosen step id has no definition, StepOne comes
            // back.
            return definitions.FirstOrDefault(d => d.Id == current?.StepId)?.Type ?? WorkFlowStepType.StepOne;
        }

        public async Task<bool> UpdateStatus(string tagId, string stepId, CandidateWorkflowStatus status)
        {
            // The request carries a single tag with a single step, so only that step's status
            // changes. The candidate id comes from the stored settings.
            var tagStatus = new ComplianceTagStatus
            {
                tags = new List<CandidateTags>
                {
                    new CandidateTags { TagId = tagId, Steps = new List<ComplianceStep> { new ComplianceStep { StepId = stepId, Status = status } } }
                }
            };
            var response = await ProfileService.Instance().UpdateComplianceTagStatus(tagStatus, Settings.getSettings("candidateId"));
            return response.tagStatus;
        }

        /// <summary>
        /// True once a step of the tag has been submitted or passed.
        /// </summary>
        public Task<bool> CheckFormI9FilledStatus(string tagId)
        {
            // Reads the cached tags, so a status changed by UpdateStatus shows here only after
            // GetComplianceFromServer runs again. Any one step in a passing status is enough.
            var steps = _candidateTags.FirstOrDefault(t => t.TagId == tagId)?.Steps ?? new List<ComplianceStep>();
            return Task.FromResult(steps.Any(s => s.Status == CandidateWorkflowStatus.Submitted || s.Status == CandidateWorkflowStatus.VerificationPending
                                               || s.Status == CandidateWorkflowStatus.Completed || s.Status == CandidateWorkflowStatus.Approved));
        }

        public CandidateComplianceStatus GetI9Status(string tagId)
        {
            // A tag not found in the cached tags reads as mandatory.
            return _candidateTags.FirstOrDefault(t => t.TagId == tagId)?.status ?? CandidateComplianceStatus.mandatory;
        }

        /// <summary>
        /// The id of the tag's first step.
        /// </summary>
        public string GetI9WorkflowStep(string tagId)
        {
            // Null when the tag is unknown or has no steps.
            return _candidateTags.FirstOrDefault(t => t.TagId == tagId)?.Steps?.FirstOrDefault()?.StepId;
        }

        /// <summary>
        /// The status of the entry interview's first step; its planned date goes to PlannedDate.
        /// </summary>
        public CandidateWorkflowStatus GetInterviewWorkflowStatus()
        {
            // Only the first entry-interview compliance is used. With none, or with no tag or step
            // for it, PlannedDate becomes DateTime.MinValue and the status is Unknown.
            var interview = Compliances.FirstOrDefault(c => c.TagType == TagTypes.EntryInterview);
            var step = _candidateTags.FirstOrDefault(t => t.TagId == interview?.TagId)?.Steps?.FirstOrDefault();
            PlannedDate = step?.PlannedDate ?? DateTime.MinValue;
            return step?.Status ?? CandidateWorkflowStatus.Unknown;
        }
    }
}
