/*
 * Runs a questionnaire one question at a time. LoadData fetches the questions and any answers
 * already cached by ProfileService, then builds one choice list per question with earlier
 * selections restored. PopulateData shows the entry at the one-based CurrentQuestion, and on first
 * load it resumes after the answers already cached. SaveQuestionAnswerData writes the current
 * question's selected choices to the cache and advances CurrentQuestion, so a following
 * PopulateData moves on. SubmitInterviewQuestionnaire saves the last answer before submitting.
 * UpdateStatus sends the given step status only when the cached compliance data does not already
 * show the step completed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using DraveRel.Candidate.Business;
using DraveRel.Models;
using DraveRel.Utilities;

namespace DraveRel.Candidate.UI.JobOffers.ViewModels
{
    public class AutonomousInterviewPageVM : global::Core.Base.BaseViewModel
    {
        /// <summary>
        /// Choices of the question on screen; PopulateData points it at one entry of
        /// AllInterviewQuestionsAnswers, and that entry is itself a list of these models.
        /// </summary>
        List<QuestionAnswerTemplateModel> interviewQuestionsAnswers;
        bool isLoading;
        bool isNextEnabled = false, isBackEnabled = false;

        public string TagId { get; set; }
        public string StepId { get; set; }
        private string question { get; set; }
        private string questionNumber { get; set; }
        /// <summary>
        /// Number of questions loaded by LoadData; SetDataForFirstLoadFromCache uses it to cap the
        /// resume position at the last question.
        /// </summary>
        private int totalQuestionCount { get; set; }

        /// <summary>
        /// One-based position of the question being answered; SaveQuestionAnswerData also compares
        /// it with each choice's SlNo.
        /// </summary>
        private int currentQuestion = 1;
        /// <summary>
        /// Holds one entry per question, in the order the service returned them, and is rebuilt by
        /// AddDataToTemplateModel on each LoadData.
        /// </summary>
        public ObservableCollection<InterviewQuestionAnswerChoiceModel> AllInterviewQuestionsAnswers { get; set; }
        /// <summary>
        /// Starts as the Next label; PopulateData switches it to the Submit label on the last
        /// question.
        /// </summary>
        private string nextButtonText = Localize.GetString("res_cand_profile_createprofile_nextBtn");

        public List<QuestionAnswerTemplateModel> InterviewQuestionsAnswers
        {
            get { return interviewQuestionsAnswers; }
            set
            {
                if (interviewQuestionsAnswers != value)
                {
                    interviewQuestionsAnswers = value;
                    OnPropertyChanged(nameof(InterviewQuestionsAnswers));
                }
            }
        }
        public string Question
        {
            get { return question; }
            set
            {
                if (question != value)
                {
                    question = value;
                    OnPropertyChanged(nameof(Question));
                }
            }
        }
        public string QuestionNumber
        {
            get { return questionNumber; }
            set
            {
                if (questionNumber != value)
                {
                    questionNumber = value;
                    OnPropertyChanged(nameof(QuestionNumber));
                }
            }
        }
        public bool IsLoading
        {
            get => isLoading;
            set
            {
                isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }
        public int CurrentQuestion
        {
            get => currentQuestion;
            set { currentQuestion = value;
                OnPropertyChanged(nameof(CurrentQuestion));
            }
        }
        public bool IsNextEnabled { get => isNextEnabled; set  { isNextEnabled = value;
                OnPropertyChanged(nameof(IsNextEnabled));
            } }
        public bool IsBackEnabled { get => isBackEnabled; set  { isBackEnabled = value;
                OnPropertyChanged(nameof(IsBackEnabled)); } }
        public string NextButtonText{ get => nextButtonText; set { nextButtonText = value;
                OnPropertyChanged(nameof(NextButtonText));
            } }
        public AutonomousInterviewPageVM()
        {
            AllInterviewQuestionsAnswers = new ObservableCollection<InterviewQuestionAnswerChoiceModel>();
            InterviewQuestionsAnswers = new List<QuestionAnswerTemplateModel>();
        }

        /// <summary>
        /// Shows the question at CurrentQuestion - 1, or with isBackButton the one before it
        /// (CurrentQuestion 3 gives index 1, the second question); CurrentQuestion itself changes
        /// here only through the first-load resume step.
        /// </summary>
        public void PopulateData(bool isBackButton = false)
        {
            // Once CurrentQuestion has moved past the last question, nothing is updated.
            if (AllInterviewQuestionsAnswers != null && CurrentQuestion <= AllInterviewQuestionsAnswers.Count)
            {
                var index = isBackButton  ? CurrentQuestion - 2 : CurrentQuestion - 1;
                // When CurrentQuestion is 1, the cache may replace this index with the resume
                // position.
                index = SetDataForFirstLoadFromCache(index);
                // An index outside the list, such as -1 from going back on the first question,
                // leaves the shown question unchanged, while the flags below are still recomputed.
                if (index >= 0 && AllInterviewQuestionsAnswers.Count>index)
                {
                    Question = AllInterviewQuestionsAnswers[index].Question;
                    QuestionNumber = AllInterviewQuestionsAnswers[index].QuestionNumber;
                    InterviewQuestionsAnswers = AllInterviewQuestionsAnswers[index];    
                }
      
                // Next stays disabled until at least one choice of the shown question is selected.
                IsNextEnabled = InterviewQuestionsAnswers != null && InterviewQuestionsAnswers.Any(i => i.IsSelected);
                IsBackEnabled = index != 0;
                // With 5 questions, index 4 is the last one and gets the Submit label instead of
                // Next.
                if((index+1) == AllInterviewQuestionsAnswers.Count)
                    NextButtonText = Localize.GetString("res_cd_jobcontract_Submitbtn");
                else
                    NextButtonText = Localize.GetString("res_cand_profile_createprofile_nextBtn");
            }
        }

        /// <summary>
        /// As we update question Id and question text in cache so initially when we open the interview screen again, user should see the 
        /// next question of the list he has submitted already.
        /// </summary>
        int SetDataForFirstLoadFromCache(int index)
        {   
            // Only the first show reads the cache; later navigation keeps CurrentQuestion as
            // saving left it.
            if (CurrentQuestion == 1)
            {
                var getAllreadySubmittedQuestion = ProfileService.Instance().GetAllSubmittedQuestions();
                if (getAllreadySubmittedQuestion != null && getAllreadySubmittedQuestion.questionForms != null)
                {
                    int submittedQuestionsCount = getAllreadySubmittedQuestion.questionForms.Count;
                    // Without any cached answers the caller's index is kept.
                    index = submittedQuestionsCount > 0 ? Math.Min(submittedQuestionsCount, totalQuestionCount - 1) : index;
                    // Keeps CurrentQuestion one-based on the question shown. With 5 questions and 3
                    // submitted it becomes 4. With 5 or more submitted, index stays on the last
                    // question, and CurrentQuestion equals index + 1.
                    CurrentQuestion = index + 1;
                }

            }

            return index;
        }

        public void LoadData()
        {
            // Passed by value; AddDataToTemplateModel increments its own copy before each use, so
            // question numbering starts at 1.
            var indexNumber = 0;
            var submittedCount = 0;

            // A null or empty questionnaire leaves the page as it is.
            var allInterviewQuestions = ProfileService.Instance().GetInterviewQuestionnaireList();
            if (allInterviewQuestions != null && allInterviewQuestions.Count > 0)
            {
                var getAllreadySubmittedQuestion = ProfileService.Instance().GetAllSubmittedQuestions();
                if(getAllreadySubmittedQuestion != null && getAllreadySubmittedQuestion.questionForms != null)
                {
                    // Stays 0 when nothing is cached, which also keeps a null submitted model from
                    // being read later.
                    submittedCount = getAllreadySubmittedQuestion.questionForms.Count;
                }

                // Must be set before PopulateData, because its first-load resume step caps the
                // index with this count.
                totalQuestionCount = allInterviewQuestions.Count;
                AddDataToTemplateModel( allInterviewQuestions,indexNumber,getAllreadySubmittedQuestion, submittedCount,totalQuestionCount);
                PopulateData();
            }
        }

        /// <summary>
        /// Builds a single tag holding a single step with the given status and sends it for the
        /// stored candidate id. The call is skipped when the step already shows as completed.
        /// </summary>
        public async Task UpdateStatus(CandidateWorkflowStatus tagstatus)
        {
            if (!IsStatusUpdated())
            {
                ComplianceTagStatus currentTagStatus = new ComplianceTagStatus();
                CandidateTags candidateTag = new CandidateTags();
                ComplianceStep compliance = new ComplianceStep();
                candidateTag.TagId = this.TagId;
                compliance.StepId = this.StepId;
                compliance.Status = tagstatus;
                candidateTag.Steps = new List<ComplianceStep> { compliance };
                currentTagStatus.tags = new List<CandidateTags> { candidateTag };
                var currentCandidateId = Helpers.Settings.getSettings("candidateId");
                await ProfileService.Instance().UpdateComplianceTagStatus(currentTagStatus, currentCandidateId);
            }
        }

        /// <summary>
        /// Checking if status is already sent to server or not. If not then call tag status update to mark it as completed.
        /// </summary>
        bool IsStatusUpdated()
        {
            var isStepUpdated = false;
            var complianceList = ProfileService.Instance().LoadOnBoardingComplianceFromBusiness();
            // Only the first entry of the AutonomousInterview category is checked; if there is no
            // such entry, the result is false and the status is sent.
            var autonomousInterview = complianceList?.FirstOrDefault(x => x.Category == CategoryType.AutonomousInterview);
            if (autonomousInterview != null)
            {
                // When there are no steps, a new ComplianceStep with its default status is
                // compared instead.
                var complianceStep = autonomousInterview.Steps?.FirstOrDefault() ?? new ComplianceStep();
                isStepUpdated = complianceStep.Status == CandidateWorkflowStatus.Completed;
            }                

            return isStepUpdated;
        }

        void AddDataToTemplateModel(List<InterviewQuestionnaire> allInterviewQuestions, int indexNumber, SubmitInterviewModel getAllreadySubmittedQuestion, int submittedCount, int totalQuestionCount)
        {
            // Replaces the collection created in the constructor with a fresh one.
            AllInterviewQuestionsAnswers = new ObservableCollection<InterviewQuestionAnswerChoiceModel>();
            foreach (var item in allInterviewQuestions)
            {
                indexNumber++;
                // The label text is followed by position and total; for example, the third of five
                // questions ends in (3/5).
                var questionNumber = Localize.GetString("res_cand_interview_questionnaire_label_text") + "(" + indexNumber.ToString() + "/" + totalQuestionCount.ToString() + ")";
                var interviewQuestionnaire = new InterviewQuestionAnswerChoiceModel(item.question, questionNumber);
                var templateCell = new ObservableCollection<QuestionAnswerTemplateModel>();
                foreach (var answer in item.prefferedAnswers)
                {
                    var answerChoice = new QuestionAnswerTemplateModel();
                    answerChoice.SlNo = item.slNo;
                    answerChoice.QuestionId = item.questionId;
                    answerChoice.Question = item.question;
                    answerChoice.Choice = answer;
                    // Sets ImageSource and, for questions already answered, IsSelected from the
                    // cached answer at the same position.
                    SetImageSourceAndSeletctedFlagForAlreadySubmittedQuestion(indexNumber, submittedCount, getAllreadySubmittedQuestion, answer, item, answerChoice);
                    answerChoice.QuestionType = item.questionType;
                    templateCell.Add(answerChoice);
                }
                interviewQuestionnaire.AddRange(templateCell);
                AllInterviewQuestionsAnswers.Add(interviewQuestionnaire);
            }
        }

        void SetImageSourceAndSeletctedFlagForAlreadySubmittedQuestion(int indexNumber, int submittedCount, SubmitInterviewModel getAllreadySubmittedQuestion,
                                                                                string answer, InterviewQuestionnaire item, QuestionAnswerTemplateModel templateModel)
        {
            // Question n counts as answered when n is within the cached count. When nothing is
            // cached, submittedCount is 0 and this first clause fails, so a null submitted model
            // is never dereferenced here.
            if (indexNumber <= submittedCount && getAllreadySubmittedQuestion.questionForms != null && getAllreadySubmittedQuestion.questionForms.Any())
            {
                // Cached answers are matched by position: question n reads entry n - 1.
                var submittedQuestiondetails = indexNumber >= 1 && getAllreadySubmittedQuestion.questionForms.Count >= indexNumber
                                                    ? getAllreadySubmittedQuestion.questionForms[indexNumber - 1] : null;
                // A cached entry without preferred answers leaves this choice's icon and selection
                // as they were created.
                if (submittedQuestiondetails != null && submittedQuestiondetails.preferredAnswers != null && submittedQuestiondetails.preferredAnswers.Any())
                {   
                    ChangeUIBasedChoiceSelection(submittedQuestiondetails, answer, item, templateModel);                   
                }
            }
            else
            {
                // Unanswered questions get the unselected radio icon for single-select and the
                // unselected checkbox icon otherwise.
                templateModel.ImageSource = item.questionType == QuestionType.SingleSelect ? "radio_unselected.png" : "checkbox_unselected.png";
            }
        }

        void ChangeUIBasedChoiceSelection(SubmitInterviewModel.QuestionForm submittedQuestiondetails, string answer, InterviewQuestionnaire item, QuestionAnswerTemplateModel templateModel)
        {
            // A choice counts as selected when its exact text appears among the cached preferred
            // answers.
            if (submittedQuestiondetails.preferredAnswers.Contains(answer))
            {
                templateModel.ImageSource = item.questionType == QuestionType.SingleSelect ? "radio_selected.png" : "checkbox_selected.png";
                templateModel.IsSelected = true;
            }
            else
            {
                templateModel.ImageSource = item.questionType == QuestionType.SingleSelect ? "radio_unselected.png" : "checkbox_unselected.png";
                templateModel.IsSelected = false;
            }
        }

        /// <summary>
        /// Saves the current question's answer first, so the last answer is in the cache before the
        /// interview is submitted.
        /// </summary>
        public async Task SubmitInterviewQuestionnaire()
        {
            await SaveQuestionAnswerData();
            await ProfileService.Instance().SubmitInterview(TagId, StepId);
        }

        /// <summary>
        /// Takes the shown choices whose SlNo equals CurrentQuestion as text, for example "3" for
        /// the third question. If none match, nothing is saved and CurrentQuestion stays where it
        /// is.
        /// </summary>
        public async Task SaveQuestionAnswerData()
        {
            var selectedAnswers = new List<string>();
            var questionSlNo = CurrentQuestion.ToString();
            var model = InterviewQuestionsAnswers.Where(q => q.SlNo == questionSlNo);
            if (model != null && model.Any())
            {
                var selectedAnswer = model.Where(a => a.IsSelected);
                if (selectedAnswer != null && selectedAnswer.Any())
                {
                    foreach (var item in selectedAnswer)
                    {
                        selectedAnswers.Add(item.Choice);
                    }
                }
                // An empty list is still written when no choice is selected; the serial number, id
                // and question text come from the first matching choice.
                await ProfileService.Instance().UpdateInterViewDataInCache(model.FirstOrDefault().SlNo, model.FirstOrDefault().QuestionId, model.FirstOrDefault().Question, selectedAnswers);
                // Advancing here lets the next PopulateData show the following question.
                CurrentQuestion += 1;
            }
        }
    }
}
