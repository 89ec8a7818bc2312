/*
 * Backs a consent form for a single compliance tag: it prefills the candidate's name, birth date
 * and e-signature from the cached profile, sends the completed form, and records workflow step
 * progress. The constructor stores the tag id before SetHeadingLabel, which looks up the
 * subheading by that id, and then fills the name fields through EnableDisableControls.
 * LoadMasterComplianceAsync must run before GetNextWorkFlowCompliance or GetCurrentStepId, because
 * both read WorkFlowsSteps, which stays null until it loads and makes those methods throw.
 * SendUserDetails posts the form and, only on success, writes the entered values back into the
 * shared ProfileService profile and marks the job offer compliance. GetExecuteUrl shares
 * SASJobContractList with GetSASDocumentUrl and takes the first signed URL it produces.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using DraveRel.Candidate.Business;
using Core;
using Core.Base;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Utilities;
using Settings = DraveRel.Helpers.Settings;

namespace DraveRel.UI.Profile.ViewModels
{
    /// <summary>
    /// ConsentFormPage View viewModel
    /// </summary>
    public class ConsentFormVM : BaseViewModel
    {
        #region Declaration

        bool fcraAgreeFlag;
        bool disclosureAgreeflag;
        string eSignature;
        string fcraFormPath;
        string disclosureFormPath;
        string authorizationFormPath;
        List<DraveRel.Candidate.Models.ComplianceModel> allCompliances;
        List<ComplianceWorkFlowStep> workFlowSteps;
        List<ComplianceExecutor> executers;
        string acaLink;
        string labourLawLink;
        string paidLeaveLink;
        string todayDate;
        private bool _isLoading = false;
        private string _firstName;
        private string _middleName;
        private string _lastName;
        private string _SSN;
        private string _subHeading;
        private string _signature;
        private bool _isMiddleNameEnabled;
        private bool _copyRequested;
        /// <summary>
        /// Stays DateTime.MinValue until EnableDisableControls finds a cached profile and sets it.
        /// </summary>
        private DateTime dateOfBirth;
        /// <summary>
        /// The tag fixed at construction; SetHeadingLabel and SendUserDetails use it, while several
        /// other methods take their own tagId argument instead.
        /// </summary>
        private readonly string tagId;
        private string _verificationFlow;

        #endregion Declaration

        /// <summary>
        /// Candidate Consent View Model's constructor
        /// </summary>
        public ConsentFormVM(string tagId, CandidateComplianceVerificationFlow verificationFlow)
        {
            VerificationFlow = verificationFlow.ToString();
            FcraAgreeFlag = false;
            DisclosureAgreeflag = false;
            // The calls below read ProfileService.ProfileDetails. The ESignature line skips a
            // null profile, as EnableDisableControls does.
            SetUIBasedOnConfig();
            // An empty list, not null, lets UpdateCandidateCompliance's count check run safely
            // before LoadMasterComplianceAsync has replaced it.
            allCompliances = new List<DraveRel.Candidate.Models.ComplianceModel>();
            SASJobContractList = new ObservableCollection<string>();
            var profile = ProfileService.Instance().ProfileDetails;
            if (profile != null)
            {
                ESignature = profile.FirstName + " " + profile.LastName;
            }
            // This must come before SetHeadingLabel, since that method searches the business
            // compliances by this field.
            this.tagId = tagId;
            SetHeadingLabel();
            // When ProfileDetails is null this leaves the name fields empty and DateOfBirth at
            // DateTime.MinValue.
            EnableDisableControls();
        }

        #region Properties

        public ObservableCollection<string> SASJobContractList { get; set; }

        public bool FcraAgreeFlag
        {
            get { return fcraAgreeFlag; }
            set
            {
                if (fcraAgreeFlag != value)
                {
                    fcraAgreeFlag = value;
                    OnPropertyChanged(nameof(FcraAgreeFlag));
                }
            }
        }

        /// <summary>
        /// Unlike FcraAgreeFlag, this setter raises PropertyChanged on every assignment, even when
        /// the value is unchanged.
        /// </summary>
        public bool DisclosureAgreeflag
        {
            get { return disclosureAgreeflag; }
            set
            {
                disclosureAgreeflag = value;
                OnPropertyChanged(nameof(DisclosureAgreeflag));
            }
        }

        public string ESignature
        {
            get { return eSignature; }
            set
            {
                if (eSignature != value)
                {
                    eSignature = value;
                    OnPropertyChanged(nameof(ESignature));
                }
            }
        }

        public string CountryConfig_FcraFormPath
        {
            get { return fcraFormPath; }
            set
            {
                if (fcraFormPath != value)
                {
                    fcraFormPath = value;
                    OnPropertyChanged("FcraFormPath");
                }
            }
        }

        public string CountryConfig_DisclosureFormPath
        {
            get { return disclosureFormPath; }
            set
            {
                if (disclosureFormPath != value)
                {
                    disclosureFormPath = value;
                    OnPropertyChanged("DisclosureFormPath");
                }
            }
        }

        public string CountryConfig_AuthorizationFormPath
        {
            get { return authorizationFormPath; }
            set
            {
                if (authorizationFormPath != value)
                {
                    authorizationFormPath = value;
                    OnPropertyChanged("AuthorizationFormPath");
                }
            }
        }
        /// <summary>
        /// Null until LoadMasterComplianceAsync runs; it is also null if no loaded compliance
        /// matches the tag.
        /// </summary>
        public List<ComplianceWorkFlowStep> WorkFlowsSteps
        {
            get => workFlowSteps;
            set
            {
                workFlowSteps = value;
                OnPropertyChanged("WorkFlowsSteps");
            }
        }

        public List<DraveRel.Candidate.Models.ComplianceModel> AllCompliances
        {
            get => allCompliances;
            set
            {
                allCompliances = value;
                OnPropertyChanged("AllCompliances");
            }
        }

        public List<ComplianceExecutor> Executers
        {
            get => executers;
            set
            {
                executers = value;
                OnPropertyChanged("Executers");
            }
        }

        public string ACALink
        {
            get => acaLink;
            set
            {
                acaLink = value;
                OnPropertyChanged("ACALink");
            }
        }

        public string LabourLawLink
        {
            get => labourLawLink;
            set
            {
                labourLawLink = value;
                OnPropertyChanged("LabourLawLink");
            }
        }

        public string PaidLeaveLink
        {
            get => paidLeaveLink;
            set
            {
                paidLeaveLink = value;
                OnPropertyChanged("PaidLeaveLink");
            }
        }

        public string TodayDate
        {
            get => todayDate;
            set
            {
                todayDate = value;
                OnPropertyChanged("TodayDate");
            }
        }

        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                OnPropertyChanged("IsLoading");
            }
        }

        public string FirstName
        {
            get { return _firstName; }
            set
            {
                if (_firstName != value)
                {
                    _firstName = value;
                    OnPropertyChanged(nameof(FirstName));
                }
            }
        }

        public string SubHeading
        {
            get { return _subHeading; }
            set
            {
                if (_subHeading != value)
                {
                    _subHeading = value;
                    OnPropertyChanged(nameof(SubHeading));
                }
            }
        }

        public bool IsMiddleNameEnabled
        {
            get { return _isMiddleNameEnabled; }
            set
            {
                if (_isMiddleNameEnabled != value)
                {
                    _isMiddleNameEnabled = value;
                    OnPropertyChanged(nameof(IsMiddleNameEnabled));
                }
            }
        }

        public bool CopyRequested
        {
            get { return _copyRequested; }
            set
            {
                if (_copyRequested != value)
                {
                    _copyRequested = value;
                    OnPropertyChanged(nameof(CopyRequested));
                }
            }
        }
        public string MiddleName
        {
            get { return _middleName; }
            set
            {
                if (_middleName != value)
                {
                    _middleName = value;
                    OnPropertyChanged(nameof(MiddleName));
                }
            }
        }

        public string LastName
        {
            get { return _lastName; }
            set
            {
                if (_lastName != value)
                {
                    _lastName = value;
                    OnPropertyChanged(nameof(LastName));
                }
            }
        }

        /// <summary>
        /// The setter hands both the incoming text and the backing field by reference to
        /// SetupValidSSN, which decides what ends up stored; the notification fires whenever the
        /// incoming value differs from the stored one.
        /// </summary>
        public string SSN
        {
            set
            {
                if (_SSN != value)
                {
                    global::Core.Common.SetupValidSSN(ref value, ref _SSN);
                    OnPropertyChanged(nameof(SSN));
                }
            }
            get
            {
                return _SSN;
            }
        }

        public string Signature
        {
            get { return _signature; }
            set
            {
                _signature = value;
                OnPropertyChanged(nameof(Signature));
            }
        }

        public DateTime DateOfBirth
        {
            get { return dateOfBirth; }
            set
            {
                if (dateOfBirth != value)
                {
                    dateOfBirth = value;
                    OnPropertyChanged(nameof(DateOfBirth));
                }
            }
        }

        /// <summary>
        /// A plain auto-property, so assigning it raises no change notification.
        /// </summary>
        public string HelpReqScreenName { get; set; }

        public string VerificationFlow
        {
            get => _verificationFlow;
            set
            {
                if (_verificationFlow == value) return;
                _verificationFlow = value;
                OnPropertyChanged(nameof(VerificationFlow));
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Loads the master compliance list.
        /// </summary>
        /// <returns>The master compliance list.</returns>
        /// <param name="tagId">Tag identifier.</param>
        public async Task LoadMasterComplianceAsync(string tagId)
        {
            AllCompliances = await DataService.Instance().GetAllCompliances(false);

            // Takes the workflow steps of the first compliance whose TagId matches; if none
            // matches, WorkFlowsSteps becomes null.
            WorkFlowsSteps = AllCompliances.Where(s => s.TagId == tagId).Select(s => s.WorkFlowSteps).FirstOrDefault();
        }

        /// <summary>
        /// Updates the tag status.
        /// </summary>
        /// <returns>The status.</returns>
        /// <param name="tagId">Tag identifier.</param>
        /// <param name="stepId">Step identifier.</param>
        /// <param name="tagstatus">Tagstatus.</param>
        /// <param name="eSignature">E signature.</param>
        /// <param name="copyRequested">If set to <c>true</c> copy requested.</param>
        public async Task<bool> UpdateStatus(string tagId, string stepId, CandidateWorkflowStatus tagstatus, string eSignature = "", bool copyRequested = false)
        {
            // The payload always carries exactly one tag with exactly one step, so updating
            // several steps means calling this method once per step.
            var complianceTagStatus = new ComplianceTagStatus
            {
                tags = new List<CandidateTags>()
            };

            var candidateTag = new CandidateTags();
            var complianceStep = new ComplianceStep();

            candidateTag.TagId = tagId;
            complianceStep.StepId = stepId;
            complianceStep.Status = tagstatus;
            complianceStep.CopyRequested = copyRequested;
            candidateTag.Steps = new List<ComplianceStep>();
            candidateTag.Steps.Add(complianceStep);

            complianceTagStatus.tags.Add(candidateTag);

            // The candidate id is read from stored settings under the key "candidateId", the same
            // key GetExecuteUrl uses.
            var candidateId = Settings.getSettings("candidateId");
            var respone = await ProfileService.Instance().UpdateComplianceTagStatus(complianceTagStatus, candidateId, eSignature);
            // Only the response's tagStatus flag is returned to the caller.
            return respone.tagStatus;
        }
        public async Task GetSASDocumentUrl(List<string> dataUrls)
        {
            // Clearing first means the list holds only this call's URLs, which GetExecuteUrl
            // relies on when it takes the first entry.
            SASJobContractList.Clear();

            var documentUrlList = new DraveRel.Candidate.Models.DocumentUrlList();
            documentUrlList.documentUrl = new List<string>();

            foreach (var url in dataUrls)
            {
                documentUrlList.documentUrl.Add(url);
            }

            // An empty input skips the service call, leaving the list empty.
            if (documentUrlList.documentUrl.Count > 0)
            {
                var sasUrlModel = await ProfileService.Instance().GetSASDocumentUrls(documentUrlList);
                // A null response, a null Document list or an empty Document list all leave
                // SASJobContractList empty.
                if (sasUrlModel != null && sasUrlModel.Document != null && sasUrlModel.Document.Count > 0)
                {
                    foreach (var name in sasUrlModel.Document)
                    {
                        SASJobContractList.Add(name.sasUrl);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the cached docs.
        /// </summary>
        /// <returns>The cached docs.</returns>
        public Dictionary<string, byte[]> GetCachedDocs()
        {
            return DataService.Instance().GetUserDocs();
        }

        /// <summary>
        /// Enables the disable controls.
        /// </summary>
        public void EnableDisableControls()
        {

            var profile = ProfileService.Instance().ProfileDetails;
            if (profile != null)
            {

                FirstName = profile.FirstName;
                LastName = profile.LastName;
                // A profile without a middle name leaves the field editable; an existing one is
                // shown and locked.
                if (string.IsNullOrEmpty(profile.MiddleName))
                {
                    IsMiddleNameEnabled = true;
                }
                else
                {
                    MiddleName = profile.MiddleName;
                    IsMiddleNameEnabled = false;
                }

                // A missing date or the literal "0001/01/01" becomes 1 January 1990; any other
                // text is parsed by Convert.ToDateTime using the current culture.
                DateOfBirth = (string.IsNullOrEmpty(profile.DateOfBirth) || profile.DateOfBirth == "0001/01/01") ? new DateTime(1990, 01, 01) : Convert.ToDateTime(profile.DateOfBirth);
            }
        }

        /// <summary>
        /// Set the heading label in consent form
        /// </summary>
        public void SetHeadingLabel()
        {
            // Uses the first business compliance whose TagId equals this form's tag; with no match
            // the subheading keeps its previous value.
            var complianceObject = DataService.Instance().GetAllCompliancesFromBusiness().Find(x => x.TagId.Equals(tagId));

            if (complianceObject != null)
            {
                SubHeading = complianceObject.ComplianceDescription;
            }
        }

        /// <summary>
        /// Sends the user details.
        /// </summary>
        /// <returns>The user details.</returns>
        public async Task<bool> SendUserDetails()
        {
            var complianceProcessModel = new ComplianceProcessModel();

            complianceProcessModel.CopyRequested = CopyRequested;

            complianceProcessModel.TagDefinitionId = new string[] { tagId };

            // The middle name is sent only when the field was editable; otherwise the payload
            // leaves it unset.
            if (IsMiddleNameEnabled)
            {
                complianceProcessModel.MiddleName = MiddleName;
            }

            complianceProcessModel.Ssn = SSN;

            // A birth date of 1 January 1990 is sent as "1990-01-01".
            complianceProcessModel.DateOfBirth = DateOfBirth.ToString("yyyy-MM-dd");

            // The ESignature property is what gets sent, not the Signature property.
            complianceProcessModel.Signature = ESignature;

            var isSuccess = await ProfileService.Instance().SendComplianceDetails(complianceProcessModel);

            // On failure nothing below runs, so neither the shared profile nor the job offer
            // changes.
            if (isSuccess)
            {
                ProfileService.Instance().IsComplianceUpdated = true;

                // Update in Job Offer
                JobOfferService.Instance().UpdateJobOfferCompliance(tagId);


                // Update name in local profile
                var profileDeatils = ProfileService.Instance().ProfileDetails;
                // With no cached profile, a new one is created, so afterwards ProfileDetails holds
                // only the names and birth date set here.
                if (profileDeatils == null)
                {
                    profileDeatils = new CandidateProfileDetails();
                }
                profileDeatils.FirstName = FirstName;
                // MiddleName is copied even when it was not sent; in that case it still holds the
                // value loaded from the profile.
                profileDeatils.MiddleName = MiddleName;
                profileDeatils.LastName = LastName;
                profileDeatils.DateOfBirth = complianceProcessModel.DateOfBirth;
                ProfileService.Instance().ProfileDetails = profileDeatils;
            }

            return isSuccess;
        }


        public WorkFlowStepType GetNextWorkFlowCompliance(WorkFlowStepType currentWorkFlow)
        {
            WorkFlowStepType type = WorkFlowStepType.UNDEFINED;
            // With steps A, B and C and current B, SkipWhile drops A, Skip(1) drops B, and C is
            // returned; when current is C or absent, no step is found and UNDEFINED is returned.
            var nextWorkFlowStep = WorkFlowsSteps.SkipWhile(step => step.Type != currentWorkFlow).Skip(1).FirstOrDefault();

            if (nextWorkFlowStep != null)
            {
                type = nextWorkFlowStep.Type;
            }

            return type;
        }

        /// <summary>
        /// Gets the current step identifier.
        /// </summary>
        /// <returns>The current step identifier.</returns>
        /// <param name="currentWorkFlow">Current work flow.</param>
        public string GetCurrentStepId(WorkFlowStepType currentWorkFlow)
        {
            // An empty string is returned when no step of the given type exists.
            string stepId = string.Empty;

            var currentWorkFlowStep = WorkFlowsSteps.Find(type => type.Type == currentWorkFlow);

            if (currentWorkFlowStep != null)
            {
                stepId = currentWorkFlowStep.Id;
            }

            return stepId;
        }

        /// <summary>
        /// Updates the candidate compliance.
        /// </summary>
        /// <param name="tagId">Tag identifier.</param>
        /// <param name="stepId">Step identifier.</param>
        /// <param name="status">Status.</param>
        public void UpdateCandidateCompliance(string tagId, string stepId, CandidateWorkflowStatus status)
        {
            if (AllCompliances != null && AllCompliances.Count > 0)
            {
                // This changes the locally loaded compliance object in place and then hands that
                // same object to ProfileService.
                var compliance = AllCompliances.Find(s => s.TagId == tagId);

                if (compliance != null && compliance.Steps != null)
                {
                    foreach (var step in compliance.Steps)
                    {
                        // Only the first step with a matching id is changed; the compliance is
                        // still passed to ProfileService even if no step matched.
                        if (step.StepId == stepId)
                        {
                            step.Status = status;
                            break;
                        }
                    }

                    ProfileService.Instance().UpdateCandidateCompliance(compliance);
                }
            }
        }

        /// <summary>
        /// Gets the execute URL.
        /// </summary>
        /// <returns>The execute URL.</returns>
        /// <param name="complianceExecutor">Compliance executor.</param>
        public async Task<string> GetExecuteUrl(ComplianceExecutor complianceExecutor)
        {
            string urlResult = string.Empty;

            // The replacement is written back to the executor passed in, so the caller's object
            // keeps the substituted candidate id.
            if (complianceExecutor.ExecutorUrl.Contains("{candidateId}"))
            {
                // replace candidate id
                complianceExecutor.ExecutorUrl = complianceExecutor.ExecutorUrl.Replace("{candidateId}", Settings.getSettings("candidateId"));
            }

            // check for protected
            if (complianceExecutor.IsProtected)
            {
                // A protected URL is exchanged for a signed URL through GetSASDocumentUrl, and the
                // first result is returned, or an empty string if none came back.
                List<string> list = new List<string>(new string[] { complianceExecutor.ExecutorUrl });

                await GetSASDocumentUrl(list);

                // A snapshot of the shared list is taken so that the result is read from a copy.
                var dataList = SASJobContractList.Select(item => item).ToList();

                if (dataList != null && dataList.Count > 0)
                {
                    urlResult = dataList[0];
                }
            }
            else
            {
                urlResult = complianceExecutor.ExecutorUrl;
            }

            return urlResult;
        }

        public void SaveESignature(string signature)
        {
            // This uses the same "ESignature" settings key that GetESignature reads.
            Settings.applySettings("ESignature", signature);
        }

        public string GetESignature()
        {
            return Settings.getSettings("ESignature");
        }

        public void CheckIfCopyRequested(string tagId)
        {
            // Reads the Details dictionary of the first candidate compliance with this tag.
            var copyRequestValue = ProfileService.Instance().CandidateComplianceList.Where(s => s.TagId == tagId).Select(s => s.Details).FirstOrDefault();

            // When there is no entry, or no "copyRequested" key, CopyRequested keeps its current
            // value.
            if (copyRequestValue != null && copyRequestValue.Count > 0 && copyRequestValue.ContainsKey("copyRequested"))
            {
                var value = copyRequestValue["copyRequested"];
                if (value != null)
                {
                    // "true" in any letter case gives true, and any other non-null text gives
                    // false.
                    CopyRequested = value.Equals("true", StringComparison.OrdinalIgnoreCase);
                }
                else
                {
                    // A null value counts as requested.
                    CopyRequested = true;
                }
            }
        }
        #endregion Methods



    }
}
