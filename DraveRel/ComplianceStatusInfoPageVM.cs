/*
 * Drives the compliance status page from the page's tag type and from a compliance list fetched
 * through DataService. SetUIElements picks the heading texts and the visibility flags.
 * LoadMasterComplianceAsync stores the matching compliance's workflow steps and turns them into
 * the numbered rows of ListData. GetExecuterURL then reads those stored steps, so it has to follow
 * the load to find any link. LoadI9MasterData, UpdateUI and SetFormContinueButtonText cover the
 * I-9 case: loading the I-9 master details for a compliance step, telling whether the form counts
 * as filled, and setting the button text.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;

namespace DraveRel
{
    /// <summary>
    /// The status page of one compliance (background check, I-9/E-Verify, interview): its heading,
    /// the steps of its workflow as a numbered list, the link of its executor, and the text of
    /// the action button.
    /// </summary>
    public class ComplianceStatusInfoPageVM : BaseViewModel
    {
        bool _isLoading;
        string _pageHeading;
        string _subHeading;
        string _actionBtnText;
        bool _isStepsVisible;
        ObservableCollection<ComplianceInfoStep> _listData = new ObservableCollection<ComplianceInfoStep>();
        /// <summary>
        /// Starts empty, so calling GetExecuterURL before any load leaves the links null instead of
        /// failing.
        /// </summary>
        List<ComplianceWorkFlowStep> _workFlowSteps = new List<ComplianceWorkFlowStep>();

        public bool IsLoading
        {
            get { return _isLoading; }
            set { SetProperty(ref _isLoading, value); }
        }

        public string PageHeading
        {
            get { return _pageHeading; }
            set { SetProperty(ref _pageHeading, value); }
        }

        public string SubHeading
        {
            get { return _subHeading; }
            set { SetProperty(ref _subHeading, value); }
        }

        public string ActionBtnText
        {
            get { return _actionBtnText; }
            set { SetProperty(ref _actionBtnText, value); }
        }

        public bool IsStepsVisible
        {
            get { return _isStepsVisible; }
            set { SetProperty(ref _isStepsVisible, value); }
        }

        public ObservableCollection<ComplianceInfoStep> ListData
        {
            get { return _listData; }
            set { SetProperty(ref _listData, value); }
        }

        /// <summary>
        /// Plain properties that raise no change notice, unlike those above, so a bound view sees
        /// their values only when it reads them again.
        /// </summary>
        public bool CheckrStepVisible { get; private set; }
        public bool ComplianceInfoStepsVisible { get; private set; }
        public bool IsGotItVisible { get; private set; } = true;
        public string Link { get; private set; }
        public string I9VerificationUrl { get; private set; }
        public string MoreInfoURL { get; private set; }

        /// <summary>
        /// Heading and visible parts by the compliance's tag type.
        /// </summary>
        public void SetUIElements(TagTypes tagType, string tagId, WorkFlowStepType workFlowStepType, bool isI9FormFilled)
        {
            CheckrStepVisible = tagType == TagTypes.BackgroundCheck;
            ComplianceInfoStepsVisible = tagType == TagTypes.Everify || tagType == TagTypes.I9 || workFlowStepType == WorkFlowStepType.compliance;
            // The first matching test wins: a background check, then E-Verify, I-9 or a compliance
            // step, then an interview, else the main heading. An I-9 tag on an interview step
            // therefore gets the E-Verify heading.
            PageHeading = Localize.GetString(CheckrStepVisible ? "res_cand_compliance_checkr_verification_status_heading"
                : ComplianceInfoStepsVisible ? "res_cand_compliance_everfy_heading"
                : workFlowStepType == WorkFlowStepType.interview ? "res_cand_compliance_interview_heading" : "res_cand_compliance_main_heading");
            // Only the background check has its own sub heading; every other case gets the
            // steps-to-follow text.
            SubHeading = Localize.GetString(CheckrStepVisible ? "res_cand_compliance_checkr_verification_status_sub_heading" : "res_cand_compliance_stepsToFollow_heading");
        }

        /// <summary>
        /// The workflow steps of the compliance, numbered in their sequence.
        /// </summary>
        public async Task LoadMasterComplianceAsync(string tagId)
        {
            var compliances = await DataService.Instance().GetAllCompliances(false);
            // A null list, no compliance with this tag id, or a match without steps all leave an
            // empty step list.
            _workFlowSteps = compliances?.FirstOrDefault(c => c.TagId == tagId)?.WorkFlowSteps ?? new List<ComplianceWorkFlowStep>();
            var steps = _workFlowSteps.OrderBy(s => s.SequenceNumber).ToList();
            // Rows are numbered by position after sorting, not by sequence number: sequences 5, 2
            // and 9 give row 1 (seq 2), row 2 (seq 5) and row 3 (seq 9). The first row hides its
            // top line and the last row hides its bottom line, so a single row shows neither.
            ListData = new ObservableCollection<ComplianceInfoStep>(steps.Select((s, i) => new ComplianceInfoStep
            {
                Count = i + 1,
                Header = s.Name,
                SubHeading = s.Description,
                IsTopLineVisible = i > 0,
                IsBottomLineVisible = i < steps.Count - 1
            }));
            IsStepsVisible = ListData.Count > 0;
        }

        /// <summary>
        /// The link of the first executor of the compliance's steps.
        /// </summary>
        public void GetExecuterURL()
        {
            // Reads the steps in their stored order, not the sorted one, and skips steps with no
            // executors. It takes the first non-empty URL; if there is none, all three properties
            // become null.
            Link = _workFlowSteps.SelectMany(s => s.Executors ?? new List<ComplianceExecutor>()).FirstOrDefault(e => !string.IsNullOrEmpty(e.ExecutorUrl))?.ExecutorUrl;
            MoreInfoURL = Link;
            I9VerificationUrl = Link;
        }

        public async Task LoadI9MasterData(WorkFlowStepType workFlowStepType, bool isI9FormFilled)
        {
            // Other step types finish at once without loading anything.
            if (workFlowStepType == WorkFlowStepType.compliance)
                await ProfileService.Instance().GetI9MasterDetails();
        }

        /// <summary>
        /// The form counts as filled once the I-9 verification details hold a candidate; the step
        /// stays as given.
        /// </summary>
        public bool UpdateUI(bool isI9FormFilled, TagTypes tagType, string tagId, ref WorkFlowStepType workFlowStepType)
        {
            // With the flag false, the result rests on the cached details: missing details or a
            // missing candidate give false.
            return isI9FormFilled || ProfileService.Instance().I9VerificationFormDetails?.candidateDetails != null;
        }

        public Task SetFormContinueButtonText(WorkFlowStepType workFlowStepType)
        {
            // A compliance step gets the I-9 start text; any other type gets the got-it label.
            ActionBtnText = Localize.GetString(workFlowStepType == WorkFlowStepType.compliance ? "res_cand_compliance_i9starttext" : "res_cand_interview_questionnaire_got_it_label");
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// One numbered step of the status page's list.
    /// </summary>
    public class ComplianceInfoStep
    {
        public int Count { get; set; }
        public string Header { get; set; }
        public string SubHeading { get; set; }
        public bool IsTopLineVisible { get; set; }
        public bool IsBottomLineVisible { get; set; }
    }
}
